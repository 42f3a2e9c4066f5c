/*
 * Plays the game through the Game host with scripted steps (waits, keys, clicks) and reads the
 * returned screens; each index is the screen after that step, counting from 1. WriteSave puts a
 * slot-1 save in the game's own format before play starts. The in-play and title load tests then
 * check that the game replays under a black curtain and resumes at the saved message. The last
 * test calls the slot menu directly against files in a temporary current directory.
 */
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

/// <summary>Save and load: the in-play menu's セーブ and ロード, the title's ロード, and the save format (issue 6).</summary>
public class SaveLoadTests
{
    // Title, chapter start, past the title card to the second message, fully typed.
    static readonly string[] to_second_message = { "wait 5", "key Return", "wait 6", "key Return", "wait 6" };

    /// <summary>A save in slot 1 made with the game's own format: the chapter, one message replayed.</summary>
    static void WriteSave(Game game)
    {
        // Each field is built by data_one_string; save0.saf is the file listed as slot 1.
        string data = SaveData.data_one_string("現在読み込みファイル", "text/アーチャー_体験版.txt")
            + SaveData.data_one_string("現在スキップ", 1)
            + SaveData.data_one_string("表示用データ", "[01/02 03:04:05]村の北");
        SaveData.save_syori(Path.Combine(game.folder, "save_data", "save0.saf"), data);
    }

    [Fact]
    public void Save_in_play_writes_the_slot_file_shows_date_and_message_and_play_goes_on()
    {
        using (var game = new Game())
        {
            string[] screens = game.Play(to_second_message.Concat(new[] {
                "rclick 400 100", "key DownArrow", "key Return", "wait 1", "key Return",
                "key X", "key X", "key Return", "wait 3" }).ToArray());
            // Screen 6 follows the right click and lists セーブ.
            Assert.Contains(": セーブ\n", screens[6]);
            string saved = screens[10];
            // Slot 1 now shows a fresh timestamp and the start of the message that was on screen.
            Assert.Matches(@"\]:  1:\[\d\d/\d\d \d\d:\d\d:\d\d\]村の北に広がる森は、朝の霧に包\n", saved);
            byte[] file = File.ReadAllBytes(Path.Combine(game.folder, "save_data", "save0.saf"));
            // The field name must not be readable in the raw bytes; only after Decrypt does the
            // ＃title「value」％titleEND layout appear.
            Assert.DoesNotContain("現在スキップ", Encoding.UTF8.GetString(file));
            string data = file_cont.byte_string(file_cont.Decrypt(file));
            Assert.Contains("＃現在読み込みファイル「text/アーチャー_体験版.txt」％現在読み込みファイルEND", data);
            Assert.Contains("＃現在スキップ「1」％現在スキップEND", data);
            string last = screens.Last();
            Assert.Contains(": ……風が強い", last);
            // Play goes on at the next message with the menu closed.
            Assert.DoesNotContain(": セーブ\n", last);
        }
    }

    [Fact]
    public void Load_in_play_replays_under_the_curtain_and_restarts_at_the_saved_message()
    {
        using (var game = new Game())
        {
            WriteSave(game);
            string[] screens = game.Play(to_second_message.Concat(new[] {
                "key Return", "wait 6", "rclick 400 100", "key DownArrow", "key DownArrow", "key Return",
                "wait 1", "key Return", "wait 1", "wait 6" }).ToArray());
            Assert.Contains("……風が強いな。", screens[7]);
            Assert.Contains(": ロード\n", screens[8]);
            Assert.Contains("]:  1:[01/02 03:04:05]村の北\n", screens[12]);
            // Screen 14, right after slot 1 is chosen, shows the black load curtain and no message
            // text while the replay runs.
            Assert.Contains("pic ロード用黒幕", screens[14]);
            Assert.DoesNotContain("会話文字_mozi", screens[14]);
            string last = screens.Last();
            Assert.Contains(": 村の北に広がる森は、朝の霧に包まれていた。\n", last);
            // The message read before loading is gone; play restarts at the saved one.
            Assert.DoesNotContain("風が強い", last);
        }
    }

    [Fact]
    public void Load_from_the_title_resumes_the_chapter_and_an_empty_slot_or_X_keeps_the_title()
    {
        using (var game = new Game())
        {
            WriteSave(game);
            string[] screens = game.Play("wait 5", "key DownArrow", "key Return", "key DownArrow", "key Return",
                "key X", "wait 1", "key DownArrow", "key Return", "key Return", "wait 1", "wait 6");
            // Return on the empty slot 2 leaves the slot list open.
            Assert.Contains("]:  2:\n", screens[5]);
            foreach (string entry in new[] { "予告：記録の残滓", "ロード", "閲覧室", "オプション", "ゲーム終了" })
                Assert.Contains(": " + entry + "\n", screens[7]);
            Assert.Contains("sound BGMプレイヤー music/Hollow_Charm", screens[7]);
            // After X the title is back with its music and no message window.
            Assert.DoesNotContain("会話", screens[7]);
            Assert.Contains("pic ロード用黒幕", screens[11]);
            string last = screens.Last();
            Assert.Contains(": 村の北に広がる森は、朝の霧に包まれていた。\n", last);
            Assert.DoesNotContain(": ロード\n", last);
        }
    }

    [Fact]
    public void Slot_list_shows_saved_slots_greys_empty_ones_for_load_and_survives_files_that_are_not_saves()
    {
        string folder = Path.Combine(Path.GetTempPath(), "vn_" + System.Guid.NewGuid().ToString("N"));
        string was = Directory.GetCurrentDirectory();
        try
        {
            // The save paths below are relative, so the folder becomes the current directory.
            Directory.CreateDirectory(Path.Combine(folder, "save_data"));
            Directory.SetCurrentDirectory(folder);
            SaveData.save_syori("./save_data/save0.saf", SaveData.data_one_string("表示用データ", "[01/02 03:04:05]一つ目"));
            SaveData.save_syori("./save_data/save12.saf", SaveData.data_one_string("表示用データ", "[01/02 03:04:06]十三番目"));
            // Plain bytes that contain format marks, written where slot 2 looks.
            byte[] not_a_save = Encoding.UTF8.GetBytes("not a save ＃「」％");
            File.WriteAllBytes("./save_data/save1.saf", not_a_save);
            File.WriteAllText("./save_data/memo.txt", "memo");

            // Decrypt returns input unchanged when it lacks the encryption mark, and also when it
            // is shorter than the mark.
            Assert.Equal(not_a_save, file_cont.Decrypt(not_a_save));
            Assert.Equal(new byte[] { 0x41, 0x44 }, file_cont.Decrypt(new byte[] { 0x41, 0x44 }));

            var menu = new adv_save();
            // With 1, slots without a file are marked not selectable; slot index N reads
            // saveN.saf, so index 12 is save12.saf.
            menu.sentaku_get(1);
            Assert.Equal(50, menu.sentaku_list.Count);
            Assert.Equal("[01/02 03:04:05]一つ目", menu.sentaku_list[0].print_titlee);
            Assert.Equal("[01/02 03:04:06]十三番目", menu.sentaku_list[12].print_titlee);
            // save1.saf is selectable even though it is not a save, and memo.txt takes no slot.
            Assert.Equal(new[] { 0, 1, 12 }, Enumerable.Range(0, 50).Where(i => menu.sentaku_list[i].not_sentaku_flag == 0));
            Assert.Equal(new[] { "save0.saf", "save1.saf", "save12.saf" },
                menu.sentaku_list.Select(s => s.file_name).Where(n => n != string.Empty));
            // A slot with no file has the empty string as its title.
            Assert.Equal(string.Empty, menu.sentaku_list[2].print_titlee);

            menu.sentaku_get(0);
            // With 0, every slot can be chosen, empty or not.
            Assert.All(menu.sentaku_list, s => Assert.Equal(0, s.not_sentaku_flag));
        }
        finally
        {
            // The old directory is restored before the delete, because the temporary folder stays
            // current until then.
            Directory.SetCurrentDirectory(was);
            Directory.Delete(folder, true);
        }
    }
}

using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The title menu as the host starts it (issue 3).</summary>
public class TitleTests
{
    [Fact]
    public void Start_shows_the_title_entries_picture_and_music_at_the_saved_volume()
    {
        using (var game = new Game())
        {
            File.WriteAllText(Path.Combine(game.folder, "PlayerPrefs.txt"), "volume_bgm\tf\t0.5\n");
            string[] screens = game.Play("wait 5", "move 300 300");
            string title = screens[1];
            foreach (string entry in new[] { "予告：記録の残滓", "オプション", "ゲーム終了" })
                Assert.Contains(": " + entry + "\n", title);
            Assert.Contains("picture/タイトル", title);
            Assert.Contains("d_pic/archer1", title);
            Assert.Contains("sound BGMプレイヤー music/Hollow_Charm volume 0.5", title);
            Assert.Contains("text 座標表示用 [120000]: 300,295", screens[2]);
            Assert.Contains("text 経過時間表示用 [120000]: 6.5", screens[2]);
            Assert.Equal(0, game.exit_code);
        }
    }

    [Fact]
    public void A_start_up_step_that_fails_is_logged_and_the_title_does_not_start_half_set_up()
    {
        using (var game = new Game())
        {
            File.WriteAllText(Path.Combine(game.folder, "savefile"), "");   // a file where the save folder goes
            string[] screens = game.Play("wait 3");
            Assert.Contains("IOException", game.log);
            Assert.DoesNotContain("予告：記録の残滓", screens.Last());
        }
    }

    // The title boxes are 200x50 with their top-left at x 610 (ゲーム終了: y 30..80, オプション: 90..140);
    // the game reads the pointer 5 below the screen point, and the cursor is printed at the box centre.
    [Fact]
    public void Arrows_and_hover_move_the_cursor_and_a_click_on_its_box_chooses()
    {
        using (var game = new Game())
        {
            string[] s = game.Play("wait 5", "key DownArrow", "key UpArrow", "key UpArrow", "move 700 120", "click 700 120", "wait 1");
            Assert.Contains("at 710,495", Cursor(s[1]));
            Assert.Contains("at 710,235", Cursor(s[2]));
            Assert.Contains("at 710,495", Cursor(s[3]));
            Assert.Contains("at 710,55", Cursor(s[4]));   // up from the first entry wraps to the last
            Assert.Contains("at 710,115", Cursor(s[5]));  // hovering オプション
            Assert.Contains(": テキスト速度\n", s[7]);    // the click chose オプション
            Assert.DoesNotContain(": ゲーム終了\n", s[7]);
        }
    }

    [Fact]
    public void Quit_asks_and_no_or_X_return_to_the_title_and_yes_ends_with_code_0()
    {
        using (var game = new Game())
        {
            string[] s = game.Play("wait 5", "key UpArrow", "key Z", "wait 2", "key X", "wait 1",
                "key UpArrow", "key Return", "wait 2", "key Return", "wait 1",
                "key UpArrow", "key Return", "wait 2", "key LeftArrow", "key Return", "wait 1", "wait 1");
            foreach (int asked in new[] { 4, 9, 14 })
            {
                Assert.Contains(": ゲームを終了しますか？\n", s[asked]);
                Assert.Contains(": はい\n", s[asked]);
                Assert.Contains(": いいえ\n", s[asked]);
            }
            foreach (int back in new[] { 6, 11 })   // after X, and after Return on the preselected いいえ
            {
                Assert.Contains(": 予告：記録の残滓\n", s[back]);
                Assert.DoesNotContain("ゲームを終了しますか？", s[back]);
                Assert.DoesNotContain("はい_いいえ_選択", s[back]);   // the dimming goes with the question
            }
            Assert.Equal(17, s.Length);   // はい: no screen after the last Return, the rest of the input unread
            Assert.Equal(0, game.exit_code);
        }
    }

    [Fact]
    public void A_menu_of_several_pages_chooses_the_entry_under_the_cursor_on_a_later_page()
    {
        Game.Scene();
        var menu = new op_sentaku();
        menu.sentaku_pic_name_kiso = "頁";
        menu.main_koumoku_y = 2;
        foreach (string entry in new[] { "一", "二", "三" }) menu.sentaku_list.Add(menu.CreateItem(entry, entry));
        TextFormatter.main_mono.StartCoroutine(menu.RunMenu(1));
        EngineLoop.Run(1f);
        Game.Key(KeyCode.DownArrow);
        Game.Key(KeyCode.DownArrow);
        Game.Key(KeyCode.Return);
        Assert.Equal("三", menu.Result);
    }

    [Fact]
    public void A_chooser_with_no_entry_marked_first_starts_on_the_first_entry()
    {
        Game.Scene();
        var chooser = new sentakusi();
        chooser.sentaku_pic_name_kiso = "選";
        foreach (string entry in new[] { "一", "二", "三" }) chooser.sentaku_list.Add(chooser.naiyou(entry, entry));
        TextFormatter.main_mono.StartCoroutine(chooser.sentaku());
        EngineLoop.Run(1f);
        Game.Key(KeyCode.Return);
        Assert.Equal("一", chooser.kekka);
    }

    static string Cursor(string screen)
    {
        return screen.Split('\n').First(l => l.StartsWith("pic 画面Ａ_カーソル_左上"));
    }
}

/*
 * Plays the trial chapter in the host, starting from the title's first entry, and checks its
 * screens and prefs, then tests the rules underneath directly in this process. The host tests
 * count screens from start: s[1] follows the opening wait and s[2] the chapter start. The rule
 * tests share statics such as play_text.skip_flag, BGM_name, main_text, now_read_text,
 * text_log.all_log and now_log, resetting the ones they need first. Logged and the goto test step
 * play_text.syori by hand with MoveNext instead of running the engine loop.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The trial chapter as the host plays it (issue 4), and the rules it rests on.</summary>
public class PlayTests
{
    // From the title: 予告：記録の残滓 is the first entry.
    static readonly string[] start = { "wait 5", "key Return" };

    static string[] Play(Game game, params string[] commands)
    {
        return game.Play(start.Concat(commands).ToArray());
    }

    static string Prefs(Game game)
    {
        string path = Path.Combine(game.folder, "PlayerPrefs.txt");
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    // The y of a picture on a screen print ("pic NAME FILE [layer] r,g,b alpha A at X,Y").
    static float Y(string screen, string name)
    {
        string line = screen.Split('\n').First(l => l.StartsWith("pic " + name + " "));
        // Takes everything after the last comma, the Y of "at X,Y"; First throws when the picture
        // is absent.
        return float.Parse(line.Substring(line.LastIndexOf(',') + 1), System.Globalization.CultureInfo.InvariantCulture);
    }

    [Fact]
    public void Play_types_named_messages_runs_the_scenario_and_returns_to_the_title_with_the_clear()
    {
        using (var game = new Game())
        {
            // Screens: s[4] after the first wait, s[5] the completing Return, s[6] Z and s[7] the
            // click. The 16 Return-and-wait pairs step through the rest, and wait 10 lets the
            // ending finish.
            var commands = new List<string> { "key Return", "wait 2.5", "key Return", "key Z", "click 400 300" };
            for (int i = 0; i < 16; i++) { commands.Add("key Return"); commands.Add("wait 2"); }
            commands.Add("wait 10");
            string[] s = Play(game, commands.ToArray());

            // The print shows a line break in a message as a backslash and n.
            Assert.Contains("text 会話文字_mozi [1043]: アーチャー　体験版\\n第一話　森の弓取り", s[2]);
            Assert.Contains("pic 会話背景_0 picture/村はずれの森", s[2]);
            Assert.Contains("sound BGMプレイヤー music/静かな森", s[2]);
            // typed out, completed by Return, then Z goes on; a click completes the next
            Assert.Contains("村の北に広がる森は", s[4]);
            Assert.DoesNotContain("弓を背負った若者がひとり、細い道を歩いていた。", s[4]);
            Assert.Contains("sound SEループ se/風", s[4]);
            Assert.Contains("text 会話文字_mozi2 [1045]: 弓を背負った若者がひとり、細い道を歩いていた。", s[5]);
            Assert.Contains("text 会話文字_name [1044]: アーチャー\n", s[6]);
            Assert.Contains("sound 基本音声 voice/アーチャー001", s[6]);
            Assert.DoesNotContain("今日の稽古は、少し手こずりそうだ。", s[6]);
            Assert.Contains("text 会話文字_mozi1 [1044]: 今日の稽古は、少し手こずりそうだ。", s[7]);

            string all = string.Join("", s);
            foreach (string seen in new[] { "pic 暗幕____", "text 会話文字_name [1044]: 師匠\n", "pic 会話背景_0 picture/射場 ",
                "sound 基本効果音 se/矢を放つ", "pic フラッシュ", "pic 会話背景_1 picture/射場_夕方",
                // the second file
                "pic 会話背景_0 picture/夜の森", "sound BGMプレイヤー music/09 闇との戦い", "pic 会話背景_1 d_pic/archer2",
                "その夜、若者は言いつけを破って森へ入った。", "アーチャー　体験版はここまでです。" })
                Assert.Contains(seen, all);
            // Unread text stays hidden, and the script's names 主人公 and 師 never appear as such;
            // only their registered display names are printed.
            Assert.DoesNotContain("この文章は表示されない", all);
            Assert.DoesNotContain("主人公", all);
            Assert.DoesNotContain("text 会話文字_name [1044]: 師\n", all);

            // the end: the curtain closes, the title comes back, the clear is recorded
            string closing = s[s.Length - 2];
            // The second-to-last screen has the black curtain on top and no message. The last
            // screen is the title, and cg_flag ＿1 is the clear the gallery reads.
            Assert.Contains("pic 暗幕____ picture/betanuri [20000] 0,0,0 alpha", closing);
            Assert.DoesNotContain("会話文字", closing);
            string last = s[s.Length - 1];
            Assert.Contains(": 予告：記録の残滓\n", last);
            Assert.DoesNotContain("会話文字", last);
            Assert.Contains("cg_flag\ts\t＿1", Prefs(game));
        }
    }

    [Fact]
    public void Holding_X_races_through_the_chapter()
    {
        using (var game = new Game())
        {
            // Holding X carries play to the end, with the clear saved like a normal finish.
            string[] s = Play(game, "hold X 2", "wait 5");
            Assert.Contains("cg_flag\ts\t＿1", Prefs(game));
            Assert.Contains(": 予告：記録の残滓\n", s[s.Length - 1]);
        }
    }

    [Fact]
    public void With_auto_text_on_messages_go_on_by_themselves()
    {
        using (var game = new Game())
        {
            // Auto text is on from the prefs file before start, so three 5 s waits reach 師匠's
            // first line by s[5] with no key pressed.
            File.WriteAllText(Path.Combine(game.folder, "PlayerPrefs.txt"), "mozi_okuri_flag\ti\t1\n");
            string[] s = Play(game, "wait 5", "wait 5", "wait 5");
            Assert.Contains("text 会話文字_name [1044]: 師匠", s[5]);
            Assert.Contains("text 会話文字_mozi1 [1044]: まずは三本、あの的を射てみろ。", s[5]);
        }
    }

    [Fact]
    public void V_hides_the_message_and_it_comes_back()
    {
        using (var game = new Game())
        {
            // s[4] shows the message, V at s[5] removes every 会話文字 item, and it is back by s[6].
            string[] s = Play(game, "key Return", "wait 6", "key V", "wait 1");
            string line = "text 会話文字_mozi2 [1045]: 弓を背負った若者がひとり、細い道を歩いていた。";
            Assert.Contains(line, s[4]);
            Assert.DoesNotContain("会話文字", s[5]);
            Assert.Contains(line, s[6]);
        }
    }

    [Fact]
    public void C_opens_the_backlog_newest_lowest_arrows_scroll_and_X_goes_back_to_play()
    {
        using (var game = new Game())
        {
            // C opens the backlog at s[7], the arrows give s[8] and s[9], X gives s[10], and
            // Return reaches the next message by s[12].
            string[] s = Play(game, "key Return", "wait 6", "key Return", "wait 4", "key C", "key UpArrow", "key DownArrow", "key X", "key Return", "wait 3");
            string log = s[7];
            // Entry 1 is the newer named message, written as [name] and its lines; entry 0 is the
            // older narration. Box 1 has the smaller y, so the newest sits lowest.
            Assert.Contains("text ログ表示_文字_1 [2064]: [アーチャー]\\n……風が強いな。\\n今日の稽古は、少し手こずりそうだ。", log);
            Assert.Contains("text ログ表示_文字_0 [2074]: 村の北に広がる森は、朝の霧に包まれていた。", log);
            Assert.True(Y(log, "ログ表示_ボックス_1") < Y(log, "ログ表示_ボックス_0"));
            // UpArrow brings the older one down to where the newest was; DownArrow puts it back
            Assert.Equal(Y(log, "ログ表示_ボックス_1"), Y(s[8], "ログ表示_ボックス_0"));
            Assert.Equal(Y(log, "ログ表示_ボックス_1"), Y(s[9], "ログ表示_ボックス_1"));
            Assert.DoesNotContain("ログ表示", s[10]);
            Assert.Contains("text 会話文字_mozi1 [1044]: 今日の稽古は、少し手こずりそうだ。", s[10]);
            Assert.Contains("text 会話文字_mozi0 [1043]: 来たか。", s[12]);
        }
    }

    [Fact]
    public void Right_click_in_a_message_opens_the_menu_and_X_goes_back_to_play()
    {
        using (var game = new Game())
        {
            // The right click opens the menu at s[5], X closes it, and by s[7] the message is
            // back, with Return going on at s[8].
            string[] s = Play(game, "key Return", "wait 6", "rclick 400 300", "key X", "wait 1", "key Return");
            Assert.Contains(": タイトルへ\n", s[5]);
            Assert.Contains(": 自動文字送り:OFF\n", s[5]);
            Assert.DoesNotContain("タイトルへ", s[7]);
            Assert.Contains("text 会話文字_mozi2 [1045]: 弓を背負った若者がひとり、細い道を歩いていた。", s[7]);
            Assert.Contains("text 会話文字_name [1044]: アーチャー", s[8]);
        }
    }

    // ---- rules ----

    [Fact]
    public void A_stopped_track_plays_again_when_asked_for_and_the_plain_BGM_player_loops()
    {
        Game.Scene();
        play_text.skip_flag = 0;
        play_text.BGM_name = string.Empty;
        // The block plays, stops and replays one track. Half a second later the BGM player is at
        // the saved volume, and that volume is not 0, so the replay was not left silent.
        TextFormatter.main_mono.StartCoroutine(play_text.syori("＄BGM＿静かな森\n＄BGMストップ＿0\n＄BGM＿静かな森\n"));
        EngineLoop.Run(0.5f);
        Assert.Equal(save_g.volume_bgm, sound.sound_cach_list["BGMプレイヤー"].volume);
        Assert.NotEqual(0f, save_g.volume_bgm);

        // The track goes to the player named 既定BGM; two seconds on it is still playing, so that
        // player loops.
        sound.bgmdefolut("静かな森", "既定BGM");
        EngineLoop.Run(2f);   // past the end of the one-second clip
        Assert.True(sound.sound_cach_list["既定BGM"].audio.isPlaying);
    }

    [Fact]
    public void A_message_on_a_new_layer_brings_the_shown_name_with_it()
    {
        Game.Scene();
        PictureOps.msg_set set = PictureOps.msg_sets();
        set.name = "師匠";
        // On each pass the name lands three layers above the message (103, then 303), so a message
        // moved to a new layer takes the kept name along; two Returns end each message before the
        // next.
        set.waku_not_delete = 1;   // as play_text keeps it between messages
        foreach (int layer in new[] { 100, 300 })
        {
            set.layer_no = layer;
            TextFormatter.main_mono.StartCoroutine(PictureOps.ShowMessage("来たか。", set));
            EngineLoop.Run(1f);
            Assert.Equal(layer + 3, pic_get.layer_no("会話文字_name"));
            Game.Key(KeyCode.Return);
            Game.Key(KeyCode.Return);
        }
    }

    [Fact]
    public void Hikisu_get_takes_the_nth_argument_of_the_first_line_or_all_the_rest()
    {
        // Arguments follow the command and are split on ＿. Index 1 of 背景移動＿400＿300＿2＿0 is 300. An
        // index past the end, or a command with no arguments, gives empty. Only the first line is
        // read, and a third argument of 1 takes everything from the index on, inner ＿ and _
        // included.
        Assert.Equal("300", play_text.hikisu_get("背景移動＿400＿300＿2＿0", 1));
        Assert.Equal("0", play_text.hikisu_get("背景移動＿400＿300＿2＿0", 3));
        Assert.Equal("", play_text.hikisu_get("BGMストップ＿1", 2));
        Assert.Equal("", play_text.hikisu_get("ウェイト", 0));
        Assert.Equal("アーチャー", play_text.hikisu_get("名前設定＿主人公＿アーチャー\n次の行＿x", 1));
        Assert.Equal("a＿b_c", play_text.hikisu_get("SE＿a＿b_c", 0, 1));
    }

    // Runs a block up to the message display (which needs the engine) and gives the last logged entry.
    static Dictionary<string, string> Logged(string block)
    {
        text_log.all_log.Clear();
        text_log.now_log = 0;
        play_text.skip_flag = 0;
        IEnumerator e = play_text.syori(block);
        // One MoveNext runs the block up to its first yield at the message display; by then the
        // entry is in the log.
        e.MoveNext();
        return text_log.all_log.Last();
    }

    [Fact]
    public void A_message_keeps_four_lines_without_a_name_and_three_with_one_shown_by_its_registered_name()
    {
        // Five lines without a name keep the first four; with a name shown, only three. 名前設定＿師＿師匠
        // registers 師, so 名前＿師 logs 師匠, while an unregistered name is logged as written.
        Assert.Equal("1\n2\n3\n4", Logged("＄文章\n1\n2\n3\n4\n5\n")["会話"]);
        var named = Logged("＄名前設定＿師＿師匠\n＄名前＿師\n＄文章\n1\n2\n3\n4\n");
        Assert.Equal("1\n2\n3", named["会話"]);
        Assert.Equal("師匠", named["名前"]);
        Assert.Equal("名無し", Logged("＄名前＿名無し\n＄文章\n1\n")["名前"]);
    }

    [Fact]
    public void Goto_continues_after_its_label_line_and_an_unknown_label_is_ignored()
    {
        // other spellings of the command names are read as the plain ones
        Assert.Equal("$GOTO＿先\n$BGM＿b\n$SE＿c", play_text.oomoto_tikan("$goto＿先\n$ＢＧＭ＿b\n$se＿c"));

        // GOTO searches main_text, the whole script, for GOTOEND＿先 and leaves now_read_text as
        // everything after that line, including text past the block. syori then ends without
        // yielding, so 飛ばす is never shown.
        play_text.main_text = "＄GOTO＿先\n＄文章\n飛ばす\n＄GOTOEND＿先\n＄文章\n読む\n＊＊＊＊\n";
        play_text.now_read_text = "";
        IEnumerator e = play_text.syori("＄GOTO＿先\n＄文章\n飛ばす\n＄GOTOEND＿先\n＄文章\n読む\n");
        Assert.False(e.MoveNext());
        Assert.Equal("＄文章\n読む\n＊＊＊＊\n", play_text.now_read_text);

        play_text.now_read_text = "残り";
        // An unknown label leaves now_read_text as it was.
        e = play_text.syori("＄GOTO＿無い\n");
        while (e.MoveNext()) { }
        Assert.Equal("残り", play_text.now_read_text);
    }

    // Opens the backlog, lets it draw, and gives its texts from the lowest up; X closes it.
    static List<string> Backlog()
    {
        TextFormatter.main_mono.StartCoroutine(text_log.print(0));
        EngineLoop.Run(0.2f);
        // Only the test's messages start with m; ordering by y from the bottom up gives the newest
        // first.
        List<string> shown = EngineLoop.live_objects().SelectMany(o => o.GetComponents<Text>())
            .Where(t => (t.text ?? "").StartsWith("m"))
            .OrderBy(t => t.transform.position.y).Select(t => t.text).ToList();
        Game.Key(KeyCode.X);
        return shown;
    }

    [Fact]
    public void The_backlog_keeps_the_last_hundred_messages_newest_lowest()
    {
        Game.Scene();
        text_log.all_log.Clear();
        text_log.now_log = 0;

        // A hundred entries, each with a trailing newline, show as m100 down to m1 with the
        // newline gone.
        for (int i = 1; i <= 100; i++) text_log.kakunou("m" + i + "\n", "", "");
        List<string> full = Backlog();
        Assert.Equal(100, full.Count);
        Assert.Equal(new[] { "m100", "m99" }, full.Take(2));

        // A 101st entry pushes out m1: still 100 shown, m101 lowest and m2 the oldest.
        text_log.kakunou("m101", "", "");
        List<string> ring = Backlog();
        Assert.Equal(100, ring.Count);
        Assert.Equal(new[] { "m101", "m100", "m99" }, ring.Take(3));
        Assert.Equal("m2", ring.Last());
    }
}

using System.Collections.Generic;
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
            }
            Assert.Equal(17, s.Length);   // はい: no screen after the last Return, the rest of the input unread
            Assert.Equal(0, game.exit_code);
        }
    }

    // key_get's rules, in-process: the menus' click boxes and keys. get() runs as the menus run it,
    // a coroutine stepped by the player loop; no_wait_flag 1 makes it sample one frame.
    static MonoBehaviour runner;

    static void Scene()
    {
        EngineLoop.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("Canvas").AddComponent<Canvas>();
        runner = new GameObject("runner").AddComponent<test_prin>();
        TextFormatter.main_mono = runner;
    }

    static string Sample(key_get k, Dictionary<int, Dictionary<string, string>> box = null)
    {
        k.no_wait_flag = 1;
        k.key_kekka = "";
        runner.StartCoroutine(k.get(box));
        EngineLoop.Frame();
        Input.held_buttons.Clear();
        EngineLoop.Frame();   // the button goes up, as after the host's click
        return k.key_kekka;
    }

    static Dictionary<string, string> Box(key_get k, string name, float x, float y, float size, string priority, string left, string hover)
    {
        var set = dorrow.dorrow_set();
        set.x = x; set.y = y; set.size_x = size; set.size_y = size;   // pivot 4: (x, y) is the bottom-left corner
        dorrow.pic_box(name, set, 5);
        var ko = k.click_box_list_ko();
        ko["配列NO"] = name; ko["優先順位"] = priority; ko["左クリック"] = left; ko["マウス重ね"] = hover;
        return ko;
    }

    static void Pointer(float x, float y) { Input.mousePosition = new Vector3(x, y + 5, 0); }

    [Fact]
    public void Click_boxes_the_highest_priority_box_answers_a_click_then_its_hover_then_the_outside_result()
    {
        Scene();
        key_get k = key_get.key();
        var box = k.click_box_list_oya();
        box.Add(0, Box(k, "kg_big", 100, 100, 200, "1", "決定", ""));
        box.Add(1, Box(k, "kg_small", 150, 150, 50, "2", "", "右_3"));
        k.hidari_click = "外";
        k.migi_click = "メニュー";

        Pointer(250, 250); Sample(k, box);
        Input.held_buttons.Add(0);
        Assert.Equal("決定", Sample(k, box));          // only the big box is under the pointer
        Pointer(175, 175);
        Assert.Equal("右_3", Sample(k, box));          // hover over both: the higher priority's, once the pointer moves
        Assert.Equal("", Sample(k, box));
        Input.held_buttons.Add(0);
        Assert.Equal("右_3", Sample(k, box));          // a click on a box with no 左クリック gives its hover result
        Pointer(95, 250); Input.held_buttons.Add(0);      // just left of the big box
        Assert.Equal("外", Sample(k, box));
        Pointer(250, 250); Input.held_buttons.Add(1);
        Assert.Equal("メニュー", Sample(k, box));
        Pointer(160, 160);
        k.mausu_gasane_out_list.Add("右_3");
        Assert.Equal("", Sample(k, box));
    }

    [Fact]
    public void Keys_report_once_held_keys_repeat_only_when_allowed_and_the_wheel_counts_notches()
    {
        Scene();
        key_get k = key_get.key();
        Input.held_keys.Add(KeyCode.DownArrow);
        Assert.Equal("下", Sample(k));
        Assert.Equal("", Sample(k));
        k.renda_kyoka_str.Add("下");
        Assert.Equal("下(連打)", Sample(k));
        Assert.Equal("下", k.key_down());
        Input.held_keys.Clear();
        Input.mouseScrollDelta = new Vector2(0, -2);
        Assert.Equal("下_2", Sample(k));
    }

    static string Cursor(string screen)
    {
        return screen.Split('\n').First(l => l.StartsWith("pic 画面Ａ_カーソル_左上"));
    }

}

/*
 * Checks key_get's results inside this process: each test sets Input.held_keys, held_buttons,
 * mousePosition or mouseScrollDelta and steps EngineLoop.Frame by hand. Get starts k.get as a
 * coroutine on TextFormatter.main_mono, which Game.Scene has just created, and Wait adds key_kekka
 * to got when that coroutine ends, so got grows only on the frame a get finishes. Box pairs a
 * picture drawn by dorrow.pic_box with a click box entry of the same name, so hit tests and layers
 * come from that picture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>key_get's results (issue 2): keys, held keys, click boxes, hover, no_wait_flag.</summary>
public class InputTests
{
    // Starts k.get(box) as a coroutine; its result is added to got when it ends.
    static void Get(key_get k, List<string> got, Dictionary<int, Dictionary<string, string>> box = null)
    {
        TextFormatter.main_mono.StartCoroutine(Wait(k, got, box));
    }

    static IEnumerator Wait(key_get k, List<string> got, Dictionary<int, Dictionary<string, string>> box)
    {
        // Clearing first means a get that ends with nothing records an empty string rather than
        // the previous result.
        k.key_kekka = string.Empty;
        yield return k.get(box);
        got.Add(k.key_kekka);
    }

    // A click box over an invisible dorrow box at (x, y) (bottom-left) of size w x h.
    static void Box(key_get k, Dictionary<int, Dictionary<string, string>> box, string name, float x, float y, float w, float h, int layer, string juni, string hidari, string kasane = "")
    {
        var set = dorrow.dorrow_set();
        set.x = x; set.y = y; set.size_x = w; set.size_y = h;
        dorrow.pic_box(name, set, layer, 10);
        var ko = k.click_box_list_ko();
        // These are the keys key_get reads: 配列NO ties the entry to the picture by name, 左クリック is
        // the left-click result, マウス重ね the hover result, and 優先順位 the priority, which may be
        // empty.
        ko["配列NO"] = name;
        ko["左クリック"] = hidari;
        ko["マウス重ね"] = kasane;
        ko["優先順位"] = juni;
        // Entries are keyed 0, 1, 2 in the order they are added.
        box[box.Count] = ko;
    }

    static void Click(float x, float y, int button = 0)
    {
        // The button is down for one frame and up the next, so press and release each get a frame.
        Input.mousePosition = new Vector3(x, y, 0f);
        Input.held_buttons.Add(button);
        EngineLoop.Frame();
        Input.held_buttons.Remove(button);
        EngineLoop.Frame();
    }

    [Fact]
    public void A_key_press_gives_its_result_once_and_a_held_key_repeats_only_when_allowed()
    {
        Game.Scene();
        key_get k = key_get.key();
        k.renda_kyoka_str.Add("キャンセル");
        var got = new List<string>();

        // The first get returns 決定. Because Z is not in renda_kyoka_str, the second get stays
        // pending while Z is held.
        Input.held_keys.Add(KeyCode.Z);
        Get(k, got);
        EngineLoop.Frame();
        Get(k, got);
        EngineLoop.Frame();
        EngineLoop.Frame();
        Assert.Equal(new[] { "決定" }, got);   // held Z is not in renda_kyoka_str: no repeat
        Input.held_keys.Remove(KeyCode.Z);

        Input.held_keys.Add(KeyCode.Escape);
        EngineLoop.Frame();
        Get(k, got);
        EngineLoop.Frame();
        // The pending get ends with the Escape press; a new get while Escape is still held
        // receives the repeat form, since キャンセル is allowed to repeat, while key_down still reports
        // the plain key.
        Assert.Equal(new[] { "決定", "キャンセル", "キャンセル(連打)" }, got);
        Assert.Equal("キャンセル", k.key_down());
        Input.held_keys.Remove(KeyCode.Escape);

        EngineLoop.Frame();
        Get(k, got);
        // A wheel delta of -2 gives direction and amount, 下_2.
        Input.mouseScrollDelta = new Vector2(0f, -2f);
        EngineLoop.Frame();
        Assert.Equal("下_2", got[3]);
    }

    [Fact]
    public void A_left_click_takes_the_box_with_the_higher_priority_under_the_pointer()
    {
        Game.Scene();
        key_get k = key_get.key();
        k.hidari_click = "決定";
        k.migi_click = "特殊メニュー";
        var box = k.click_box_list_oya();
        Box(k, box, "上のレイヤー", 100, 100, 200, 200, 30, "1", "上_1");
        Box(k, box, "優先", 200, 200, 200, 200, 10, "2", "", "ページ移動_2");
        Box(k, box, "同じ順位で上", 500, 100, 100, 100, 20, "0", "右_1");
        Box(k, box, "同じ順位で下", 500, 100, 100, 100, 19, "", "左_1");
        var got = new List<string>();
        // 250,250 lies in both 上のレイヤー and 優先 and yields 優先's ページ移動_2; 150,150 is only in 上のレイヤー;
        // the two boxes at 500,100 cover the same square and the layer-20 one wins; 700,500 hits
        // no box and falls to hidari_click.
        foreach (var p in new[] { (250f, 250f), (150f, 150f), (550f, 150f), (700f, 500f) })
        {
            Get(k, got, box);
            Click(p.Item1, p.Item2);
        }
        Get(k, got, box);
        // A right click outside any box setting gives migi_click.
        Click(150, 150, 1);
        Assert.Equal(new[] { "ページ移動_2", "上_1", "右_1", "決定", "特殊メニュー" }, got);
    }

    [Fact]
    public void Hovering_a_box_gives_its_result_when_the_pointer_moves_onto_it_unless_listed_out()
    {
        Game.Scene();
        key_get k = key_get.key();
        // With no_wait_flag 1 every get ends after a frame, empty when nothing happened.
        k.no_wait_flag = 1;
        var box = k.click_box_list_oya();
        Box(k, box, "左", 100, 100, 100, 100, 10, "", "", "左_3");
        Box(k, box, "右", 300, 100, 100, 100, 10, "", "", "右_3");
        k.mausu_gasane_out_list.Add("右_3");
        var got = new List<string>();
        foreach (var p in new[] { (50f, 50f), (50f, 50f), (150f, 150f), (150f, 150f), (160f, 150f), (350f, 150f) })
        {
            Input.mousePosition = new Vector3(p.Item1, p.Item2, 0f);
            Get(k, got, box);
            EngineLoop.Frame();
        }
        // 左_3 comes only on frames where the pointer has moved and is over 左, including the move
        // inside it to 160; 右_3 never comes because it is listed in mausu_gasane_out_list.
        Assert.Equal(new[] { "", "", "左_3", "", "左_3", "" }, got);
    }

    [Fact]
    public void Get_waits_a_frame_first_then_for_a_result_unless_no_wait_flag_is_1()
    {
        Game.Scene();
        key_get k = key_get.key();
        var got = new List<string>();
        Get(k, got);
        // get yields a frame before looking, so nothing is recorded in the starting call; it then
        // waits through 30 empty frames and ends on the C press with サブキー.
        Assert.Empty(got);
        for (int i = 0; i < 30; i++) EngineLoop.Frame();
        Assert.Empty(got);
        Input.held_keys.Add(KeyCode.C);
        EngineLoop.Frame();
        Assert.Equal(new[] { "サブキー" }, got);

        k.no_wait_flag = 1;
        Get(k, got);
        // Even with no_wait_flag 1 the starting call does not finish; one frame later it ends
        // empty.
        Assert.Single(got);
        EngineLoop.Frame();
        Assert.Equal(new[] { "サブキー", "" }, got);
    }
}

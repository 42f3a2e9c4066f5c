/*
 * Unit tests that call the game's static helpers directly instead of playing through scripted
 * input. They cover box pictures from dorrow, delayed picture deletion and rotation advanced with
 * EngineLoop.Run, random draws, title lookup in data strings, a save written and read back through
 * SaveData, and ItemSorter ordering. Scene tests call Game.Scene() first so each starts from a
 * fresh scene. The save test works in its own temporary folder and deletes it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules of dorrow, file_cont (through SaveData) and ItemSorter (issue 2).</summary>
public class RulesTests
{
    [Fact]
    public void Pic_box_has_the_size_and_corners_asked_for_each_pivot_and_shows_only_when_asked()
    {
        Game.Scene();

        // pivot: the point of the box at (x, y): 0 centre, 1 top-left, 2 top-right, 3 bottom-right, 4 bottom-left
        var left_top = new[] { (-50f, 225f), (100f, 200f), (-200f, 200f), (-200f, 250f), (100f, 250f) };
        var set = dorrow.dorrow_set();
        // The defaults: at the origin, 800x600, pivot 4 and box_test_col 0.
        Assert.Equal((0f, 0f, 800f, 600f, 4, 0), (set.x, set.y, set.size_x, set.size_y, set.pivot, set.box_test_col));
        set.x = 100; set.y = 200; set.size_x = 300; set.size_y = 50;
        for (int pivot = 0; pivot <= 4; pivot++)
        {
            set.pivot = pivot;
            // Alternates 0 and 1, so the alpha check below sees both the hidden (0) and the shown
            // (1) case.
            set.box_test_col = pivot % 2;
            // 7 is the layer asserted below.
            dorrow.pic_box("箱", set, 7, 10);
            Assert.Equal(new Vector2(300f, 50f), pic_get.GetSize("箱"));
            Assert.Equal(new Vector3(left_top[pivot].Item1, left_top[pivot].Item2, 0f), pic_get.GetPosition("箱", 1));
            Assert.Equal(new Vector3(left_top[pivot].Item1 + 300f, left_top[pivot].Item2 - 50f, 0f), pic_get.GetPosition("箱", 3));
            Assert.Equal(7, pic_get.layer_no("箱"));
            Assert.Equal(pivot % 2 == 0 ? 0f : 1f, pic_get.GetColor01("箱").a);
        }
        Assert.Single(EngineLoop.live_objects(), g => g.name == "箱");   // each draw replaced the last
    }

    [Fact]
    public void A_picture_printed_again_while_its_delayed_delete_waits_stays_and_one_left_alone_goes()
    {
        Game.Scene();
        var set = dorrow.dorrow_set();
        dorrow.pic_box("箱", set, 7);
        picture.del_picture("箱", 1);
        dorrow.pic_box("箱", set, 8);
        // Runs past the 1-second delay; the reprint on layer 8 must have kept the picture from
        // being deleted.
        EngineLoop.Run(1.5f);
        Assert.Equal(8, pic_get.layer_no("箱"));
        picture.del_picture("箱", 0.5);
        // With no reprint this time, running past the 0.5 delay removes both the picture record
        // and its game object.
        EngineLoop.Run(1f);
        Assert.False(PictureOps.HasPicture("箱"));
        Assert.DoesNotContain(EngineLoop.live_objects(), g => g.name == "箱");
    }

    [Fact]
    public void A_sprite_picture_turns()
    {
        Game.Scene();
        picture.sprite_print("絵", "picture/betanuri", 5);
        PictureOps.Rotate("絵", 90f, 0.5);
        // Runs longer than the 0.5 turn, so the end angle has been reached.
        EngineLoop.Run(1f);
        Assert.Equal(90f, pic_get.GetRotation("絵", 1).z);
    }

    [Fact]
    public void Random_draws_reach_both_ends_of_their_range_and_every_entry_of_a_list()
    {
        var ints = new List<int> { 5, 6, 7 };
        var strings = new List<string> { "a", "b", "c" };
        // 300 draws make it very unlikely that a reachable value goes unseen; Distinct and OrderBy
        // reduce the draws to the set of values produced.
        var draws = Enumerable.Range(0, 300);
        // Both bounds are inclusive, since 3 must appear; ran_index yields positions 0..2, not the
        // list's values.
        Assert.Equal(new[] { 1, 2, 3 }, draws.Select(i => GameUtility.RandomInRange(1, 3)).Distinct().OrderBy(i => i));
        Assert.Equal(new[] { 0, 1, 2 }, draws.Select(i => GameUtility.ran_index(ints)).Distinct().OrderBy(i => i));
        Assert.Equal(new[] { 0, 1, 2 }, draws.Select(i => GameUtility.ran_index(strings)).Distinct().OrderBy(i => i));
        Assert.Equal(new[] { "a", "b", "c" }, draws.Select(i => GameUtility.ran_csv("a,b,c", ",")).Distinct().OrderBy(s => s));
    }

    [Fact]
    public void Data_get_finds_a_title_on_the_first_line_and_keeps_colons_in_values_and_only_a_last_newline_is_trimmed()
    {
        // Titles end with the full-width colon, so the ASCII colons in 12:30 stay in the value; an
        // absent title yields the empty string.
        string data = "名前：アーチャー\n時刻：12:30\n";
        Assert.Equal("アーチャー", StringUtil.data_get(data, "名前"));
        Assert.Equal("12:30", StringUtil.data_get(data, "時刻"));
        Assert.Equal("", StringUtil.data_get(data, "場所"));
        Assert.Equal("a\nb", StringUtil.TrimLastNewline("a\nb\n"));
        Assert.Equal("a\nb", StringUtil.TrimLastNewline("a\nb"));
    }

    [Fact]
    public void A_save_with_the_format_marks_in_its_message_reads_back_whole_and_is_not_plain_on_disk()
    {
        // The folder is never created here, so save_syori has to make the missing directories
        // itself.
        string folder = Path.Combine(Path.GetTempPath(), "vn_" + Guid.NewGuid().ToString("N"));
        try
        {
            // The message holds the same ＃, 「, 」 and ％ marks that frame every field, and the round
            // trip must still keep it whole.
            string message = "＃「名」％〓1」％表示用";
            play_text.load_file_path = "text/アーチャー_体験版";
            play_text.last_msg = message;
            SaveData.play_text_skip = 1;
            string save = SaveData.adv_save_data();
            string file = Path.Combine(folder, "save_data", "save_01.txt");
            SaveData.save_syori(file, save);

            byte[] disk = File.ReadAllBytes(file);
            // The field name, as plain encoded bytes, must not occur anywhere in the file.
            Assert.DoesNotContain(Convert.ToHexString(file_cont.string_byte("表示用データ")), Convert.ToHexString(disk));
            string load = SaveData.load_syori(file);
            Assert.Equal(save, load);
            var dic = SaveData.get_deta_dic(load);
            Assert.Equal("text/アーチャー_体験版", dic["現在読み込みファイル"]);
            Assert.Equal("1", dic["現在スキップ"]);
            // The display field is a bracketed prefix followed by the message.
            Assert.EndsWith("]" + message, dic["表示用データ"]);
            Assert.EndsWith("]" + message, SaveData.get_save_data(ref load, "表示用データ"));

            // a file without the encryption mark (or shorter than it) is read as it is
            File.WriteAllText(file, "ab");
            Assert.Equal("ab", SaveData.load_syori(file));
        }
        finally
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ItemSorter_orders_by_sort_A_then_sort_B_then_Rank_in_both_directions()
    {
        var sorter = new ItemSorter();
        sorter.AddItem("a1b1r0", 1, 1, 0);
        sorter.AddItem("a2b1r0", 2, 1, 0);
        sorter.AddItemFromText("a1b2r0", "1", "2", 0);
        sorter.AddItem("a1b1r5", 1, 1, 5);
        sorter.AddItem("a2b3r0", 2, 3, 0);

        sorter.start();
        // The default is descending at every level: sort_A 2 before 1, then sort_B 3 before 1
        // within a2, and a1b1r5 before a1b1r0 on Rank.
        Assert.Equal(new[] { "a2b3r0", "a2b1r0", "a1b2r0", "a1b1r5", "a1b1r0" }, sorter.data_list.Select(d => d.Label));
        sorter.start(1, 1);
        // full ties stay ordered by Rank, larger first, whatever the sort types
        Assert.Equal(new[] { "a1b1r5", "a1b1r0", "a1b2r0", "a2b1r0", "a2b3r0" }, sorter.data_list.Select(d => d.Label));
    }
}

/*
 * Drives the host game from the title into the picture gallery and checks its printed screens,
 * then calls the unlock check adv_cg_check.eturan_get directly in this process. Each host test
 * appends its steps to to_gallery and indexes the returned screens; going by the step numbers
 * beside the second test's commands, s[n] follows the n-th command counted from one. Thumbs, Line
 * and Alpha pick lines out of a screen print and read fields from them. The unlock test writes the
 * static save_g.cg_flag and resets it in finally, so later tests in the process see no clear.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The CG gallery (閲覧室) on the title, its viewer and its unlock rule (issue 7).</summary>
public class GalleryTests
{
    /// <summary>
    /// After the opening wait, two DownArrows and Return choose 閲覧室 on the title, so the gallery's
    /// first page is screen 4.
    /// </summary>
    static readonly string[] to_gallery = { "wait 5", "key DownArrow", "key DownArrow", "key Return" };

    // the gallery's thumbnail lines on a screen
    static string[] Thumbs(string screen)
    {
        // Keeps picture lines named CG閲覧モード_ whose file is under d_pic/, leaving out other
        // pictures that share the prefix but come from another folder.
        return screen.Split('\n').Where(l => l.StartsWith("pic CG閲覧モード_") && l.Contains(" d_pic/")).ToArray();
    }

    static string Line(string screen, string name)
    {
        // The trailing space after the name stops CG閲覧モード_1 from matching CG閲覧モード_10; the result
        // is null when no line has the name.
        return screen.Split('\n').FirstOrDefault(l => l.StartsWith("pic " + name + " ") || l.StartsWith("text " + name + " "));
    }

    static float Alpha(string screen, string name)
    {
        string line = Line(screen, name);
        // " alpha " is 7 characters, so this reads the number up to the next space, e.g. "1,1,1
        // alpha 0.39 at 400,300" gives 0.39; the invariant culture keeps the dot as the decimal
        // point.
        return float.Parse(line.Substring(line.IndexOf(" alpha ") + 7).Split(' ')[0], CultureInfo.InvariantCulture);
    }

    [Fact]
    public void Before_the_clear_every_page_is_dark_and_choosing_opens_nothing()
    {
        using (var game = new Game())
        {
            // s[5] follows Return, s[6] the click at 115,515, and s[7] and s[8] the two page
            // turns.
            string[] s = game.Play(to_gallery.Concat(new[] { "key Return", "click 115 515", "key PageDown", "key PageDown" }).ToArray());
            Assert.Contains("text 画面Ａ_2_文字 [1033]: 閲覧室", s[1]);
            // 8 + 6 + 5 = 19 thumbnails, the same 19 that the unlock test splits between ＿1 and
            // ＿3＿2.
            Assert.Equal(new[] { 8, 6, 5 }, new[] { Thumbs(s[4]).Length, Thumbs(s[7]).Length, Thumbs(s[8]).Length });
            Assert.Contains("d_pic/archer4c", string.Join("\n", Thumbs(s[8])));
            foreach (string line in Thumbs(s[4]).Concat(Thumbs(s[7])).Concat(Thumbs(s[8])))
                Assert.Contains(" 0,0,0 alpha 0.39 ", line);
            // Neither Return nor the click may open the viewer, whose items all begin with
            // CG閲覧＿CGモード.
            Assert.DoesNotContain("CG閲覧＿CGモード", s[5] + s[6]);
        }
    }

    [Fact]
    public void After_the_clear_the_viewer_pans_zooms_hides_labels_and_closes_and_the_pages_turn()
    {
        using (var game = new Game())
        {
            // Written before the host starts, with the same line a finished chapter leaves (name,
            // type s, value ＿1), so chapter 1's pictures are open.
            File.WriteAllText(Path.Combine(game.folder, "PlayerPrefs.txt"), "cg_flag\ts\t＿1\n");
            string[] s = game.Play(to_gallery.Concat(new[] {
                "key Return", "wait 1",                                                     // 5, 6
                "key UpArrow", "key LeftArrow", "key DownArrow", "key RightArrow",          // 7-10
                "key Z", "wait 1", "wheel -1", "wait 1", "wheel 1", "wait 1", "key X",      // 11-17
                "key V", "key V", "rclick 400 300", "key Return", "wait 1", "key C",        // 18-23
                "key PageDown", "click 715 38", "click 85 38", "key PageUp", "key X",       // 24-28
            }).ToArray());
            // main is the viewer's picture; kiso is the prefix of its button boxes.
            const string main = "CG閲覧＿CGモード_メインピクチャ", kiso = "CG閲覧＿CGモード_";
            Assert.Contains(" 1,1,1 alpha 1 ", Line(s[4], "CG閲覧モード_0"));
            Assert.Contains(" 0,0,0 alpha 0.39 ", Line(s[4], "CG閲覧モード_3"));
            // Return on the lit first thumbnail opens archer1 at full alpha, centred at 400,300.
            Assert.EndsWith("d_pic/archer1 [1030] 1,1,1 alpha 1 at 400,300", Line(s[6], main));
            // Each arrow moves the picture by 2: Up takes y to 302, Left x to 398, Down and Right
            // bring both back.
            Assert.Equal(new[] { "400,302", "398,302", "398,300", "400,300" },
                new[] { 7, 8, 9, 10 }.Select(i => Line(s[i], main).Split(' ').Last()));
            // Z (s[11]) and wheel 1 (s[15]) light the zoom-in box; wheel -1 (s[13]) and X (s[17])
            // light the zoom-out box.
            Assert.True(Alpha(s[11], kiso + "ズームイン_BOX") > 0.3f && Alpha(s[15], kiso + "ズームイン_BOX") > 0.3f);
            Assert.True(Alpha(s[13], kiso + "ズームアウト_BOX") > 0.3f && Alpha(s[17], kiso + "ズームアウト_BOX") > 0.3f);
            // The first V drives the back box's alpha below zero, and the second V brings it above
            // zero again.
            Assert.True(Alpha(s[18], kiso + "戻る_BOX") < 0f && Alpha(s[19], kiso + "戻る_BOX") > 0f);
            // The right click closes the viewer; Return and a frame reopen it (s[22]); C then
            // closes it back to the thumbnails.
            Assert.DoesNotContain(main, s[20]);
            Assert.Contains(main, s[22]);
            Assert.DoesNotContain(main, s[23]);
            Assert.Contains("CG閲覧モード_0", s[23]);
            // Split field 2 is the file, and Substring(6) drops "d_pic/"; PageDown, the click at
            // 715,38, the click at 85,38 and PageUp show pages 2, 3, 2, 1.
            Assert.Equal(new[] { "archer2d", "archer4", "archer2d", "archer1" },
                new[] { 24, 25, 26, 27 }.Select(i => Line(s[i], "CG閲覧モード_0").Split(' ')[2].Substring(6)));
            Assert.Contains(" 1,1,1 alpha 1 ", Line(s[24], "CG閲覧モード_2"));
            // X on the thumbnails returns to the title, whose music is playing again.
            Assert.DoesNotContain("CG閲覧", s[28]);
            Assert.Contains("text 画面Ａ_2_文字 [1033]: 閲覧室", s[28]);
            Assert.Contains("sound BGMプレイヤー music/Hollow_Charm", s[28]);
        }
    }

    // adv_cg_check.eturan_get: a picture opens when "＿" + its cg_flag + "＿" is inside "＿" + save_g.cg_flag + "＿"
    static string Unlocked(string cg_flag)
    {
        // eturan_get reads this static for each page, so setting it here is enough to change the
        // result.
        save_g.cg_flag = cg_flag;
        var cg = new adv_cg_check();
        var open = new List<string>();
        for (int page = 0; page <= 2; page++)
        {
            cg.eturan_get(page);
            // Entries with eturan_OK_flag 1 are followed through cg_data_iti into cg_data_list and
            // lose the 6-character "d_pic/" prefix, which yields open pictures in page order.
            open.AddRange(cg.print_data_list.Where(d => d.eturan_OK_flag == 1).Select(d => cg.cg_data_list[d.cg_data_iti].cg_path.Substring(6)));
        }
        return string.Join(",", open);
    }

    [Fact]
    public void Unlock_rule_matches_whole_chapter_numbers_only()
    {
        try
        {
            Assert.Equal("archer1,archer1d,archer1a,archer3", Unlocked("＿1"));
            // Wrapped, the flag is ＿＿12＿, which contains neither ＿1＿ nor ＿2＿, so nothing opens.
            Assert.Equal("", Unlocked("＿12"));
            Assert.Equal("archer1b,archer2,archer2a,archer2b,archer2c,archer2d,archer2e,archer3a,archer3b,archer3c,archer4,archer4a,archer4b,archer4d,archer4c",
                Unlocked("＿3＿2"));
        }
        finally { save_g.cg_flag = string.Empty; }
    }
}

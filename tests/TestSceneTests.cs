/*
 * Tests for the test-scene buttons. Some press them through the Game host with "button
 * class.method" steps; others build the component on a reset EngineLoop and call it directly. Sfx
 * and Clips set up a testse with a 0.3–0.6 volume range, press PlaySFX several times within one
 * frame, and read back the clip number of each AudioSource left on it. Menu cuts a screen down to
 * its title-entry text lines for comparison.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The test scenes' button behaviours, pressed through the host (issue 8).</summary>
public class TestSceneTests
{
    [Fact]
    public void PlaySFX_plays_an_Action_sound_each_press_and_removes_it_after_its_length()
    {
        using (var game = new Game())
        {
            // s[1] and s[2] follow the two presses, and s[3] follows the one-second wait.
            string[] s = game.Play("button testse.PlaySFX", "button testse.PlaySFX", "wait 1");
            foreach (int pressed in new[] { 1, 2 })
                Assert.Matches(@"\nsound test_scene se/Action[1-5] volume ", s[pressed]);
            Assert.DoesNotContain("sound test_scene", s[3]);   // the clips are 1 s long
        }
    }

    [Fact]
    public void The_print_buttons_log_and_OnClick_without_a_picture_aararara_logs_the_missing_key()
    {
        using (var game = new Game())
        {
            game.Play("button test_prin.CallDefaultPrint");
            // Lines are compared after dropping carriage returns, and only the first three are
            // checked.
            Assert.Equal(new[] { "起動しました", "ゲーム開始", "" }, game.log.Replace("\r", "").Split('\n').Take(3));
            game.Play("button test_button.OnClick");
            // With no picture named aararara the lookup throws, and the exception text ends up in
            // the log.
            Assert.Contains("KeyNotFoundException: The given key 'aararara' was not present", game.log);
        }
    }

    [Fact]
    public void Onclicl_shows_the_title_menu_and_a_second_press_while_it_runs_does_nothing()
    {
        using (var game = new Game())
        {
            string[] s = game.Play("button test_buttn_2.onclicl", "wait 6", "button test_buttn_2.onclicl", "wait 6");
            string menu = Menu(s[2]);
            Assert.Contains(": 予告：記録の残滓\n", menu);
            Assert.Contains(": ゲーム終了\n", menu);
            Assert.Equal(menu, Menu(s[4]));   // a second title would redraw its entries on new layers
        }
    }

    [Fact]
    public void Pic_test_a_shows_the_first_page_and_arrows_and_page_arrow_move_and_Return_ends()
    {
        using (var game = new Game())
        {
            // the right page arrow is 48x48 around (535, 315); the pointer is read 5 below the screen point
            string[] s = game.Play("button test_buttn_2.pic_test_a", "key RightArrow", "key DownArrow", "click 535 320", "key Return");
            for (int n = 1; n <= 14; n++)
                Assert.Contains(": データ表示 " + n + "\n", s[1]);
            Assert.DoesNotContain("データ表示 15\n", s[1]);
            Assert.Contains("text ページ表記＿文字 [3184]: 1/3", s[1]);
            Assert.Contains(": データの1でした\n", s[1]);   // starts on its preselected second entry
            // RightArrow moves from the preselected entry 1 to 2, and DownArrow moves from 2 to 4.
            Assert.Contains(": データの2でした\n", s[2]);
            Assert.Contains(": データの4でした\n", s[3]);
            // The click on the right page arrow turns to page 2, which starts at entry 15.
            Assert.Contains(": データ表示 15\n", s[4]);
            Assert.Contains(": 2/3\n", s[4]);
            Assert.DoesNotContain("データ", s[5]);
        }
    }

    static string Menu(string screen)
    {
        // The trailing newline lets a check for ": entry\n" match the last entry too.
        return string.Join("\n", screen.Split('\n').Where(l => l.StartsWith("text 画面Ａ_"))) + "\n";
    }

    static testse Sfx(testse.PlayingMode mode, int presses)
    {
        EngineLoop.Reset();
        var se = new GameObject("se").AddComponent<testse>();
        se.playingMode = mode;
        se.minVolume = 0.3f;
        se.maxVolume = 0.6f;
        // One frame runs Start before any press. The presses then happen with no frame between
        // them, so each AudioSource they add is still there to read.
        EngineLoop.Frame();   // Start loads the clips
        for (int i = 0; i < presses; i++) se.PlaySFX();
        return se;
    }

    static int[] Clips(testse se)
    {
        // Turns each clip path back into a 0-based index: se/Action3 gives 2.
        return se.gameObject.GetComponents<AudioSource>().Select(a => int.Parse(a.clip.path.Substring("se/Action".Length)) - 1).ToArray();
    }

    [Fact]
    public void PlaySFX_modes_choose_their_clips_and_the_volume_stays_between_min_and_max()
    {
        // Sequential walks the five clips in order and wraps, so press 6 plays clip 0 again.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 0, 1 }, Clips(Sfx(testse.PlayingMode.Sequential, 7)));

        int[] shuffle = Clips(Sfx(testse.PlayingMode.Shuffle, 40));
        // Shuffle never plays the same clip twice in a row, yet 40 presses reach all five.
        Assert.All(shuffle.Zip(shuffle.Skip(1)), p => Assert.NotEqual(p.First, p.Second));
        Assert.Equal(5, shuffle.Distinct().Count());

        testse random = Sfx(testse.PlayingMode.FullRandom, 40);
        Assert.All(Clips(random), c => Assert.InRange(c, 0, 4));
        Assert.Equal(5, Clips(random).Distinct().Count());
        Assert.All(random.gameObject.GetComponents<AudioSource>(), a => Assert.InRange(a.volume, 0.3f, 0.6f));
    }

    [Fact]
    public void OnClick_logs_the_pending_moves_of_a_moving_picture_aararara()
    {
        EngineLoop.Reset();
        var button = new GameObject("test_scene").AddComponent<test_button>();
        TextFormatter.main_mono = button;
        picture.pic_print("aararara", "picture/betanuri", 1);
        // Move returns a text for the pending move, which is then looked for as a line of its own
        // in the log.
        string move = PictureOps.Move("aararara", 100f, 100f, 0f, 2.0);
        EngineLoop.Frame();
        TextWriter err = Console.Error;
        var log = new StringWriter();
        // OnClick's output is read from Console.Error, which is captured here and restored even if
        // the call throws.
        Console.SetError(log);
        try { button.OnClick(); }
        finally { Console.SetError(err); }
        Assert.Contains("\n" + move + "\n", log.ToString().Replace("\r", ""));
        Assert.DoesNotContain("failed", log.ToString());
    }
}

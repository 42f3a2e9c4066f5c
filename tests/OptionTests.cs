/*
 * Opens the option menu in the host, from the title with title_options or by a right click during
 * the chapter with play_menu, and checks screens and the PlayerPrefs.txt the game writes in its
 * folder. Prefs lines read as name, tab, type letter, tab, value. The last two tests call sound
 * directly in this process after Engine resets the scene and sound cache and sets all three saved
 * volumes to 0.2, so every sound starts at a known level.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The option menu (adv_menu.RunMenu) from the title and in play (issue 5).</summary>
public class OptionTests
{
    // From the title (after wait 5): DownArrow 3 times, then Return, opens オプション.
    static readonly string[] title_options = { "wait 5", "key DownArrow", "key DownArrow", "key DownArrow", "key Return", "wait 1" };

    // Starts the chapter and right-clicks in its second message while it is typed out.
    static readonly string[] play_menu = { "wait 5", "key Return", "wait 2", "key Return", "wait 3", "rclick 400 100", "wait 1" };

    static string[] With(string[] start, params string[] more) { return start.Concat(more).ToArray(); }

    static string Prefs(Game game)
    {
        string path = Path.Combine(game.folder, "PlayerPrefs.txt");
        // An empty string when the game has not written the file yet, so DoesNotContain checks
        // still pass.
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    [Fact]
    public void Text_speed_bar_saves_the_value_and_the_next_message_is_typed_at_it()
    {
        using (var game = new Game())
        {
            // title_options leaves the menu at s[6]. Return opens the first item's bar (s[7]),
            // slider 1 sets it to the top, two X close bar and menu, and the chapter is started,
            // reaching its first narration at s[15].
            string[] s = game.Play(With(title_options, "key Return", "slider 1", "key X", "key X", "wait 1",
                "key Return", "wait 2", "key Return", "wait 2"));
            Assert.Contains(": 遅\n", s[7]);
            Assert.Contains(": 早\n", s[7]);
            // Saved as a float (f).
            Assert.Contains("mozi_sokudo\tf\t1\n", Prefs(game));
            // At the default speed the first line alone takes 1.65 s; at 1 the whole message shows at once.
            Assert.Contains(": 弓を背負った若者がひとり、細い道を歩いていた。\n", s[15]);
        }
    }

    [Fact]
    public void Automatic_text_flips_its_label_and_setting()
    {
        using (var game = new Game())
        {
            // Down selects the item while it still reads OFF (s[7]); each Return flips it, and the
            // saved int ends at 0.
            string[] s = game.Play(With(title_options, "key DownArrow", "key Return", "key Return"));
            Assert.Contains(": 自動文字送り:OFF\n", s[7]);
            Assert.Contains(": 自動文字送り:ON\n", s[8]);
            Assert.Contains(": 自動文字送り:OFF\n", s[9]);
            Assert.Contains("mozi_okuri_flag\ti\t0\n", Prefs(game));
        }
    }

    [Fact]
    public void Volume_bar_changes_the_playing_sounds_of_its_kind_at_once_and_is_saved()
    {
        using (var game = new Game())
        {
            // play_menu leaves the menu at s[7]; six DownArrows and Return open the bar saved as
            // volume_se, shown at s[15], and the slider step is s[16].
            string[] s = game.Play(With(play_menu, "key DownArrow", "key DownArrow", "key DownArrow", "key DownArrow",
                "key DownArrow", "key DownArrow", "key Return", "wait 1", "slider 0.7", "key X"));
            Assert.Contains(": 低\n", s[15]);
            Assert.Contains(": 高\n", s[15]);
            // The looping wind effect moves from 0.2 to 0.7 on the slider step itself, while the
            // BGM of another kind stays at 0.2.
            Assert.Contains("sound SEループ se/風 volume 0.2\n", s[15]);
            Assert.Contains("sound SEループ se/風 volume 0.7\n", s[16]);
            Assert.Contains("sound BGMプレイヤー music/静かな森 volume 0.2\n", s[16]);
            Assert.Contains("volume_se\tf\t0.7\n", Prefs(game));
        }
    }

    [Fact]
    public void Settings_made_in_the_menu_come_back_at_the_next_start()
    {
        using (var game = new Game())
        {
            // The first run turns auto text on, then sets the next item's bar to 0.7. The second
            // run starts a new process in the same folder, so both settings can only come from the
            // prefs file.
            game.Play(With(title_options, "key DownArrow", "key Return", "key DownArrow", "key Return", "wait 1",
                "slider 0.7", "key X", "key X"));
            string[] s = game.Play(title_options);
            Assert.Contains("sound BGMプレイヤー music/Hollow_Charm volume 0.7\n", s[1]);
            Assert.Contains(": 自動文字送り:ON\n", s[6]);
        }
    }

    [Fact]
    public void Back_to_title_asks_and_yes_ends_the_chapter_without_a_clear()
    {
        using (var game = new Game())
        {
            // Return on タイトルへ asks (s[9]); the first Return answers いいえ and leaves the menu. Asked
            // again, LeftArrow and Return pick the other answer, and after the wait the title is
            // s[16].
            string[] s = game.Play(With(play_menu, "key Return", "wait 1", "key Return", "wait 1",
                "key Return", "wait 1", "key LeftArrow", "key Return", "wait 6"));
            Assert.Contains(": タイトルに戻りますか？\n", s[9]);
            // いいえ (the first choice offered) leaves the menu open over the message.
            Assert.DoesNotContain("タイトルに戻りますか？", s[11]);
            Assert.Contains(": タイトルへ\n", s[11]);
            Assert.Contains(": 弓を背負った若者がひとり、細い道を歩いていた。\n", s[11]);
            string title = s[16];
            Assert.Contains(": 予告：記録の残滓\n", title);
            Assert.DoesNotContain("会話文字", title);
            // Leaving this way writes no cg_flag, unlike reaching the chapter's end.
            Assert.DoesNotContain("cg_flag", Prefs(game));
        }
    }

    [Fact]
    public void X_closes_the_menu_and_play_goes_on()
    {
        using (var game = new Game())
        {
            // s[7] shows the menu; after X and a frame the message is back, and Return goes on to
            // the next line by s[11].
            string[] s = game.Play(With(play_menu, "key X", "wait 1", "key Return", "wait 3"));
            Assert.Contains(": タイトルへ\n", s[7]);
            Assert.DoesNotContain("タイトルへ", s[9]);
            Assert.Contains(": 弓を背負った若者がひとり、細い道を歩いていた。\n", s[9]);
            Assert.Contains(": ……風が強いな。\n", s[11]);
        }
    }

    static void Engine()
    {
        Game.Scene();
        sound.sound_cach_list.Clear();
        save_g.volume_bgm = 0.2f;
        save_g.volume_se = 0.2f;
        save_g.volume_voice = 0.2f;
    }

    [Fact]
    public void Volume_change_for_all_touches_only_the_chosen_kind()
    {
        Engine();
        sound.PlayBgm("Hollow_Charm");
        sound.PlaySe("風", "", 1);
        sound.voice("アーチャー001", "", 1);
        sound.sound_cach bgm = sound.sound_cach_list["BGMプレイヤー"];
        AudioSource se = sound.sound_cach_list["基本効果音"].audio;
        AudioSource voice = sound.sound_cach_list["基本音声"].audio;

        // Kind 2 changes only the voice source; every loop source of the BGM player keeps 0.2.
        sound.volume_ch_all(0.5f, 2);
        Assert.Equal(new[] { 0.2f, 0.5f }, new[] { se.volume, voice.volume });
        Assert.All(bgm.roop_audio_list, a => Assert.Equal(0.2f, a.volume));

        // Kind 0 sets each loop source of the BGM player and its clip's Volume, and leaves effect
        // and voice as they were.
        sound.volume_ch_all(0.9f, 0);
        Assert.All(bgm.roop_audio_list, a => Assert.Equal(0.9f, a.volume));
        Assert.Equal(0.9f, bgm.clip.Volume);
        Assert.Equal(new[] { 0.2f, 0.5f }, new[] { se.volume, voice.volume });

        // A negative volume takes the saved one for the kind.
        save_g.volume_se = 0.4f;
        // A volume of -1 with kind 1 takes save_g.volume_se, here 0.4, and touches nothing else.
        sound.volume_ch_all(-1f, 1);
        Assert.Equal(new[] { 0.4f, 0.5f }, new[] { se.volume, voice.volume });
        Assert.Equal(0.9f, bgm.roop_audio_list[0].volume);
    }

    [Fact]
    public void Fade_out_only_falls_to_zero_and_a_newer_fade_takes_over()
    {
        Engine();
        sound.PlayBgm("Hollow_Charm");
        AudioSource bgm = sound.sound_cach_list["BGMプレイヤー"].roop_audio_list[0];

        sound.feedout("BGMプレイヤー", 0.5f);
        var heard = new List<float>();
        // Forty frames after a half-second fade, the volume has never risen from one frame to the
        // next and ends at 0.
        for (int i = 0; i < 40; i++) { EngineLoop.Frame(); heard.Add(bgm.volume); }
        for (int i = 1; i < heard.Count; i++) Assert.True(heard[i] <= heard[i - 1], string.Join(" ", heard));
        Assert.Equal(0f, heard.Last());

        // Fade stamps are wall-clock milliseconds; in Unity frames take real time, so the later fade differs.
        sound.volume_ch("BGMプレイヤー", 0.2f);
        sound.feedout("BGMプレイヤー", 2f);
        EngineLoop.Run(0.5f);
        // The sleep gives the second fade a later stamp. One second after the 0.25 s fade starts
        // it has finished, and the older 2 s fade has not left the volume above 0.
        Thread.Sleep(5);
        sound.feedout("BGMプレイヤー", 0.25f);
        EngineLoop.Run(1f);
        Assert.Equal(0f, bgm.volume);
    }
}

using System.IO;
using System.Linq;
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
}

/*
 * Checks the title scene and its buttons through HostRun. The first status line shows what the
 * title displays on start, and later lines show the scenes the buttons open. Runs that must share
 * saved data reuse one folder, because PlayerPrefs.json is written to the working directory; the
 * other runs each get a fresh folder.
 */
using System.IO;
using System.Linq;
using Xunit;

public class TitleTest {
    [Fact]
    public void FirstStartWritesANewSave_LaterStartsShowTheSavedNameAndBestScore() {
        string folder = HostRun.NewFolder();
        string first = HostRun.Run(folder, "en_US.UTF-8", "type Namae Hana", "Namae", "PlaySingle", "BMigiDown", "wait 150", "BTitle");
        string[] status = HostRun.Status(first);
        Assert.Contains("Ten=\"SCORE\" Namae=\"\"", status[0]);
        Assert.Contains("score=96", status[^2]);
        Assert.Contains("[Ten] Ten=\"SCORE_96\" Namae=\"Hana\"", status[^1]);
        Assert.True(File.Exists(Path.Combine(folder, "PlayerPrefs.json")));

        // Same folder as the first run, so the name and best score come from that run's save
        // before any play.
        string later = HostRun.Run(folder, "en_US.UTF-8", "PlaySingle", "BTitle");
        Assert.Contains("Ten=\"SCORE_96\" Namae=\"Hana\"", HostRun.Status(later)[0]);
        Assert.Contains("[Ten] Ten=\"SCORE_96\"", HostRun.Status(later)[^1]);
    }

    [Fact]
    public void RaceButtonsAreRelabelledOnlyOnAJapaneseSystem() {
        Assert.Contains("Button (1)/Text=\"ランダムマッチ\" Button (2)/Text=\"友達を招待する\" Button (3)/Text=\"招待を受ける\"",
            HostRun.Status(HostRun.Run(HostRun.NewFolder(), "ja_JP.UTF-8"))[0]);
        // Only the locale passed to Run differs; a French locale still gets the English labels.
        Assert.Contains("Button (1)/Text=\"Random match\" Button (2)/Text=\"Invite a friend\" Button (3)/Text=\"Accept an invitation\"",
            HostRun.Status(HostRun.Run(HostRun.NewFolder(), "fr_FR.UTF-8"))[0]);
    }

    [Fact]
    public void PlayButtonsSetLivesStageAndMode() {
        string[] status = HostRun.Status(HostRun.Play("PlaySingle", "BTitle", "PlayRandome", "scene Title", "SendMaluti", "scene Title", "AccseptMaluti"));
        Assert.StartsWith("[Men1]", status[1]);
        Assert.EndsWith("lives=100 stage=1 score=0 mode=0", status[1]);
        // The three match buttons each give 10 lives with modes 1 to 3, against 100 lives and mode
        // 0 for PlaySingle.
        Assert.Equal(new[] { "[Room] lives=10 stage=1 score=0 mode=1", "[Room] lives=10 stage=1 score=0 mode=2", "[Room] lives=10 stage=1 score=0 mode=3" },
            new[] { status[3], status[5], status[7] });
    }

    [Fact]
    public void InformationShowsTheLeaderboardAndGoesBack_OwariQuits() {
        string output = HostRun.Play("Infomation", "rankingu", "modoru", "Owari", "PlaySingle");
        string[] status = HostRun.Status(output);
        Assert.StartsWith("[Jyohou]", status[1]);
        Assert.Contains("Play Games: leaderboard", output);
        Assert.StartsWith("[Title]", status[3]);
        // The PlaySingle line sent after Owari adds no status line, which leaves five.
        Assert.Equal(5, status.Length);
        Assert.Contains("Success!", output);
        Assert.Equal(2, HostRun.Count(output, "NewScene!"));
    }
}

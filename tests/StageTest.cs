/*
 * Drives the host through HostRun.Play with scripted button and wait lines, then checks the
 * bracketed status lines and the printed sounds. Tests pick status lines by index, so the indexes
 * depend on how many status lines each scripted line prints, and inserting a script line shifts
 * every later index.
 */
using System.Linq;
using Xunit;
using static HostRun;

public class StageTest {
    [Fact]
    public void WalkingGoesSixAndAHalfUnitsASecondEachWay_FacingThatWay() {
        // Thirty waits of walking cover 3.25 units: from x 0 to -3.25 going left, then from the
        // stopping point s[4] to 3.25 further right.
        string[] s = Status(Play("PlaySingle", "BHidariDown", "wait 30", "BHidariUp", "BMigiDown", "wait 30"));
        Assert.Contains("left aruku jyoutai=2", s[3]);
        Assert.Equal(-3.25f, Player(s[3]).x, 0.01f);
        Assert.Contains("left jyoutai=1", s[4]);
        Assert.Contains("right aruku", s[6]);
        Assert.Equal(Player(s[4]).x + 3.25f, Player(s[6]).x, 0.01f);
    }

    [Fact]
    public void HeldJumpGoesHigherThanAShortOne_BothLand_NoJumpFromTheAir() {
        string output = Play("PlaySingle", "BJampDown", "wait 29", "wait 90", "BJampUp",
            "BJampDown", "BJampUp", "wait 28", "BJampDown", "BJampUp", "wait 90");
        string[] s = Status(output);
        // Three BJampDown presses give only two jump sounds. The held jump's peak s[3] must top
        // the short jump's s[8] by over a unit, and both must land back at y 0.5.
        Assert.True(Player(s[3]).y > Player(s[8]).y + 1);
        Assert.True(Player(s[8]).y > 3);
        Assert.Equal(0.5f, Player(s[4]).y, 0.01f);
        Assert.Equal(0.5f, Player(s[11]).y, 0.01f);
        Assert.Equal(2, Count(output, "sound: jump"));
    }

    [Fact]
    public void HeadBumpPlaysKoinAndBlocksTheNextJumpUntilReleased() {
        string output = Play("PlaySingle", "BHidariDown", "wait 23", "BHidariUp", "BJampDown", "wait 80",
            "BJampDown", "wait 10", "BJampUp", "BJampDown", "wait 5");
        string[] s = Status(output);
        Assert.Contains("sound: koin\nAtama", output);
        Assert.Equal(0.5f, Player(s[8]).y, 0.01f);
        // The second BJampDown comes with no BJampUp before it, and only the press after BJampUp
        // lifts the player above y 1, so the count stays at two jump sounds.
        Assert.True(Player(s[11]).y > 1);
        Assert.Equal(2, Count(output, "sound: jump"));
    }

    [Fact]
    public void SpikeAndFallLayThePlayerDown_RespawnCostsALife() {
        string output = Play("PlaySingle", "BHidariDown", "wait 82", "BHidariUp", "BJampDown", "BJampUp", "wait 30",
            "BMigiDown", "wait 10", "RMtest");
        string[] s = Status(output);
        Assert.Contains("V\n", output);
        Assert.Contains("sound: sasaru", output);
        Assert.Contains("taore jyoutai=5", s[7]);
        // BMigiDown is held for ten waits after the spike, yet the position is unchanged; RMtest
        // then returns the player to (0,0.5) with 99 lives.
        Assert.Equal(Player(s[7]), Player(s[9]));
        Assert.Contains("Inoti=\"*99\"", s[10]);
        Assert.Contains("player=(0.00,0.50) left jyoutai=1 lives=99", s[10]);

        output = Play("PlaySingle", "BHidariDown", "wait 220");
        Assert.Contains("T\nI\nOnTriggerEnter\nsound: rakka", output);
        Assert.Contains("player=(-10.50,0.50) left aruku taore jyoutai=5", Status(output)[3]);
    }

    [Fact]
    public void PipeThenGoalCountedOnce_RespawnAtTheGoal_ThenTheNextStage() {
        string output = Play("PlaySingle", "BMigiDown", "wait 40", "wait 14", "BHidariDown", "wait 30", "RMtest", "BMigiDown", "wait 30");
        string[] s = Status(output);
        Assert.Contains("camera=(0,0,0) player=(8.33,2.91)", s[3]);
        Assert.Contains("score=96", s[4]);
        Assert.Contains("player=(6.70,0.50) left aruku jyoutai=2 lives=100 stage=1 score=96", s[6]);
        // Respawn puts the player at x 10.00 rather than 0.00 and drops lives from 100 to 99,
        // while the score stays 96.
        Assert.Contains("player=(10.00,0.50) left aruku jyoutai=1 lives=99", s[7]);
        Assert.Contains("[Men2] UISetys/Inoti=\"*99\" camera=(0.2,0.6,1) player=(0.00,0.50) right aruku jyoutai=2 lives=99 stage=2 score=96", s[9]);
        Assert.Equal(1, Count(output, "sound: goal"));
    }

    [Fact]
    public void WithNoLivesLeftRespawnOnlyPlaysASound() {
        // PlayRandome gives 10 lives, so eleven RMtest lines are enough to reach 0, and just one
        // koumei sound is expected.
        string output = Play(new[] { "PlayRandome", "scene Men1" }.Concat(Enumerable.Repeat("RMtest", 11)).ToArray());
        Assert.Contains("Inoti=\"*0\"", Status(output)[^1]);
        Assert.Contains("lives=0", Status(output)[^1]);
        Assert.Equal(1, Count(output, "sound: koumei"));
    }

    [Fact]
    public void EightStagesThenTheTitleWithoutThePlayer_ThenANewGame() {
        string[] walk = Enumerable.Repeat(new[] { "BMigiDown", "wait 90" }, 8).SelectMany(l => l).ToArray();
        string output = Play(new[] { "PlaySingle" }.Concat(walk).Concat(new[] { "BMigiUp", "PlaySingle" }).ToArray());
        string[] s = Status(output);
        Assert.Equal(8, Count(output, "sound: goal"));
        // After eight walks of 90 waits, the title shows 768, which is eight times the 96 scored
        // per stage, and no player field.
        Assert.StartsWith("[Ten] Ten=\"SCORE_768\"", s[17]);
        Assert.DoesNotContain("player=", s[17]);
        Assert.DoesNotContain("Exception", output);
        Assert.Contains("[Men1] UISetys/Inoti=\"*100\" camera=(0.2,0.6,1) player=(0.00,0.50) right jyoutai=2 lives=100 stage=1 score=0", s[19]);
    }
}

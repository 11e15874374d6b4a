/*
 * Tests that drive the game through the host's command lines and check the printed output: how
 * often the 'T' gimmick fires over runs of jumps, that the 'V' spike shows twice without a sasaru
 * sound and leaves the player at a set spot, which race messages go out unreliably or reliably,
 * and the order ObjSort gives to gimmicks by their paths.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HostRun;

public class GimmickTest {
    // Standing in the 'T' gimmick's sensor, each jump under the block leaves it and lands back in it.
    static string JumpsInT(int jumps) => Play(new[] { "PlaySingle", "BHidariDown", "wait 23", "BHidariUp" }
        .Concat(Enumerable.Repeat(new[] { "BJampDown", "BJampUp", "wait 13" }, jumps).SelectMany(l => l)).ToArray());

    [Fact]
    public void AFiredGimmickComesBackAfterJikanSeconds_NotSooner() {
        // Each jump takes 15 frames, one per press line plus 13 waited, so nine jumps last 135
        // frames (2.25 s) and twelve last 180 (3 s).
        Assert.Equal(1, Count(JumpsInT(9), "T\n"));
        Assert.Equal(2, Count(JumpsInT(12), "T\n"));
    }

    [Fact]
    public void HiddenSpikePopsOutOverAJumpAndSendsThePlayerDown_ThenHidesAgain() {
        string output = Play("PlaySingle", "BHidariDown", "wait 82", "BHidariUp", "BJampDown", "wait 60", "BJampUp", "wait 180", "BJampDown", "wait 60");
        Assert.Equal(2, Count(output, "sound: koumei\nV\n"));
        Assert.DoesNotContain("sasaru", output);
        Assert.Contains("player=(-8.99,0.50)", Status(output)[^1]);
    }

    [Fact]
    public void RaceSendsTheStateTenTimesASecond_GimmickGoalAndNextStageReliably() {
        string output = Play("PlayRandome", "scene Men1", "wait 60");
        Assert.Equal(10, Count(output, "sent unreliably "));
        Assert.Contains("sent unreliably 4A-00-00-00-40-40-00-00-00-3F-03-00-00-00-00-00-00-00-01", output);

        output = Play("PlayRandome", "scene Men1", "BHidariDown", "wait 50", "BMigiDown", "wait 150");
        Assert.Contains("T\nPlay Games: sent reliably 54-00-01-00-00-00", output);
        Assert.Contains("sound: goal\nPlay Games: sent reliably 47-00", output);
        Assert.Contains("Play Games: sent reliably 4E-00-02-00-00-00", output);
        Assert.Contains("[Men2]", Status(output)[^1]);
    }

    [Fact]
    public void ObjSortOrdersTheGimmicksByTheirPath() {
        GameObject map = new GameObject("Map");
        GameObject[] hou = { new GameObject("Hou2"), new GameObject("Hou10"), new GameObject("Hou1") };
        foreach (GameObject h in hou) h.transform.parent = map.transform;
        AKanri ka = new AKanri();
        // Names are compared as text, so Hou10 sorts before Hou2.
        Assert.Equal(new[] { "Map_Hou1", "Map_Hou10", "Map_Hou2" }, ka.ObjSort(hou).Select(g => ka.GetParentsName(g.transform)));
    }
}

/*
 * Walks the player right for a second on the default stage (about 5 units), then taps A, which
 * flips the x scale negative and leaves the reported x at 4.90.
 */
using UnityEngine;
using Xunit;

public class ExampleTests : World
{
    [Fact]
    public void WalkingRightMovesThePlayerAndFacingLeftFlipsIt()
    {
        Stage stage = Stage.Build();
        Play("D:1");
        Assert.Equal(5f, stage.Player.transform.position.x, 1);
        Play("A");
        Assert.True(stage.Player.transform.localScale.x < 0f);
        Assert.Contains("player (4.90, 0.00, 0.00) health 100 stamina 200", Program.Report(stage));
    }
}

/*
 * Tests how a stage is won or lost from the main menu. Each test picks a stage, advances time or
 * clears the stage, then reads the panels, labels and unlock flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : Play
{
    [Fact]
    public void OneStageIsWonThenNextPlaysTheUnlockedStage()
    {
        ToMenu();
        The<MainMenu>().PlayStage(0);
        // After 1.02 seconds the first stage's timer must read 19.
        Wait(1.02f);
        Assert.Equal("Level : 1", TextOf("Current Stage"));
        Assert.Equal(": 19", TextOf("Level Timer"));
        Assert.Equal("Stage 1(Clone)", Find("Stage 1(Clone)").name);
        Clear();
        Assert.NotNull(Find("Game Complete Panel"));
        Assert.NotNull(Find("Next Button"));
        // Winning replaces the play panel with the complete panel.
        Assert.Null(Find("Play Panel"));
        Assert.True(GameManger.Instance.GetStagesUnlockInfo()[1]);
        The<StageUI>().PlayNext();
        // The unlocked second stage starts with a timer that must read 38 after 2.04 seconds.
        Wait(2.04f);
        Assert.Equal("Level : 2", TextOf("Current Stage"));
        Assert.Equal(": 38", TextOf("Level Timer"));
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("SmallMediumBubble"));
    }

    [Fact]
    public void OneStageIsLostWhenItsTimeRunsOut()
    {
        ToMenu();
        The<MainMenu>().PlayStage(0);
        Wait(19.5f);
        // The limit for stage 0 ends between 19.5 and 20.5 seconds.
        Assert.Null(Find("Game Over Panel"));
        Wait(1);
        Assert.NotNull(Find("Game Over Panel"));
        // A time scale of zero means the game is paused on loss.
        Assert.Equal(0, Time.timeScale);
        Assert.False(GameManger.Instance.GetStagesUnlockInfo()[1]);
    }

    [Fact]
    public void TheLastStageUnlocksNoneAndHidesNext()
    {
        // Stage 24 is unlocked first so the menu can play it.
        GameManger.Instance.UnlockStage(24, true);
        ToMenu();
        The<MainMenu>().PlayStage(24);
        Wait(0.04f);
        Clear();
        Assert.NotNull(Find("Game Complete Panel"));
        Assert.Null(Find("Next Button"));
        // No stage after 24 is unlocked.
        Assert.False(GameManger.Instance.GetStagesUnlockInfo()[25]);
    }
}

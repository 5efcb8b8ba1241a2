/*
 * Runs the all-in-one mode, which plays the 25 stages in a row. It checks the stage counter, the
 * elapsed-time text and the record read back through GetAllInOneInfo with "S" and "T". It also
 * checks the resume offer after a game over, which depends on whether the stage number is even and
 * on the video result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AllStagesTests : Play
{
    /// <summary>
    /// Every test starts an all-in-one run from the menu; the 0.04 s wait comes before the first
    /// stage's texts are read.
    /// </summary>
    static void Run()
    {
        ToMenu();
        The<MainMenu>().PlayAllInOneShot();
        Wait(0.04f);
    }

    [Fact]
    public void AllStagesRunGoesThroughTheStagesAndSavesTheRecord()
    {
        Run();
        Assert.Equal("Level : 1/25", TextOf("Current Stage"));
        Wait(1);
        Assert.Equal(": 1", TextOf("Level Timer"));
        Clear();
        Assert.Equal("Level : 2/25", TextOf("Current Stage"));
        // Clearing stage 1 saves the run at once: the record reads stage 2 and an elapsed time of
        // one to four seconds.
        Assert.Equal(2, GameManger.Instance.GetAllInOneInfo("S"));
        Assert.InRange(GameManger.Instance.GetAllInOneInfo("T"), 1, 4);
        for (int stage = 2; stage <= 25; stage++)
        {
            Assert.Equal("Level : " + stage + "/25", TextOf("Current Stage"));
            if (stage == 7)
            {
                // After a freeze the elapsed time still counts up.
                Pick(BreakBrick("Freeze"));
                Wait(10.5f);
                // Substring(2) drops the ": " prefix. Once the ten-second freeze is over, the
                // count must rise by exactly two over the next two seconds.
                int elapsed = int.Parse(TextOf("Level Timer").Substring(2));
                Wait(2);
                Assert.Equal(": " + (elapsed + 2), TextOf("Level Timer"));
            }
            Clear();
        }
        Assert.NotNull(Find("Game Complete Panel"));
        Assert.Null(Find("Next Button"));
        Assert.Equal(27, GameManger.Instance.GetAllInOneInfo("S"));
    }

    [Fact]
    public void GameOverOnAnEvenStageResumesAfterAWatchedVideo()
    {
        Run();
        Clear();
        // Kept to show that resuming loads a fresh Stage 2 clone rather than reusing this one,
        // which ends up destroyed.
        var stage = Find("Stage 2(Clone)");
        GetHit();
        Assert.NotNull(Find("Resume Button"));
        The<StageUI>().OnResume();
        Assert.Null(Find("Game Over Panel"));
        Assert.Equal("Back To Game In3 s", TextOf("Ad Response Text"));
        Assert.NotNull(Find("Rewarded Image"));
        // Just past the three-second countdown of the rewarded panel.
        Wait(3.02f);
        Assert.Null(Find("Rewarded Or Not Panel"));
        Assert.NotNull(Find("Play Panel"));
        Assert.False(stage);
        Assert.NotNull(Find("Stage 2(Clone)"));
        The<Player>().Fire();
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Fire"));
    }

    [Fact]
    public void ShorterRunKeepsTheRecordAndOddStagesOfferNoResume()
    {
        // A saved record of stage 3 in 99 seconds; reaching stage 3 again leaves the 99 in place,
        // as checked below.
        GameManger.Instance.SetAllInOne(3, 99);
        Run();
        Clear();
        Clear();
        Assert.Equal("Level : 3/25", TextOf("Current Stage"));
        Assert.Equal(99, GameManger.Instance.GetAllInOneInfo("T"));
        GetHit();
        Assert.NotNull(Find("Game Over Panel"));
        Assert.Null(Find("Resume Button"));
        // ADS_RESULT picks the outcome of the video that OnResume shows; the texts asserted next
        // follow Skipped and then Failed.
        System.Environment.SetEnvironmentVariable("ADS_RESULT", "Skipped");
        The<StageUI>().OnResume();
        Assert.Equal("Can't Resume. Video Skipped.", TextOf("Ad Response Text"));
        Assert.NotNull(Find("Not Rewarded Image"));
        Wait(2.02f);
        Assert.Null(Find("Rewarded Or Not Panel"));
        Assert.NotNull(Find("Game Over Panel"));
        System.Environment.SetEnvironmentVariable("ADS_RESULT", "Failed");
        The<StageUI>().OnResume();
        Assert.Equal("The Video failed to be shown.", TextOf("Ad Response Text"));
    }
}

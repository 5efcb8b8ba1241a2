/*
 * Checks the save files GameManger keeps in Saves. A first run writes six files holding defaults:
 * only stage 0 unlocked, and sound and the tutorial on. Each setter's value must then read back
 * after Host.Reset restarts the game.
 */
using System.IO;
using System.Linq;
using Xunit;

public class SaveTests : Play
{
    [Fact]
    public void FirstRunMakesSixSavesWithTheirDefaults()
    {
        var game = GameManger.Instance;
        Assert.Equal(6, Directory.GetFiles(Saves, "*.ixsaria").Length);
        var stages = game.GetStagesUnlockInfo();
        Assert.True(stages[0]);
        Assert.DoesNotContain(true, stages.Skip(1));
        Assert.Equal(1, game.GetAllInOneInfo("S"));
        Assert.Equal(0, game.GetAllInOneInfo("T"));
        Assert.Equal(0, game.GetFrenzyInfo());
        Assert.True(game.GetSound());
        Assert.Equal(0, game.GetClearedStages());
        Assert.True(game.GetShowTutorial());
    }

    [Fact]
    public void EachSetterWritesItsFileAndTheGettersReadItBack()
    {
        var game = GameManger.Instance;
        game.UnlockStage(3, true);
        // The unlock list has 26 entries, and unlocking stage 3 leaves only 0 and 3 set.
        Assert.Equal(new[] { 0, 3 }, Enumerable.Range(0, 26).Where(i => game.GetStagesUnlockInfo()[i]));
        game.UnlockStage(3, false);
        Assert.False(game.GetStagesUnlockInfo()[3]);
        game.UnlockAllStage();
        Assert.All(game.GetStagesUnlockInfo(), Assert.True);
        game.SetAllInOne(12, 345);
        Assert.Equal(12, game.GetAllInOneInfo("S"));
        Assert.Equal(345, game.GetAllInOneInfo("T"));
        // The key is case-sensitive: "s" is not "S" and reads as 0.
        Assert.Equal(0, game.GetAllInOneInfo("s"));
        game.SetFrenzyStage(9);
        game.SetSound(false);
        game.SetClearedStages(4);
        game.SetShowTutorial(false);
        // After Reset, Instance must get the values back from the files.
        UnityEngine.Host.Reset();
        game = GameManger.Instance;
        Assert.Equal(9, game.GetFrenzyInfo());
        Assert.False(game.GetSound());
        Assert.Equal(4, game.GetClearedStages());
        Assert.False(game.GetShowTutorial());
        Assert.Equal(12, game.GetAllInOneInfo("S"));
    }
}

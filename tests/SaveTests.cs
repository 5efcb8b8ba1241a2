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
        Assert.True(game.GetS());
        Assert.Equal(0, game.GetClearedStages());
        Assert.True(game.GetShowTutorial());
    }
}

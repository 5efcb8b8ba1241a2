/*
 * Plays the frenzy mode, where bubbles keep spawning and every hit fills the Level slider. It
 * checks how hits score on the bar and how levels count up to completion at level 50. It also
 * checks how an extra life and the saved frenzy record behave at game over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FrenzyTests : Play
{
    static FrenzyUI Frenzy()
    {
        ToMenu();
        The<MainMenu>().PlayFrenzy();
        Wait(0.1f);
        return The<FrenzyUI>();
    }

    static Slider Bar() => Find("Level").GetComponent<Slider>();

    [Fact]
    public void BubblesKeepComingAndEachHitFillsTheBarByTheBubblesSize()
    {
        Frenzy();
        Assert.Equal("Frenzy", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        var bubble = Bubbles().Single();
        // Points follow the tag's position in Scenes.BubbleTags: index 0 gives 5 and index 4 gives
        // 1.
        float points = 5 - System.Array.IndexOf(Scenes.BubbleTags, bubble.tag);
        Physics2D.IgnoreLayerCollision(Scenes.BubbleLayer, Scenes.PlayerLayer);
        Shoot(bubble);
        Assert.Equal(points, Bar().value);
        int made = Bubbles().Length;
        Wait(4.1f);
        Assert.True(Bubbles().Length > made);
    }

    [Fact]
    public void AFullBarRaisesTheLevelAndLevelFiftyCompletes()
    {
        var ui = Frenzy();
        // A full bar stays at 100. The next value rolls over to level 2 and resets the bar to 0;
        // it does not keep the 5.
        ui.SetLevelValue(100);
        Assert.Equal(100, Bar().value);
        ui.SetLevelValue(5);
        Assert.Equal(0, Bar().value);
        Assert.Equal("Level : 2/25", TextOf("Current Level"));
        // Each pass is one rollover, so the loop ends at level 49, and the rollover after it
        // reaches 50 and completes the game.
        for (int level = 3; level <= 49; level++)
        {
            ui.SetLevelValue(100);
            ui.SetLevelValue(1);
        }
        Assert.Null(Find("Game Complete Panel"));
        ui.SetLevelValue(100);
        ui.SetLevelValue(1);
        Assert.NotNull(Find("Game Complete Panel"));
        Assert.Equal(50, GameManger.Instance.GetFrenzyInfo());
        Wait(Host.Step);
        Assert.Empty(Bubbles());
    }

    [Fact]
    public void AnExtraLifeKeepsHimInUntilTheLastLifeGoesAndTheRecordIsSaved()
    {
        // A saved record of 7, which must read 0 once this game is over.
        GameManger.Instance.SetFrenzyStage(7);
        Frenzy();
        var player = The<Player>();
        Object.Instantiate(The<SpawnManager>().Bonuses[0], player.transform.position, Quaternion.identity);
        Wait(0.04f);
        Assert.Equal("*2", TextOf("Remaining Lifes"));
        GetHit();
        Assert.Equal("*0", TextOf("Remaining Lifes"));
        Assert.NotNull(Find("Game Over Panel"));
        Assert.Null(Find("Resume Button"));
        Assert.Equal(0, GameManger.Instance.GetFrenzyInfo());
    }
}

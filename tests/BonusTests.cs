/*
 * Breaks bricks, or drops SpawnManager.Bonuses onto the player, and times what each bonus does.
 * The bomb splits every bubble one size per step, and the freeze stops bubbles, the stage
 * countdown and frenzy spawning for ten seconds. An unpicked bonus bounces until it expires, and
 * the shock flame destroys the bubbles it touches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusTests : Play
{
    [Fact]
    public void BombSplitsEveryBubbleStepByStep()
    {
        PlayStage(5);
        // With bubbles and player no longer colliding, the player is not hit while the effect is
        // timed.
        Physics2D.IgnoreLayerCollision(Scenes.BubbleLayer, Scenes.PlayerLayer);
        var bomb = BreakBrick("Bomb");
        Pick(bomb);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("SmallMediumBubble").Length);
        Assert.Empty(GameObject.FindGameObjectsWithTag("SmallBubble"));
        // A shot that hits the bomb as well starts no second pass.
        The<Player>().Fire();
        // After 0.04 s the count is unchanged, so the extra hit started no pass of its own.
        Wait(0.04f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("SmallMediumBubble").Length);
        // Second step, about 0.22 s later: the two SmallMediumBubbles have become four
        // SmallestBubbles.
        Wait(0.22f);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("SmallestBubble").Length);
        Assert.Empty(GameObject.FindGameObjectsWithTag("SmallMediumBubble"));
        // After one more step the smallest bubbles stay at four and the bomb object is gone.
        Wait(0.22f);
        Assert.False(bomb);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("SmallestBubble").Length);
        Host.Load("Frenzy");
        Physics2D.IgnoreLayerCollision(Scenes.BubbleLayer, Scenes.PlayerLayer);
        Wait(0.04f);
        // Index 1 is dropped on the player, and within 2 s frenzy bubbles of the smallest size
        // must exist.
        Object.Instantiate(The<SpawnManager>().Bonuses[1], The<Player>().transform.position, Quaternion.identity);
        Wait(2);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("SmallestBubble"));
    }

    [Fact]
    public void FreezeStopsBubblesAndTheCountdownForTenSeconds()
    {
        PlayStage(6);
        // A freeze cut short by leaving the stage ends with it: bubbles hit the player again and
        // the next pickup freezes anew.
        Pick(BreakBrick("Freeze"));
        // Leaving the stage one second into the freeze must end it, so the next hit on the fresh
        // stage ends the game.
        Wait(1);
        The<StageUI>().LoadLevel("Stage");
        Wait(0.04f);
        GetHit();
        Assert.NotNull(Find("Game Over Panel"));
        The<StageUI>().LoadLevel("Stage");
        Wait(0.04f);
        Pick(BreakBrick("Freeze"));
        var bubble = Bubbles().Single();
        var at = bubble.transform.position;
        string timer = TextOf("Level Timer");
        Wait(3);
        Assert.Equal(at, bubble.transform.position);
        Assert.Equal(timer, TextOf("Level Timer"));
        // Three seconds into the freeze, seven of its ten seconds remain on the Time Bonus text.
        Assert.Equal("7", TextOf("Time Bonus"));
        // 7.1 s more passes the end of the freeze, so the pickup is gone; one second later the
        // bubble and the timer move again.
        Wait(7.1f);
        Assert.Null(Find("Freeze(Clone)"));
        Wait(1);
        Assert.NotEqual(at, bubble.transform.position);
        Assert.NotEqual(timer, TextOf("Level Timer"));
    }

    [Fact]
    public void FreezeInFrenzyStopsBubblesAndTheSpawning()
    {
        ToMenu();
        The<MainMenu>().PlayFrenzy();
        Wait(0.1f);
        var bubble = Bubbles().Single();
        var player = The<Player>();
        // Index 2 is dropped on the player; the checks below show it freezes both the bubble and
        // the spawning.
        Object.Instantiate(The<SpawnManager>().Bonuses[2], player.transform.position, Quaternion.identity);
        Wait(0.04f);
        var at = bubble.transform.position;
        Wait(5);
        Assert.Equal(at, bubble.transform.position);
        Assert.Single(Bubbles());
        // Halfway through the freeze Timer reads 5. After 5.2 s more the freeze is over and one
        // more bubble has spawned.
        Assert.Equal("5", TextOf("Timer"));
        Wait(5.2f);
        Assert.NotEqual(at, bubble.transform.position);
        Assert.Equal(2, Bubbles().Length);
    }

    [Fact]
    public void AnUnpickedBonusBouncesAndGoesAfterFiveSeconds()
    {
        PlayStage(13);
        var bonus = BreakBrick("Freeze");
        // The player is moved to a corner so that the bonus lands and bounces without being picked
        // up.
        The<Player>().transform.position = new Vector3(-8, -4, 0);
        bool bounced = false;
        for (int i = 0; i < 200; i++)
        {
            Wait(Host.Step);
            // Rising while still below y 0 counts as a rebound from the ground, not as the upward
            // motion it may have when it leaves the brick.
            bounced |= bonus && bonus.GetComponent<Rigidbody2D>().velocity.y > 0 && bonus.transform.position.y < 0;
        }
        Assert.True(bounced);
        Assert.True(bonus);
        Wait(1.2f);
        Assert.False(bonus);
    }

    [Fact]
    public void TheShockFlameClearsTheBubblesItTouches()
    {
        PlayStage(8);
        Physics2D.IgnoreLayerCollision(Scenes.BubbleLayer, Scenes.PlayerLayer);
        Shoot(GameObject.FindGameObjectWithTag("BlastBubble"));
        var flame = Find("Shock Flame(Clone)");
        Assert.NotNull(flame);
        var bubble = GameObject.FindGameObjectWithTag("SmallBubble");
        // Moved into the flame: one short wait later the bubble is destroyed, and the flame itself
        // goes within a second.
        bubble.transform.position = flame.transform.position;
        Wait(0.04f);
        Assert.False(bubble);
        Wait(1);
        Assert.False(flame);
    }
}

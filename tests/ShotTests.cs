/*
 * Tests what shooting does in a played stage. Each test loads a stage, fires at tagged bubbles or
 * bricks through the shared Play helpers, and checks which objects remain. It covers bubbles
 * splitting into smaller ones, the smallest bubble popping, particles that remove themselves,
 * bricks breaking and blast bubbles popping.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShotTests : Play
{
    [Fact]
    public void ShotSplitsEachSizeIntoTheNextAndPopsTheSmallest()
    {
        // Stage 10 must already hold a bubble of each of the first four sizes, since each one is
        // found by tag below.
        PlayStage(10);
        // The loop reads chain[size + 1] up to size 3, so BubbleTags must hold at least five tags,
        // ordered from largest to smallest.
        string[] chain = Scenes.BubbleTags;
        float[] heights = { 4.5f, 3f, -0.6f, -2.5f };
        for (int size = 0; size < 4; size++)
        {
            Shoot(GameObject.FindGameObjectWithTag(chain[size]));
            var halves = GameObject.FindGameObjectsWithTag(chain[size + 1]).Select(b => b.GetComponent<BubblesMovement>()).ToArray();
            Assert.True(halves.Length >= 2);
            // Each size gets its own expected JumpHeight. For example, shooting chain[0] must give
            // chain[1] halves that all have JumpHeight 4.5.
            Assert.All(halves, h => Assert.Equal(heights[size], h.JumpHeight));
            // One half must move right and one left, so a split can never send both halves the
            // same way.
            Assert.Contains(halves, h => h.Xspeed > 0);
            Assert.Contains(halves, h => h.Xspeed < 0);
        }
        int smallest = GameObject.FindGameObjectsWithTag("SmallestBubble").Length;
        Shoot(GameObject.FindGameObjectWithTag("SmallestBubble"));
        // Counting before and after shows the shot removes exactly one smallest bubble and makes
        // no new ones.
        Assert.Equal(smallest - 1, GameObject.FindGameObjectsWithTag("SmallestBubble").Length);
        Assert.Contains("AudioSource.Play Stage UI", Log.ToString());
        Assert.Empty(GameObject.FindGameObjectsWithTag("Fire"));
    }

    [Fact]
    public void ShotLeavesAParticleThatGoesByItself()
    {
        PlayStage(1);
        var bubble = GameObject.FindGameObjectWithTag("SmallMediumBubble");
        Shoot(bubble);
        // Unity's bool conversion is false for a destroyed object, so this checks that the hit
        // bubble is gone.
        Assert.False(bubble);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("SmallestBubble").Length);
        Assert.NotNull(Find("Particle(Clone)"));
        Wait(0.3f);
        // The particle lasts less than 0.3 seconds of simulated time.
        Assert.Null(Find("Particle(Clone)"));
    }

    [Fact]
    public void ShotBreaksABrickAndPopsABlastBubble()
    {
        PlayStage(5);
        var brick = GameObject.FindGameObjectWithTag("BreakableBrick");
        FireFrom(brick.transform.position.x);
        Assert.False(brick);
        // Stage 8 is chosen by the static StageToPlay, then the Stage scene is reloaded to get a
        // blast bubble.
        GameManger.StageToPlay = 8;
        Host.Load("Stage");
        var blast = GameObject.FindGameObjectWithTag("BlastBubble");
        Shoot(blast);
        Assert.False(blast);
        Assert.NotNull(Find("Particle(Clone)"));
    }
}

/*
 * Checks that stages release their hidden bubbles in two waves, with each wave adding the same
 * number.
 */
using UnityEngine;
using Xunit;

public class WaveTests : Play
{
    [Theory]
    [InlineData(9, "SmallestBubble", 4)]
    [InlineData(3, "SmallestBubble", 2)]
    [InlineData(12, "SmallMediumBubble", 4)]
    [InlineData(18, "MediumBubble", 2)]
    public void HiddenBubblesAreReleasedInWaves(int stage, string tag, int wave)
    {
        // This turns off the one-shot release, so bubbles come out in waves.
        GameManger.AllInOneShot = false;
        GameManger.StageToPlay = stage;
        Host.Load("Stage");
        Assert.Empty(GameObject.FindGameObjectsWithTag(tag));
        // One host step releases the first wave.
        Wait(Host.Step);
        Assert.Equal(wave, GameObject.FindGameObjectsWithTag(tag).Length);
        Wait(0.2f);
        // The second wave arrives within 0.2 seconds and doubles the count.
        Assert.Equal(2 * wave, GameObject.FindGameObjectsWithTag(tag).Length);
    }
}

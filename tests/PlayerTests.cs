/*
 * Walks the player both ways, fires, gets hit and continues after a video, checking that firing
 * creates no shot between the game over and ContinueAfterWatchingAd.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Play
{
    [Fact]
    public void PlayerWalksFiresIsPutOutAndContinuesAfterAVideo()
    {
        PlayStage(0);
        var player = The<Player>();
        player.MoveLeft();
        Wait(0.5f);
        // Precision 1 compares the two values rounded to one decimal place.
        Assert.Equal(-2.5f, player.transform.position.x, 1);
        player.MoveRight();
        Wait(5);
        // Five seconds of walking right ends at or below player.Limit.
        Assert.InRange(player.transform.position.x, 8, player.Limit);
        player.StopMoving();
        player.Fire();
        var shot = GameObject.FindGameObjectWithTag("Fire");
        Wait(0.1f);
        Assert.True(shot.transform.position.y > player.transform.position.y);
        Assert.Equal(player.transform.position.x, shot.transform.position.x);
        GetHit();
        Assert.NotNull(Find("Game Over Panel"));
        int shots = GameObject.FindGameObjectsWithTag("Fire").Length;
        player.Fire();
        Assert.Equal(shots, GameObject.FindGameObjectsWithTag("Fire").Length);
        player.ContinueAfterWatchingAd();
        player.Fire();
        Assert.Equal(shots + 1, GameObject.FindGameObjectsWithTag("Fire").Length);
    }
}

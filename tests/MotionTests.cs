/*
 * Drops the one Big bubble of stage 11 and checks that, after its first landing, every bounce
 * peaks at its JumpHeight within 0.3. It then checks that the bubble is destroyed once moved out
 * of the play area.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MotionTests : Play
{
    // Stage 11 holds one Big bubble (JumpHeight 4), let go at y 2.
    static GameObject BigBubble()
    {
        PlayStage(10);
        return GameObject.FindGameObjectWithTag("BigBubble");
    }

    [Fact]
    public void BubbleBouncesBackToItsJumpHeightAndGoesBeyondThePlayArea()
    {
        var bubble = BigBubble();
        var movement = bubble.GetComponent<BubblesMovement>();
        The<Player>().transform.position = new Vector3(-8, -4, 0);
        float top = -9;
        int bounces = 0;
        for (int i = 0; i < 400; i++)
        {
            float vy = bubble.GetComponent<Rigidbody2D>().velocity.y;
            Wait(Host.Step);
            // A bounce is a step where the vertical velocity turns from down to up. The first one
            // is skipped because its peak is the release height, not a bounce.
            if (vy < 0 && bubble.GetComponent<Rigidbody2D>().velocity.y > 0)
            {
                if (bounces++ > 0)
                    Assert.InRange(top, movement.JumpHeight - 0.3f, movement.JumpHeight + 0.3f);
                top = -9;
            }
            top = System.Math.Max(top, bubble.transform.position.y);
        }
        Assert.True(bounces >= 3);
        // Moved out to x 14; one short wait later the bubble is destroyed.
        bubble.transform.position = new Vector3(14, 0, 0);
        Wait(0.04f);
        Assert.False(bubble);
    }
}

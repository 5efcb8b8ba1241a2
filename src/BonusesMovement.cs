/*
 * Gives dropped bonuses a bouncing motion. Start launches each one with Xspeed and Yspeed,
 * alternating its horizontal direction. Collisions send it down after a ceiling hit and back up
 * toward JumpHeight after a floor hit.
 */
using UnityEngine;

public class BonusesMovement : MonoBehaviour
{
    public float Xspeed;
    public float Yspeed;
    Vector2 Vel_in, v;
    public float JumpHeight;

    /// <summary>
    /// Static, so it is shared by every instance: successive bonuses alternate right and left no
    /// matter which object spawned them.
    /// </summary>
    static bool flip = true;
    void Start()
    {
        if (flip)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(Xspeed, Yspeed);
            flip = false;
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-Xspeed, Yspeed);
            flip = true;
        }
    }

    void FixedUpdate()
    {
        // Recorded each physics step so the collision handler sees the velocity from before the
        // contact was resolved.
        Vel_in = GetComponent<Rigidbody2D>().velocity;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        ContactPoint2D Contact = coll.contacts[0];
        if (Contact.normal.y < 0)
        {
            if (Mathf.Abs(Vel_in.y) < 1)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -1);
            }
            else
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, -Mathf.Abs(Vel_in.y));
            }
        }
        else if (Contact.normal.y > 0)
        {
            // Same rule as BubblesMovement: the launch speed sqrt(2·g·h) is what reaches
            // JumpHeight, and at or above JumpHeight the speed falls back to 1.
            float height = transform.position.y - JumpHeight;
            if (height > 0)
                height = 0;

            float JumpSpeed = Mathf.Sqrt(2 * height * Physics2D.gravity.y * GetComponent<Rigidbody2D>().gravityScale);
            if (JumpSpeed == 0)
                JumpSpeed = 1;

            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, JumpSpeed);
        }

        Vel_in = GetComponent<Rigidbody2D>().velocity;
    }
}

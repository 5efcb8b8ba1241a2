/*
 * Moves a bubble. Start launches it with Xspeed and Yspeed and freezes it when the current mode
 * says bubbles are kinematic. Collisions turn it down at ceilings and relaunch it at floors so
 * each bounce peaks near JumpHeight. Update removes it once it leaves the play area. Pause and
 * UnPause freeze it and restore it through the stored velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BubblesMovement : MonoBehaviour
{
    public float Xspeed;
    public float Yspeed;
    public static bool _pausespawning;
    Vector2 Vel_in, v;
    public float JumpHeight;

    void Start()
    {
        Vector2 newVelocity = new Vector2(Xspeed, Yspeed);
        GetComponent<Rigidbody2D>().velocity = newVelocity;
        // v holds the launch velocity, so UnPause without an earlier Pause restores this velocity.
        v = newVelocity;

        // The Frenzy scene reads the flag from SpawnManager; any other scene needs an object
        // tagged StageUI that carries a StageUI component.
        if (SceneManager.GetActiveScene().name.Equals("Frenzy"))
        {
            if (SpawnManager.Instance.Bubblekinematic)
            {
                GetComponent<Rigidbody2D>().isKinematic = true;
            }
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("StageUI").GetComponent<StageUI>().Bubblekinematic)
            {
                GetComponent<Rigidbody2D>().isKinematic = true;
            }
        }
    }

    void Update()
    {
        // The play area is ±13 in x and ±9 in y; a bubble outside it is destroyed.
        if (transform.position.x > 13 || transform.position.x < -13 || transform.position.y > 9 || transform.position.y < -9)
        {
            Object.Destroy(gameObject);
        }
    }

    void FixedUpdate()
    {
        // Vel_in keeps the pre-contact velocity, since by OnCollisionEnter2D the body's velocity
        // already reflects the bounce.
        Vel_in = GetComponent<Rigidbody2D>().velocity;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        ContactPoint2D Contact = coll.contacts[0];
        if (Contact.normal.y < 0)
        {
            // On a ceiling hit the bubble is sent downward; a near-zero vertical speed is replaced
            // by -1 so it does not stick.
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
            // height is the negative distance below JumpHeight, clamped to 0 at or above it. With
            // gravity.y = -9.81, gravityScale 1, y = -3 and JumpHeight 4.5: height = -7.5,
            // 2·(-7.5)·(-9.81) = 147.15, and JumpSpeed ≈ 12.13.
            float height = transform.position.y - JumpHeight;
            if (height > 0)
                height = 0;

            float JumpSpeed = Mathf.Sqrt(2 * height * Physics2D.gravity.y * GetComponent<Rigidbody2D>().gravityScale);
            // A zero speed (bubble at or above JumpHeight) becomes 1 so the bubble still leaves
            // the floor.
            if (JumpSpeed == 0)
                JumpSpeed = 1;

            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, JumpSpeed);
        }

        // Updated here too, so a second contact before the next FixedUpdate works from the new
        // velocity.
        Vel_in = GetComponent<Rigidbody2D>().velocity;
    }

    /// <summary>
    /// Stores the current velocity before freezing so UnPause can restore it.
    /// </summary>
    public void Pause()
    {
        v = GetComponent<Rigidbody2D>().velocity;
        GetComponent<Rigidbody2D>().isKinematic = true;
    }

    public void UnPause()
    {
        GetComponent<Rigidbody2D>().velocity = v;
        GetComponent<Rigidbody2D>().isKinematic = false;
    }
}

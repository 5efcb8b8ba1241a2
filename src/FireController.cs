/*
 * A player shot. Awake picks the mode's UI from the scene name and launches the shot along its up
 * direction. The first collision decides the outcome. A hit bubble of a splittable size is
 * replaced by two smaller children through Splitter. The hit is then scored in Frenzy via
 * SetLevelValue or counted in a stage via BubblesLeft, with a pop sound and a particle effect. The
 * shot is destroyed after any collision, whatever it hit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FireController : MonoBehaviour
{

    public float speed;
    /// <summary>
    /// Indexed by size step like Bomb's prefab array; indices 1 to 4 are used and 0 is never read.
    /// </summary>
    public GameObject[] SplitBubble;
    GameObject newBubble;
    private FrenzyUI _frenzyUI;
    private StageUI _stageUI;
    /// <summary>
    /// Cached once because every hit branches on it; only the UI for the current mode is looked up,
    /// and the other reference stays null.
    /// </summary>
    private string scene;
    public GameObject particle;

    private void Awake()
    {
        scene = SceneManager.GetActiveScene().name;

        if (scene.Equals("Frenzy"))
        {
            _frenzyUI = (FrenzyUI)FindObjectOfType(typeof(FrenzyUI));
        }
        else
        {
            _stageUI = (StageUI)FindObjectOfType(typeof(StageUI));
        }

        // Awake runs during Instantiate, so speed must already be set on the prefab; assigning it
        // afterwards does not change the launch.
        GetComponent<Rigidbody2D>().velocity = transform.up * speed;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Frenzy level-bar points per size: big 5, medium 4, small 3, small-medium 2, smallest 1.
        if (collision.gameObject.CompareTag("MediumBubble"))
        {
            Splitter(2, 3f, 2.5f, 4, collision.gameObject.transform.position, 0.7f);
            Splitter(2, 3f, -2.5f, 4, collision.gameObject.transform.position, -0.7f);

            Object.Destroy(collision.gameObject);
            if (scene.Equals("Frenzy"))
            {
                _frenzyUI.SetLevelValue(4);
                _frenzyUI.StartCoroutine("Bloop");
            }
            else
            {
                _stageUI.BubblesLeft();
                _stageUI.StartCoroutine("Bloop");
            }

            Instantiate(particle, transform.position, particle.transform.rotation);

        }

        else if (collision.gameObject.CompareTag("SmallBubble"))
        {
            Splitter(3, -0.6f, 2f, 4, collision.gameObject.transform.position, 0.45f);
            Splitter(3, -0.6f, -2f, 4, collision.gameObject.transform.position, -0.45f);

            Object.Destroy(collision.gameObject);
            if (scene.Equals("Frenzy"))
            {
                _frenzyUI.SetLevelValue(3);
                _frenzyUI.StartCoroutine("Bloop");
            }
            else
            {
                _stageUI.BubblesLeft();
                _stageUI.StartCoroutine("Bloop");
            }
            Instantiate(particle, transform.position, particle.transform.rotation);

        }

        else if (collision.gameObject.CompareTag("SmallMediumBubble"))
        {
            // Small-medium children bounce to JumpHeight -2.5, the lowest of all sizes.
            Splitter(4, -2.5f, 2f, 4, collision.gameObject.transform.position, 0.25f);
            Splitter(4, -2.5f, -2f, 4, collision.gameObject.transform.position, -0.25f);

            Object.Destroy(collision.gameObject);
            if (scene.Equals("Frenzy"))
            {
                _frenzyUI.SetLevelValue(2);
                _frenzyUI.StartCoroutine("Bloop");
            }
            else
            {
                _stageUI.BubblesLeft();
                _stageUI.StartCoroutine("Bloop");
            }
            Instantiate(particle, transform.position, particle.transform.rotation);

        }

        else if (collision.gameObject.CompareTag("BigBubble"))
        {
            Splitter(1, 4.5f, 2.5f, 4, collision.gameObject.transform.position, 1.1f);
            Splitter(1, 4.5f, -2.5f, 4, collision.gameObject.transform.position, -1.1f);

            Object.Destroy(collision.gameObject);

            if (scene.Equals("Frenzy"))
            {
                _frenzyUI.SetLevelValue(5);
                _frenzyUI.StartCoroutine("Bloop");
            }
            else
            {
                _stageUI.BubblesLeft();
                _stageUI.StartCoroutine("Bloop");
            }
            Instantiate(particle, transform.position, particle.transform.rotation);

        }

        else if (collision.gameObject.CompareTag("SmallestBubble"))
        {
            // The smallest size has no smaller prefab, so it is only removed.
            Object.Destroy(collision.gameObject);

            if (scene.Equals("Frenzy"))
            {
                _frenzyUI.SetLevelValue(1);
                _frenzyUI.StartCoroutine("Bloop");
            }
            else
            {
                _stageUI.BubblesLeft();
                _stageUI.StartCoroutine("Bloop");
            }
            Instantiate(particle, transform.position, particle.transform.rotation);

        }

        else if (collision.gameObject.CompareTag("BreakableBrick"))
        {
            // Breakable bricks are removed with no score, sound or particle.
            Object.Destroy(collision.gameObject);
        }

        else if (collision.gameObject.CompareTag("BlastBubble"))
        {
            Object.Destroy(collision.gameObject);
            // The stage is over when the blast bubble was its last bubble.
            if (!scene.Equals("Frenzy"))
            {
                _stageUI.BubblesLeft();
            }
            Instantiate(particle, transform.position, particle.transform.rotation);
        }

        // Reached after every branch, including walls and untagged objects, so a shot never
        // survives its first collision.
        Object.Destroy(gameObject);
    }

    void Splitter(int BubbleToSplit, float MaxHeight, float Xspeed, float Yspeed, Vector2 BubblePosition, float bubbleawayfromeachother)
    {
        // Children sit at the parent's height, offset by the signed distance: a medium bubble at x
        // = -1 gives children at -0.3 and -1.7.
        Vector3 NewPos = new Vector2(BubblePosition.x + bubbleawayfromeachother, BubblePosition.y);
        // The shot itself moves to NewPos, so the particle spawned after both Splitter calls
        // appears at the second child's position.
        transform.position = NewPos;
        newBubble = Instantiate(SplitBubble[BubbleToSplit], NewPos, transform.rotation);
        // Set before the child's Start applies Xspeed and Yspeed to its Rigidbody2D.
        newBubble.GetComponent<BubblesMovement>().JumpHeight = MaxHeight;
        newBubble.GetComponent<BubblesMovement>().Xspeed = Xspeed;
        newBubble.GetComponent<BubblesMovement>().Yspeed = Yspeed;
    }
}

/*
 * Turns a pickup into a screen-wide splitter. When a shot or the player touches it, it splits
 * every bubble in the scene, one size class per pass, until none of the four splittable tags
 * remain, and then removes itself. OnCollisionEnter2D uses a flag so that only one Split coroutine
 * runs. It also stops the pickup's own five-second expiry so the bomb survives until splitting
 * ends. Splitter spawns each child from the Bubble prefab array and hands it bounce height and
 * speeds before the child's BubblesMovement.Start reads them.
 */
using System.Collections;
using UnityEngine;

public class Bomb : MonoBehaviour
{
    /// <summary>
    /// Prefabs indexed by size step; Split uses indices 1 to 4 and never reads index 0.
    /// </summary>
    public GameObject[] Bubble;
    GameObject newBubble;
    GameObject[] bubbles;
    private StageUI _stageUI;
    /// <summary>
    /// Set on the first qualifying hit and never cleared, because the bomb is destroyed when Split
    /// ends.
    /// </summary>
    private bool splitting;

    private void Awake()
    {
        _stageUI = (StageUI)FindObjectOfType(typeof(StageUI));
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!splitting && (collision.gameObject.CompareTag("Fire") || collision.gameObject.CompareTag("Player")))
        {
            // Only the first hit, by any shot or the player, starts Split.
            splitting = true;
            // The bomb is drawn behind sprites of higher sorting order while it stays in the scene
            // during splitting.
            GetComponent<SpriteRenderer>().sortingOrder = -1;
            // Stops further contact with the object that triggered it, so the bomb no longer
            // pushes against that shot or the player.
            Physics2D.IgnoreCollision(GetComponent<Collider2D>(), collision.collider);
            // The expiry coroutine was started by name, so it can be stopped by name here;
            // otherwise the bomb could be destroyed mid-split and the remaining passes would never
            // run.
            gameObject.GetComponent<DestroyBonusesIfNotPick>().StopCoroutine("Life");
            StartCoroutine("Split");
        }
    }

    IEnumerator Split()
    {
        // Each pass splits only the largest class present, and the children it creates wait for a
        // later pass. For one big bubble, if each prefab carries the next tag down, the passes
        // give 2, 4, 8 and then 16 bubbles tagged with none of these four, which ends the loop.
        while (GameObject.FindGameObjectWithTag("BigBubble") || GameObject.FindGameObjectWithTag("MediumBubble") || GameObject.FindGameObjectWithTag("SmallBubble") || GameObject.FindGameObjectWithTag("SmallMediumBubble"))
        {
            // Frenzy has no StageUI, so the pop sound is played only in a stage.
            if (_stageUI)
                _stageUI.StartCoroutine("Bloop");

            if (GameObject.FindGameObjectWithTag("BigBubble"))
            {
                bubbles = GameObject.FindGameObjectsWithTag("BigBubble");

                foreach (GameObject _bubble in bubbles)
                {
                    Splitter(1, 4.5f, 2.5f, 4, _bubble.transform.position, 1.1f);
                    Splitter(1, 4.5f, -2.5f, 4, _bubble.transform.position, -1.1f);
                    Object.Destroy(_bubble);
                }
            }
            else if (GameObject.FindGameObjectWithTag("MediumBubble"))
            {
                bubbles = GameObject.FindGameObjectsWithTag("MediumBubble");

                foreach (GameObject _bubble in bubbles)
                {
                    Splitter(2, 3f, 2.5f, 4, _bubble.transform.position, 0.7f);
                    Splitter(2, 3f, -2.5f, 4, _bubble.transform.position, -0.7f);
                    Object.Destroy(_bubble);
                }
            }
            else if (GameObject.FindGameObjectWithTag("SmallBubble"))
            {
                bubbles = GameObject.FindGameObjectsWithTag("SmallBubble");

                foreach (GameObject _bubble in bubbles)
                {
                    Splitter(3, -0.6f, 2f, 4, _bubble.transform.position, 0.45f);
                    Splitter(3, -0.6f, -2f, 4, _bubble.transform.position, -0.45f);
                    Object.Destroy(_bubble);
                }
            }
            else if (GameObject.FindGameObjectWithTag("SmallMediumBubble"))
            {
                bubbles = GameObject.FindGameObjectsWithTag("SmallMediumBubble");

                foreach (GameObject _bubble in bubbles)
                {
                    Splitter(4, -2.88f, 2f, 4, _bubble.transform.position, 0.25f);
                    Splitter(4, -2.88f, -2f, 4, _bubble.transform.position, -0.25f);
                    Object.Destroy(_bubble);
                }
            }
            // Spaces the passes apart; all splits within one pass happen in the same frame.
            yield return new WaitForSeconds(0.2f);
        }
        // Reached once no splittable bubble remains, and at once if none existed when the bomb was
        // hit.
        Object.Destroy(gameObject);
    }

    void Splitter(int BubbleToSplit, float MaxHeight, float Xspeed, float Yspeed, Vector2 BubblePosition, float bubbleawayfromeachother)
    {
        // Children sit at the parent's height, offset sideways by the signed distance: a big
        // bubble at x = 2 gives children at 3.1 and 0.9.
        Vector3 NewPos = new Vector2(BubblePosition.x + bubbleawayfromeachother, BubblePosition.y);

        Bubble[BubbleToSplit].transform.position = NewPos;
        newBubble = Instantiate(Bubble[BubbleToSplit], NewPos, transform.rotation);
        // Assigned right after Instantiate, before the child's Start copies Xspeed and Yspeed into
        // its velocity.
        newBubble.GetComponent<BubblesMovement>().JumpHeight = MaxHeight;
        newBubble.GetComponent<BubblesMovement>().Xspeed = Xspeed;
        newBubble.GetComponent<BubblesMovement>().Yspeed = Yspeed;
    }
}

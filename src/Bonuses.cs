/*
 * Extra-life pickup: on player contact it plays its sound, hides itself and disables its collider
 * against a second pickup, adds one life through FrenzyUI and is destroyed a second later.
 */
using UnityEngine;

public class Bonuses : MonoBehaviour
{

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            GetComponent<AudioSource>().Play();
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;

            GameObject.FindGameObjectWithTag("FrenzyUI").GetComponent<FrenzyUI>().RemainingLifes(1);
            Object.Destroy(gameObject, 1f);
        }
    }
}

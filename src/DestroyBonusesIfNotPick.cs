/*
 * Removes an uncollected bonus after five seconds; Life is started by name so that Bomb can stop
 * it by name.
 */
using System.Collections;
using UnityEngine;

public class DestroyBonusesIfNotPick : MonoBehaviour
{

    void Start()
    {
        StartCoroutine("Life");
    }

    IEnumerator Life()
    {
        yield return new WaitForSeconds(5f);
        Object.Destroy(gameObject);
    }

}

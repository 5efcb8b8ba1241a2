/*
 * Destroys its object destroyafter seconds after Awake; the delay is read in Awake, so later
 * assignments have no effect.
 */
using System.Collections;
using UnityEngine;

public class DestroyHimself : MonoBehaviour
{
    public float destroyafter = 0.2f;

    void Awake()
    {
        StartCoroutine("Life");
    }

    IEnumerator Life()
    {
        yield return new WaitForSeconds(destroyafter);
        Destroy(gameObject);
    }
}

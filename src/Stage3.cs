/*
 * From Start, a coroutine activates the bubble objects in pairs, one pair every 0.2 seconds.
 */
using System.Collections;
using UnityEngine;

public class Stage3 : MonoBehaviour {

    public GameObject[] _bubbles;

    private void Start()
    {
        StartCoroutine("ReleaseBubbles");
    }

    IEnumerator ReleaseBubbles()
    {
        // Each pass reads two entries, so the array length must be even.
        for (int i = 0; i < _bubbles.Length; i = i + 2)
        {
            _bubbles[i].SetActive(true);
            _bubbles[i + 1].SetActive(true);
            yield return new WaitForSeconds(.2f);

        }
    }
}

/*
 * From Start, a coroutine activates the bubble objects in groups of four, one group every 0.2
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class Stage2 : MonoBehaviour {


    public GameObject[] _bubbles;

    void Start () {
        StartCoroutine("ReleaseBubbles");
    }
	
	IEnumerator ReleaseBubbles()
    {
        // Each pass reads four entries, so the array length must be a multiple of four.
        for (int i = 0; i < _bubbles.Length; i=i+4)
        {
            _bubbles[i].SetActive(true);
            _bubbles[i+1].SetActive(true);
            _bubbles[i+2].SetActive(true);
            _bubbles[i+3].SetActive(true);
            yield return new WaitForSeconds(.2f);

        }
    }
}

using UnityEngine;
using System.Collections;

public class GreenLevel_2 : MonoBehaviour
{
	// Bubble Array
	public GameObject[] _bubbles;	

	// Use this for initialization
	void Start ()
	{
		// Start Realsing Bubbles
		StartCoroutine("ReleaseBubbles");
	}

	// Function To Release Bubbles
	IEnumerator ReleaseBubbles()
	{
		// Realsing All Bubbles Four At A Time
		for (int i = 0; i < _bubbles.Length; i += 4)
		{
			// Needs a length that is a multiple of four, or i + 3 goes past the end of the array
			// on the last wave.
			_bubbles[i].SetActive(true);
			_bubbles[i + 1].SetActive(true);
			_bubbles[i + 2].SetActive(true);
			_bubbles[i + 3].SetActive(true);
			
			// Four bubbles every 0.2 seconds, so 20 bubbles are all released in about one second.
			yield return new WaitForSeconds(0.2f);
		}	
	}
}

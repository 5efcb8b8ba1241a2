using UnityEngine;
using System.Collections;

public class GreenLevel_4 : MonoBehaviour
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
		// Realsing All Bubbles Two At A Time
		for (int i = 0; i < _bubbles.Length; i += 2)
		{
			// Needs an even length, or i + 1 goes past the end of the array on the last wave.
			_bubbles[i].SetActive(true);
			_bubbles[i + 1].SetActive(true);
			
			// Two bubbles every 0.2 seconds, so 10 bubbles take about one second.
			yield return new WaitForSeconds(0.2f);
		}	
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// Frenzy mode: keeps making a random bubble and a random bonus near the top, each at its own
/// interval. TimerBonus stops and starts both coroutines by name during a freeze.
/// </summary>
public class SpawnManager : MonoBehaviour
{
	// Instance reference of the spawn manager
	public static SpawnManager Instance;

	// Frozen bubbles start kinematic
	[HideInInspector] public bool Bubblekinematic;

	// Bubble prefabs and bonus prefabs (extra life, bomb, freeze)
	public GameObject[] Bubbles;
	public GameObject[] Bonuses;

	// Seconds between two bubbles and between two bonuses
	public float BubbleInterval = 4f;
	public float BonusInterval = 10f;

	// Bubbles and bonuses appear at this height, between -SpawnWidth and SpawnWidth
	public float SpawnHeight = 4f;
	public float SpawnWidth = 7f;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		StartCoroutine("SpawnBubbles");
		StartCoroutine("SpawnBonus");
	}

	IEnumerator SpawnBubbles()
	{
		while (true)
		{
			Instantiate(Bubbles[Random.Range(0, Bubbles.Length)], new Vector2(Random.Range(-SpawnWidth, SpawnWidth), SpawnHeight), Quaternion.identity);
			yield return new WaitForSeconds(BubbleInterval);
		}
	}

	IEnumerator SpawnBonus()
	{
		while (true)
		{
			yield return new WaitForSeconds(BonusInterval);
			Instantiate(Bonuses[Random.Range(0, Bonuses.Length)], new Vector2(Random.Range(-SpawnWidth, SpawnWidth), SpawnHeight), Quaternion.identity);
		}
	}
}

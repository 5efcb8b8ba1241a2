using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player: walks left and right along the floor while a move button is held, fires the shot
/// straight up, and is put out by any bubble until ContinueAfterWatchingAd puts him back in.
/// </summary>
public class Player : MonoBehaviour
{
	// Reference to the shot prefab
	public GameObject Shot;

	// Walking speed and the furthest he walks from the middle
	public float Speed = 5f;
	public float Limit = 8.5f;

	// -1 walking left, 1 walking right, 0 standing
	private int direction;

	// True once a bubble has put him out
	private bool IsOut;

	void Update()
	{
		if (IsOut)
			return;

		// Walk and stay between the walls
		float x = transform.position.x + direction * Speed * Time.deltaTime;
		if (Mathf.Abs(x) <= Limit)
			transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}

	// Left button held
	public void MoveLeft()
	{
		direction = -1;
	}

	// Right button held
	public void MoveRight()
	{
		direction = 1;
	}

	// Move button released
	public void StopMoving()
	{
		direction = 0;
	}

	// Fire touch: the shot goes straight up from where he stands
	public void Fire()
	{
		if (IsOut)
			return;

		Instantiate(Shot, transform.position, Quaternion.identity);
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if (IsOut)
			return;

		if (coll.gameObject.CompareTag("BigBubble") || coll.gameObject.CompareTag("MediumBubble") || coll.gameObject.CompareTag("SmallBubble") ||
			coll.gameObject.CompareTag("SmallMediumBubble") || coll.gameObject.CompareTag("SmallestBubble") || coll.gameObject.CompareTag("BlastBubble"))
		{
			if (SceneManager.GetActiveScene().name.Equals("Frenzy"))
			{
				// In Frenzy a hit costs a life, and he is out only when none is left
				FrenzyUI _frenzyUI = GameObject.FindGameObjectWithTag("FrenzyUI").GetComponent<FrenzyUI>();
				_frenzyUI.RemainingLifes(-1);
				if (_frenzyUI.GetRemainingLifes() <= 0)
				{
					IsOut = true;
					direction = 0;
					_frenzyUI.OnGameOver();
				}
			}
			else
			{
				IsOut = true;
				direction = 0;
				GameObject.FindGameObjectWithTag("StageUI").GetComponent<StageUI>().OnGameOver();
			}
		}
	}

	// Called after a rewarded video: back in the game
	public void ContinueAfterWatchingAd()
	{
		IsOut = false;
	}
}

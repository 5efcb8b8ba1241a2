using UnityEngine;

public class Loading : MonoBehaviour
{
	// Refrence Of Prefab Game Managger
	public GameObject _GameManger;

	// Refrnce Of Prefab Music
	public GameObject _Music;

	void Start ()
	{
		// Create Game Manger
		if (GameManger.Instance == null)
		{
			// The Instance getter never returns null, so this prefab is never created and a bare
			// GameManager is made instead.
			Instantiate(_GameManger);
		}

		// Create Music Object
		if (SoundManager.SoundManagerInstance == null)
		{
			// The music prefab is created only when no sound manager instance exists yet.
			Instantiate(_Music);
		}


	}
	

}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main menu: plays one unlocked stage, all stages in one shot, or frenzy.
/// </summary>
public class MainMenu : MonoBehaviour
{
	// Stage button: stageno is 0-based, and a locked stage is refused
	public void PlayStage(int stageno)
	{
		if (!GameManger.Instance.GetStagesUnlockInfo()[stageno])
		{
			Debug.Log("Stage " + (stageno + 1) + " is locked");
			return;
		}
		GameManger.AllInOneShot = false;
		GameManger.StageToPlay = stageno;
		SceneManager.LoadScene("Stage");
	}

	// All in one shot button
	public void PlayAllInOneShot()
	{
		GameManger.AllInOneShot = true;
		SceneManager.LoadScene("Stage");
	}

	// Frenzy button
	public void PlayFrenzy()
	{
		SceneManager.LoadScene("Frenzy");
	}
}

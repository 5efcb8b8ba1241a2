using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The main menu: plays one unlocked stage, all stages in one shot, or frenzy, and shows the
/// saved records of the all-stages run and of frenzy.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public Text AllInOneShotRecordText;
	public Text FrenzyRecordText;

	void Start()
	{
		AllInOneShotRecordText.text = "Level : " + GameManger.Instance.GetAllInOneInfo("S") + " Time : " + GameManger.Instance.GetAllInOneInfo("T") + " s";
		FrenzyRecordText.text = "Level : " + GameManger.Instance.GetFrenzyInfo();
	}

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

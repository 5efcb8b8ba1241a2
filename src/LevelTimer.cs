using UnityEngine;

public class LevelTimer : MonoBehaviour
{
	// static instence of stage rules
	private StageUI _stageUI;
	
	// Wait Time
	public int _LevelTime = 100;
	
	/// <summary>
	/// Needs a StageUI in the scene. Without one, the lookup returns null and the next line throws.
	/// </summary>
	void Awake()
	{
		// find instence of StageUI Class
		_stageUI = (StageUI)FindObjectOfType(typeof(StageUI));
		
		// enabling timer count down
		_stageUI.LevelTimer.enabled = true;
	}
	
	void Start ()
	{

	}
}

using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// The music object: one instance lives across scenes. It plays its AudioSource and sets the
/// mixer from the saved sound flag, so sound turned off stays off after a restart.
/// </summary>
public class SoundManager : MonoBehaviour
{
	// Instance reference of the music object
	public static SoundManager SoundManagerInstance;

	// Reference to the mixer that SoundOnOff sets
	public AudioMixer MasterMusic;

	void Awake()
	{
		// A second copy destroys itself
		if (SoundManagerInstance)
		{
			Destroy(gameObject);
			return;
		}
		SoundManagerInstance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// -10 is the on level and -80 silences the mixer, as in SoundOnOff
		MasterMusic.SetFloat("MasterSound", GameManger.Instance.GetSound() ? -10f : -80f);
		GetComponent<AudioSource>().Play();
	}
}

/*
 * Drives the Frenzy mode's screen: the level bar and level count fed by shot scores, the lives
 * counter fed by Bonuses, pause, sound, game-over and completion panels, and ads. Start restores
 * time, applies the stored sound setting and requests ads. requestgoogleads keeps one hidden
 * banner per scene and loads a fresh interstitial on each call. Game over can offer a rewarded
 * video; its result handler either counts down and resumes the Player or shows a failure message
 * for two seconds. Progress is written to GameManger as a Frenzy stage number.
 */
using GoogleMobileAds.Api;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FrenzyUI : MonoBehaviour
{
    public GameObject FireText;

    public Button Leftbtn, Rightbtn;

    public AudioMixer MasterMusic;

    public Slider Level;
    public Text CurrentLevelText;
    public Text RemainingLifesText;
    public Text TimerText;

    public GameObject PlayPanel;
    public GameObject GameOverPanel;
    public GameObject GameCompletePanel;
    public GameObject PausePanel;
    public GameObject ResumeButton;

    public GameObject RewardedOrNotPanel;
    public GameObject RewardedImage;
    public GameObject NotRewardedImage;
    public GameObject AdResponseText;

    AudioSource audioSource;

    public Button Sound;
    public Sprite SoundOn, SoundOff;

    /// <summary>
    /// Play starts at level 1 with one life; both change only through SetLevelValue and
    /// RemainingLifes.
    /// </summary>
    int CurrentLevel = 1;
    int NoOfRemainingLifes = 1;

    private BannerView banner;
    private InterstitialAd interstitial;
    string googlebanneradid = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    string googleinterstitialadid = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


    private void Awake()
    {
        // The ads SDK is initialized only once, even though this scene can be loaded again.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }

    void Start()
    {
        if (GameManger.Instance.GetSound())
        {
            Sound.image.sprite = SoundOn;
        }
        else
        {
            Sound.image.sprite = SoundOff;
        }
        // Time.timeScale is global and survives scene loads, so a earlier pause or completion that
        // set it to 0 would otherwise leave this scene frozen.
        Time.timeScale = 1;
        Level.value = 0;

        audioSource = GetComponent<AudioSource>();
        requestgoogleads();

        if (GameManger.Instance.GetShowTutorial())
        {
            FireText.SetActive(true);
            // While the fire hint shows, both movement buttons are greyed and half transparent;
            // clearing the flag means the tutorial appears only once.
            Leftbtn.GetComponent<Image>().color = new Color32(128, 128, 128, 128);
            Rightbtn.GetComponent<Image>().color = new Color32(128, 128, 128, 128);
            GameManger.Instance.SetShowTutorial(false);
        }
    }

    void requestgoogleads()
    {
        // The scene keeps one banner; later calls only load a new interstitial.
        if (banner == null)
        {
            banner = new BannerView(googlebanneradid, AdSize.SmartBanner, AdPosition.Top);

            AdRequest request = new AdRequest.Builder().Build();
            banner.LoadAd(request);

            // Shown and hidden at once, leaving a loaded banner that pause, game over and
            // completion can reveal.
            banner.Show();
            banner.Hide();
        }

        // A new interstitial replaces the field on every call; a replaced one is destroyed only
        // through the close handler added in OnGameOver.
        interstitial = new InterstitialAd(googleinterstitialadid);

        AdRequest interstitialadrequest = new AdRequest.Builder().Build();
        interstitial.LoadAd(interstitialadrequest);
    }

    public void OnPausePressed()
    {
        banner.Show();

        // timeScale 0 stops physics and scaled waits until CloseByTypeMyName sets it back to 1.
        Time.timeScale = 0;
        PausePanel.SetActive(true);

        // Falls back to another ad wrapper when no Unity Ads video is ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
    }

    public void SoundOnOff()
    {
        if (GameManger.Instance.GetSound())
        {
            Sound.image.sprite = SoundOff;
            // The mixer parameter is set to -80 for sound off and -10 for sound on; Start only
            // sets the icon and leaves the mixer unchanged.
            MasterMusic.SetFloat("MasterSound", -80);
            GameManger.Instance.SetSound(false);
        }
        else
        {
            Sound.image.sprite = SoundOn;
            MasterMusic.SetFloat("MasterSound", -10);
            GameManger.Instance.SetSound(true);
        }

    }
    public void LoadLevel(string _levelname)
    {
        banner.Hide();
        SceneManager.LoadScene(_levelname);
    }

    // The banner is the scene's own, so it goes with it.
    private void OnDestroy()
    {
        if (banner != null)
            banner.Destroy();
    }

    public void CloseByTypeMyName(string _name)
    {
        banner.Hide();
        // Only the pause panel is handled by name; any other name just hides the banner.
        if (_name.Equals("PausePanel"))
        {
            Time.timeScale = 1;
            PausePanel.SetActive(false);
        }
    }

    public void OnGameOver()
    {
        // Resume through a rewarded video is offered only when no lives are left and the current
        // level is even, for example level 4 but not level 3.
        if (NoOfRemainingLifes <= 0 && CurrentLevel % 2 == 0)
        {
            ResumeButton.SetActive(true);
        }

        // Stores the last completed level: a game over during level 7 records 6.
        GameManger.Instance.SetFrenzyStage(CurrentLevel - 1);

        GameOverPanel.SetActive(true);
        banner.Show();

        if (interstitial.IsLoaded())
        {
            // The shown interstitial is destroyed once closed, and a new one is requested.
            InterstitialAd shown = interstitial;
            shown.OnAdClosed += (sender, args) => shown.Destroy();
            interstitial.Show();
            requestgoogleads();
        }
        else
        {
            // Falls back to a Unity Ads video when no interstitial has loaded.
            Advertisement.Show();
        }
    }

    public void OnResume()
    {
        // HandleShowResult receives the outcome once the rewarded video ends.
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                Debug.Log("The ad was successfully shown.");

                //Rewarded so continue play
                StartCoroutine("Reward");
                break;

            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                // The message reaches NotRewarded as the single argument that a name-started
                // coroutine allows.
                StartCoroutine("NotRewarded", "Can't Resume. Video Skipped.");
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                StartCoroutine("NotRewarded", "The Video failed to be shown.");
                break;
        }
    }

    IEnumerator NotRewarded(string message)
    {
        RewardedOrNotPanel.SetActive(true);
        NotRewardedImage.SetActive(true);
        AdResponseText.SetActive(true);
        RewardedImage.SetActive(false);
        AdResponseText.GetComponent<Text>().text = message;
        yield return new WaitForSeconds(2);
        RewardedOrNotPanel.SetActive(false);
    }

    IEnumerator Reward()
    {
        GameOverPanel.SetActive(false);
        RewardedOrNotPanel.SetActive(true);
        RewardedImage.SetActive(true);
        AdResponseText.SetActive(true);
        NotRewardedImage.SetActive(false);

        // Shows 3, 2 and 1, one second each, before play resumes.
        int countdown = 3;
        while (countdown >= 1)
        {
            AdResponseText.GetComponent<Text>().text = "Back To Game In" + countdown.ToString() + " s";
            yield return new WaitForSeconds(1f);
            countdown--;
        }

        // Needs an object tagged Player that carries a Player component.
        GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().ContinueAfterWatchingAd();

        RewardedOrNotPanel.SetActive(false);
        PlayPanel.SetActive(true);
        banner.Hide();
    }

    public void OnGameComplete()
    {
        // Completion stores 50, the level at which SetLevelValue ends the game.
        GameManger.Instance.SetFrenzyStage(50);

        Time.timeScale = 0;
        GameCompletePanel.SetActive(true);
        PlayPanel.SetActive(false);
        banner.Show();

        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else
        {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
    }

    public void SetLevelValue(float IncreaseLevelBar)
    {
        // Each score grows the bar until it reaches 100. The next hit after that resets the bar
        // and advances the level without adding its own points. For example, a bar at 98 plus a
        // big bubble's 5 reaches 103, or whatever the Slider clamps it to; the following hit sets
        // it to 0 and the level to 2.
        if (Level.value < 100)
        {
            Level.value += IncreaseLevelBar;
        }

        else if (Level.value >= 100)
        {

            Level.value = 0;
            // CurrentLevel is incremented inside the string expression, so the text already shows
            // the new level.
            CurrentLevelText.text = "Level : " + (CurrentLevel += 1) + "/25";

            if (CurrentLevel >= 50)
            {
                // On reaching level 50, every bubble carrying BubblesMovement is removed before
                // the completion screen.
                foreach (BubblesMovement bubble in GameObject.FindObjectsOfType(typeof(BubblesMovement)))
                {
                    Object.Destroy(bubble.gameObject);
                }
                OnGameComplete();
            }
        }
    }

    public void RemainingLifes(int _Life)
    {
        // _Life may be negative, and the count can drop below zero while the text shows *0.
        NoOfRemainingLifes += _Life;
        if (NoOfRemainingLifes >= 1)
        {
            RemainingLifesText.text = "*" + NoOfRemainingLifes.ToString();
        }
        else
        {
            RemainingLifesText.text = "*0";
        }
    }

    public int GetRemainingLifes()
    {
        return NoOfRemainingLifes;
    }

    public void ShareMe()
    {
        string ShareSubject = "Stickman Super Pang";
        string ShareText = "Stickman Super Pang" + "\n" + "https://play.google.com/store/apps/details?id=com.ixsaria.StickmanBubblePang";
        // Builds a plain-text Android send intent with subject and body and starts it from Unity's
        // current activity.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), ShareSubject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), ShareText);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void StoreLink()
    {
        // market: links are opened by the device's store app.
        Application.OpenURL("market://details?id=com.ixsaria.StickmanBubblePang");
    }

    public void FootBallAd()
    {
        Application.OpenURL("market://details?id=com.ixsaria.footballrunner");
    }

    public void AnimalAd()
    {
        Application.OpenURL("market://details?id=com.ixsaria.animal.truck.driving.simulator");
    }

    /// <summary>
    /// A coroutine only so callers can start it by name; it plays the pop sound and ends at once.
    /// </summary>
    public IEnumerator Bloop()
    {
        audioSource.Play();
        yield break;
    }

}

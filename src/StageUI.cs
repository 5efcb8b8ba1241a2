/*
 * Runs one play scene. Awake builds either one chosen stage with a countdown or the first stage of
 * a 25-stage run with a timer that counts up, and Start loads the ads. BubblesLeft marks that a
 * bubble may be gone, and Update then checks by tag whether any remain, either advancing the run
 * or ending the stage as won. The countdown reaching zero calls OnGameOver, which shows an
 * interstitial or Unity Ads, and a rewarded video can rebuild the run's current stage through
 * Reward. Time.timeScale is set to 0 on pause, on a single-stage loss and on completion, and back
 * to 1 in Start and when the pause panel closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.Audio;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class StageUI : MonoBehaviour {

    public GameObject FireText;
    public Button Leftbtn;
    public Button Rightbtn;
    public AudioMixer MasterMusic;
    public Text LevelTimer, TimeBonus,CurrentStage;
    /// <summary>
    /// TimeOfLevel holds the seconds left in a single stage and the seconds elapsed in the
    /// all-stages run; the run's stage counter is 1-based.
    /// </summary>
    private int TimeOfLevel, AllInOneShotCurrentStage = 1;
    public GameObject PlayPanel, GameOverPanel,GameCompletePanel, PausePanel,NextButton, ResumeButton,RewardedOrNotPanel;
    public GameObject RewardedImage,NotRewardedImage,AdResponseText;

    //Stage specific =====================
    public GameObject[] Stages;
    
    /// <summary>
    /// TimerBonus sets this while a time bonus is active and clears it when the bonus ends.
    /// </summary>
    [HideInInspector]
    public bool Bubblekinematic;
    private AudioSource audio;
    private GameObject AllInOneShotStage;
    private bool HasToCheckBubbles;
    public Button Sound;
    public Sprite SoundOn, SoundOff;

    //Ads(Google Banner,Interstitial.)=====================================
    BannerView banner;
    InterstitialAd interstitial;
    string googlebanneradid = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
    string googleinterstitialadid = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    private void Awake()
    {

        // The initialized state outlasts the scene, so later loads of this scene skip the call.
        if (Advertisement.isInitialized == false)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }

        //Stage specific ==================================
        if (GameManger.AllInOneShot == false)
        {
            // StageToPlay is a static 0-based index that is carried across scene loads, so
            // PlayNext only has to raise it and reload.
            Instantiate(Stages[GameManger.StageToPlay]);

            // These are the seconds allowed for each stage; for example, StageToPlay 8 gets 110.
            // An index with no branch leaves TimeOfLevel at 0, so LevelTime skips its loop and
            // calls OnGameOver at once.
            if (GameManger.StageToPlay == 0)
            {
                TimeOfLevel = 20;
            }
            else if (GameManger.StageToPlay == 1)
            {
                TimeOfLevel = 40;
            }
            else if (GameManger.StageToPlay == 2)
            {
                TimeOfLevel = 40;
            }

            else if (GameManger.StageToPlay == 3)
            {
                TimeOfLevel = 50;
            }
            else if (GameManger.StageToPlay == 4)
            {
                TimeOfLevel = 60;
            }
            else if (GameManger.StageToPlay == 5)
            {
                TimeOfLevel = 55;
            }
            else if (GameManger.StageToPlay == 6)
            {
                TimeOfLevel = 65;
            }
            else if (GameManger.StageToPlay == 7)
            {
                TimeOfLevel = 50;
            }
            else if (GameManger.StageToPlay == 8)
            {
                TimeOfLevel = 110;
            }
            else if (GameManger.StageToPlay == 9)
            {
                TimeOfLevel = 110;

            }
            else if (GameManger.StageToPlay == 10)
            {
                TimeOfLevel = 30;
            }
            else if (GameManger.StageToPlay == 11)
            {
                TimeOfLevel = 50;
            }
            else if (GameManger.StageToPlay == 12)
            {
                TimeOfLevel = 40;
            }
            else if (GameManger.StageToPlay == 13)
            {
                TimeOfLevel = 30;
            }
            else if (GameManger.StageToPlay == 14)
            {
                TimeOfLevel = 70;
            }
            else if (GameManger.StageToPlay == 15)
            {
                TimeOfLevel = 20;
            }
            else if (GameManger.StageToPlay == 16)
            {
                TimeOfLevel = 25;
            }
            else if (GameManger.StageToPlay == 17)
            {
                TimeOfLevel = 40;
            }
            else if (GameManger.StageToPlay == 18)
            {
                TimeOfLevel = 20;
            }
            else if (GameManger.StageToPlay == 19)
            {
                TimeOfLevel = 20;
            }
            else if (GameManger.StageToPlay == 20)
            {
                TimeOfLevel = 5;
            }
            else if (GameManger.StageToPlay == 21)
            {
                TimeOfLevel = 20;
            }
            else if (GameManger.StageToPlay == 22)
            {
                TimeOfLevel = 10;
            }
            else if (GameManger.StageToPlay == 23)
            {
                TimeOfLevel = 15;
            }
            else if (GameManger.StageToPlay == 24)
            {
                TimeOfLevel = 10;
            }
            StartCoroutine("LevelTime");
            // The label is 1-based: StageToPlay 0 shows "Level : 1".
            CurrentStage.text = "Level : "+ (GameManger.StageToPlay + 1).ToString("0");
        }
        else
        {
            // The run starts at stage 1, which is Stages[0]. The instance is kept so that Update
            // and Reward can destroy it and put the next one in its place.
            AllInOneShotStage = Instantiate(Stages[AllInOneShotCurrentStage-1]);
            // TimeOfLevel is still 0 here, so the run's clock counts up from zero.
            StartCoroutine("AllInOneShotTotalLevelTime");
            CurrentStage.text = "Level : " + AllInOneShotCurrentStage.ToString("0")+"/25";
        }
        LevelTimer.enabled = true;

        // The button sprite follows GetSound, the same flag that SoundOnOff toggles.
        if (GameManger.Instance.GetSound())
        {
            Sound.image.sprite = SoundOn;
        }
        else {
            Sound.image.sprite = SoundOff;
        }
    }

    private void Start()
    {
        // Time.timeScale survives scene loads, and the game over, win and pause paths leave it at
        // 0, so it is reset for the new scene.
        Time.timeScale = 1;
        audio = GetComponent<AudioSource>();
        requestgoogleads();

        // The hint appears on the first play only: the move buttons are greyed to half alpha and
        // the stored flag is cleared.
        if (GameManger.Instance.GetShowTutorial())
        {
            FireText.SetActive(true);
            Leftbtn.GetComponent<Image>().color = new Color32(128,128,128,128);
            Rightbtn.GetComponent<Image>().color = new Color32(128, 128, 128, 128);
            GameManger.Instance.SetShowTutorial(false);
        }
    }

    /// <summary>
    /// Makes the scene's one banner on the first call and a new interstitial on each call. OnGameOver
    /// calls it again so a fresh interstitial is loaded. The banner is shown then hidden so it stays
    /// loaded but off screen.
    /// </summary>
    private void requestgoogleads() {
        if (banner == null)
        {
            banner = new BannerView(googlebanneradid, AdSize.SmartBanner, AdPosition.Top);
            AdRequest request = new AdRequest.Builder().Build();
            banner.LoadAd(request);
            banner.Show();
            banner.Hide();
        }

        // Each call replaces the field. If the replaced ad was shown, the closing handler that
        // OnGameOver attached destroys it.
        interstitial = new InterstitialAd(googleinterstitialadid);
        AdRequest requestForInters = new AdRequest.Builder().Build();
        interstitial.LoadAd(requestForInters);
    }

    /// <summary>
    /// This counts the elapsed seconds of the whole run and never ends on its own; Update stops it
    /// after stage 25 and OnGameOver stops it on a loss. The postfix increment shows the value
    /// before adding, so the first text is ": 0".
    /// </summary>
    IEnumerator AllInOneShotTotalLevelTime()
    {
        while (true)
        {
            LevelTimer.text = ": " + TimeOfLevel++;
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// The tag searches run only after BubblesLeft sets HasToCheckBubbles, not every frame. The flag
    /// is cleared whether bubbles remain or not.
    /// </summary>
    private void Update()
    {
        if (HasToCheckBubbles)
        {
           
            // Each bubble size has its own tag, so the stage counts as cleared only when none of
            // the six tag searches finds an object.
            if (GameObject.FindGameObjectWithTag("MediumBubble") == null && GameObject.FindGameObjectWithTag("BigBubble") == null &&
               GameObject.FindGameObjectWithTag("SmallBubble") == null && GameObject.FindGameObjectWithTag("SmallMediumBubble") == null
               && GameObject.FindGameObjectWithTag("SmallestBubble") == null && GameObject.FindGameObjectWithTag("BlastBubble") == null)
            {
                Debug.Log("fgdfg");
                //Shouldn't enter there in one player mode- code to OnComplete
                if (GameManger.AllInOneShot)
                {
                    // For example, clearing stage 3 makes the counter 4, which loads Stages[3].
                    AllInOneShotCurrentStage++;
                    if (AllInOneShotCurrentStage <= 25)
                    {
                        // The cleared stage is removed at once, before the next prefab is
                        // instantiated.
                        DestroyImmediate(AllInOneShotStage);
                        AllInOneShotStage = Instantiate(Stages[AllInOneShotCurrentStage - 1]);
                        CurrentStage.text = "Level : " + AllInOneShotCurrentStage.ToString("0") + "/25";
                        // The value read with "S" is the stored best stage; the stage and the
                        // elapsed time are saved only when this run goes past it.
                        if (AllInOneShotCurrentStage > GameManger.Instance.GetAllInOneInfo("S"))
                        {
                            //Record the stage and time
                            GameManger.Instance.SetAllInOne(AllInOneShotCurrentStage,TimeOfLevel);
                        }

                    }
                    else
                    {

                        // Past stage 25 the counter is 26, so SetAllInOne receives 27 together
                        // with the final elapsed time.
                        StopCoroutine("AllInOneShotTotalLevelTime");
                        GameManger.Instance.SetAllInOne(AllInOneShotCurrentStage + 1,TimeOfLevel);
                        NextButton.SetActive(false);
                        OnGameComplete();
                    }
                }
                //Enter here in themode when the AllInOne mode is OFF & One player mode
                else
                {
                    StopCoroutine("LevelTime");
                    // Index 24 is the last single stage, so there is no next stage to unlock and
                    // the Next button is hidden; any lower index unlocks the one after it.
                    if (GameManger.StageToPlay >= 24)
                    {
                        NextButton.SetActive(false);
                    }
                    else
                    {
                        GameManger.Instance.UnlockStage((GameManger.StageToPlay + 1), true);
                    }
                    OnGameComplete();
                }
            }
            HasToCheckBubbles = false;
        }
    }
    public void OnPausePressed()
    {
        banner.Show();
        // At timeScale 0, WaitForSeconds in the timer coroutines stops advancing, so the level
        // clock pauses too.
        Time.timeScale = 0;
        PausePanel.SetActive(true);
        // Unity Ads is shown only when it is ready; otherwise nothing is shown.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    /// <summary>
    /// This writes the exposed mixer parameter so the change is heard at once, and stores the flag
    /// that Awake reads to pick the button sprite the next time the scene loads.
    /// </summary>
    public void SoundOnOff() {
        if (GameManger.Instance.GetSound())
        {
            Sound.image.sprite = SoundOff;
            MasterMusic.SetFloat("MasterSound", -80f);
            GameManger.Instance.SetSound(false);
        }
        else {
            Sound.image.sprite = SoundOn;
            MasterMusic.SetFloat("MasterSound", -10f);
            GameManger.Instance.SetSound(true);
        }
    }

    public void LoadLevel(string _levelname)
    {
        // The banner is hidden before leaving; OnDestroy then frees it as the scene unloads.
        banner.Hide();
        SceneManager.LoadScene(_levelname);    
    }

    // The banner is the scene's own, so it goes with it.
    private void OnDestroy()
    {
        if (banner != null)
            banner.Destroy();
    }

    public void PlayNext() {
        banner.Hide();
        Debug.Log("asdfgh");
        // Raising the static index before the reload makes the new scene's Awake build the next
        // stage.
        GameManger.StageToPlay++;
        SceneManager.LoadScene("Stage");
    }

    /// <summary>
    /// Only the pause panel's name resumes time; any other name just hides the banner.
    /// </summary>
    public void CloseByTypeMyName(string _name) {
        banner.Hide();
        if (_name.Equals("PausePanel"))
        {
            Time.timeScale = 1f;
            PausePanel.SetActive(false);
        }    
    }
	
    public void OnGameOver()
    {
        if (GameManger.AllInOneShot)
        {
            StopCoroutine("AllInOneShotTotalLevelTime");
            // In the run, resuming by video is offered only on even stages, such as 2 or 4. Time
            // is not stopped in the run, so the waits in the Reward coroutine still advance.
            if (AllInOneShotCurrentStage%2==0)
            {
                ResumeButton.SetActive(true);
            }
            
        }
        else {
            // In single-stage mode the whole scene freezes.
            Time.timeScale = 0f;
        }
        banner.Show();
        // An interstitial is single-use, so once closed it is destroyed, and a new one is requested.
        // Without a loaded one, Unity Ads is shown instead.
        if (interstitial.IsLoaded())
        {
            // The handler captures this local rather than the field, because requestgoogleads
            // replaces the field two lines later and the handler must destroy the ad that was
            // actually shown.
            InterstitialAd shown = interstitial;
            shown.OnAdClosed += (sender, args) => shown.Destroy();
            interstitial.Show();
            requestgoogleads();
        }
        else
        {
            Advertisement.Show();
        }

        GameOverPanel.SetActive(true);

    }

    public void OnResume() {

        // The outcome arrives in HandleShowResult once the video ends.
        ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result) {
        // Starting a coroutine by name passes its one argument, which becomes the message that
        // NotRewarded displays.
        switch (result) {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                StartCoroutine("Reward");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                StartCoroutine("NotRewarded", "Can't Resume. Video Skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                StartCoroutine("NotRewarded", "The Video failed to be shown.");
                break;
        }
    }
    /// <summary>
    /// This shows the failure image and message for two seconds of scaled time, then hides the
    /// panel, leaving the game-over panel as it was.
    /// </summary>
    IEnumerator NotRewarded(string message)
    {
        RewardedOrNotPanel.SetActive(true);
        NotRewardedImage.SetActive(true);
        AdResponseText.SetActive(true);
        RewardedImage.SetActive(false);
        AdResponseText.GetComponent<Text>().text = message;
        yield return new WaitForSeconds(2f);
        RewardedOrNotPanel.SetActive(false);
    }

    IEnumerator Reward()
    {
        //Storing the original leveltimer and pausing it during reward display intervel
        int templeveltime = TimeOfLevel;
        GameOverPanel.SetActive(false);
        RewardedOrNotPanel.SetActive(true);
        RewardedImage.SetActive(true);
        AdResponseText.SetActive(true);
        NotRewardedImage.SetActive(false);
        // This counts 3, 2, 1 at one second each, giving three seconds before play resumes.
        int i = 3;
        while (i >= 1)
        {
            AdResponseText.GetComponent<Text>().text = "Back To Game In" + i.ToString() + " s";
            yield return new WaitForSeconds(1f);
            i--;
        }

        //Player back in from now on
        GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().ContinueAfterWatchingAd();
        
        // The current stage is rebuilt from its prefab, so it restarts from the prefab's starting
        // layout.
        DestroyImmediate(AllInOneShotStage);
        AllInOneShotStage = Instantiate(Stages[AllInOneShotCurrentStage - 1]);
        // The coroutine's first step runs at once and raises TimeOfLevel by one. The assignment
        // below sets it back, so with a saved value of 40 the label shows ": 40" both now and at
        // the next tick.
        StartCoroutine("AllInOneShotTotalLevelTime");
		//Resuming to the Orignal timer before pausing the rewarding intervel
        TimeOfLevel = templeveltime;
        RewardedOrNotPanel.SetActive(false);
        PlayPanel.SetActive(true);
        banner.Hide();

    }

    public void OnGameComplete() {
        Time.timeScale = 0f;
        GameCompletePanel.SetActive(true);
        PlayPanel.SetActive(false);
        banner.Show();
        // When Unity Ads has nothing ready, the other ad wrapper shows an ad and then loads the
        // next one.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
        else {
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
        

    }

    /// <summary>
    /// This only raises the flag, so several calls within one frame lead to a single search in the
    /// next Update.
    /// </summary>
    public void BubblesLeft()
    {
        HasToCheckBubbles = true;
    }

    /// <summary>
    /// The postfix decrement shows the value before subtracting: starting at 20, the label runs
    /// from 20 down to 1 over 20 seconds, then the loop ends at 0 and the stage is lost. TimerBonus
    /// stops and restarts this coroutine by name.
    /// </summary>
    IEnumerator LevelTime()
    {
        LevelTimer.enabled = true;
        while (TimeOfLevel>0)
        {
            LevelTimer.text = ": " + TimeOfLevel--;
            yield return new WaitForSeconds(1f);
        }
        OnGameOver();
        yield break;
    }
    /// <summary>
    /// Plays the clip on this object's AudioSource and ends at once. The AudioSource is fetched in
    /// Start, so this cannot play before Start has run.
    /// </summary>
    public IEnumerator Bloop()
    {
        audio.Play();
        yield break;
    }

    /// <summary>
    /// Builds an Android ACTION_SEND intent that carries plain text with a subject and a body, and
    /// starts it from the current Unity activity. It relies on the Android Java bridge, so it only
    /// works in an Android player.
    /// </summary>
    public void ShareMe() {
        string subject = "Stickman Super Pang";
        string body = "Stickman Super Pang\nhttps://play.google.com/store/apps/details?id=com.ixsaria.StickmanBubblePang";
        //Get the Android intent class
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        //Create a new AndroidJava class object
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        //Make your linkage work by linking Ation_send activity of intent with your object
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        //Set what type of request you send
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        //Insert your requested concept with Intent_Extra_Subject flag
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        //Place your messagee with Extra_Text flag
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        //Create an object Current Activity
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // This is the activity that hosts the game; another activity can only be started through
        // it.
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        //Method to Call an activity
        currentActivity.Call("startActivity", intentObject);
    }

    /// <summary>
    /// On Android, the market: scheme is handled by the device's store app.
    /// </summary>
    public void StoreLink()
    {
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
}

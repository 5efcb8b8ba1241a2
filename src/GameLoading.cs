using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using StartApp;
using GoogleMobileAds.Api;

public class GameLoading : MonoBehaviour
{
	// Ad Request for  Google AdMob
	private InterstitialAd interstitial;
	private string googleinterstitialadid = "ca-app-pub-0000000000000000/0000000000";
	
	// Reference to Text
	public Text Loadingtext;
	
	// Reference to Slider
	public Slider LoadingSlider;
	
	// Use this for initialization
	void Start ()
	{
		// Resets the time scale so that the WaitForSeconds calls in Load run even if an earlier
		// scene left the game paused.
		Time.timeScale = 1;
		
		// Setup And Load Ad Of Start App
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		
		// Start Loading
		StartCoroutine("Load");
	
		// Cache ad using interstitial
		interstitial = new InterstitialAd(googleinterstitialadid);
		AdRequest interstitialrequest = new AdRequest.Builder().Build();
		interstitial.LoadAd(interstitialrequest);
	}
	
	// Loading
	IEnumerator Load()
	{
		// Show StartApp
		if (GameManger.Splashad == false)
			StartAppWrapper.showSplash();
		
		// Loading And Incrementing Slider By 1%
		for (int i = 0; i <= 100; i++)
		{
			LoadingSlider.value = LoadingSlider.value + 1;
			Loadingtext.text = LoadingSlider.value.ToString() + "%";
			
			// Show Ad If User Chose Google AdMod On Splash Ad Selection
			if (i == 99 && GameManger.Splashad)
			{
				// The ad is shown and destroyed in the same step, so it only appears if it
				// finished loading during the roughly five seconds of the loop.
				interstitial.Show();
				interstitial.Destroy();
			}
			
			// 101 steps of 0.05 seconds hold the loading screen for about five seconds before the
			// scene change.
			yield return new WaitForSeconds(0.05f);
		}
		
		// Loading Done Load Main Menue
		UnityEngine.SceneManagement.SceneManager.LoadScene("Main");
	}
}

/*
 * Plays a stage and then the frenzy scene, pressing pause, dying, finishing, sharing and the store
 * buttons, and checks each step by counting lines written to Log: ad calls start with "Ads ",
 * intent calls with "Android " and opened links with "Application.OpenURL". Both scenes write to
 * one log, so every count is the running total so far.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AdsAndLinksTests : Play
{
    /// <summary>
    /// Counts whole log lines equal to "Ads " plus the call. Multiline lets ^ and $ match at each
    /// line, and \r? allows CRLF endings. A longer line that merely starts with the call does not
    /// count.
    /// </summary>
    int Count(string call) => Regex.Matches(Log.ToString(), "^Ads " + Regex.Escape(call) + "\r?$", RegexOptions.Multiline).Count;

    [Fact]
    public void AdsAreCalledAtTheirMoments()
    {
        PlayStage(0);
        Assert.Equal(1, Count("Advertisement.Initialize YOUR_UNITY_ADS_GAME_ID"));
        Assert.Equal(1, Count("BannerView.Hide"));
        The<StageUI>().OnPausePressed();
        // Written as the count less one, this requires exactly two Show lines in the log at this
        // point.
        Assert.Equal(1, Count("BannerView.Show") - 1);
        The<StageUI>().CloseByTypeMyName("PausePanel");
        GetHit();
        Assert.Equal(1, Count("InterstitialAd.Show"));
        // The shown interstitial goes once it is closed, and the scene keeps its one banner.
        Assert.Equal(0, Count("InterstitialAd.Destroy"));
        // One host step is enough for the interstitial to report closed and be destroyed.
        Wait(Host.Step);
        Assert.Equal(1, Count("InterstitialAd closed"));
        Assert.Equal(1, Count("InterstitialAd.Destroy"));
        Assert.Equal(1, Count("BannerView YOUR_ADMOB_BANNER_AD_UNIT_ID Top"));
        The<StageUI>().OnGameComplete();
        Assert.Equal(1, Count("StartApp.showAd"));
        // The checks after this load expect totals of two, because the stage's calls are still in
        // the log.
        The<StageUI>().LoadLevel("Frenzy");
        Wait(0.04f);
        The<FrenzyUI>().OnPausePressed();
        Assert.Equal(2, Count("StartApp.showAd"));
        The<FrenzyUI>().OnGameOver();
        Assert.Equal(2, Count("InterstitialAd.Show"));
        Wait(Host.Step);
        Assert.Equal(2, Count("InterstitialAd closed"));
        Assert.Equal(2, Count("InterstitialAd.Destroy"));
        // Each scene's banner goes with the scene.
        The<FrenzyUI>().LoadLevel("Main");
        Wait(0.04f);
        Assert.Equal(2, Count("BannerView YOUR_ADMOB_BANNER_AD_UNIT_ID Top"));
        Assert.Equal(2, Count("BannerView.Destroy"));
    }

    [Fact]
    public void ShareSendsTheIntentAndTheStoreLinksOpen()
    {
        PlayStage(0);
        var stage = The<StageUI>();
        stage.ShareMe();
        stage.StoreLink();
        stage.FootBallAd();
        stage.AnimalAd();
        stage.LoadLevel("Frenzy");
        Wait(0.04f);
        var frenzy = The<FrenzyUI>();
        frenzy.ShareMe();
        frenzy.StoreLink();
        frenzy.FootBallAd();
        frenzy.AnimalAd();
        var lines = Log.ToString().Split('\n').Select(l => l.Trim()).ToArray();
        Assert.Equal(2, lines.Count(l => l == "Android android.content.Intent.setAction(\"android.content.Intent.ACTION_SEND\")"));
        Assert.Equal(2, lines.Count(l => l == "Android android.content.Intent.setType(\"text/plain\")"));
        Assert.Equal(2, lines.Count(l => l.StartsWith("Android android.content.Intent.putExtra(\"android.content.Intent.EXTRA_SUBJECT\", ")));
        Assert.Equal(2, lines.Count(l => l.StartsWith("Android android.content.Intent.putExtra(\"android.content.Intent.EXTRA_TEXT\", ")));
        Assert.Equal(2, lines.Count(l => l == "Android com.unity3d.player.UnityPlayer.currentActivity.startActivity(\"android.content.Intent\")"));
        // There are six market links in all but only three distinct OpenURL lines, so the same
        // links are opened more than once.
        Assert.Equal(6, lines.Count(l => l.StartsWith("Application.OpenURL market://details?id=")));
        Assert.Equal(3, lines.Distinct().Count(l => l.StartsWith("Application.OpenURL")));
    }
}

/*
 * Follows start-up and the menus. The Loading scene sets up ads and fills its bar over six seconds
 * before switching to Main, and the menu shows saved records and starts a stage, the all-in-one
 * run or frenzy. Pause, sound and the tutorial hint are then checked across scene loads and a
 * restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartUpSetsUpAdsFillsTheBarThenShowsTheMenuWithOneManagerAndOneMusic()
    {
        Host.Load("Loading");
        Wait(3);
        // The bar is half full after three seconds and full after six, and the switch to Main
        // comes within the next half second.
        Assert.Equal("50%", TextOf("Loading Text"));
        Wait(3);
        Assert.Equal("100%", TextOf("Loading Text"));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        Assert.Contains("Ads StartApp.init", Log.ToString());
        Assert.Contains("Ads StartApp.showSplash", Log.ToString());
        Assert.Contains("Ads InterstitialAd.LoadAd", Log.ToString());
        Wait(0.5f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        // Exactly one GameManager and one Music clone may be alive, however many scenes have
        // loaded.
        Assert.Single(Host.Live(), o => o.name == "GameManager");
        Assert.Single(Host.Live(), o => o.name == "Music(Clone)");
        Assert.Contains("AudioSource.Play Music(Clone)", Log.ToString());
    }

    [Fact]
    public void MainMenuShowsTheRecordsAndPlaysUnlockedStagesTheRunAndFrenzy()
    {
        ToMenu();
        GameManger.Instance.SetAllInOne(4, 37);
        GameManger.Instance.SetFrenzyStage(6);
        // Main is loaded again so that its texts read the records just saved.
        Host.Load("Main");
        Wait(Host.Step);
        Assert.Equal("Level : 4 Time : 37 s", TextOf("All In One Shot Record"));
        Assert.Equal("Level : 6", TextOf("Frenzy Record"));
        var menu = The<MainMenu>();
        // Only stage 0 is unlocked on a first run, so asking for stage 1 leaves the menu scene in
        // place.
        menu.PlayStage(1);
        Wait(Host.Step);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        menu.PlayStage(0);
        Wait(0.04f);
        // A single stage shows no "/25", unlike the all-in-one run below.
        Assert.Equal("Level : 1", TextOf("Current Stage"));
        Assert.False(GameManger.AllInOneShot);
        The<StageUI>().LoadLevel("Main");
        Wait(0.04f);
        The<MainMenu>().PlayAllInOneShot();
        Wait(0.04f);
        Assert.Equal("Level : 1/25", TextOf("Current Stage"));
        Assert.True(GameManger.AllInOneShot);
        The<StageUI>().LoadLevel("Main");
        Wait(0.04f);
        The<MainMenu>().PlayFrenzy();
        Wait(0.04f);
        Assert.Equal("Frenzy", SceneManager.GetActiveScene().name);
        Assert.Single(Host.Live(), o => o.name == "Music(Clone)");
    }

    [Fact]
    public void PauseStopsTheGameAndResumeGoesOn()
    {
        ToMenu();
        The<MainMenu>().PlayStage(0);
        Wait(0.1f);
        var ui = The<StageUI>();
        var bubble = Bubbles().Single();
        ui.OnPausePressed();
        var at = bubble.transform.position;
        Wait(1);
        Assert.NotNull(Find("Pause Panel"));
        Assert.Equal(at, bubble.transform.position);
        // Closing a panel that is not open leaves the pause panel in place.
        ui.CloseByTypeMyName("GameOverPanel");
        Assert.NotNull(Find("Pause Panel"));
        ui.CloseByTypeMyName("PausePanel");
        Wait(0.1f);
        Assert.Null(Find("Pause Panel"));
        Assert.NotEqual(at, bubble.transform.position);
    }

    [Fact]
    public void SoundOffIsSavedAndKeptAfterARestart()
    {
        ToMenu();
        The<MainMenu>().PlayFrenzy();
        Wait(0.04f);
        The<FrenzyUI>().SoundOnOff();
        Assert.False(GameManger.Instance.GetSound());
        Assert.Equal("Sound Off", Find("Sound Button").GetComponent<Image>().sprite.name);
        // Reset, Register and a cleared log give a fresh start that still reads the save files, so
        // the saved mute is applied as -80 on MasterSound.
        Host.Reset();
        Scenes.Register();
        Log.GetStringBuilder().Clear();
        Host.Load("Loading");
        Wait(0.06f);
        Assert.Contains("AudioMixer.SetFloat MasterSound -80", Log.ToString());
        // Stage is loaded directly here, so the stage to play is set by hand first.
        GameManger.StageToPlay = 0;
        Host.Load("Stage");
        Assert.Equal("Sound Off", Find("Sound Button").GetComponent<Image>().sprite.name);
        The<StageUI>().SoundOnOff();
        Assert.True(GameManger.Instance.GetSound());
        Assert.Contains("AudioMixer.SetFloat MasterSound -10", Log.ToString());
    }

    [Fact]
    public void TheTutorialHintShowsOnlyInTheFirstGame()
    {
        ToMenu();
        The<MainMenu>().PlayFrenzy();
        Wait(0.04f);
        Assert.NotNull(Find("Fire Text"));
        // In the first game the buttons are drawn at alpha 128/255. In the next game the hint is
        // gone and they are opaque.
        Assert.Equal(128 / 255f, Find("Left Button").GetComponent<Image>().color.a);
        The<FrenzyUI>().LoadLevel("Main");
        Wait(0.04f);
        The<MainMenu>().PlayStage(0);
        Wait(0.04f);
        Assert.Null(Find("Fire Text"));
        Assert.Equal(1, Find("Left Button").GetComponent<Image>().color.a);
    }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state, so they do not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh launch: the engine cleared, the scenes registered, its own save
/// folder, and what the game logs captured.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();
    protected readonly string Saves = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Host.Reset();
        Scenes.Register();
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Saves);
        Environment.SetEnvironmentVariable("ADS_RESULT", null);
        Console.SetOut(Log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Host.Reset();
        Directory.Delete(Saves, true);
    }

    protected static void Wait(float seconds) => Host.Advance(seconds);

    protected static GameObject Find(string name) => Host.Live().FirstOrDefault(o => o.name == name);

    protected static string TextOf(string name) => Find(name).GetComponent<Text>().text;

    protected static T The<T>() where T : UnityEngine.Object => (T)UnityEngine.Object.FindObjectOfType(typeof(T));

    protected static GameObject[] Bubbles() =>
        Scenes.BubbleTags.Append("BlastBubble").SelectMany(GameObject.FindGameObjectsWithTag).ToArray();

    // The game from its first scene to the main menu.
    protected static void ToMenu()
    {
        Host.Load("Loading");
        Wait(6.5f);
        Assert.Equal("Main", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    // Stands under the bubble while it is well above him, fires, and lets the shot fly.
    protected static void Shoot(GameObject bubble)
    {
        while (bubble && bubble.transform.position.y < -1)
            Wait(0.02f);
        if (!bubble)
            return;
        var player = The<Player>();
        player.transform.position = new Vector3(bubble.transform.position.x, player.transform.position.y, 0);
        player.Fire();
        Wait(0.4f);
    }

    // Pops every bubble of the stage, the last one included.
    protected static void Clear()
    {
        for (int shots = 0; shots < 200 && Bubbles().Length > 0 && Time.timeScale > 0; shots++)
            Shoot(Bubbles()[0]);
        Wait(0.04f);
    }
}

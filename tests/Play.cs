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

    // Picks a stage from the menu, all stages unlocked.
    protected static void PlayStage(int index)
    {
        GameManger.Instance.UnlockAllStage();
        ToMenu();
        The<MainMenu>().PlayStage(index);
        Wait(0.04f);
    }

    // Stands under where the bubble will be when the shot gets there, fires, and lets the shot fly,
    // until the bubble is hit.
    protected static void Shoot(GameObject bubble)
    {
        for (int tries = 0; bubble && tries < 20 && Time.timeScale > 0; tries++)
        {
            float low = System.Math.Min(-1, bubble.GetComponent<BubblesMovement>().JumpHeight - 0.3f);
            for (int i = 0; i < 300 && bubble && bubble.transform.position.y < low; i++)
                Wait(Host.Step);
            if (!bubble)
                return;
            FireFrom(bubble.transform.position.x + bubble.GetComponent<Rigidbody2D>().velocity.x * (bubble.transform.position.y + 4) / 12);
        }
    }

    protected static void FireFrom(float x)
    {
        var player = The<Player>();
        player.transform.position = new Vector3(System.Math.Clamp(x, -player.Limit, player.Limit), -4, 0);
        player.Fire();
        for (int i = 0; i < 60 && GameObject.FindGameObjectWithTag("Fire"); i++)
            Wait(Host.Step);
    }

    // Breaks the stage's brick and returns the bonus it drops.
    protected static GameObject BreakBrick(string bonus)
    {
        var brick = GameObject.FindGameObjectWithTag("BreakableBrick");
        var at = brick.transform.position;
        FireFrom(at.x);
        var dropped = Find(bonus + "(Clone)");
        Assert.NotNull(dropped);
        return dropped;
    }

    // Walks under the falling bonus until he touches it.
    protected static void Pick(GameObject bonus)
    {
        var player = The<Player>();
        for (int i = 0; i < 100 && bonus.GetComponent<SpriteRenderer>().enabled && bonus.GetComponent<SpriteRenderer>().sortingOrder == 0; i++)
        {
            player.transform.position = new Vector3(bonus.transform.position.x, -4, 0);
            Wait(Host.Step);
        }
    }

    // Pops every bubble of the stage, the last one included, and stops when the next stage comes.
    // The player dodges every bubble meanwhile, as a perfect player would.
    protected static void Clear()
    {
        string stage = TextOf("Current Stage");
        var body = The<Player>().GetComponent<BoxCollider2D>();
        body.enabled = false;
        for (int shots = 0; shots < 200 && Find("Play Panel") && TextOf("Current Stage") == stage; shots++)
        {
            Shoot(Bubbles().FirstOrDefault());
            Wait(Host.Step);
        }
        body.enabled = true;
        Wait(0.04f);
    }

    // Stands under the lowest bubble until it puts him out.
    protected static void GetHit()
    {
        var player = The<Player>();
        for (int i = 0; i < 1000 && !Find("Game Over Panel"); i++)
        {
            var bubble = Bubbles().OrderBy(b => b.transform.position.y).First();
            player.transform.position = new Vector3(bubble.transform.position.x, -4, 0);
            Wait(Host.Step);
        }
    }
}

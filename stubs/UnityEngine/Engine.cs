// Stand-in for the rest of the Unity engine that the game's scripts use: Time, Debug, Application,
// WaitForSeconds, HideInInspector, SpriteRenderer, AudioSource, Sprite, and the scene manager.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime => Host.Step * timeScale;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        // A folder on this machine, from PERSISTENT_DATA_PATH where it is set.
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ??
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "bubble-game")).FullName;

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public int sortingOrder;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Debug.Log("AudioSource.Play " + name);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.LoadLater(sceneName);

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        public bool SetFloat(string name, float value)
        {
            Debug.Log("AudioMixer.SetFloat " + name + " " + value);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Slider : Behaviour
    {
        float current;

        public float minValue, maxValue = 1;

        // Kept within minValue..maxValue, as Unity does.
        public float value
        {
            get => current;
            set => current = Math.Clamp(value, minValue, maxValue);
        }
    }
}

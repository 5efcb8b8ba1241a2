// Starts the game at scene "Loading" and plays it from typed lines, one at a time:
//   wait S                        S seconds of game time
//   press Type.Method [argument]  calls that public method on the first active component of that type
//   show                          the scene's name and its active objects
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Load("Loading");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length == 2 && words[0] == "wait")
                    Host.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
                else if (words.Length >= 2 && words[0] == "press")
                    Press(words[1], words.Length == 3 ? words[2] : null);
                else if (words.Length == 1 && words[0] == "show")
                    Show();
                else if (words.Length > 0)
                    Console.WriteLine("commands: wait S | press Type.Method [argument] | show");
            }
            catch (Exception e)
            {
                Console.WriteLine("can't: " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Press(string target, string argument)
    {
        var parts = target.Split('.');
        var type = typeof(GameManger).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
        var method = parts.Length == 2 ? type.GetMethod(parts[1]) : null;
        if (method == null)
            throw new ArgumentException("no public method " + target);
        var component = UnityEngine.Object.FindObjectOfType(type) ?? throw new InvalidOperationException("no active " + type.Name);
        var parameters = method.GetParameters();
        var args = parameters.Length == 0 ? null : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
        method.Invoke(component, args);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var go in Host.Live())
        {
            var text = go.GetComponent<Text>();
            var slider = go.GetComponent<Slider>();
            Console.WriteLine("  " + go.name + " [" + go.tag + "] " + go.transform.position +
                (text != null && text.enabled ? " \"" + text.text + "\"" : "") + (slider != null ? " value " + slider.value : ""));
        }
    }
}

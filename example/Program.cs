/*
 * Drives the game from the console: Main makes Scenes.Find the level lookup, optionally seeds
 * Random from the second argument, and loads the scene named by the first argument, or inizio when
 * there is none. It then reads command lines until input ends or Engine.quit is set. Run turns
 * each line into frames with keys held, a LoadLevel menu call by reflection, or a queued click.
 * After each line that succeeds, Show prints the level name, time scale and camera projection, the
 * labels and buttons drawn last frame, and the position of every object not tagged Untagged or
 * Wall.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. Loads a scene, then runs frames from typed commands and prints what
/// the scene shows after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Invariant culture makes the parsed click coordinates and the printed numbers use a point
        // on any machine, so "1.5" is never read or shown as "1,5".
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.levels = Scenes.Find;
        if (args.Length > 1)
            UnityEngine.Random.InitState(int.Parse(args[1]));
        Application.LoadLevel(args.Length > 0 ? args[0] : "inizio");
        Settle();
        Show();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                // Any throw ends up in the catch below, such as a key name Enum.Parse rejects, an
                // unparsable float, or a method that is not found. The line is reported and the
                // scene is not printed again.
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("can't run '" + line + "': " + e.Message);
                continue;
            }
            if (!Engine.quit)
                Show();
        }
    }

    /// <summary>N [KEY ...], press METHOD [ARG] or click X Y.</summary>
    static void Run(string[] words)
    {
        if (int.TryParse(words[0], out int frames))
        {
            // Keys are held for all N frames and released only afterwards. For example, "10 D W"
            // holds D and W through ten frames. Key names are matched case-sensitively against
            // KeyCode.
            Engine.keys.UnionWith(words.Skip(1).Select(Enum.Parse<KeyCode>));
            for (int i = 0; i < frames && !Engine.quit; i++)
                Engine.Frame();
            Engine.keys.Clear();
        }
        else if (words[0] == "press" && words.Length > 1)
        {
            LoadLevel menu = Engine.scene.Select(g => g.GetComponent<LoadLevel>()).FirstOrDefault(m => m != null);
            MethodInfo method = typeof(LoadLevel).GetMethod(words[1]);
            if (menu == null || method == null)
                throw new ArgumentException("no such button in this scene");
            ParameterInfo[] parameters = method.GetParameters();
            // Every parameter receives words[2]. A method with no parameters gets an empty array,
            // so a missing third word only matters when the method takes an argument.
            method.Invoke(menu, parameters.Select(p => Convert.ChangeType(words[2], p.ParameterType)).ToArray());
            Settle();
        }
        else if (words[0] == "click" && words.Length == 3)
        {
            // Engine clears the click after each frame's OnGUI, so only the first frame Settle
            // runs can let a button take it.
            Engine.click = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
            Settle();
        }
        else
            throw new ArgumentException("unknown command");
    }

    /// <summary>Runs frames until one ends without loading a level, so a new scene has drawn once.</summary>
    static void Settle()
    {
        // Frame returns true when it has just built a new scene, so this loop keeps going until a
        // frame ends with no load. A scene that loads another in its first frame is therefore
        // followed through to the next one.
        while (!Engine.quit && Engine.Frame())
        {
        }
    }

    static void Show()
    {
        Camera camera = Camera.main;
        Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale.ToString("0.##")
            + ", camera " + (camera == null ? "none" : camera.orthographic ? "orthographic" : "perspective"));
        foreach ((string kind, string text, Rect rect) in Engine.drawn)
            Console.WriteLine("  " + kind + " \"" + text.Replace("\n", "\\n") + "\" at " + rect);
        foreach (GameObject g in Engine.scene.Where(g => g.tag != "Untagged" && g.tag != "Wall"))
            Console.WriteLine("  " + g.name + " [" + g.tag + "] at " + g.transform.position);
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scenes through the stand-in, from a fresh engine each time.</summary>
static class Play
{
    /// <summary>Loads the scene as the start does and stops before its first frame, so a test can arrange it.</summary>
    public static void Load(string scene, int seed = 1)
    {
        Engine.Reset();
        Random.InitState(seed);
        Application.levels = Scenes.Find;
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    public static void Run(int frames, params KeyCode[] keys)
    {
        Engine.keys.UnionWith(keys);
        for (int i = 0; i < frames; i++)
            Engine.Frame();
        Engine.keys.Clear();
    }

    /// <summary>Lets a move still playing end, holds the keys until the turn's moves play, then lets them end.</summary>
    public static void Turn(params KeyCode[] keys)
    {
        WhilePlaying(true);
        Engine.keys.UnionWith(keys);
        WhilePlaying(false);
        Engine.keys.Clear();
        WhilePlaying(true);
    }

    /// <summary>Runs frames while moves are playing (the timer shows 0.0), or while they are not.</summary>
    static void WhilePlaying(bool playing)
    {
        for (int i = 0; i < 600 && Shows("0.0") == playing; i++)
            Engine.Frame();
    }

    /// <summary>A click handed to the next frame, and the frames of any load it starts.</summary>
    public static void Click(float x, float y)
    {
        Engine.click = new Vector2(x, y);
        Settle();
    }

    /// <summary>What a menu button does: a LoadLevel method of the scene's menu, then the frames of the load.</summary>
    public static void Press(System.Action<LoadLevel> button)
    {
        button(GameObject.Find("Menu").GetComponent<LoadLevel>());
        Settle();
    }

    static void Settle()
    {
        while (Engine.Frame())
        {
        }
    }

    public static bool Shows(string text) { return Engine.drawn.Any(d => d.text.Contains(text)); }

    public static PlayerController Player(string name) { return GameObject.Find(name).GetComponent<PlayerController>(); }

    public static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

    public static void Place(string name, float x, float y) { GameObject.Find(name).transform.position = new Vector3(x, y); }

    public static InitializationManager Manager { get { return GameObject.Find("Manager").GetComponent<InitializationManager>(); } }

    /// <summary>One of the scene's power-up prefabs (0 pistol, 1 mine, 2 trappola, 3 invert) put on a cell.</summary>
    public static void Drop(int item, float x, float y)
    {
        Object.Instantiate(GameObject.Find("Spawner").GetComponent<SpawnManager>().item[item], new Vector3(x, y), Quaternion.identity);
    }
}

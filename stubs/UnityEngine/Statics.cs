// Stand-in for Unity's engine, which can't be had here: input, time, levels, randomness, log, screen and GUI.
using System;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, A, D, E, F, G, H, I, J, K, L, O, S, T, W, Y, Space, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        /// <summary>True for the keys the host holds down in this frame.</summary>
        public static bool GetKey(KeyCode key) { return key != KeyCode.None && Engine.keys.Contains(key); }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>A fixed frame of 1/60 s of game time.</summary>
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Set by the host: how to build the named scene, or null when it is not in the build.</summary>
        public static Func<string, Action> levels;
        internal static string pendingLevel;
        internal static Action pendingBuild;

        /// <summary>The load takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Action build = levels?.Invoke(name);
            if (build == null)
            {
                Debug.Log("Level '" + name + "' can't be loaded: it is not in the build");
                return;
            }
            pendingLevel = name;
            pendingBuild = build;
        }

        public static void Quit() { Engine.quit = true; }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }

        /// <summary>min to max, max excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 600; } }
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { Engine.drawn.Add(("label", text, position)); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.drawn.Add(("button", text, position));
            return Clicked(position);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image.name, style); }

        /// <summary>A click inside the rect presses the first button drawn there, once.</summary>
        private static bool Clicked(Rect position)
        {
            if (Engine.click is Vector2 point && position.Contains(point))
            {
                Engine.click = null;
                return true;
            }
            return false;
        }
    }
}

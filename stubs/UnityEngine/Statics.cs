// Stand-in for the Unity engine's static services (Unity 4 API): screen, time, input, GUI, player
// prefs, resources and scene loading, with only the members that the project's scripts call. The
// GUI draws nothing: it records each call of the frame in Engine.Drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public static class Screen {
        public static int width = 1280, height = 720;
        public static bool autorotateToLandscapeLeft, autorotateToLandscapeRight, autorotateToPortrait, autorotateToPortraitUpsideDown;
        public static int sleepTimeout;
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class Time { public static float deltaTime = 1 / 60f; }

    public static class Random {
        static readonly System.Random random = new System.Random();
        public static float value { get { return (float) random.NextDouble(); } }
    }

    public static class Mathf {
        public static int RoundToInt(float f) { return (int) Math.Round(f); }
        public static int FloorToInt(float f) { return (int) Math.Floor(f); }
        public static float Abs(float f) { return Math.Abs(f); }
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application {
        /// <summary>The scene is swapped at the start of the next frame.</summary>
        public static void LoadLevel(string name) {
            Console.WriteLine("LoadLevel " + name);
            if (Engine.scenes.ContainsKey(name)) Engine.pending = name;
            else Console.Error.WriteLine("Level '" + name + "' couldn't be loaded: it is not in the build");
        }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        public static void Quit() {
            Console.WriteLine("Quit");
            Engine.HasQuit = true;
        }
    }

    public static class Resources {
        public static Object Load(string path) { return Engine.resources.TryGetValue(path, out var o) ? o : null; }
    }

    /// <summary>A touch is held from the top left; Unity measures its position from the bottom.</summary>
    public static class Input {
        public static Touch[] touches {
            get {
                if (Engine.touch is Vector2 p) return new[] { new Touch { position = new Vector2(p.x, Screen.height - p.y) } };
                return new Touch[0];
            }
        }

        public static bool GetKey(KeyCode key) { return Engine.key == key; }
        public static bool GetKeyDown(KeyCode key) { return Engine.began && Engine.key == key; }
    }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle {
        public static GUIStyle none { get; } = new GUIStyle();
        public TextAnchor alignment;
        public int fontSize;
        public FontStyle fontStyle;
        public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(),
            hover = new GUIStyleState(), focused = new GUIStyleState();
    }

    public static class GUI {
        /// <summary>True in the frame that a touch begins inside the rect.</summary>
        public static bool Button(Rect position, string text, GUIStyle style) { return button(position, "button " + position); }
        public static bool Button(Rect position, Texture image, GUIStyle style) { return button(position, "button " + image.name + " " + position); }
        public static void DrawTexture(Rect position, Texture image) { Engine.Drawn.Add("texture " + image.name + " " + position); }

        public static void Label(Rect position, string text, GUIStyle style) {
            Engine.Drawn.Add("label \"" + text + "\" " + position + " " + style.normal.textColor);
        }

        static bool button(Rect r, string record) {
            Engine.Drawn.Add(record);
            return Engine.began && Engine.touch is Vector2 p
                && p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
        }
    }
}

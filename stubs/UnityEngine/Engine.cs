// Stand-in for the Unity engine's static services: time, screen, levels, saved preferences, the log,
// touches, the immediate-mode GUI and gizmos. What they draw is recorded for the host (StandIn).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)StandIn.time; } }
        public static float deltaTime { get { return StandIn.deltaTime; } }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1024 by 768, where Unity reports the real window size.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
    }

    public sealed class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        public static void LoadLevel(string name) { StandIn.LoadLevel(name, 0); }
        public static AsyncOperation LoadLevelAsync(string name) { return StandIn.LoadLevel(name, 1); }

        /// <summary>
        /// Prints the address to the host's output instead of opening it.
        /// </summary>
        public static void OpenURL(string url) { StandIn.Output.WriteLine("OpenURL " + url); }
    }

    // Strings kept in a file that lasts between runs: PlayerPrefs.txt in the working folder unless
    // PLAYERPREFS_FILE names another. One key and its value a line, split by a tab.
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    prefs = File.Exists(loadedFrom)
                        ? File.ReadAllLines(loadedFrom).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out string value) ? value : ""; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static void DeleteAll() { Prefs.Clear(); }
        public static void Save() { File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "\t" + p.Value)); }
    }

    public static class Debug
    {
        public static void Log(object message) { StandIn.Output.WriteLine(message); }
        /// <summary>
        /// Errors go to the same output as plain messages, with nothing to mark them as errors,
        /// unlike Unity's console.
        /// </summary>
        public static void LogError(object message) { StandIn.Output.WriteLine(message); }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount { get { return StandIn.touches.Length; } }
        public static Touch GetTouch(int index) { return StandIn.touches[index]; }
    }

    public class GUISkin : Object { }
    public class GUIStyle { }

    public static class GUI
    {
        public static GUISkin skin { get; set; }

        public static void Box(Rect position, string text) { StandIn.Draw("Box", position, text); }
        public static void Box(Rect position, Texture image, GUIStyle style) { StandIn.Draw("Box", position, image?.name); }
        public static void Label(Rect position, string text) { StandIn.Draw("Label", position, text); }
        public static void DrawTexture(Rect position, Texture image) { StandIn.Draw("DrawTexture", position, image?.name); }
        public static bool Button(Rect position, string text) { return StandIn.Press(position, text); }
        public static bool Button(Rect position, Texture image) { return StandIn.Press(position, image?.name); }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = new Color(1, 1, 1, 1);

        public static void DrawCube(Vector3 center, Vector3 size) { StandIn.gizmos.Add(new Gizmo("Cube", color, center, size)); }
        public static void DrawSphere(Vector3 center, float radius) { StandIn.gizmos.Add(new Gizmo("Sphere", color, center, new Vector3(radius, radius, radius))); }
    }
}

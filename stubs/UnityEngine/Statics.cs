// Plain stand-in for the Unity engine (not Unity's code): time, input, application, screen, random,
// maths, console and PlayerPrefs. Input answers what the host said is pressed in this frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public static class Time {
        public const float deltaTime = 0.02f;
        public static float time;
    }

    public enum KeyCode { Escape }

    public static class Input {
        internal static bool mouse, previousMouse, escape;
        public static bool GetMouseButton(int button) => button == 0 && mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouse && !previousMouse;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouse && previousMouse;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
    }

    public static class Application {
        // The scene changes at the end of the frame.
        public static void LoadLevel(string name) => Engine.pendingScene = name;
        public static void Quit() => Engine.quit = true;
    }

    public static class Screen {
        public static int width = 800, height = 480;
    }

    public static class Random {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Debug {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in a file beside the program, so that the values survive a restart.
    public static class PlayerPrefs {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
    }
}

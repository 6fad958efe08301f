using System;
using System.IO;
using UnityEngine;

// Plays a scene through the example's own scene builder and commands, from a clean start.
static class Play {
    public static StringWriter Out;

    /// <summary>
    /// The starting state for every test: no saved prefs, a fixed random seed, time at 0, and no
    /// quit.
    /// </summary>
    public static void Reset(int seed = 1) {
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(seed);
        Time.time = 0;
        Engine.quit = false;
        // A fresh writer each time, so Out holds only this test's output.
        Console.SetOut(Out = new StringWriter());
    }

    public static void Open(string scene, int seed = 1) {
        Reset(seed);
        Program.Open(scene);
    }

    public static void Run(params string[] commands) {
        foreach (var c in commands) Program.Command(c);
    }

    public static Transform At(string name) => GameObject.Find(name).transform;
    public static string Text(string name) => At(name).GetComponent<UnityEngine.UI.Text>().text;

    // A hold that grows the stick (7 a second, 0.02 s a frame) to reach x from its pivot.
    public static string HoldTo(float x) => FormattableString.Invariant($"hold {Math.Round((x - At("RotateCube").position.x) / 0.14) * 0.02}");
    /// <summary>
    /// The centre minus half the width; for example, centre 2 and width 1 give 1.5.
    /// </summary>
    public static float LeftEdge(string cube) => At(cube).position.x - At(cube).localScale.x / 2;
}

// The start: does the engine's part and no more. It builds the scenes (Scenes.cs), runs the stand-in
// engine's frames, turns typed commands into the player's input, and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Loads the Main scene, then reads console lines until input ends or a script sets Engine.quit. It
/// prints a text snapshot of the screen before the first line and after each one. Command turns a
/// line into frames with the mouse or escape pressed or released, converting seconds to frames
/// through Time.deltaTime, or into a direct call of a behaviour's public method.
/// </summary>
public static class Program {
    public static void Main() {
        Open("Main");
        Console.WriteLine(Screen());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) {
            Command(line);
            Console.WriteLine(Screen());
        }
    }

    /// <summary>
    /// SceneBuilder must be set before LoadScene, which calls it; the one frame then sends the new
    /// scene's Start messages.
    /// </summary>
    public static void Open(string scene) {
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
        Frames(1);
    }

    // The frames asked for, and one more after a scene change, so that the new scene has started.
    static void Frames(int count, bool mouse = false) {
        // Frames(0) runs nothing unless the previous Frame loaded a scene. Frame sets justLoaded
        // only after such a load, so chained loads each get one more frame.
        for (int i = 0; i < count || Engine.justLoaded; i++) Engine.Frame(mouse);
    }

    // A button handler's name, "hold SECONDS", "tap", "esc" or "wait SECONDS".
    public static void Command(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Seconds become frames: "hold 0.5" gives 0.5 / 0.02 = 25 frames; with no second word it
        // is 0.
        int frames = words.Length > 1 ? (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime) : 0;
        switch (words[0]) {
            // The extra unpressed frame is the one in which GetMouseButtonUp reports the release.
            case "hold": Frames(frames, true); Frames(1); break;
            case "tap": Frames(1, true); Frames(1); break;
            case "esc": Engine.Frame(escape: true); Frames(0); break;
            case "wait": Frames(frames); break;
            default:
                // Any other word is taken as a method name. It goes to the first active behaviour,
                // in Engine.objects order, whose type has a public method of that name.
                var button = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(words[0]) != null);
                if (button == null) { Console.WriteLine("no such command: " + line); return; }
                Engine.Call(button, words[0]);
                Frames(1);
                break;
        }
    }

    static string At(Transform t) => $"{t.position} w {t.localScale.x:0.00}";

    public static string Screen() {
        var s = new StringBuilder($"== {Engine.scene}\n");
        foreach (var text in Object.FindObjectsOfType<Text>()) s.Append($"{text.gameObject.name}: {text.text}  ");
        foreach (var image in Object.FindObjectsOfType<Image>()) s.Append($"{image.gameObject.name}: {image.sprite?.name}  ");
        foreach (var music in Object.FindObjectsOfType<AudioSource>().Where(a => a.gameObject.name.EndsWith("Music")))
            s.Append($"{music.gameObject.name}: {(music.isPlaying ? "playing" : "stopped")} (volume {music.volume})  ");
        var help = GameObject.Find("HelpPanel");
        // An unset HelpPanelState reads 0 and prints as closed.
        if (help != null) s.Append(help.GetComponent<Animator>().GetInteger("HelpPanelState") == 1 ? "HelpPanel: open  " : "HelpPanel: closed  ");
        foreach (var panel in new[] { "MyAchievePanel", "gameOverPanel" }.Where(p => GameObject.Find(p) != null)) s.Append(panel + ": open  ");
        var hero = GameObject.Find("Hero");
        // This part runs only in the Game scene, where BaCube, CubeThis, CubeNext, BG and
        // RedCenterEffect._instance are read as well.
        if (hero != null) {
            Transform stick = GameObject.Find("BaCube").transform, cubeThis = GameObject.Find("CubeThis").transform, cubeNext = GameObject.Find("CubeNext").transform;
            s.Append($"\nhero: {hero.GetComponent<HeroCtl>().heroState} at {hero.transform.position}  stick: {stick.localScale.y:0.00} at {stick.parent.eulerAngles.z:0}°  camera x: {Camera.main.transform.position.x:0.00}");
            s.Append($"\nCubeThis: {At(cubeThis)}  CubeNext: {At(cubeNext)}  red centre: {At(RedCenterEffect._instance.transform)}  background: {GameObject.Find("BG").transform.position}");
            // Engine.objects holds inactive objects too, so clones that are switched off still
            // print.
            foreach (var thing in Engine.objects.Where(o => o.name == "Bullet(Clone)" || o.name == "Life(Clone)")) s.Append($"\n{thing.name}: {thing.transform.position}");
        }
        return s.ToString();
    }
}

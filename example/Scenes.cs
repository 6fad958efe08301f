// The scenes "Main" and "Game", which Unity would load from its scene files: built here in code from the
// game's scripts, wired as the scenes wire them. Art and sounds are blank placeholders with a name.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a scene by name, and any name other than Main gives the Game scene; Engine.LoadScene
/// calls it through SceneBuilder. LoadScene sets Engine.loading while building, so AddComponent
/// here sends no Awake. LoadScene then sends every Awake once the scene is whole, so fields wired
/// after AddComponent are already set when Awake runs. Prefabs are taken out of Engine.objects and
/// enter the scene only through Instantiate.
/// </summary>
public static class Scenes {
    public static void Build(string name) {
        if (name == "Main") MainScene(); else GameScene();
    }

    /// <summary>
    /// The parent is set first, so x and y are local to it: BG2 sits 14.9 right of BG, which moves
    /// with the camera.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float w = 1, float h = 1) {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        o.transform.localScale = new Vector3(w, h, 1);
        return o;
    }

    /// <summary>
    /// Instantiate copies local scale, so every clone has this size.
    /// </summary>
    static GameObject Prefab(string name, float w, float h) {
        var o = Engine.Prefab(name);
        o.transform.localScale = new Vector3(w, h, 1);
        return o;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();
    static Text Label(string name, Transform parent, string text = "") { var t = Add<Text>(name, parent); t.text = text; return t; }
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void MainScene() {
        Add<Camera>("Main Camera");
        var music = Add<AudioSource>("BgMusic");
        music.clip = Clip("menu music");
        var buttonSound = Add<AudioSource>("MenuMusicManager");
        buttonSound.clip = Clip("button");
        // The manager shares its object with the button AudioSource and is given the separate
        // BgMusic source. Screen reports BgMusic because its name ends in Music.
        buttonSound.gameObject.AddComponent<MenuMusicManager>().BgMusicObj = music;

        var canvas = Obj("Canvas");
        var ui = canvas.AddComponent<MenuUICtl>();
        ui.musicImage = Add<Image>("MusicButton", canvas.transform);
        ui.musicOpenSprite = new Sprite { name = "music on" };
        ui.musicCloseSprite = new Sprite { name = "music off" };
        ui.HelpPanel = Add<Animator>("HelpPanel", canvas.transform).gameObject;
        ui.MyAchievePanel = Obj("MyAchievePanel", canvas.transform);
        var panel = ui.MyAchievePanel.transform;
        ui.MyMaxScore = new List<Text> { Label("MaxScore1", panel), Label("MaxScore2", panel), Label("MaxScore3", panel) };
        // While inactive, this panel and its MaxScore labels are hidden from Find and
        // FindObjectsOfType, so Screen lists them only once the panel is activated.
        ui.MyAchievePanel.SetActive(false);
    }

    // The hero stands on CubeThis 0.3 from its edge, at the height of the life pickups (y -0.443), on the
    // left of a 800 x 480 screen that is 8.33 wide: the loop in CreateCubeRandom finds room for the next platform.
    static void GameScene() {
        var camera = Obj("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>();
        var bg = Obj("BG", camera.transform).AddComponent<BGCtl>();
        bg.BG1 = Obj("BG1", bg.transform, 0, 0, 14.9f, 5);
        bg.BG2 = Obj("BG2", bg.transform, 14.9f, 0, 14.9f, 5);

        // With no Rigidbody, Physics never moves it. Its top is -2.193 + 3 / 2 = -0.693 and the
        // hero's bottom is -0.443 - 0.5 / 2 = -0.693, so the boxes only touch (overlap 0) and the
        // hero starts with no contact.
        Obj("CubeThis", null, -3.6f, -2.193f, 1, 3).AddComponent<BoxCollider>();
        var pivot = Obj("RotateCube").AddComponent<RotateCubeCtl>();
        // As a child of the pivot, its box turns with RotateCube's angle. Its height starts at 0,
        // and Screen prints that height as the stick's length.
        pivot.BaCube = Obj("BaCube", pivot.transform, 0, 0, 0.05f, 0);
        pivot.BaCube.AddComponent<BoxCollider>();
        var heroSprite = new Sprite { name = "hero" };
        // startSpr is the same Sprite instance that the hero's SpriteRenderer shows.
        pivot.BaCube.AddComponent<BaCubeCheck>().startSpr = heroSprite;

        var hero = Obj("Hero", null, -3.4f, -0.443f, 0.4f, 0.5f);
        // The Rigidbody has no gravity, so the hero moves only by its velocity. A pair with no
        // Rigidbody on either side is never tested.
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<BoxCollider>();
        hero.AddComponent<SpriteRenderer>().sprite = heroSprite;
        hero.AddComponent<Animator>();
        hero.AddComponent<HeroCtl>();
        hero.AddComponent<HeroTriClt>();

        // As a child of the camera it moves with it, and these components get Start and Update in
        // the order they are added.
        var manager = Obj("GameManager", camera.transform);
        manager.AddComponent<GameManager>();
        var cubes = manager.AddComponent<CreateCubeRandom>();
        cubes.cubePrefab = Prefab("Cube", 1, 3);
        cubes.cubePrefab.AddComponent<BoxCollider>();
        cubes.RedCenterPrefab = Prefab("RedCenter", 0.1f, 0.05f);
        cubes.RedCenterPrefab.AddComponent<Animator>();
        cubes.RedCenterPrefab.AddComponent<RedCenterEffect>();
        var bullet = Prefab("Bullet", 0.2f, 0.2f);
        // This is a trigger with a Rigidbody: an overlap sends OnTriggerEnter to both sides and
        // pushes nothing.
        bullet.AddComponent<BoxCollider>().isTrigger = true;
        bullet.AddComponent<Rigidbody>();
        manager.AddComponent<CreateBulletRandom>().bulletPrefab = bullet;
        var life = Prefab("Life", 0.3f, 0.3f);
        life.AddComponent<BoxCollider>().isTrigger = true;
        manager.AddComponent<CreateLifeRandom>().lifePrefab = life;
        manager.AddComponent<Ads>();
        manager.AddComponent<AudioSource>();
        var music = manager.AddComponent<GameMusicManger>();
        music.BGMusicObj = Add<AudioSource>("BGMusic");
        music.BGMusicObj.clip = Clip("game music");
        music.cubeAudio = Clip("cube");
        music.GameOverAudio = Clip("game over");
        music.HurtAudio = Clip("hurt");
        music.GetLoveAudio = Clip("life");

        var canvas = Obj("Canvas");
        var ui = canvas.AddComponent<GameUICtl>();
        ui.CurrentScoreLabel = Label("Score", canvas.transform, "0");
        ui.LifeLabel = Label("Life", canvas.transform, "3");
        ui.gameOverPanel = Obj("gameOverPanel", canvas.transform);
        var panel = ui.gameOverPanel.transform;
        ui.GetScoreText = Label("GetScore", panel);
        ui.MaxScoreTextArray = new List<Text> { Label("MaxScore1", panel), Label("MaxScore2", panel), Label("MaxScore3", panel) };
        ui.ThisRankText = Label("Rank", panel);
        // Starts inactive, so Screen leaves it out until it is activated.
        ui.gameOverPanel.SetActive(false);
    }
}

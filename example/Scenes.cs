// The scenes that Unity's scene files held, built in code: the game (home, run and pause) and the
// game-over screen. The screen is 800 x 480 pixels, and screen pixels are world x and y.
using UnityEngine;

public static class Scenes
{
    public static string current;
    public static GameObject runner, model;

    /// <summary>Builds the scene of this name afresh: GameOver, or the game for any other name.</summary>
    public static void Build(string name)
    {
        Engine.Clear();
        current = name;
        runner = model = null;
        if (name == "GameOver") GameOver();
        else Game();
    }

    static GameObject Place(string name, float x, float y, float z, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static void Box(GameObject o, Vector3 size, bool trigger, Vector3 center = default)
    {
        var box = o.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        box.center = center;
    }

    static void Button(string name, float x, float y, Transform parent = null)
    {
        Box(Place(name, x, y, 0, parent), new Vector3(name == "row 0" ? 400 : 60, 60, 1), true);
    }

    static GUIText Text(string name) => new GameObject(name).AddComponent<GUIText>();

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Camera Camera(string name) => Place(name, 0, 0, -10).AddComponent<Camera>();

    /// <summary>A template (prefab) of the track, with a box (a trigger unless said) and a sound source.</summary>
    static Transform Template(string name, Vector3 size, Vector3 center = default, bool trigger = true)
    {
        var o = new GameObject(name);
        Engine.Prefab(o);
        Box(o, size, trigger, center);
        o.AddComponent<AudioSource>();
        return o.transform;
    }

    static void Obstacle(Transform t)
    {
        var crash = t.gameObject.AddComponent<obstaclecollider>();
        crash.iRadar = model;
        crash.crySound = Clip("cry");
        crash.hitSound = Clip("hit");
    }

    static void Game()
    {
        // The menu object first, so pause1 updates before PONMenu. It stands at the runner's
        // height, since pause1 puts the runner back at its own y.
        var menu = Place("menu", 0, -1, 0);
        var pause = menu.AddComponent<pause1>();
        menu.AddComponent<AudioSource>();
        var controller = menu.AddComponent<Controller>();
        menu.AddComponent<back>();
        Button("pause", 760, 440);
        Button("homeButton", 680, 440);
        Button("playButton", 600, 440);
        Button("rate", 40, 440);
        Button("tutorial", 120, 440);
        var camfront = Camera("camfront");
        var camback = Camera("camback");
        GUIText score = Text("score"), coins = Text("coins"), highscore = Text("highscore"), totalcoin = Text("totalcoin");
        highscore.gameObject.AddComponent<loadScore>().guiscore = highscore;
        pause.guiPause = new GameObject("pauseLabel").AddComponent<TextMesh>();
        var scroll = Place("tutorialscroll", 400, 100, 0);
        scroll.AddComponent<GUIElement>();
        scroll.AddComponent<hidescroll>().tutorialscroll = scroll;
        controller.Guiscript = scroll.AddComponent<GUITouchScrollJS>();
        Button("row 0", 400, 100, scroll.transform);
        var flame = new GameObject("flame");
        flame.AddComponent<Renderer>();
        flame.AddComponent<flamehide>().flame = flame.transform;

        // The ground's top is at y -1, under the lanes x -3, 0 and 3.
        var ground = Place("Ground", 0, -1.5f, 0);
        Box(ground, new Vector3(12, 1, 1000000), false);
        ground.AddComponent<collision>();
        ground.AddComponent<InfinitePlane>();

        runner = Place("Player", 0, -1, 0);
        var menuScript = runner.AddComponent<PONMenu>();
        var updater = runner.AddComponent<UpdaterScript>();
        var gestures = runner.AddComponent<GestureDetection>();
        runner.AddComponent<JumpSound>().angrySound = Clip("angry");
        runner.AddComponent<AudioSource>();
        runner.AddComponent<Rigidbody>();
        Box(runner, new Vector3(1, 2, 1), false, new Vector3(0, 1, 0));
        model = Place("Lion_Run", 0, -1, 0, runner.transform);
        model.AddComponent<Animation>();
        model.AddComponent<eric>();
        Box(Place("Bip001 Pelvis", 0, 0.5f, 0, model.transform), new Vector3(1, 2, 1), true);

        menuScript.camfront = camfront;
        menuScript.camback = camback;
        menuScript.iRadar = pause.Eric = gestures.iRadar = model;
        menuScript.highscore = highscore;
        menuScript.totalcoin = totalcoin;
        menuScript.thisscore = pause.thisscore = updater.guiscore = score;
        menuScript.thiscoin = pause.thiscoin = updater.coinscore = coins;
        menuScript.d1 = pause.d1 = Clip("d1");
        menuScript.d2 = pause.d2 = Clip("d2");
        pause.Player = runner;
        pause.flame = flame.transform;
        pause.tutorialscroll = scroll.transform;
        gestures.swordSound = Clip("sword");
        gestures.jumpSound = Clip("jump");

        // The track's templates: cars and coins sit on the ground at y 0, obstacles are placed
        // by UpdaterScript in the runner's side lane.
        updater.builtCar0 = Template("Car0", new Vector3(2, 1, 4), new Vector3(0, 0.5f, 0));
        updater.builtCar0.gameObject.AddComponent<Car>();
        updater.builtCar0.gameObject.AddComponent<killercar>().iRadar = model;
        Obstacle(updater.builtCar0);
        updater.builtCoin0 = Template("Coin0", new Vector3(1, 1, 1));
        updater.builtCoin0.gameObject.AddComponent<coincollider>().coinscore = coins;
        updater.builtCoin0.gameObject.AddComponent<killobstacles>().iRadar = model;
        foreach (var name in new[] { "baricade1", "baricade2l", "baricade2r", "hydro1", "trash", "hotdogsleft", "hotdogsright" })
        {
            var obstacle = Template(name, new Vector3(2, 1, 1));
            Obstacle(obstacle);
            obstacle.gameObject.AddComponent<killobstacles>().iRadar = model;
            obstacle.gameObject.AddComponent<Killer>();
            typeof(UpdaterScript).GetField("built" + name).SetValue(updater, obstacle);
        }
        // The enemy stands 3 right of its lane and turned, so its body is in the runner's lane.
        updater.builtenemy1 = Template("enemy1", new Vector3(2, 1, 1), new Vector3(-3, 0, 0));
        var enemy = updater.builtenemy1.gameObject;
        var lycan = enemy.AddComponent<Lycancollider>();
        lycan.iRadar = model;
        lycan.ticSound = Clip("tic");
        lycan.kickSound = Clip("kick");
        enemy.AddComponent<killeragent>().iRadar = model;
        enemy.AddComponent<Animation>();
        // The plane is a solid platform over lane 0, its top at y 2.5 (UpdaterScript places it at
        // x -5.17, y 9.6).
        updater.builtPlane2 = Template("Plane2", new Vector3(3, 0.5f, 60), new Vector3(2.17f, -7.35f, 0), false);
        updater.builtPlane2.gameObject.AddComponent<planeplayercollision>().iRadar = model;
        updater.builtPlane2.gameObject.AddComponent<killerplane>().iRadar = model;
    }

    static void GameOver()
    {
        Camera("camera");
        var last = new GameObject("lastScore");
        last.AddComponent<GameOverScreen>().guiScore = last.AddComponent<TextMesh>();
        Text("best").gameObject.AddComponent<LoadHighScore>();
        var character = new GameObject("character");
        character.AddComponent<Animation>();
        character.AddComponent<GameOverAnimation>();
        Button("Play", 300, 100);
        Button("Home", 500, 100);
    }
}

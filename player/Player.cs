// The command-line player: the host's part. It builds each scene's objects from the game's scripts,
// wired as the Inspector would (no art), runs the frames and takes the player's commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using SWS;

public static class Player
{
    public static void Main()
    {
        Start();
        // Reads commands until the input ends or Run reports that the game is over.
        while (Console.ReadLine() is string line && Run(line)) { }
    }

    public static void Start()
    {
        Host.scenes = new[] { "Splash", "MainMenu", "LevelSelection", "GamePlay" };
        // Host.Load calls this with each scene's name from the list above. Any name other than the
        // first three builds the gameplay scene, so "GamePlay" reaches GamePlayScene through the
        // default arm.
        Host.build = name => (name switch { "Splash" => (Action)Splash, "MainMenu" => MainMenu, "LevelSelection" => LevelSelect, _ => GamePlayScene })();
        // Boot clears every object and the log, then builds scene 0, which is Splash.
        Host.Boot();
    }

    // Runs one command, then one frame; false once the game has ended.
    public static bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // With only one word, arg is null. With an empty line, command is null too.
        string command = words.FirstOrDefault(), arg = words.Skip(1).FirstOrDefault();
        int frames = 1;
        switch (command)
        {
            // A blank line runs no frame.
            case null: return true;
            // Quitting returns at once, without running a frame.
            case "quit": return false;
            case "tap":
                // Find returns only objects that are active in the hierarchy, and the first match
                // in creation order. Two buttons named "Restart", one in the pause panel and one
                // in the failed panel, can only clash if both panels are shown at once. If an
                // object that is not a button has the name and was made first, the result is "no
                // button".
                var button = GameObject.Find(arg)?.GetComponent<Button>();
                if (button == null) Console.WriteLine("no button " + arg + " on the screen");
                else if (!button.interactable) Console.WriteLine(arg + " is locked");
                else button.onClick.Invoke();
                break;
            case "press":
            case "release":
                var hold = GameObject.Find(arg)?.GetComponent<HoldButton>();
                if (hold == null) Console.WriteLine("no hold button " + arg + " on the screen");
                else (command == "press" ? hold.down : hold.up)();
                break;
            case "stick":
                var stick = GameObject.Find("Player")?.GetComponent<myJoystickInputControll>();
                if (stick == null) Console.WriteLine("no joystick here");
                else stick.JoystickControll(new Vector2(Number(arg), Number(words[2])));
                break;
            case "key":
                // The key is cleared after the first frame, so the game's scripts see it in
                // exactly one frame.
                Host.key = Enum.Parse<KeyCode>(arg);
                break;
            case "wait":
                // This turns seconds into frames at the fixed step of 0.02 s. "wait 1" runs 50
                // frames. "wait 0.001" rounds to 0, and Max raises that to 1.
                frames = Math.Max(1, (int)Math.Round(Number(arg) / Time.deltaTime));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command " + command);
                break;
        }
        // A quit raised during the run stops the remaining frames.
        for (int i = 0; i < frames && !Host.quit; i++)
        {
            Host.Frame();
            Host.key = KeyCode.None;
        }
        return !Host.quit;
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    // The screen: the scene, then each visible UI element with its text; a locked button is marked.
    static void Show()
    {
        // Application.loadedLevel is the scene's index in Host.scenes.
        Console.WriteLine("scene " + Host.scenes[Application.loadedLevel]);
        // Host.objects keeps creation order. Children under a hidden panel fail activeInHierarchy,
        // so hidden panels list nothing.
        foreach (var go in Host.objects.Where(o => o.activeInHierarchy))
        {
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            Image image = go.GetComponent<Image>();
            // Text comes first, then a button, then an image. An image shows only if it is enabled
            // and not fully transparent, so the disabled zoom crosshair is left out.
            if (text) Console.WriteLine(go.name + ": " + text.text);
            else if (button) Console.WriteLine(go.name + (button.interactable ? "" : " (locked)"));
            else if (image && image.enabled && image.color.a > 0) Console.WriteLine(go.name);
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the root.
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Panels start hidden, unlike Make's default; the scripts show them. Callers pass true for
    /// images that start visible.
    /// </summary>
    static GameObject Panel(string name, GameObject parent = null, bool active = false)
    {
        var go = Make(name, parent, active);
        go.AddComponent<Image>();
        return go;
    }

    static Button AddButton(string name, GameObject parent, Action click)
    {
        // A button gets no Image, so Show lists it through its button line and can mark it locked.
        var button = Make(name, parent).AddComponent<Button>();
        button.onClick.AddListener(click);
        return button;
    }

    static Text AddText(string name, GameObject parent) => Make(name, parent).AddComponent<Text>();

    // A private [SerializeField], as the Inspector sets it.
    static void SetSerialized(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    /// <summary>
    /// Each sound is its own root object, named so it can be told apart in the list.
    /// </summary>
    static AudioSource Sound(string name) => Make(name).AddComponent<AudioSource>();

    static SceneFader Fader()
    {
        // The fader's image sits on its own object. The curve rises linearly from 0 at time 0 to 1
        // at time 1.
        var fader = Make("Fader").AddComponent<SceneFader>();
        fader.img = fader.gameObject.AddComponent<Image>();
        fader.curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        return fader;
    }

    static void Splash()
    {
        // SplashVideo's scene field is given this fader.
        Make("SplashVideo").AddComponent<SplashVideo>().scene = Fader();
        // AdManager's Awake marks it to be kept, so it outlives the scene loads that follow.
        Make("AdManager").AddComponent<AdManager>();
    }

    static void MainMenu()
    {
        var menu = Make("MainMenu").AddComponent<MainMenuScript>();
        menu.BGMusic = Sound("BGMusic");
        menu.buttontap = Sound("ButtonTap");
        menu.LoadingImage = Panel("LoadingImage");
        // The menu buttons sit at the root, so they are always listed in this scene.
        AddButton("Play", null, menu.PlayButtonMethod);
        AddButton("Settings", null, menu.SettingPannelMethod);
        AddButton("RateUs", null, menu.RateUS);
        AddButton("MoreGames", null, menu.MoreGames);
        var settings = menu.SettingsPannel = Panel("SettingsPannel");
        // Each toggle's on and off images are children of its button. The "on" image starts shown
        // and the "off" image hidden.
        var sounds = AddButton("Sounds", settings, menu.SoundsButton).gameObject;
        menu.soundon = Panel("soundon", sounds, true);
        menu.soundoff = Panel("soundoff", sounds);
        var music = AddButton("Music", settings, menu.BGMusicmethod).gameObject;
        menu.bgMusicon = Panel("bgMusicon", music, true);
        menu.BgMusicOff = Panel("BgMusicOff", music);
        // The lambda passes the settings panel itself to CloseDailogue.
        AddButton("Close", settings, () => menu.CloseDailogue(settings));
    }

    static void LevelSelect()
    {
        var select = Make("LevelSelection").AddComponent<LevelSelection>();
        for (int n = 1; n <= 20; n++)
        {
            // This is a copy for each pass. If the lambdas captured n instead, every button would
            // call LevelBtn(21).
            int level = n;
            select.TotalLevels.Add(AddButton("Level" + n, null, () => select.LevelBtn(level)));
        }
        select.loadingScreen = Panel("loadingScreen");
        // The bar is a child of the loading screen, so it is listed only while that screen is
        // shown.
        select.Loading = Make("LoadingBar", select.loadingScreen).AddComponent<Image>();
        AddButton("Back", null, select.BackBtn);
    }

    static void GamePlayScene()
    {
        var game = Make("GamePlay").AddComponent<GamePlay>();
        // One object serves as the shooter, the gun tip and the camera. Its MainCamera tag lets
        // Camera.main find its camera.
        var player = game.Shooter = game.GunTip = Make("Player");
        player.tag = "MainCamera";
        player.AddComponent<Camera>();
        var stick = player.AddComponent<myJoystickInputControll>();
        stick.inputSpeed = 30;
        stick.xAxisLimits = new Vector2(-360, 360);
        stick.yAxisLimits = new Vector2(-30, 30);
        var gun = Make("GunView");
        game.GunView = gun.AddComponent<Camera>();
        game.GunAnimation = gun.AddComponent<Animation>();
        var follow = Make("BulletFollowCamera").AddComponent<SmoothFollow>();
        // The names must match private instance fields exactly. Otherwise GetField returns null
        // and SetValue throws.
        SetSerialized(follow, "rotationDamping", 3f);
        SetSerialized(follow, "heightDamping", 2f);
        game.BulletFollowCamera = follow.gameObject;
        // The fader is made but not kept in any field here.
        Fader();
        // The bullet template carries a Rigidbody, so a force moves it.
        game.Bullet = Make("Bullet");
        game.Bullet.AddComponent<Rigidbody>();
        game.MuzzleFX = Make("MuzzleFX");
        game.BloodFx = Make("BloodFx");
        game.WeaponFireRate = 1;
        game.shootForce = 3000;
        game.RogerThat = Sound("RogerThat");
        game.InstructionSound = Sound("InstructionSound");
        game.ZoomSound = Sound("ZoomSound");
        game.SniperClip = Sound("SniperClip");
        game.ReloadClip = Sound("ReloadClip");
        game.DaySkybox = new Material { name = "Day" };
        game.NightSkybox = new Material { name = "Night" };

        var instructions = game.InstructionPannel = Panel("InstructionPannel");
        game.InstructionText = AddText("InstructionText", instructions);
        AddButton("Close", instructions, () => game.CloseDailogue(instructions));
        var controls = game.ShootingUI = Panel("ShootingUI");
        // The click listener is null, so tapping Fire does nothing; firing comes from the hold
        // delegates.
        var fire = AddButton("Fire", controls, null).gameObject.AddComponent<HoldButton>();
        fire.down = game.FireButtonDown;
        fire.up = game.FireButtonUp;
        AddButton("Zoom", controls, game.ZoomButton);
        AddButton("Pause", controls, game.PauseMethod);
        // Index 0 is the normal crosshair and index 1 the zoomed one. The zoomed one starts
        // disabled, so Show leaves it out.
        game.CrossHairs = new[] { Panel("CrossHair", controls, true).GetComponent<Image>(), Panel("ZoomCrossHair", controls, true).GetComponent<Image>() };
        game.CrossHairs[1].enabled = false;
        var pause = game.PausePanel = Panel("PausePanel");
        AddButton("Resume", pause, game.ResumeMethod);
        AddButton("MainMenu", pause, game.MainMenuMethod);
        AddButton("Restart", pause, game.RestartMethod);
        var fail = game.LevelFailedPanel = Panel("LevelFailedPanel");
        // Both result panels hold texts named Kills, Shots and Coins. Only the panel on show is
        // listed.
        game.TotalKillsFail = AddText("Kills", fail);
        game.NoOfBulletsFiredFail = AddText("Shots", fail);
        game.CoinsFail = AddText("Coins", fail);
        AddButton("Restart", fail, game.RestartMethod);
        AddButton("MainMenu", fail, game.MainMenuMethod);
        var complete = game.levelCompletePanel = Panel("levelCompletePanel");
        game.TotalKillspass = AddText("Kills", complete);
        game.NoOfBulletsFiredpass = AddText("Shots", complete);
        game.Coinspass = AddText("Coins", complete);
        AddButton("NextLevel", complete, game.NextLevelMethod);
        AddButton("MainMenu", complete, game.MainMenuMethod);
        game.Loading = Panel("Loading");
        Levels(game);
    }

    // The shooter's spot and facing of levels 1 to 10, where GamePlay places him; levels 11 to 20
    // repeat them, and so do their layouts.
    static readonly Vector3[] spots =
    {
        new Vector3(180, 35, 55), new Vector3(180, 35, 55), new Vector3(157.86f, 38, 39.766f), new Vector3(187.39f, 37.89f, 27.48f),
        new Vector3(180, 35, 55), new Vector3(180.18f, 40.23f, -45.97f), new Vector3(183.3f, 40.85f, -46.5f),
        new Vector3(265.55f, 32.95f, -205.951f), new Vector3(334.512f, 25.736f, -15.126f), new Vector3(150.24f, 54.6f, 270.7f),
    };
    /// <summary>
    /// Each entry is a turn about the vertical axis, in degrees, for the spot with the same index.
    /// </summary>
    static readonly float[] facings = { 0, 0, -90, -180, 0, 0, 0, 0, -127.41f, -100 };

    // The targets of levels 1 to 10 (and 11 to 20), by tag: 40 m from the shooter at eye height, the
    // first straight ahead, the others 12 and 24 degrees to his right. A level is done when all but its
    // hostages and Fail targets are dead.
    static readonly string[][] targets =
    {
        new[] { "HeadShot" }, new[] { "Finish" }, new[] { "HeadShot" }, new[] { "HeadShot", "HeadShot" },
        new[] { "Finish", "Hostage" }, new[] { "Finish", "Finish" }, new[] { "HeadShot", "Fail" },
        new[] { "Finish", "Finish", "Boss" }, new[] { "HeadShot", "Hostage" }, new[] { "Finish", "Finish", "Finish" },
    };

    static void Levels(GamePlay game)
    {
        // There are 20 levels, each an inactive root. The same index selects its level object and
        // its kill count.
        game.Levels = new GameObject[20];
        game.TotalDeath = new int[20];
        for (int i = 0; i < 20; i++)
        {
            // Levels 11 to 20 reuse spots 0 to 9. For example, level 11 (i = 10) uses spot 0.
            int spot = i % 10;
            var level = game.Levels[i] = Make("Level " + (i + 1), null, false);
            // This gives a point at the given distance along facing plus angle. In level 1, At(0)
            // is (180,35,95) and At(12) is about (188.3,35,94.1), to the right. In level 3, with a
            // facing of -90, At(0) is (117.86,38,39.766).
            Vector3 At(float angle, float distance = 40) =>
                spots[spot] + Quaternion.Euler(0, facings[spot] + angle, 0) * Vector3.forward * distance;
            var made = targets[spot].Select((tag, n) => Target(level, tag, At(12 * n))).ToArray();
            // The count leaves out hostages and Fail targets. Level 8 gives 3 and level 5 gives 1.
            game.TotalDeath[i] = targets[spot].Count(tag => tag != "Hostage" && tag != "Fail");
            // Using spot + 1 makes levels 12, 16 and 20 take the same special cases as 2, 6 and
            // 10.
            switch (spot + 1)
            {
                case 2:
                    // The rapist walks out of town: reaching the "Fail" zone fails the level.
                    made[0].AddComponent<FailScript>();
                    // The target walks 30 m straight on, from 40 m to 70 m out, at 3 per second.
                    // That takes about 10 s, or 500 frames.
                    Path(made[0], 3, At(0, 70));
                    // The zone is a trigger of radius 1 and the body capsule has the default
                    // radius of 0.5, so they touch within 1.5 m.
                    Zone(level, "Fail", At(0, 70));
                    break;
                case 6:
                    // The second gangster comes out once the car has parked.
                    made[1].SetActive(false);
                    var car = Make("Car", level);
                    // The car starts 60 m out at -30 degrees. At 5 per second it covers the 20 m
                    // to the parking spot in about 4 s.
                    car.transform.position = At(-30, 60);
                    // The radius of 1 lets the car reach the parking trigger at 2 m.
                    car.AddComponent<SphereCollider>().radius = 1;
                    car.AddComponent<CarParking>().Rivals = new[] { made[1] };
                    Path(car, 5, At(-30, 40));
                    Zone(level, "Parking", At(-30, 40));
                    break;
                case 10:
                    // Once the first dies, the other two run for the "Lost" zones.
                    for (int n = 1; n <= 2; n++)
                    {
                        // Each runner is given the first target's Animator.
                        made[n].AddComponent<RanAwayScript>().CompanionAnim = new[] { made[0].GetComponent<Animator>() };
                        // The paths start disabled, so the runners stand still until something
                        // enables them.
                        Path(made[n], 3, At(12 * n, 70)).enabled = false;
                        Zone(level, "Lost", At(12 * n, 70));
                    }
                    break;
            }
        }
    }

    // The body holds the Animator; a HeadShot target is hit on a sphere on its head, the others on a
    // capsule on the body.
    static GameObject Target(GameObject level, string tag, Vector3 at)
    {
        // The body is named after the tag but keeps "Untagged" for a HeadShot; only its head
        // carries the tag.
        var body = Make(tag, level);
        body.transform.position = at;
        body.AddComponent<Animator>();
        if (tag == "HeadShot")
        {
            var head = Make("Head", body);
            head.tag = tag;
            // Children do not follow their parent's position, so the head needs its own.
            head.transform.position = at;
            head.AddComponent<SphereCollider>().radius = 0.3f;
        }
        else
        {
            body.tag = tag;
            // The capsule has the default radius of 0.5.
            body.AddComponent<CapsuleCollider>();
        }
        return body;
    }

    static void Zone(GameObject level, string tag, Vector3 at)
    {
        var zone = Make(tag, level);
        zone.tag = tag;
        zone.transform.position = at;
        var trigger = zone.AddComponent<SphereCollider>();
        trigger.isTrigger = true;
        trigger.radius = 1;
    }

    static splineMove Path(GameObject go, float speed, Vector3 to)
    {
        var path = go.AddComponent<splineMove>();
        path.speed = speed;
        // The path has a single waypoint. It starts enabled, so the object moves from its first
        // frame.
        path.waypoints = new[] { to };
        return path;
    }
}

// The host's touch down and up on a hold button (Fire).
public class HoldButton : MonoBehaviour
{
    public Action down, up;
}

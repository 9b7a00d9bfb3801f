// The start: plays the engine's part for the game's scripts. It builds each scene in code as its
// scene file would (objects inactive, fields wired, then activated), opens "Main Menu", steps
// frames of 0.02 s and takes one command a line from standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Registers a builder for each scene name, then reads commands, advances frames and prints one
/// status line per command.
/// </summary>
public static class Host
{
    /// <summary>
    /// Seconds per frame, used both for Engine.Step and to turn a wait's seconds into frames.
    /// </summary>
    public const float Frame = 0.02f;
    /// <summary>
    /// Objects built with show set. ShowAll activates them together once the builder has wired
    /// every field, then clears the list for the next scene.
    /// </summary>
    static readonly List<GameObject> shown = new List<GameObject>();

    /// <summary>
    /// Runs before Main or any test's first use of Host. Level1 and Level2 share one builder. The
    /// ads object is created active, so its Awake runs at once and marks it kept, which lets it
    /// outlive every scene load.
    /// </summary>
    static Host()
    {
        SceneManager.builders["Main Menu"] = MainMenu;
        SceneManager.builders["gunselection"] = LevelMenu;
        SceneManager.builders["Level1"] = Level;
        SceneManager.builders["Level2"] = Level;
        SceneManager.builders["Game Over"] = GameOver;
        new GameObject("Ads").AddComponent<Ads>();
    }

    public static void Main()
    {
        bool quit = false;
        // Application.Quit only raises this event, so the current command still finishes its
        // frames and prints its status before the loop stops.
        Application.quitting += () => quit = true;
        Open("Main Menu");
        string line;
        // The loop also stops at the end of standard input.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // Parses the i-th word with the invariant culture, so "0.5" reads the same in every
            // locale.
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            // Every command but wait advances exactly one frame, so its effect shows in the status
            // printed after it.
            int frames = 1;
            switch (words[0])
            {
                case "wait":
                    // "wait 1" runs round(1 / 0.02) = 50 frames, "wait 0.5" runs 25, and "wait 0"
                    // runs none but still prints a status.
                    frames = (int)Math.Round(Number(1) / Frame);
                    break;
                case "steer":
                    // The axis keeps this value across frames and commands until the next steer,
                    // and scripts reading it through CnInputManager see the same value.
                    Input.axes["Horizontal1"] = Number(1);
                    break;
                case "move":
                    // Teleports the player of the scene's gamemanager, which only the Level
                    // builder adds, so this is meant for Level1 and Level2.
                    GameObject.FindObjectOfType<gamemanager>().player.position = new Vector3(Number(1), Number(2), Number(3));
                    break;
                case "click":
                    // A click holds for one frame only, because Engine.Step clears mouseButtonUp
                    // after Update and coroutines have run.
                    Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                    Input.mouseButtonUp = true;
                    break;
                default:
                    // Anything else names a button method, with an optional object name as the
                    // second word to pick among scripts that share that method.
                    Press(words[0], words.Length > 1 ? words[1] : null);
                    break;
            }
            Step(frames);
            Console.WriteLine(Status());
        }
    }

    public static void Open(string scene)
    {
        // LoadScene only records the name. The Step below builds the new scene at the end of its
        // frame and then runs Start on its scripts.
        SceneManager.LoadScene(scene);
        Step();
    }

    public static void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
            Engine.Step(Frame);
    }

    /// <summary>
    /// Presses a button: the public parameterless method of that name on a script of the scene.
    /// </summary>
    public static void Press(string method, string objectName = null)
    {
        // Searches active objects only, in creation order, and takes the first script whose type
        // has a public parameterless method of that name, so methods taking arguments never match.
        MonoBehaviour script = GameObject.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s =>
            (objectName == null || s.gameObject.name == objectName) && s.GetType().GetMethod(method, Type.EmptyTypes) != null);
        // The engine Object's implicit bool makes this a null check.
        if (script)
            script.GetType().GetMethod(method, Type.EmptyTypes).Invoke(script, null);
        else
            Console.WriteLine("No button " + method);
    }

    public static string Status()
    {
        // Collects GameObjects held in public fields of active scripts, singly or in arrays, while
        // fields of other types become null and drop out. Objects carrying a collider or a script
        // are left out, so buttons and script objects don't appear. Only active plain objects such
        // as panels remain, each listed once.
        IEnumerable<string> objects = GameObject.FindObjectsOfType<MonoBehaviour>()
            .SelectMany(s => s.GetType().GetFields().Select(f => f.GetValue(s)))
            .SelectMany(v => v as GameObject[] ?? new[] { v as GameObject })
            .Where(g => g && g.activeSelf && !g.GetComponent<Collider>() && !g.GetComponent<MonoBehaviour>())
            .Select(g => g.name).Distinct();
        string status = SceneManager.GetActiveScene().name + " | shown: " + string.Join(", ", objects);
        foreach (Text text in GameObject.FindObjectsOfType<Text>())
            status += " | " + text.gameObject.name + ": \"" + text.text + "\"";
        // Each active Image prints its fill with three decimals, e.g. 0.5 as "bar 0.500".
        foreach (Image image in GameObject.FindObjectsOfType<Image>())
            status += " | bar " + image.fillAmount.ToString("0.000", CultureInfo.InvariantCulture);
        // In the level menu these are the objects named "1" to "18", so three open levels print as
        // "unlocked: 1,2,3".
        IEnumerable<string> unlocked = GameObject.FindObjectsOfType<Button>().Where(b => b.interactable).Select(b => b.gameObject.name);
        if (unlocked.Any())
            status += " | unlocked: " + string.Join(",", unlocked);
        gamemanager game = GameObject.FindObjectOfType<gamemanager>();
        if (game)
        {
            Quaternion q = game.player.rotation;
            // For a turn about y alone the rotation is (0, sin(θ/2), 0, cos(θ/2)), so 2·atan2(y,
            // w) recovers θ: a 90° turn gives y = w ≈ 0.7071, atan2 = 45°, heading 90. The x and z
            // parts are ignored, and a 270° turn prints 270 rather than -90.
            double heading = 2 * Math.Atan2(q.y, q.w) * 180 / Math.PI;
            status += " | player " + game.player.position + " heading " + heading.ToString("0.##", CultureInfo.InvariantCulture) + " | target " + game.ENDPOS.position;
        }
        return status;
    }

    /// <summary>
    /// Objects start inactive, so AddComponent runs no Awake or OnEnable yet. The builder wires
    /// fields first, as a scene file would, and Awake sees them on activation. Objects added
    /// without show stay inactive until a script activates them.
    /// </summary>
    static GameObject Add(string name, bool show = false)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        if (show)
            shown.Add(g);
        return g;
    }

    // A script's object, with the AudioSource that the script plays its sounds on.
    static T Script<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject g = Add(name, true);
        g.AddComponent<AudioSource>();
        return g.AddComponent<T>();
    }

    static Text Label(string name) => Add(name, true).AddComponent<Text>();

    /// <summary>
    /// Activation follows build order, and every builder adds its main script first, so that
    /// script's Awake and OnEnable run while the objects shown after it are still inactive. Start
    /// comes later in the frame, once all of them are active.
    /// </summary>
    static void ShowAll()
    {
        foreach (GameObject g in shown)
            g.SetActive(true);
        shown.Clear();
    }

    // A world-space button: a collider at a screen point of the HUD camera.
    static GameObject WorldButton(string name, float x, float y)
    {
        // A 160×60 box centred on the point at depth 10. With the HUD camera left at the origin, a
        // click at (x, y) casts a ray from (x, y, 0) along +z, so "click 400 300" hits playButton,
        // whose box spans x 320 to 480 and y 270 to 330.
        GameObject g = Add(name, true);
        g.transform.position = new Vector3(x, y, 10);
        g.AddComponent<Collider>().size = new Vector3(160, 60, 1);
        return g;
    }

    static void MainMenu()
    {
        MainMenuScript menu = Script<MainMenuScript>("MainMenuScript");
        menu.HudCamera = Add("HudCamera", true).AddComponent<Camera>();
        menu.playButton = WorldButton("playButton", 400, 300);
        menu.moreappsButton = WorldButton("moreappsButton", 400, 220);
        menu.exitDialogYesButton = WorldButton("exitDialogYesButton", 320, 140);
        menu.exitDialogNoButton = WorldButton("exitDialogNoButton", 480, 140);
        menu.feedbackButton = Add("feedbackButton", true);
        menu.tilt = Add("tilt");
        menu.steering = Add("steering");
        menu.soundof = Add("soundof");
        menu.soundon = Add("soundon");
        menu.exitDialog = Add("exitDialog");
        menu.SettingsPanel = Add("SettingsPanel");
        menu.loading = Add("loading");
        ShowAll();
    }

    static void LevelMenu()
    {
        // The level menu script sits on an object named "Main Camera", which each
        // LevelSelectionButton gets as maincamera.
        LevelSelection menu = Script<LevelSelection>("Main Camera");
        menu.missionselectionimage = Add("missionselectionimage", true);
        menu.levelselectionimage = Add("levelselectionimage");
        menu.mission1levels = Add("mission1levels");
        menu.mission2levels = Add("mission2levels");
        menu.mission3levels = Add("mission3levels");
        menu.loading = Add("loading");
        // Builds eighteen level buttons named "1" to "18", all locked when built. They are added
        // to the script's list in order, so list index i holds level i + 1.
        for (int i = 1; i <= 18; i++)
        {
            GameObject g = Add("" + i, true);
            Button button = g.AddComponent<Button>();
            button.interactable = false;
            g.AddComponent<LevelSelectionButton>().maincamera = menu.gameObject;
            menu.levelButton.Add(button);
        }
        ShowAll();
    }

    // Level N starts at playerpos N, (10N, 0, 0), and finds its document at doc N, (10N, 0, 100).
    static Transform[] Points(string name, float z) => Enumerable.Range(1, 18).Select(i =>
    {
        Transform point = Add(name + i).transform;
        point.position = new Vector3(10 * i, 0, z);
        return point;
    }).ToArray();

    static void Level()
    {
        gamemanager game = Script<gamemanager>("gamemanager");
        game.Docimageparent = Add("Docimageparent");
        game.docementcollectimage = Add("docementcollectimage", true).AddComponent<Image>();
        // The stub Image starts full, so the document bar is emptied before the level begins.
        game.docementcollectimage.fillAmount = 0;
        game.pausedialouge = Add("pausedialouge");
        game.help = Add("help", true);
        game.mytimetext = Label("mytimetext");
        // doc and playerpos are indexed from 0, so index 2 holds level 3's points.
        game.doc = Points("doc", 100);
        game.playerpos = Points("playerpos", 0);
        game.enemies = Enumerable.Range(1, 6).Select(i => Add("enemy" + i)).ToArray();
        GameObject target = Add("ENDPOS", true);
        target.tag = "docoment";
        // The target is a 4×4×4 trigger and the player a 2×2×2 solid box. Physics reports a pair
        // only when one is a trigger, and these two overlap while their centres differ by at most
        // 3 on every axis, e.g. player (30, 0, 97) and target (30, 0, 100).
        Collider zone = target.AddComponent<Collider>();
        zone.isTrigger = true;
        zone.size = new Vector3(4, 4, 4);
        game.ENDPOS = target.transform;
        GameObject player = Add("player", true);
        player.AddComponent<Collider>().size = new Vector3(2, 2, 2);
        // OnTriggerStay and OnTriggerExit for the target reach the scripts on the player.
        player.AddComponent<trigger>();
        player.AddComponent<roatee>();
        game.player = player.transform;
        MissionTextTyping typing = Script<MissionTextTyping>("MissionText");
        // The Text is added while the object is still inactive, so it exists before any of the
        // typing script's messages run.
        typing.gameObject.AddComponent<Text>();
        typing.Typesoundsource = typing.GetComponent<AudioSource>();
        // Integer division gives the mission number: (i + 5) / 6 is 1 for levels 1 to 6, 2 for
        // levels 7 to 12 (level 7: 12 / 6) and 3 for levels 13 to 18.
        typing.story = Enumerable.Range(1, 18)
            .Select(i => "Mission " + (i + 5) / 6 + ", level " + i + ": fly to the document and stay on it until the bar is full.").ToArray();
        ShowAll();
    }

    static void GameOver()
    {
        // The result panels, next button and loading object start hidden, while the labels and
        // camera are shown.
        GameOverScript over = Script<GameOverScript>("GameOverScript");
        over.crash = Add("crash");
        over.timeUp = Add("timeUp");
        over.levelComplete = Add("levelComplete");
        over.missionComplete = Add("missionComplete");
        over.levelSkipped = Add("levelSkipped");
        over.nextButton = Add("nextButton");
        over.loading = Add("loading");
        over.earningTxt = Label("earningTxt");
        over.totalEarningTxt = Label("totalEarningTxt");
        over.timeTxt = Label("timeTxt");
        over.levelTxt = Label("levelTxt");
        over.camera = Add("camera", true);
        ShowAll();
    }
}

/*
 * Drives the game from text commands on standard input by building its two scenes in code and
 * stepping the stub engine frame by frame. Start registers Menu and Game as the builders for
 * scenes 0 and 1, loads the menu and runs one frame. Main then hands each input line to Do until
 * input ends or the engine's quit flag is set. Do turns a line into a number of frames to run, a
 * held key, or a reflective call through Send, which finds a live component and sets a field or
 * calls a method on it. Make and Add create the objects that the scene builders wire into the
 * game's components.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        // The quit check comes before ReadLine, so once a command sets the flag no further input
        // is read.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    public static void Start()
    {
        Engine.scenes[0] = Menu;
        Engine.scenes[1] = Game;
        Engine.LoadScene(0);
        // This first frame calls Start on every live component of the freshly built menu.
        Engine.Frame();
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            // Seconds become frames at the fixed 0.02 s step, rounded: "wait 1.6" gives 80 frames,
            // "wait 0.1" gives 5, and "wait 0" gives 0, so no frame runs at all; every other
            // command runs exactly one frame.
            if (words.Length == 2 && words[0] == "wait")
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / 0.02f);
            else if (words.Length == 2 && words[0] == "key")
                Engine.Hold(Enum.Parse<KeyCode>(words[1]));
            else if (words.Length > 0)
                Send(words);
        }
        catch (Exception e)
        {
            // Reflection wraps an exception thrown inside an invoked method, so the inner message
            // is printed rather than the wrapper's.
            Console.WriteLine(line + ": " + (e.InnerException ?? e).Message);
        }
        // A failed or unknown command still runs its frames, so game time moves on either way.
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame();
    }

    static void Send(string[] words)
    {
        // Only names of exactly two dot-separated parts are looked up, as a type in the game's
        // assembly and a public member of it; any other name leaves type null and ends in the
        // unknown message.
        string[] name = words[0].Split('.');
        Type type = name.Length == 2 ? typeof(GameManager).Assembly.GetType(name[0]) : null;
        FieldInfo field = type?.GetField(name[1]);
        MethodInfo method = type?.GetMethod(name[1]);
        // A field is set only for the exact three-word form "Type.field = value"; any other form
        // must name a method.
        bool set = field != null && words.Length == 3 && words[1] == "=";
        if (!set && method == null)
        {
            Console.WriteLine("unknown: " + string.Join(" ", words));
            return;
        }
        // FindObjectOfType returns the first component of this type on an object active in the
        // hierarchy, enabled or not, so components under a hidden parent are not found; static
        // members still work with no target.
        UnityEngine.Object target = UnityEngine.Object.FindObjectOfType(type);
        // Method arguments are the words after the name, converted one per parameter with
        // invariant culture; too few words throw an index error that Do prints, and extra words
        // are ignored.
        if (target == null && !(set ? field.IsStatic : method.IsStatic))
            Console.WriteLine("no live " + type.Name);
        else if (set)
            field.SetValue(target, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
        else
            method.Invoke(target, method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // Parenting is only the transform link, but activeInHierarchy follows it, so children of a
        // hidden object count as inactive.
        made.transform.parent = parent?.transform;
        // A new object starts active, so SetActive(true) changes nothing and only false has an
        // effect.
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// AddComponent runs Awake and OnEnable at once on an active object, before the builders assign
    /// the component's fields on the following lines; Start waits for the next frame.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static SOundManager Sound(bool active)
    {
        // In the game scene the sound manager is built inactive, so its Awake and OnEnable wait
        // until something activates it.
        SOundManager sound = Make("SoundManager", null, active).AddComponent<SOundManager>();
        sound.as_game = Add<AudioSource>("Music", sound.gameObject);
        sound.as_sounEffects = Add<AudioSource>("Effects", sound.gameObject);
        sound.music = new AudioClip("music");
        sound.btnClick = new AudioClip("click");
        return sound;
    }

    static void Menu()
    {
        GUIManager gui = Add<GUIManager>("GUIManager");
        gui.MainScreen = Make("MainScreen", null, false);
        gui.QuitScreen = Make("QuitScreen", null, false);
        gui.HelpScreen = Make("HelpScreen", null, false);
        gui.SettingsScreen = Make("SettingsScreen", null, false);
        gui.LoadingScreen = Make("LoadingScreen", null, false);
        gui.LevelScreen = Make("LevelScreen", null, false);
        gui.soundOn = Make("SoundOn", gui.SettingsScreen, false);
        gui.soundOff = Make("SoundOff", gui.SettingsScreen, false);
        gui.musicOn = Make("MusicOn", gui.SettingsScreen, false);
        gui.musicOff = Make("MusicOff", gui.SettingsScreen, false);
        gui.rateURL = "https://play.google.com/store/apps/details?id=com.example.shooter";
        gui.moreURl = "https://play.google.com/store/apps/developer?id=Example+Games";
        gui.lvlImgs = new GameObject[10];
        gui.lvlbtns = new GameObject[10];
        // Entry i stands for level i + 2: lock image Lock(i+2) starts active and button Level(i+2)
        // hidden, so the Level3 button is lvlbtns[1].
        for (int i = 0; i < 10; i++)
        {
            gui.lvlImgs[i] = Make("Lock" + (i + 2), gui.LevelScreen);
            gui.lvlbtns[i] = Make("Level" + (i + 2), gui.LevelScreen, false);
        }
        Sound(true);
        Add<AdsScript>("Ads");
        Add<mainmanue>("mainmanue");
        // The dots are children of the loading screen, so they only count as active while that
        // screen is shown.
        LoadindText dots = Add<LoadindText>("LoadingText", gui.LoadingScreen);
        dots.l = Add<Image>("Dot1", dots.gameObject);
        dots.l1 = Add<Image>("Dot2", dots.gameObject);
        dots.l2 = Add<Image>("Dot3", dots.gameObject);
    }

    static void Game()
    {
        GameManager game = Add<GameManager>("GameManager");
        game.DefaultScreen = Make("MissionScreen", null, false);
        game.playScreen = Make("PlayScreen", null, false);
        game.pauseScreen = Make("PauseScreen", null, false);
        game.GameFailScreen = Make("FailScreen", null, false);
        game.GameCompleteScreen = Make("CompleteScreen", null, false);
        game.BulletsFinished = Make("BulletsFinished", null, false);
        game.ShotCount_text = Add<Text>("Kills", game.playScreen);
        game.Points_text = Add<Text>("Points", game.playScreen);
        game.healthbar = Add<Image>("HealthBar", game.playScreen);
        game.DefaultScreen.AddComponent<MessageWindow>().message = Add<Text>("Briefing", game.DefaultScreen);
        ActiveScen scene = Add<ActiveScen>("ActiveScen");
        scene.Evornment = Make("Environment", null, false);
        scene.Soundmanager = Sound(false).gameObject;
        LevelManager levels = Add<LevelManager>("LevelManager");
        levels.LevelsEnimy = new GameObject[10];
        levels.LevelsPlayerPosition = new Transform[10];
        // Level n uses index n − 1: its enemy group Enemies(n) starts hidden and its spawn point
        // lies at x = 10·(n − 1), e.g. level 3 at (20, 0, 0).
        for (int i = 0; i < 10; i++)
        {
            levels.LevelsEnimy[i] = Make("Enemies" + (i + 1), null, false);
            levels.LevelsPlayerPosition[i] = Make("Spawn" + (i + 1)).transform;
            levels.LevelsPlayerPosition[i].position = new Vector3(i * 10, 0, 0);
        }
        levels.Playerobj = Make("Player", null, false);
        levels.LevelsWayPoints = new[] { Make("WayPoints") };
        Add<AdsScript>("Ads");
        // The helicopter is a child of level 8's enemy group, so it is active in the hierarchy,
        // and findable by Send, only while that group is shown.
        HalicoptorHealt helicopter = Add<HalicoptorHealt>("Helicopter", levels.LevelsEnimy[7]);
        helicopter.Health_canvas = Make("HelicopterHealth", helicopter.gameObject, false);
        helicopter.health = Add<Image>("HelicopterBar", helicopter.Health_canvas);
        // Both explosion components start disabled, so they get no OnEnable or frame calls until
        // switched on.
        helicopter.gameObject.AddComponent<ExplosiveObject>().enabled = false;
        CreateExplosion explosion = helicopter.gameObject.AddComponent<CreateExplosion>();
        explosion.enabled = false;
        explosion.ExplisionFire = Make("Fire", helicopter.gameObject, false);
        Add<DestroyedObjects>("Level3Object").arrow1 = Make("Level3Arrow");
        Add<DestroyedObjectsTank>("GasTank").arrow1 = Make("GasTankArrow");
    }
}

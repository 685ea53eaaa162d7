// The host's part, which Unity plays in the game: builds the menu scene with the game's scripts, runs
// the player loop and passes on taps, read a command a line from standard input.
using System;
using System.Globalization;
using UnityEngine;
using ValneMex;

/// <summary>
/// The menu scene, its objects joined as the game's scene joins them.
/// </summary>
public class Scene
{
    /// <summary>
    /// These are the scripts that Program sends taps and commands to; the constructor fills each
    /// one.
    /// </summary>
    public MoveHeli heli;
    public MainMenu menu;
    public RotateCamera envCamera;
    public AnimateTweenUsingPositionArray bottomBar;
    public PowerMineScript mines;
    public RateUsScript rateUs;
    public SoldierAnimScript soldier;

    /// <summary>
    /// Builds the objects and wires their references without running any script. Awake, OnEnable
    /// and Start wait for the first PlayerLoop.Frame, and objects made inactive here get them only
    /// when something activates them. Each new GameObject joins PlayerLoop.objects, so the order
    /// below is the order in which scripts update and in which Show and explode list objects.
    /// </summary>
    public Scene()
    {
        GameObject heliObject = Make("Helicopter", true, new Vector3(0, 0, 0));
        heli = heliObject.AddComponent<MoveHeli>();
        heli.Points = new[] { Make("Point1", true, new Vector3(-60, 30, -60)).transform, Make("Point2", true, new Vector3(60, 30, -60)).transform, Make("Point3", true, new Vector3(0, 30, 80)).transform };
        heli.tutorialSpawnPoint = Make("TutorialSpawnPoint", true, new Vector3(0, 30, -80)).transform;
        heli.ReachPoint = Make("ReachPoint", true, new Vector3(0, 20, 0));
        heli.landSound = heliObject.AddComponent<AudioSource>();
        heli.SkipButton = Make("SkipButton", true, Vector3.zero);

        heli.EnvCamera = Make("EnvCamera", false, new Vector3(0, 5, -30));
        envCamera = heli.EnvCamera.AddComponent<RotateCamera>();
        envCamera.environmentCamera = heli.EnvCamera.transform;
        envCamera.cameraRotSpeed = 10;

        heli.topBar = Make("TopBar", false, Vector3.zero);
        TopBarScript topBar = heli.topBar.AddComponent<TopBarScript>();
        topBar.btnBack = Make("BackButton", false, Vector3.zero);

        heli.MainMenu = Make("MainMenu", false, Vector3.zero);
        menu = heli.MainMenu.AddComponent<MainMenu>();
        menu.topBar = topBar;
        menu.uiCamera = Make("UICamera", false, Vector3.zero);
        menu.StorePrefab = Make("Store", false, Vector3.zero);
        menu.levelMap = Make("LevelMap", false, Vector3.zero);
        menu.SigIn_Btn = Make("SignInButton", true, Vector3.zero);
        // The bar starts at y -300, which is positions[1], so index 1 is its starting spot and
        // index 0 lies 100 units higher.
        bottomBar = Make("BottomBar", true, new Vector3(0, -300, 0)).AddComponent<AnimateTweenUsingPositionArray>();
        bottomBar.positions = new[] { new Vector3(0, -200, 0), new Vector3(0, -300, 0) };
        menu.BootomBar = bottomBar;

        // FindGameObjectWithTag finds this object by its tag only while it stays active.
        GameObject upsight = Make("UpsightManager", true, Vector3.zero);
        upsight.tag = "UpsightManager";
        upsight.AddComponent<UpsightAdmanager>();

        // The mine prefab stays inactive, so its own scripts never run. Instantiate copies it
        // inactive, and ObjectPool.Spawn activates each copy it hands out.
        GameObject minePrefab = Make("MinePrefab", false, Vector3.zero);
        MineItemScript mine = minePrefab.AddComponent<MineItemScript>();
        mine.particles = minePrefab.AddComponent<ParticleEmitter>();
        minePrefab.AddComponent<Renderer>();
        minePrefab.AddComponent<Collider>();
        GameObject player = Make("Player", true, new Vector3(0, 0, 0));
        mines = player.AddComponent<PowerMineScript>();
        mines.player = player;
        mines.minePrefab = mine;

        rateUs = Make("RateUsDialog", true, Vector3.zero).AddComponent<RateUsScript>();

        GameObject soldierObject = Make("Soldier", true, new Vector3(4, 0, 2));
        soldierObject.AddComponent<Animator>();
        soldier = soldierObject.AddComponent<SoldierAnimScript>();
    }

    /// <summary>
    /// Sets position and active state before any component exists, so SetActive(false) here has no
    /// OnDisable to send.
    /// </summary>
    static GameObject Make(string name, bool active, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.SetActive(active);
        return go;
    }
}

public static class Program
{
    const string Usage = "usage: wait S | play | store | login | leaderboard | achievements | rate yes|maybe|never | deploy | explode N | reset | anim N | show";

    public static void Main()
    {
        Scene scene = new Scene();
        // The engine runs the scene's first frame as it loads.
        PlayerLoop.Frame();
        // Reads until end of input; each line is trimmed, and a command that Run does not know
        // prints the usage text.
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Run(scene, line.Trim()))
                Console.WriteLine(Usage);
    }

    static bool Run(Scene scene, string line)
    {
        // Empty entries are dropped, so a blank line yields no words and is accepted without
        // output.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        // Menu taps and the switch below compare the whole trimmed line, so extra words or a
        // double space miss them. With the dialog shown, "rate  yes" passes the screen check by
        // its first word, then misses the switch, and because "yes" is no number it ends in the
        // usage text.
        bool menuTap = Array.IndexOf(new[] { "play", "store", "login", "leaderboard", "achievements" }, line) >= 0;
        // && binds tighter than ||, so a menu tap needs the menu object active and any line
        // starting with rate needs the dialog active. A refused tap still counts as a known
        // command.
        if (menuTap && !scene.menu.gameObject.activeSelf || words[0] == "rate" && !scene.rateUs.gameObject.activeSelf)
        {
            Console.WriteLine("nothing to tap: that screen is not shown");
            return true;
        }
        switch (line)
        {
            case "play": scene.menu.OnPlayButtonPressed(); return true;
            case "store": scene.menu.OnStoreButtonPressed(); return true;
            case "login": scene.menu.OnLoginPressed(); return true;
            case "leaderboard": scene.menu.OnLeaderBoardPressed(); return true;
            case "achievements": scene.menu.OnAchievementsPressed(); return true;
            case "rate yes": scene.rateUs.OnYes(); return true;
            case "rate maybe": scene.rateUs.OnMayBe(); return true;
            case "rate never": scene.rateUs.OnDontShow(); return true;
            case "deploy": scene.mines.deployMines(); return true;
            case "reset": scene.mines.resetPower(); return true;
            case "show": Show(); return true;
        }
        float seconds;
        int n;
        if (words.Length != 2)
            return false;
        // The seconds are parsed in the invariant culture, so "wait 1.5" works in any locale; a
        // negative value falls through to usage. PlayerLoop.Run turns seconds into whole 0.02 s
        // frames, so "wait 1" runs 50 frames.
        if (words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0)
        {
            PlayerLoop.Run(seconds);
            return true;
        }
        if (!int.TryParse(words[1], out n))
            return false;
        if (words[0] == "anim")
        {
            scene.soldier.setAnimState(n);
            // Prints the state read back after setting it, next to the script's LastState.
            Console.WriteLine("soldier anim state " + scene.soldier.getAnimstate() + ", last state " + scene.soldier.LastState);
            return true;
        }
        if (words[0] != "explode")
            return false;
        // Counts active objects that carry a MineItemScript, in creation order from 0. Because n--
        // tests before it decrements, "explode 1" skips the first such mine and recycles the
        // second. The inactive prefab and pooled copies are not counted, and too few mines or a
        // negative N give usage.
        foreach (GameObject go in PlayerLoop.objects)
            if (go.activeSelf && go.GetComponent<MineItemScript>() != null && n-- == 0)
            {
                go.GetComponent<MineItemScript>().onRecycle();
                return true;
            }
        return false;
    }

    static void Show()
    {
        // Lists every object, inactive ones and pool copies included, then each PlayerPrefs entry.
        foreach (GameObject go in PlayerLoop.objects)
            Console.WriteLine(go.name + (go.activeSelf ? " active" : " inactive") + " position " + go.transform.position + " rotation " + go.transform.eulerAngles);
        foreach (var pref in PlayerPrefs.saved)
            Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
    }
}

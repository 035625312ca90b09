// The start: plays Unity's part for one hunting scene. It builds the scene as the inspector
// wires it, then runs frames and presses buttons as read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Builds the scene in code and gives the input loop its helpers; Wait and Screen act on the
/// objects and the GameMaster that Build makes, so Build comes first.
/// </summary>
public static class HuntScene
{
    /// <summary>
    /// Sets the region's level number as the level select would, then builds the hunting scene.
    /// With dino, the "Deer1" prefab carries DinoAi instead of DeerAi. No frame is run yet.
    /// </summary>
    public static GameMaster Build(string region, int level, bool dino)
    {
        // Only the named region's number is set, and the other two keep whatever they held. A
        // number left from an earlier Build in the same run therefore still stands.
        if (region == "desert") LockingManagementDesert.LevelNumber = level;
        if (region == "jungle") LockingManagementJungle.LevelNumberJ = level;
        if (region == "mountain") LockingManagementMountain.LevelNumberM = level;

        GameObject player = new GameObject("Player") { tag = "Player" };
        // This is (0, sin 45°, 0, cos 45°), a turn of 90° about the vertical axis. That turns the
        // player to face +x, and the map arrow is later rotated with this same value.
        player.transform.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);
        FPSPlayer fps = player.AddComponent<FPSPlayer>();
        PlayerWeapons weapons = player.AddComponent<PlayerWeapons>();
        player.AddComponent<AudioListener>();
        // Each gun slot gets its own object with a WeaponBehavior, so haveWeapon can be set per
        // gun.
        GunLockManagemnt guns = player.AddComponent<GunLockManagemnt>();
        guns.M1911 = Weapon("M1911");
        guns.MP5 = Weapon("MP5");
        guns.M8 = Weapon("M8");
        guns.XM8 = Weapon("XM8");

        // Twenty waypoints lie on a circle of radius 45, 18° apart and offset by 9° from the spawn
        // angles. For example, i = 1 gives 27° and i = 20 gives 369°, the same as 9°.
        for (int i = 1; i <= 20; i++)
        {
            new GameObject("Waypoint" + i).AddComponent<DrawGizmos>().transform.position = OnCircle(45, i * 18 + 9);
        }

        GameObject animal = new GameObject("Deer1");
        if (dino)
        {
            animal.AddComponent<DinoAi>().Attacksound = new AudioClip();
            animal.AddComponent<Animation>();
        }
        else
        {
            animal.AddComponent<DeerAi>();
            animal.AddComponent<Animator>();
        }
        animal.AddComponent<NavMeshAgent>();
        animal.AddComponent<Rigidbody>();
        animal.AddComponent<Collider>();
        animal.AddComponent<AudioSource>();
        // Resources.Add takes the object out of the scene list, so the prefab itself never gets
        // Start or Update. Only copies made from "Deer1" run.
        Resources.Add("Deer1", animal);

        // Both are made before GameManager, so their Awake has run, and AdsManager.Instance is
        // set, by the time GameMaster wakes at activation.
        new GameObject("AdsManager").AddComponent<AdsManager>();
        new GameObject("Bonus").AddComponent<Bonus>();

        // Inactive while it is wired, so that GameMaster's Awake sees the inspector's values.
        GameObject manager = new GameObject("GameManager");
        manager.SetActive(false);
        manager.AddComponent<AudioSource>();
        manager.AddComponent<ScoreManager>();
        GameMaster master = manager.AddComponent<GameMaster>();
        master.GamePlayPanel = new GameObject("GamePlayPanel");
        master.PausePanel = new GameObject("PausePanel");
        master.GameOverPanel = new GameObject("GameOverPanel");
        master.LevelCompletPanel = new GameObject("LevelCompletPanel");
        master.LoadingSplash = new GameObject("LoadingSplash");
        master.enemyLeft = new GameObject("EnemyLeft").AddComponent<Text>();
        master.TimerTex = new GameObject("Timer").AddComponent<Text>();
        master.HealthText = new GameObject("HealthText").AddComponent<Text>();
        master.healthimage = new GameObject("HealthBar").AddComponent<Image>();
        master.PlayerHealth = fps;
        master.WeaponNo = weapons;
        master.StartPoint = new GameObject("StartPoint");
        // Spawn points 4, 15, 25 and 40 units from the player in turn, so that the animals'
        // distance bands (5, 20, 30) all come into play.
        master.Levels = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            master.Levels[i] = new GameObject("SpawnPoint" + (i + 1));
            // Radius is the band for i % 4 plus i / 4, and the angle is i × 18°. For example, i =
            // 0 gives (0, 0, 4), and i = 5 gives radius 15 + 1 = 16 at 90°, which is (16, 0, 0).
            master.Levels[i].transform.position = OnCircle(new[] { 4, 15, 25, 40 }[i % 4] + i / 4, i * 18);
        }
        // Activation runs Awake on ScoreManager and GameMaster with every field above already set.
        // Their Start waits for the first RunFrame.
        manager.SetActive(true);

        GameObject map = new GameObject("MiniMap");
        RectTransform mapRect = map.AddComponent<RectTransform>();
        // A 200 by 200 rectangle, so its local corners run from -100 to 100 on each axis.
        mapRect.width = mapRect.height = 200;
        map.AddComponent<Image>();
        GameObject markers = new GameObject("Markers");
        markers.AddComponent<RectTransform>();
        markers.AddComponent<MarkerGroup>();
        GameObject arrow = new GameObject("MapArrow");
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<Image>();
        Console.WriteLine("Minimap radius: " + map.AddComponent<InnerMap>().getMapRadius());
        arrow.AddComponent<MapArrow>().rotate(player.transform.rotation);
        return master;
    }

    /// <summary>Runs frames of 1/30 s for that long.</summary>
    public static void Wait(float seconds)
    {
        // Seconds are rounded to whole frames: 2.5 gives 75 frames, 0.01 gives none and a negative
        // value gives none. RunFrame scales each frame by Time.timeScale, so at 0.1 one second of
        // Wait moves game time by only 0.1.
        for (int i = (int)Math.Round(seconds * 30); i > 0; i--)
        {
            Engine.RunFrame(1 / 30f);
        }
    }

    /// <summary>One line of what the screen shows.</summary>
    public static string Screen(GameMaster m)
    {
        // The first active panel in this order wins. When none is active, the brackets print
        // empty.
        GameObject panel = new[] { m.LoadingSplash, m.GamePlayPanel, m.PausePanel, m.GameOverPanel, m.LevelCompletPanel }.FirstOrDefault(p => p.activeSelf);
        // InvariantCulture keeps the decimal point a dot whatever the machine's culture is, so the
        // line can be matched in tests.
        return string.Format(CultureInfo.InvariantCulture, "[{0}] time {1}, enemies {2}, health {3} (bar {4:0.00}), time scale {5}, score {6}",
            panel?.name, m.TimerTex.text, m.enemyLeft.text, m.HealthText.text, m.healthimage.fillAmount, Time.timeScale, PlayerPrefs.GetInt("Score"));
    }

    static GameObject Weapon(string name)
    {
        GameObject weapon = new GameObject(name);
        weapon.AddComponent<WeaponBehavior>();
        return weapon;
    }

    /// <summary>
    /// The angle is measured from +z toward +x on the ground plane. For example, 90° with radius 16
    /// gives (16, 0, 0), and 0° gives (0, 0, r).
    /// </summary>
    static Vector3 OnCircle(float radius, float degrees)
    {
        double angle = degrees * Math.PI / 180;
        return new Vector3(radius * (float)Math.Sin(angle), 0, radius * (float)Math.Cos(angle));
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        int level = 0;
        // The region must come first, then a level from 1 to 14; any other input prints usage and
        // exits with 2.
        if (args.Length < 2 || !new[] { "desert", "jungle", "mountain" }.Contains(args[0]) || !int.TryParse(args[1], out level) || level < 1 || level > 14)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- desert|jungle|mountain LEVEL(1-14) [dino] [editor]");
            return 2;
        }
        // With "editor" among the arguments, RunFrame also calls OnDrawGizmos, which is what fills
        // Gizmos.spheres for the report line below.
        Application.isEditor = args.Contains("editor");
        Console.WriteLine("Play Games client: " + GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient(new GooglePlayGames.BasicApi.PlayGamesClientConfiguration()).GetType().Name);
        GameMaster master = HuntScene.Build(args[0], level, args.Contains("dino"));
        // The same Collision, naming the player, is passed to every command, so a method that
        // takes one acts as if the player touched its object.
        Collision touch = new Collision { gameObject = GameObject.FindGameObjectWithTag("Player") };
        // One frame runs before the first report so that every behaviour's Start has set up the
        // level.
        Engine.RunFrame(1 / 30f);
        Console.WriteLine(HuntScene.Screen(master));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // A "wait" whose number does not parse falls through to the object branch and looks
            // for an object named "wait".
            if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) HuntScene.Wait(seconds);
            else if (words.Length != 2) Console.WriteLine("Commands: wait SECONDS, or OBJECT METHOD");
            else if (GameObject.Find(words[0]) is GameObject target) target.SendMessage(words[1], touch);
            else Console.WriteLine("No active object named " + words[0]);
            // RunFrame clears the spheres each frame, so this counts only those drawn in the
            // latest frame.
            if (Gizmos.spheres.Count > 0) Console.WriteLine("Scene view: " + Gizmos.spheres.Count + " gizmo spheres");
            Console.WriteLine(HuntScene.Screen(master));
        }
        return 0;
    }
}

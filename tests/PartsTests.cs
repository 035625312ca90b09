/*
 * Drives game components through the Engine and HuntScene helpers: each test builds a hunt scene,
 * calls component methods directly and advances time with HuntScene.Wait. It then checks the saved
 * score, logged text, NavMeshAgent speeds or object state. Bonus tests cover rewarded videos and
 * delayed store-link rewards. Animal tests cover deer and dino movement, damage and death. Kit
 * tests cover weapon flags, the minimap, editor gizmos, the Play Games client choice and the
 * command-line entry point. Waits are chosen to straddle the moment a payout or removal happens.
 */
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Advertisements;
using Xunit;

public class BonusTests : SceneTest
{
    readonly Bonus bonus;

    public BonusTests()
    {
        Hunt();
        // The scene is built before the lookup, so this finds the Bonus that Hunt placed.
        bonus = Object.FindObjectOfType<Bonus>();
    }

    [Fact]
    public void EachFinishedVideoPays100AtMostTwice()
    {
        bonus.ShowRewardedAd();
        bonus.ShowRewardedAd();
        bonus.ShowRewardedAd();
        // The base sets every video to finish, so three calls yield two payouts of 100 and the
        // third is ignored.
        Assert.Equal(200, Score);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void ASkippedOrFailedVideoPaysNothing(ShowResult result)
    {
        Advertisement.result = result;
        bonus.ShowRewardedAd();
        Assert.Equal(0, Score);
    }

    [Fact]
    public void RateAndDownloadPay40FiveSecondsLaterOnceEach()
    {
        bonus.RateUs();
        bonus.RateUs();
        bonus.DownloadIt();
        bonus.DownloadIt();
        // Each call logs its package name, so two calls give a count of 2 even though only one
        // payout follows.
        Assert.Equal(2, Logged("com.example.rickshawgame"));
        Assert.Equal(2, Logged("com.example.truckgame"));
        HuntScene.Wait(4.9f);
        // At 4.9 seconds nothing is paid yet; by 5.1 seconds each link has paid 40 once, so the
        // total is 80, not 160.
        Assert.Equal(0, Score);
        HuntScene.Wait(0.2f);
        Assert.Equal(80, Score);
    }

    [Fact]
    public void TheOffroadBonusPaysOnceEver()
    {
        bonus.DownlodItOffroad();
        Bonus other = new GameObject("Bonus2").AddComponent<Bonus>();
        HuntScene.Wait(5.1f);
        // The second component, clicked after the first has paid, adds nothing, so the guard
        // outlives the instance that set it.
        other.DownlodItOffroad();
        HuntScene.Wait(5.1f);
        Assert.Equal(2, Logged("com.example.offroadgame"));
        Assert.Equal(40, Score);
    }

    [Fact]
    public void ABonusGoneBeforeFiveSecondsPaysNothing()
    {
        Bonus other = new GameObject("Bonus2").AddComponent<Bonus>();
        HuntScene.Wait(0.1f);
        bonus.RateUs();
        other.DownloadIt();
        bonus.gameObject.SetActive(false);
        Object.Destroy(other.gameObject);
        HuntScene.Wait(6);
        // Deactivating or destroying a Bonus before its 5 seconds elapse cancels its pending
        // reward.
        Assert.Equal(0, Score);
    }
}

public class AnimalTests : SceneTest
{
    /// <summary>
    /// Reads the NavMeshAgent speed of each T component, in the order FindObjectsOfType returns
    /// them.
    /// </summary>
    static float[] Speeds<T>() where T : Component => Object.FindObjectsOfType<T>().Select(a => a.GetComponent<NavMeshAgent>().speed).ToArray();

    [Fact]
    public void DeerFleeRunOrWalkByTheirDistanceAndIdleAtAWaypoint()
    {
        Hunt();
        HuntScene.Wait(0.1f);
        // The four deer are expected at speeds 9, 9, 6 and 2, which tells fleeing, running and
        // walking apart.
        Assert.Equal(new[] { 9f, 9f, 6f, 2f }, Speeds<DeerAi>());
        DeerAi far = Object.FindObjectsOfType<DeerAi>()[3];
        // Placing the last deer on its target waypoint switches it to idle at speed 0.
        far.transform.position = far.targetPosition.transform.position;
        HuntScene.Wait(0.1f);
        Assert.Equal(0, far.GetComponent<NavMeshAgent>().speed);
    }

    [Fact]
    public void AWoundedDeerFleesAndASecondHitKillsItOnce()
    {
        GameMaster m = Hunt();
        DeerAi deer = Object.FindObjectsOfType<DeerAi>()[3];
        deer.ApplyDamage();
        HuntScene.Wait(0.1f);
        Assert.Equal(8, deer.GetComponent<NavMeshAgent>().speed);
        deer.ApplyDamage();
        // The second hit kills the deer; the third must not count again, so the enemy count drops
        // from 4 to 3 only once and the score is 50, not 100.
        deer.ApplyDamage();
        HuntScene.Wait(1);
        Assert.Equal(0, deer.GetComponent<NavMeshAgent>().speed);
        Assert.True(deer.GetComponent<Rigidbody>().isKinematic);
        Assert.False(deer.GetComponent<Collider>().enabled);
        Assert.Equal(3, m.totalEnemy);
        Assert.Equal(50, Score);
        HuntScene.Wait(5.3f);
        Assert.True(deer);
        HuntScene.Wait(0.2f);
        // The body is still present 6.3 seconds after the kill and removed by 6.5 seconds.
        Assert.False(deer);
        Assert.Equal(50, Score);
    }

    [Fact]
    public void TouchingThePlayerKillsADeer()
    {
        GameMaster m = Hunt();
        DeerAi[] deer = Object.FindObjectsOfType<DeerAi>();
        deer[0].OnCollisionEnter(new Collision { gameObject = new GameObject("Rock") });
        deer[1].OnCollisionEnter(new Collision { gameObject = GameObject.FindGameObjectWithTag("Player") });
        HuntScene.Wait(0.1f);
        // Touching a non-player object leaves deer[0] at one hit. Only the Player contact kills,
        // taking the count from 4 to 3.
        Assert.Equal(1, deer[0].BulletHit);
        Assert.Equal(3, m.totalEnemy);
    }

    [Fact]
    public void DinosBiteChaseOrWanderByTheirDistance()
    {
        Hunt(dino: true);
        HuntScene.Wait(0.1f);
        // A speed of 0 marks the biting dino, 6.5 a chasing one and 2 a wandering one.
        Assert.Equal(new[] { 0f, 6.5f, 6.5f, 2f }, Speeds<DinoAi>());
    }

    [Fact]
    public void ADinoBites10AndAWoundedOne15NoMoreOftenThanEvery211Seconds()
    {
        // One dino, 4 units from the player.
        GameMaster m = HuntScene.Build("desert", 0, true);
        // These fields are set by hand because this scene comes from HuntScene.Build, not from
        // Hunt.
        m.TimeLeft = 100;
        m.totalEnemy = 1;
        HuntScene.Wait(2.3f);
        Assert.Equal(90, m.PlayerHealth.hitPoints);
        HuntScene.Wait(1.8f);
        // At 4.1 seconds health is still 90, so no second bite has landed since the first.
        Assert.Equal(90, m.PlayerHealth.hitPoints);
        Object.FindObjectOfType<DinoAi>().ApplyDamage();
        HuntScene.Wait(0.3f);
        // Once wounded, the dino's bite takes 15, so health falls from 90 to 75.
        Assert.Equal(75, m.PlayerHealth.hitPoints);
    }

    [Fact]
    public void AWoundedDinoChargesAndAThirdHitKillsItOnce()
    {
        GameMaster m = Hunt(dino: true);
        DinoAi dino = Object.FindObjectsOfType<DinoAi>()[3];
        dino.ApplyDamage();
        dino.ApplyDamage();
        HuntScene.Wait(0.1f);
        // Two hits make the dino charge at speed 6 but leave it counted among the 4 enemies.
        Assert.Equal(6, dino.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(4, m.totalEnemy);
        dino.ApplyDamage();
        HuntScene.Wait(2.3f);
        Assert.True(dino);
        Assert.Equal(3, m.totalEnemy);
        Assert.Equal(50, Score);
        HuntScene.Wait(0.2f);
        // The dead dino stays in the scene 2.3 seconds after the kill and is gone by 2.5 seconds.
        Assert.False(dino);
    }
}

public class KitTests : SceneTest
{
    /// <summary>
    /// Returns haveWeapon for the four named guns in a fixed order, which matches the order in the
    /// asserts.
    /// </summary>
    static bool[] Weapons() => new[] { "M1911", "MP5", "M8", "XM8" }.Select(n => GameObject.Find(n).GetComponent<WeaponBehavior>().haveWeapon).ToArray();

    [Fact]
    public void WeaponsFollowTheirPrefsFlags()
    {
        Hunt();
        PlayerPrefs.SetString("Gun2Locked", "True");
        PlayerPrefs.SetString("Gun4Locked", "true");
        PlayerPrefs.SetString("Gun5Locked", "True");
        HuntScene.Wait(0.1f);
        // M1911 to XM8 follow Gun2Locked to Gun5Locked, and a gun counts as owned only when its
        // flag is exactly "True". The lowercase "true" on Gun4 leaves M8 false.
        Assert.Equal(new[] { true, false, false, true }, Weapons());
        PlayerPrefs.SetString("Gun2Locked", "False");
        PlayerPrefs.SetString("Gun3Locked", "True");
        HuntScene.Wait(0.1f);
        // Owned weapons are re-evaluated while the game runs, so changed prefs take effect within
        // 0.1 seconds.
        Assert.Equal(new[] { false, true, false, true }, Weapons());
    }

    [Fact]
    public void TheMinimapGivesItsRadiusAndTurnsTheArrow()
    {
        Hunt();
        Assert.Equal(1, Logged("Minimap radius: 100"));
        Assert.Equal(GameObject.FindGameObjectWithTag("Player").transform.rotation, GameObject.Find("MapArrow").transform.rotation);
        GameObject markers = GameObject.Find("Markers");
        Assert.Same(markers.transform, markers.GetComponent<MarkerGroup>().MarkerGroupRect);
        RectTransform map = GameObject.Find("MiniMap").GetComponent<RectTransform>();
        map.width = 300;
        Assert.Equal(100, map.GetComponent<InnerMap>().getMapRadius());
        MapArrow plain = new GameObject("Plain").AddComponent<MapArrow>();
        // A MapArrow without a RectTransform logs an error once and then throws on rotate.
        Assert.Throws<System.NullReferenceException>(() => plain.rotate(Quaternion.identity));
        Assert.Equal(1, Logged("Error: RectTransform not found"));
    }

    [Fact]
    public void WaypointsDrawARedSphereInTheEditorOnly()
    {
        Hunt();
        Assert.Empty(Gizmos.spheres);
        Application.isEditor = true;
        Engine.RunFrame(1 / 30f);
        // Gizmos are drawn only when Application.isEditor is set, one red sphere of radius 1 per
        // waypoint, starting at Waypoint1.
        Assert.Equal(20, Gizmos.spheres.Count);
        Assert.All(Gizmos.spheres, s => Assert.Equal((Color.red, 1f), (s.color, s.radius)));
        Assert.Equal(GameObject.Find("Waypoint1").transform.position, Gizmos.spheres[0].center);
    }

    [Theory]
    [InlineData(true, typeof(DummyClient))]
    [InlineData(false, typeof(GooglePlayGames.Native.NativeClient))]
    public void ThePlayGamesClientDependsOnTheEditor(bool editor, System.Type client)
    {
        Application.isEditor = editor;
        Assert.IsType(client, PlayGamesClientFactory.GetPlatformPlayGamesClient(new PlayGamesClientConfiguration()));
    }

    [Fact]
    public void TheStartPlaysTypedCommandsAndRefusesAnUnknownLevel()
    {
        // Each input line names an object and a method to call on it, or a wait in seconds.
        System.Console.SetIn(new System.IO.StringReader("Deer1(Clone) OnCollisionEnter\nwait 1\nGameManager PausedHere\nwait 1\n"));
        Assert.Equal(0, Program.Main(new[] { "jungle", "2" }));
        Assert.Contains("[PausePanel] time 01:38, enemies 4", log.ToString());
        // An unknown level makes Main return 2 instead of 0.
        Assert.Equal(2, Program.Main(new[] { "jungle", "15" }));
    }
}

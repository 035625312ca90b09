using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new install with no level chosen, and reads what is logged.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();
    protected readonly admob.Admob ads = admob.Admob.Instance();

    protected SceneTest()
    {
        Engine.Reset();
        System.Console.SetOut(log);
        GunManager.Gun = 0;
        LockingManagementDesert.LevelNumber = LockingManagementJungle.LevelNumberJ = LockingManagementMountain.LevelNumberM = 0;
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        ads.nativeBanners.Clear();
    }

    protected static int Score => PlayerPrefs.GetInt("Score");

    /// <summary>Builds the example's scene and runs its first frame.</summary>
    protected static GameMaster Hunt(string region = "desert", int level = 1, bool dino = false)
    {
        GameMaster master = HuntScene.Build(region, level, dino);
        Engine.RunFrame(1 / 30f);
        return master;
    }

    protected int Logged(string text) => log.ToString().Split(text).Length - 1;

    protected static void AllMuted(bool muted) => Assert.All(Object.FindObjectsOfType<AudioSource>(), a => Assert.Equal(muted, a.mute));
}

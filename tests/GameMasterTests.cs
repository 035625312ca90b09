/*
 * Tests GameMaster by building the scene with HuntScene, running frames with HuntScene.Wait, and
 * pressing buttons by direct call or SendMessage. They cover level setup per region, the HUD, game
 * over, level completion, pause, settings, leaving the level and the rewarded ad. Checks read the
 * active panel, Time.timeScale, PlayerPrefs keys and the log lines of the ad stubs. Wait advances
 * game time scaled by Time.timeScale, so after a slowdown to 0.1 the same Wait moves game time a
 * tenth as far.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GameMasterTests : SceneTest
{
    [Theory]
    [InlineData("desert", 1, 220, 4)]
    [InlineData("jungle", 3, 200, 7)]
    [InlineData("mountain", 14, 400, 20)]
    public void LevelSetupTakesTheRegionsRowAndSpawnsTheDeer(string region, int level, float time, int enemies)
    {
        ads.nativeBanners.Add("Native1");
        // The slowdown and the extra native banner are set before the build; the asserts below
        // show level setup restores the time scale to 1 and removes native banners.
        Time.timeScale = 0.1f;
        GameMaster m = Hunt(region, level);
        // Each row pairs a region and level with its time and enemy count, as in desert 1 giving
        // 220 s and 4. Mountain 14 uses all 20 spawn points.
        Assert.Equal(time, m.TimeLeft, 1);
        Assert.Equal(enemies, m.totalEnemy);
        DeerAi[] deer = Object.FindObjectsOfType<DeerAi>();
        // The deer appear in spawn-point order, one per point, for the first totalEnemy points.
        Assert.Equal(m.Levels.Take(enemies).Select(l => l.transform.position), deer.Select(d => d.transform.position));
        Assert.All(deer, d => Assert.Equal("Deer1(Clone)", d.gameObject.name));
        Assert.True(m.GamePlayPanel.activeSelf);
        Assert.False(m.LoadingSplash.activeSelf);
        Assert.True(ads.bannerShown);
        Assert.Empty(ads.nativeBanners);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DesertIsCheckedBeforeJungle()
    {
        LockingManagementJungle.LevelNumberJ = 3;
        // Desert level 2 gives 5 enemies even with the jungle number left at 3, which would give 7
        // if the jungle were read first.
        Assert.Equal(5, Hunt("desert", 2).totalEnemy);
    }

    [Fact]
    public void WithNoRegionTheInspectorValuesStay()
    {
        // Level 0 means no level is chosen. The values set after Build survive the first frame,
        // and the deer count follows the totalEnemy set here, so spawning happens at Start rather
        // than Awake.
        GameMaster m = HuntScene.Build("desert", 0, false);
        m.TimeLeft = 50;
        m.totalEnemy = 2;
        Engine.RunFrame(1 / 30f);
        Assert.Equal(50, m.TimeLeft, 0);
        Assert.Equal(2, Object.FindObjectsOfType<DeerAi>().Length);
    }

    [Theory]
    [InlineData(1, 5)]
    [InlineData(2, 4)]
    [InlineData(3, 6)]
    [InlineData(4, 3)]
    [InlineData(5, 7)]
    [InlineData(6, 0)]
    public void TheChosenGunSetsTheFirstWeapon(int gun, int weapon)
    {
        GunManager.Gun = gun;
        // Gun 6 is past the mapped guns and leaves firstWeapon at 0.
        Assert.Equal(weapon, HuntScene.Build("desert", 1, false).WeaponNo.firstWeapon);
    }

    [Theory]
    [InlineData("True", true)]
    [InlineData("true", false)]
    public void MusicPlaysOnlyWhenMusicOnIsTrue(string musicOn, bool plays)
    {
        // The comparison is exact, so lowercase "true" leaves the music off.
        PlayerPrefs.SetString("MusicOn", musicOn);
        Assert.Equal(plays, HuntScene.Build("desert", 1, false).GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheHudShowsHealthTimeAndEnemiesAndTheTimerRunsInPlayOnly()
    {
        GameMaster m = Hunt();
        // 42.8 hit points give a bar of 0.428 and the text "42", cut rather than rounded. 126.4 s
        // less one second is 125.4 s, shown as "02:05".
        m.PlayerHealth.hitPoints = 42.8f;
        m.TimeLeft = 126.4f;
        HuntScene.Wait(1);
        Assert.Equal(0.428f, m.healthimage.fillAmount, 3);
        Assert.Equal("42", m.HealthText.text);
        Assert.Equal("02:05", m.TimerTex.text);
        Assert.Equal("4", m.enemyLeft.text);
        m.PausedHere();
        HuntScene.Wait(1);
        // Pausing slows time to 0.1, yet TimeLeft does not move at all, so the timer stops
        // outright while paused.
        Assert.Equal(125.4f, m.TimeLeft, 2);
    }

    [Fact]
    public void LowHealthEndsTheGameWithAdsAndMutingOnce()
    {
        GameMaster m = Hunt();
        // Five hit points already count as a loss. The single interstitial over thirty frames
        // shows game over is handled only once.
        m.PlayerHealth.hitPoints = 5;
        HuntScene.Wait(1);
        Assert.True(m.GameOverPanel.activeSelf);
        Assert.Equal(0.1f, Time.timeScale);
        AllMuted(true);
        Assert.False(ads.bannerShown);
        Assert.Equal(3, ads.nativeBanners.Count);
        Assert.Equal(1, Logged("interstitial"));
        Assert.Equal(1, Logged("Unity Ads: video"));
    }

    [Theory]
    [InlineData(4, "GameOverPanel")]
    [InlineData(0, "GamePlayPanel")]
    public void RunningOutOfTimeEndsTheGameOnlyWhileDeerRemain(int enemies, string panel)
    {
        GameMaster m = Hunt();
        // The half second runs out within the one-second wait. With no enemies left, the screen
        // stays on gameplay.
        m.TimeLeft = 0.5f;
        m.totalEnemy = enemies;
        HuntScene.Wait(1);
        Assert.StartsWith("[" + panel + "]", HuntScene.Screen(m));
    }

    [Fact]
    public void ShootingEveryDeerCompletesTheLevelTwoSecondsLater()
    {
        GameMaster m = Hunt();
        foreach (DeerAi deer in Object.FindObjectsOfType<DeerAi>())
        {
            // Each deer needs two ApplyDamage messages to be killed.
            deer.gameObject.SendMessage("ApplyDamage", null);
            deer.gameObject.SendMessage("ApplyDamage", null);
        }
        // Completion comes between 2 and 2.2 seconds after the last kill.
        HuntScene.Wait(2);
        Assert.True(m.GamePlayPanel.activeSelf);
        HuntScene.Wait(0.2f);
        Assert.True(m.LevelCompletPanel.activeSelf);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("L2"));
        HuntScene.Wait(1);
        Assert.Equal(1, Logged("interstitial"));
        Assert.Equal(200, Score);
    }

    [Theory]
    [InlineData("jungle", 1, "JL2")]
    [InlineData("mountain", 13, "ML14")]
    [InlineData("desert", 14, null)]
    public void LevelCompleteUnlocksTheNextLevelOfTheRegion(string region, int level, string key)
    {
        GameMaster m = Hunt(region, level);
        m.totalEnemy = 0;
        HuntScene.Wait(2.5f);
        Assert.True(m.LevelCompletPanel.activeSelf);
        // Keys take the region's prefix: "JL" for jungle and "ML" for mountain. Desert 14 is the
        // last level and unlocks nothing; "Once" is left out of the comparison.
        Assert.Equal(key == null ? new string[0] : new[] { key }, PlayerPrefs.values.Keys.Where(k => k != "Once"));
    }

    [Fact]
    public void PauseAndResume()
    {
        GameMaster m = Hunt();
        m.PausedHere();
        AllMuted(true);
        Assert.Equal(3, ads.nativeBanners.Count);
        Assert.False(ads.bannerShown);
        Assert.Equal(1, Logged("Unity Ads: video"));
        Assert.Equal(0.1f, Time.timeScale);
        HuntScene.Wait(1);
        Assert.True(m.PausePanel.activeSelf);
        m.Resume();
        AllMuted(false);
        Assert.Empty(ads.nativeBanners);
        Assert.True(ads.bannerShown);
        Assert.Equal(1, Time.timeScale);
        HuntScene.Wait(0.1f);
        Assert.True(m.GamePlayPanel.activeSelf);
    }

    [Fact]
    public void SettingsStopTimeAndMuteUntilBack()
    {
        GameMaster m = Hunt();
        m.SettingClicked();
        Assert.Equal(0, Time.timeScale);
        AllMuted(true);
        m.SettingBackClicked();
        Assert.Equal(1, Time.timeScale);
        AllMuted(false);
    }

    [Theory]
    [InlineData("Restart", "Load level 0", null)]
    [InlineData("MenuBack", "Load level MainMenu", false)]
    [InlineData("Next", "Load level MainMenu", true)]
    [InlineData("OnGun", "Load level Inventory", null)]
    public void LeavingTheLevel(string button, string load, bool? selected)
    {
        GameMaster m = Hunt();
        m.PausedHere();
        // Selected starts opposite to the expected value, so a passing assert proves the button
        // set it. Where null is expected, it starts true and must stay true.
        GunManager.Selected = selected != true;
        m.gameObject.SendMessage(button, null);
        Assert.Equal(1, Logged(load));
        Assert.Equal(selected ?? true, GunManager.Selected);
        Assert.Empty(ads.nativeBanners);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(ShowResult.Finished, true, "GamePlayPanel")]
    [InlineData(ShowResult.Skipped, true, "GameOverPanel")]
    [InlineData(ShowResult.Failed, true, "GameOverPanel")]
    [InlineData(ShowResult.Finished, false, "GameOverPanel")]
    public void TheRewardedAdContinuesOnlyWhenWatchedToTheEnd(ShowResult result, bool ready, string panel)
    {
        GameMaster m = Hunt();
        m.PlayerHealth.hitPoints = 5;
        // The player is moved off the start point so that a continue can be seen to bring it back.
        m.PlayerHealth.transform.position = new Vector3(9, 0, 9);
        HuntScene.Wait(0.1f);
        Advertisement.result = result;
        Advertisement.ready = ready;
        // Only a ready ad that finishes continues the game; Skipped, Failed or not ready leaves
        // game over showing.
        m.ShowRewardedAd();
        HuntScene.Wait(0.1f);
        Assert.StartsWith("[" + panel + "]", HuntScene.Screen(m));
        if (panel == "GameOverPanel") return;
        Assert.Equal(100, m.PlayerHealth.hitPoints);
        Assert.Equal(m.StartPoint.transform.position, m.PlayerHealth.transform.position);
        Assert.Equal(1, Time.timeScale);
        AllMuted(false);
    }

    [Fact]
    public void SmallButtons()
    {
        GameMaster m = Hunt();
        m.RateUS();
        Assert.Equal(1, Logged("Open https://play.google.com/store/apps/details?id=com.example.huntinggame"));
        // Both buttons bring the time scale back to 1 from the slowed 0.1.
        Time.timeScale = 0.1f;
        m.ClickHereToContinue();
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0.1f;
        m.Continue();
        Assert.Equal(1, Time.timeScale);
    }
}

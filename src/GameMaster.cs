/*
 * Runs one hunting level. It picks a timer and enemy count from whichever zone level number is
 * set, spawns that many deer, and then each frame updates the health, timer and enemy readouts.
 * Update also moves between the gameplay, pause, game-over and level-complete panels. The string
 * PanelName is the shared state: button handlers and the rewarded-ad callback write it, and Update
 * reads it to choose the active panel and what happens that frame. The togle flag makes muting and
 * ad display run once per entry into an end panel. Time.timeScale drops to 0.1 or 0 while a panel
 * covers play, and the handlers that leave one set it back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Must sit on an object with an AudioSource. Its panels, text fields, PlayerHealth, StartPoint and
/// Levels must be assigned in the inspector, because Awake, Start and Update use them without
/// checks apart from a log for PlayerHealth.
/// </summary>
public class GameMaster : MonoBehaviour
{


    /// <summary>
    /// Sets the weapon, the music and the time scale before Start configures the level.
    /// </summary>
    private void Awake()
    {
        // Maps GunManager.Gun values 1 to 5 onto WeaponNo.firstWeapon, so Gun 3 gives 6. Any other
        // value leaves firstWeapon unchanged, and WeaponNo must be assigned whenever Gun is in
        // that range.
        if (GunManager.Gun == 1)
        {
            WeaponNo.firstWeapon = 5;

        }

        if (GunManager.Gun == 2)
        {
            WeaponNo.firstWeapon = 4;
        }

        if (GunManager.Gun == 3)
        {
            WeaponNo.firstWeapon = 6;
        }

        if (GunManager.Gun == 4)
        {
            WeaponNo.firstWeapon = 3;
        }

        if (GunManager.Gun == 5)
        {
            WeaponNo.firstWeapon = 7;
        }



        // This only logs. Update dereferences PlayerHealth on every frame, so a missing reference
        // still throws there.
        if (!PlayerHealth)
        {
            Debug.Log("Assign fps player script to game manager");
        }

        // Music plays only when the stored string is exactly "True"; any other stored value stops
        // this object's AudioSource.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
        // Time.timeScale is global and survives scene loads, so this undoes a 0.1 or 0 that a
        // previous level's pause or end panel may have left.
        Time.timeScale = 1f;
       

    }

    
    /// <summary>
    /// Swaps the ad layout for play, sets up the level and spawns the enemies.
    /// </summary>
    void Start()
    {
        // Each level begins with the top banner and none of the three named native banners, which
        // the pause and end panels create.
        AdsManager.Instance.ShowBannerAtTopCenter();
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().removeNativeBanner("Native2");
        admob.Admob.Instance().removeNativeBanner("Native3");
        // The loaded Deer1 prefab replaces whatever was assigned to deer in the inspector, so the
        // asset must exist under a Resources folder.
        deer = Resources.Load("Deer1", typeof(GameObject)) as GameObject;

        // Starts on the gameplay panel with the loading splash hidden, and arms togle so the first
        // end panel runs its one-time mute and ad code.
        PanelName = "GamePlayPanel";
        LoadingSplash.gameObject.SetActive(false);
        togle = true;

        // Chooses TimeLeft in seconds and totalEnemy by level; Desert level 5, for example, gives
        // 300 seconds and 9 deer. Desert is tested first, so Jungle is read only when LevelNumber
        // is outside 1 to 14, and Mountain only when both others miss. If nothing matches, both
        // fields keep their inspector values. Level 1 of each zone is the only branch that skips
        // PlayerSpawnpoint.
        if (LockingManagementDesert.LevelNumber == 1)
        {
           
            TimeLeft = 220;
            totalEnemy = 4;
          
        }

        else if (LockingManagementDesert.LevelNumber == 2)
        {
            


            TimeLeft = 100;
            totalEnemy = 5;
            PlayerSpawnpoint();
        }

        else if (LockingManagementDesert.LevelNumber == 3)
        {

            TimeLeft = 300;
            totalEnemy = 7;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementDesert.LevelNumber == 4)
        {
           
            TimeLeft = 300;
            totalEnemy = 8;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementDesert.LevelNumber == 5)
        {
            TimeLeft = 300;
            totalEnemy = 9;
            PlayerSpawnpoint();
            
        }

        else if (LockingManagementDesert.LevelNumber == 6)
        {
          
            TimeLeft = 300;
            totalEnemy = 11;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementDesert.LevelNumber == 7)
        {
           
            TimeLeft = 350;
            totalEnemy = 12;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementDesert.LevelNumber == 8)
        {
           
            TimeLeft = 350;
            totalEnemy = 14;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementDesert.LevelNumber == 9)
        {
           
            TimeLeft = 400;
            totalEnemy = 15;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementDesert.LevelNumber == 10)
        {
           
            TimeLeft = 400;
            totalEnemy = 16;
            PlayerSpawnpoint();
           
        }
        else if (LockingManagementDesert.LevelNumber == 11)
        {
          
            TimeLeft = 400;
            totalEnemy = 17;
            PlayerSpawnpoint();
           
        }
        else if (LockingManagementDesert.LevelNumber == 12)
        {
           
            TimeLeft = 400;
            totalEnemy = 18;
            PlayerSpawnpoint();
           
        }
        else if (LockingManagementDesert.LevelNumber == 13)
        {
           
            TimeLeft = 400;
            totalEnemy = 19;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementDesert.LevelNumber == 14)
        {
           
            TimeLeft = 400;
            totalEnemy = 20;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementJungle.LevelNumberJ == 1)
        {
         
            // Jungle and Mountain use identical timers and enemy counts at every level. Enemy
            // counts also match Desert's. The timers differ from Desert only at levels 1, 3 and 4:
            // 120, 200 and 200 seconds here, against 220, 300 and 300.
            TimeLeft = 120;
            totalEnemy = 4;
          
        }

        else if (LockingManagementJungle.LevelNumberJ == 2)
        {
         
            TimeLeft = 100;
            totalEnemy = 5;
            PlayerSpawnpoint();
         
        }

        else if (LockingManagementJungle.LevelNumberJ == 3)
        {
            
            TimeLeft = 200;
            totalEnemy = 7;
            PlayerSpawnpoint();
            
        }

        else if (LockingManagementJungle.LevelNumberJ == 4)
        {
          
            TimeLeft = 200;
            totalEnemy = 8;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementJungle.LevelNumberJ == 5)
        {
            TimeLeft = 300;
            totalEnemy = 9;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementJungle.LevelNumberJ == 6)
        {
            
            TimeLeft = 300;
            totalEnemy = 11;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementJungle.LevelNumberJ == 7)
        {
            
            TimeLeft = 350;
            totalEnemy = 12;
            PlayerSpawnpoint();
            
        }

        else if (LockingManagementJungle.LevelNumberJ == 8)
        {
           
            TimeLeft = 350;
            totalEnemy = 14;
            PlayerSpawnpoint();
            
        }
        else if (LockingManagementJungle.LevelNumberJ == 9)
        {
          
            TimeLeft = 400;
            totalEnemy = 15;
            PlayerSpawnpoint();
          
        }
        else if (LockingManagementJungle.LevelNumberJ == 10)
        {
          
            TimeLeft = 400;
            totalEnemy = 16;
            PlayerSpawnpoint();
           
        }
        else if (LockingManagementJungle.LevelNumberJ == 11)
        {
         
            TimeLeft = 400;
            totalEnemy = 17;
            PlayerSpawnpoint();
           
        }
        else if (LockingManagementJungle.LevelNumberJ == 12)
        {
            
            TimeLeft = 400;
            totalEnemy = 18;
            PlayerSpawnpoint();
           
        }
        else if (LockingManagementJungle.LevelNumberJ == 13)
        {
           
            TimeLeft = 400;
            totalEnemy = 19;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementJungle.LevelNumberJ == 14)
        {
         
            TimeLeft = 400;
            totalEnemy = 20;
            PlayerSpawnpoint();
            
        }

        else if (LockingManagementMountain.LevelNumberM == 1)
        {
          
            TimeLeft = 120;
            totalEnemy = 4;
           
        }

        else if (LockingManagementMountain.LevelNumberM == 2)
        {
           
            TimeLeft = 100;
            totalEnemy = 5;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementMountain.LevelNumberM == 3)
        {
          
            TimeLeft = 200;
            totalEnemy = 7;
            PlayerSpawnpoint();
         
        }

        else if (LockingManagementMountain.LevelNumberM == 4)
        {
           
            TimeLeft = 200;
            totalEnemy = 8;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementMountain.LevelNumberM == 5)
        {
           
            TimeLeft = 300;
            totalEnemy = 9;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementMountain.LevelNumberM == 6)
        {
            
            TimeLeft = 300;
            totalEnemy = 11;
            PlayerSpawnpoint();
          
        }

        else if (LockingManagementMountain.LevelNumberM == 7)
        {
            
            TimeLeft = 350;
            totalEnemy = 12;
            PlayerSpawnpoint();
           
        }

        else if (LockingManagementMountain.LevelNumberM == 8)
        {
           
            TimeLeft = 350;
            totalEnemy = 14;
            PlayerSpawnpoint();
           
        }
        else if (LockingManagementMountain.LevelNumberM == 9)
        {
         
            TimeLeft = 400;
            totalEnemy = 15;
            PlayerSpawnpoint();
            
        }
        else if (LockingManagementMountain.LevelNumberM == 10)
        {
           
            TimeLeft = 400;
            totalEnemy = 16;
            PlayerSpawnpoint();
            
        }
        else if (LockingManagementMountain.LevelNumberM == 11)
        {
           
            TimeLeft = 400;
            totalEnemy = 17;
            PlayerSpawnpoint();
            
        }
        else if (LockingManagementMountain.LevelNumberM == 12)
        {
           
            TimeLeft = 400;
            totalEnemy = 18;
            PlayerSpawnpoint();
         
        }
        else if (LockingManagementMountain.LevelNumberM == 13)
        {
         
            TimeLeft = 400;
            totalEnemy = 19;
            PlayerSpawnpoint();


        }

        else if (LockingManagementMountain.LevelNumberM == 14)
        {
            
            TimeLeft = 400;
            totalEnemy = 20;
            PlayerSpawnpoint();
          
        }

        // Spawns one deer per spawn point, and deer i appears at the position and rotation of
        // Levels[i]. Levels needs at least totalEnemy entries or the index throws; 9 deer, for
        // example, use Levels[0] to Levels[8].
        for (int i = 0; i < totalEnemy; i++)
        {
           

            int randomMove = Random.Range(0, 4);
            Instantiate(deer, Levels[i].transform.position, Levels[i].transform.rotation);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Mirrors the player's hit points each frame for the win and loss checks below.
        health = PlayerHealth.hitPoints;

        float hitPoints = PlayerHealth.hitPoints;
        // The bar treats 100 hit points as full, so 42.7 fills it to 0.427 and the text shows
        // "42".
        healthimage.fillAmount = hitPoints / 100;

        HealthText.text = Mathf.Floor((hitPoints)).ToString();

        // Game over needs enemies still standing: health under 5.1 or a timer below zero switches
        // panels only while totalEnemy is above zero. Health of exactly 5.1 matches neither this
        // check nor the win check below, so nothing changes that frame.
        if (health < 5.1f == true || TimeLeft < 0)
        {
            if (totalEnemy > 0)
            {
                PanelName = "GameOverPanel";

            }

        }
        else if (TimeLeft > 0)
        {
            // Win path: with time left, no enemies and health above 5.1, WaitFroWhile switches to
            // the level-complete panel after two seconds. The condition stays true afterwards, so
            // a new coroutine starts on each frame it holds, and each one sets the same panel
            // name.
            if (totalEnemy <= 0 && health > 5.1f)
            {
                StartCoroutine("WaitFroWhile");
            }

        }

        // Each case activates one of the four panels and hides the others. A PanelName not listed
        // here leaves the panels as they are.
        switch (PanelName)
        {
            case "GamePlayPanel":

                GamePlayPanel.gameObject.SetActive(true);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                // The countdown runs only in this case and uses scaled time, so pausing or any end
                // panel freezes TimeLeft.
                TimeLeft -= Time.deltaTime;
                // For example, TimeLeft 125.4 gives min 2 and sec 5, shown as "02:05".
                float min = Mathf.Floor(TimeLeft / 60);
                float sec = Mathf.Floor(TimeLeft % 60);
                TimerTex.text = string.Format("{0:00}:{1:00}", min, sec);
                enemyLeft.text = totalEnemy.ToString();               

                break;

            case "PausePanel":
               
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(true);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);



                break;

            case "GameOverPanel":

                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(true);
                LevelCompletPanel.gameObject.SetActive(false);
                // Slows the game to a tenth of normal speed while the panel shows.
                Time.timeScale = .1f;

                // togle keeps this block to once per game over: audio is muted, the top banner
                // hidden, and native banners and further ads shown. Only Start and Resume set
                // togle back to true.
                if (togle)
                {
                    AudioSource[] audios = FindObjectsOfType<AudioSource>();
                    foreach (AudioSource source in audios)
                    {
                        source.mute = true;
                    }
                    if (togle)
                    {
                        AdsManager.Instance.HideBanner();
                        // Two 310x80 native banners go in the top corners and one 310x250 banner
                        // goes bottom left. Each is registered under a name that Start, Resume and
                        // the scene-loading handlers remove by.
                        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_1", "Native1");
                        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 80), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_2", "Native2");
                        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 250), admob.AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_3", "Native3");
                        AdsManager.Instance.ShowUnityAddAndAdmob();


                        togle = false;
                    }

                    togle = false;
                }


                break;

            case "LevelCompletPanel":
              
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);
                // At 0.1 speed, a WaitFroWhile still running takes 20 real seconds to finish its
                // 2.
                Time.timeScale = .1f;

                // Shows the end-of-level ads once, like the game-over case, but leaves audio
                // unmuted.
                if (togle)
                {
                    AdsManager.Instance.HideBanner();
                   
                    admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_1", "Native1");
                    admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 80), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_2", "Native2");
                    admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 250), admob.AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_3", "Native3");
                    AdsManager.Instance.ShowUnityAddAndAdmob();
                
                    togle = false;
                }

                // Unlocks the zone's next level by writing 1 under its key: Desert level 3 writes
                // "L4", Jungle 3 writes "JL4" and Mountain 3 writes "ML4". This repeats every
                // frame the panel is up. Level 14 has no next key. All three zones are checked, so
                // each zone whose static level number is 1 to 13 gets its key written.
                if (LockingManagementDesert.LevelNumber == 1)
                {
                    PlayerPrefs.SetInt("L2", 1);
                }
                if (LockingManagementDesert.LevelNumber == 2)
                {
                    PlayerPrefs.SetInt("L3", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 3)
                {
                    PlayerPrefs.SetInt("L4", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 4)
                {
                    PlayerPrefs.SetInt("L5", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 5)
                {
                    PlayerPrefs.SetInt("L6", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 6)
                {
                    PlayerPrefs.SetInt("L7", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 7)
                {
                    PlayerPrefs.SetInt("L8", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 8)
                {
                    PlayerPrefs.SetInt("L9", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 9)
                {
                    PlayerPrefs.SetInt("L10", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 10)
                {
                    PlayerPrefs.SetInt("L11", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 11)
                {
                    PlayerPrefs.SetInt("L12", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 12)
                {
                    PlayerPrefs.SetInt("L13", 1);
                }
                else if (LockingManagementDesert.LevelNumber == 13)
                {
                    PlayerPrefs.SetInt("L14", 1);
                }


                if (LockingManagementJungle.LevelNumberJ == 1)
                {
                    PlayerPrefs.SetInt("JL2", 1);
                }
                if (LockingManagementJungle.LevelNumberJ == 2)
                {
                    PlayerPrefs.SetInt("JL3", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 3)
                {
                    PlayerPrefs.SetInt("JL4", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 4)
                {
                    PlayerPrefs.SetInt("JL5", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 5)
                {
                    PlayerPrefs.SetInt("JL6", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 6)
                {
                    PlayerPrefs.SetInt("JL7", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 7)
                {
                    PlayerPrefs.SetInt("JL8", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 8)
                {
                    PlayerPrefs.SetInt("JL9", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 9)
                {
                    PlayerPrefs.SetInt("JL10", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 10)
                {
                    PlayerPrefs.SetInt("JL11", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 11)
                {
                    PlayerPrefs.SetInt("JL12", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 12)
                {
                    PlayerPrefs.SetInt("JL13", 1);
                }
                else if (LockingManagementJungle.LevelNumberJ == 13)
                {
                    PlayerPrefs.SetInt("JL14", 1);
                }

                if (LockingManagementMountain.LevelNumberM == 1)
                {
                    PlayerPrefs.SetInt("ML2", 1);
                }
                if (LockingManagementMountain.LevelNumberM == 2)
                {
                    PlayerPrefs.SetInt("ML3", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 3)
                {
                    PlayerPrefs.SetInt("ML4", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 4)
                {
                    PlayerPrefs.SetInt("ML5", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 5)
                {
                    PlayerPrefs.SetInt("ML6", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 6)
                {
                    PlayerPrefs.SetInt("ML7", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 7)
                {
                    PlayerPrefs.SetInt("ML8", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 8)
                {
                    PlayerPrefs.SetInt("ML9", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 9)
                {
                    PlayerPrefs.SetInt("ML10", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 10)
                {
                    PlayerPrefs.SetInt("ML11", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 11)
                {
                    PlayerPrefs.SetInt("ML12", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 12)
                {
                    PlayerPrefs.SetInt("ML13", 1);
                }
                else if (LockingManagementMountain.LevelNumberM == 13)
                {
                    PlayerPrefs.SetInt("ML14", 1);
                }
                break;

            // Shows the level-complete panel without slowing time, showing ads or writing unlock
            // keys. It mutes all audio once under the togle gate.
            case "Waiting":
             
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);
               

                if (togle)
                {
                    AudioSource[] audios = FindObjectsOfType<AudioSource>();
                    foreach (AudioSource source in audios)
                    {
                        source.mute = true;
                    }

                    togle = false;
                }

                break;
        }

    }
    /// <summary>
    /// Restores normal speed only; panels and audio stay as they are.
    /// </summary>
    public void ClickHereToContinue()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Update keeps exactly one of these four panels active, according to PanelName. LoadingSplash
    /// is only hidden in Start.
    /// </summary>
    [Header("PANELS")]
    public GameObject GamePlayPanel; 
    public GameObject PausePanel; 
    public GameObject GameOverPanel; 
    public GameObject LevelCompletPanel;
    public GameObject LoadingSplash;
   
    /// <summary>
    /// Panel state read by Update: "GamePlayPanel", "PausePanel", "GameOverPanel",
    /// "LevelCompletPanel" or "Waiting".
    /// </summary>
    public string PanelName;


    public int LevelNo;
    public GameObject deer;
    /// <summary>
    /// Enemies still to kill. Start sets it per level and Update shows it on enemyLeft each frame,
    /// treating zero or less as cleared.
    /// </summary>
    public int totalEnemy;
   
    public Text enemyLeft;
    /// <summary>
    /// Deer spawn points, used in order from index 0.
    /// </summary>
    public GameObject[] Levels;

    public Text TimerTex;
    /// <summary>
    /// Seconds left on the level timer; game over fires once it drops below zero with enemies left.
    /// </summary>
    public float TimeLeft;
    public Text HealthText;
    public Image healthimage;
    public FPSPlayer PlayerHealth;
    /// <summary>
    /// Per-frame copy of PlayerHealth.hitPoints, compared against 5.1 by the win and loss checks.
    /// </summary>
    public float health;
    /// <summary>
    /// One-shot gate for the end-panel side effects in Update; false once they have run.
    /// </summary>
    public bool togle;
   
    public PlayerWeapons WeaponNo;

    /// <summary>
    /// Where GameOverResume puts the player back.
    /// </summary>
    public GameObject StartPoint;
    /// <summary>
    /// Pause button: mutes every AudioSource, hides the top banner, shows the native banners and
    /// other ads, and slows time to 0.1. Switching to the pause panel also stops the timer, since
    /// only the gameplay case counts down.
    /// </summary>
    public void PausedHere()
    {


        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = true;
        }

        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_1", "Native1");
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 80), admob.AdPosition.TOP_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_2", "Native2");
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(310, 250), admob.AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-XXXXXXXXXXXXXXXX/NATIVE_AD_UNIT_3", "Native3");

        AdsManager.Instance.ShowUnityHeyzappApplovin();
        AdsManager.Instance.HideBanner();
       
        Time.timeScale = 0.1f;
      
        PanelName = "PausePanel";
        

    }

    /// <summary>
    /// Freezes time completely at 0, unlike the 0.1 of pause, and mutes every AudioSource.
    /// PanelName is untouched, but Time.deltaTime is 0 at this scale, so the gameplay countdown
    /// stops as well.
    /// </summary>
    public void SettingClicked()
    {
        Time.timeScale = 0;
       
        
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = true;
        }
    }

    /// <summary>
    /// Restores speed 1 and unmutes every AudioSource, including ones a pause or end panel muted.
    /// </summary>
    public void SettingBackClicked()
    {
        Time.timeScale = 1f;
     
        
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = false;
        }
    }

    /// <summary>
    /// Removes the three native banners, brings back the top banner and unmutes all audio.
    /// PanelName returns to gameplay only while the pause panel is showing. Time and togle are
    /// reset in every case, which re-arms the one-time block for the next end panel.
    /// </summary>
    public void Resume()
    {
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().removeNativeBanner("Native2");
        admob.Admob.Instance().removeNativeBanner("Native3");
        AdsManager.Instance.ShowBannerAtTopCenter();
        

        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = false;
        }
        if (PausePanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
            
        }


        Time.timeScale = 1f;
        togle = true;
    }

    /// <summary>
    /// Reloads the current scene after clearing the native banners and re-enabling every
    /// AudioListener. timeScale carries over into the reloaded scene, so it is set to 1 first.
    /// </summary>
    public void Restart()
    {
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().removeNativeBanner("Native2");
        admob.Admob.Instance().removeNativeBanner("Native3");

        AudioListener[] listeners = FindObjectsOfType<AudioListener>();
        foreach (AudioListener listener in listeners)
        {
            listener.enabled = true;
        }
        Time.timeScale = 1f;
      
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// Returns to MainMenu with GunManager.Selected false, after clearing banners, restoring speed
    /// and re-enabling AudioListeners.
    /// </summary>
    public void MenuBack()
    {
      
        AudioListener[] listeners = FindObjectsOfType<AudioListener>();
        foreach (AudioListener listener in listeners)
        {
            listener.enabled = true;
        }
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().removeNativeBanner("Native2");
        admob.Admob.Instance().removeNativeBanner("Native3");
        Time.timeScale = 1f;
        GunManager.Selected = false;

        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Same as MenuBack, except that GunManager.Selected is set to true and the AudioListeners are
    /// left as they are.
    /// </summary>
    public void Next()
    {
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().removeNativeBanner("Native2");
        admob.Admob.Instance().removeNativeBanner("Native3");

        Time.timeScale = 1f;
        GunManager.Selected = true;
        Application.LoadLevel("MainMenu");
    }

    /// <summary>
    /// Clears the native banners and restores speed before loading the Inventory scene, since
    /// timeScale persists across loads.
    /// </summary>
    public void OnGun()
    {
        admob.Admob.Instance().removeNativeBanner("Native1");
        admob.Admob.Instance().removeNativeBanner("Native2");
        admob.Admob.Instance().removeNativeBanner("Native3");
        Time.timeScale = 1f;
        Application.LoadLevel("Inventory");
    }

    /// <summary>
    /// Hands the store URL to the platform through Application.OpenURL; the game state is not
    /// touched.
    /// </summary>
    public void RateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.huntinggame");
    }

    void PlayerSpawnpoint()
    {
        int levelNumbre = LockingManagementDesert.LevelNumber;

        levelNumbre = levelNumbre - 1;
        int IntroPoints1 = levelNumbre - 1;   

    }

    public void Continue()
    {
        Time.timeScale = 1f;

    }
    public void ShowBonusVideo()
    {
    }

    /// <summary>
    /// Shows the Unity Ads "rewardedVideo" placement only when it reports ready; otherwise only the
    /// log runs. The outcome arrives later in HandleShowResult.
    /// </summary>
    public void ShowRewardedAd()
    {
        Debug.Log(Advertisement.IsReady("rewardedVideo"));
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }

    }
    /// <summary>
    /// Only a finished ad revives the player through GameOverResume. Skipped or failed ads only
    /// log, which leaves the game-over panel up.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GameOverResume();

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    /// <summary>
    /// Revives the player after game over. Adding 100 minus the current hit points sets them to 100
    /// whatever they were, so 3 becomes 3 + 97. Audio is unmuted, speed restored and the player
    /// moved to StartPoint, and the panel returns to gameplay only if the game-over panel is the
    /// one showing.
    /// </summary>
    public void GameOverResume()
    {
        PlayerHealth.hitPoints += 100 - PlayerHealth.hitPoints;

        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = false;
        }
        Time.timeScale = 1f;
        PlayerHealth.transform.position = StartPoint.transform.position;
        if (GameOverPanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
        }
    }

    /// <summary>
    /// Waits 2 seconds of scaled time, so the delay stretches if timeScale is lowered meanwhile,
    /// then hands over to the level-complete panel.
    /// </summary>
    IEnumerator WaitFroWhile()
    {
        yield return new WaitForSeconds(2);
        PanelName = "LevelCompletPanel";
        
    }

    void ShowAds()
    {

    }
}

/*
 * Grants score bonuses through the scene's ScoreManager. A finished rewarded video ad adds 100
 * points, and only while WatchedTime is below 3. Each store-link button opens a store page and
 * starts a coroutine that adds 40 points five seconds later, once per button. Two buttons track
 * this with in-memory counters that are set again every time Start runs. The third uses the "Once"
 * PlayerPrefs key, so its bonus stays spent across launches. Start must run before any button is
 * used.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Bonus : MonoBehaviour
{

    public ScoreManager _ScoreManager;


    int togle;
    int togleRate;
    public int WatchedTime = 1;
	// Use this for initialization
	void Awake()
	{
    }
    void Start()
    {
        // Replaces any reference assigned in the inspector with the first ScoreManager found in
        // the scene.
        _ScoreManager = FindObjectOfType<ScoreManager>();
        togle = 1;
        togleRate = 1;
    // Only creates the key when it is missing, so a stored "False" is never turned back to "True".
    if (!PlayerPrefs.HasKey("Once"))
    {
        PlayerPrefs.SetString("Once", "True");
    }
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void ShowRewardedAd()
    {
        // With the default of 1, the values 1 and 2 pass, so two finished ads are rewarded and the
        // third is refused.
        if (WatchedTime < 3)
        {
            Debug.Log(Advertisement.IsReady("rewardedVideo"));
            // If no ad is ready, the call does nothing and gives no reward.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions {resultCallback = HandleShowResult};
                Advertisement.Show("rewardedVideo", options);
            }
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
				// Only a finished ad counts toward the limit; skipped or failed ads leave
				// WatchedTime unchanged.
				WatchedTime++;
                _ScoreManager.AddScore(100);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        } 
    }



    #region Rate and Download Bonus
    public void RateUs()
    {
        // The first call moves the counter from 1 to 2, so later calls only open the page until
        // Start runs again.
        if (togleRate == 1)
        {
            
            // The coroutine is started by name, so the string must match the AdScoring method.
            StartCoroutine("AdScoring");
            togleRate++;
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rickshawgame");
    }
    public void DownloadIt()
    {
        if (togle == 1)
        {
            StartCoroutine("AdScoring");
            togle++;
        }

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.truckgame");
    }

    public void DownlodItOffroad()
    {
        // This flag is stored in PlayerPrefs rather than a field, so the bonus is granted once per
        // saved profile, not once per scene load.
        if (PlayerPrefs.GetString("Once") == "True")
        {
			StartCoroutine("AdScoring");
			PlayerPrefs.SetString("Once", "False");
        }
      
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.offroadgame");
       
    }



    IEnumerator AdScoring()
    {
        yield return new WaitForSeconds(5);
        _ScoreManager.AddScore(40);
    }
   

    #endregion
}

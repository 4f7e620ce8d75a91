/*
 * Wraps three ad sources: Unity Ads, Chartboost, and an object named "Admob" driven by
 * SendMessage. Interstitials try Chartboost first and fall back to Admob. Rewarded videos try
 * Chartboost, then the Unity "rewardedVideo" placement. Both reward paths add 20 GOLD, show
 * CoinsDisplay and call OpenPreviousPanel on the MainMenuManager. Other scripts reach this
 * component through the object named "AdsHandler".
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class MainMenuAds : MonoBehaviour {
    
    public GameObject CoinsDisplay;
    public GameObject Gamemanager;

    void Awake()
    {
        // Initialization is skipped when already done, so repeated Awake calls do not initialize
        // again. The false argument turns test mode off.
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
        }
        Debug.Log("Unity Ads Initialized?  " + Advertisement.isInitialized);
    }
    // Use this for initialization
    void Start () {


        // SendMessage requires a receiver by default, so the Admob object needs a
        // RequestInterstitial method.
        GameObject.Find("Admob").SendMessage("RequestInterstitial");
        // Pre-caching lets hasInterstitial and hasRewardedVideo report true when an ad is
        // requested later.
        Chartboost.cacheInterstitial(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);
        


    }


	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable stops a disabled handler from receiving
    /// Chartboost rewards.
    /// </summary>
    private void OnEnable()
    {
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
    }
    void OnDisable()
    {
        //Remove this script from listening for events
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
    }


    void didCompleteRewardedVideo(CBLocation location, int reward)
    {
        MainMenuManager MenuManager = Gamemanager.gameObject.GetComponent<MainMenuManager>();
        MenuManager.OpenPreviousPanel();
        // The reward argument from Chartboost is not used; the grant is fixed at 20.
        Debug.Log(string.Format("Completed video with reward: {0}", 20));
        CoinsDisplay.SetActive(true);
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 20);
    }
    public void ShowIntersatials()
    {
        if (Chartboost.isInitialized() && Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
            // The next interstitial is cached right after showing one, so the following call can
            // find one ready.
            Chartboost.cacheInterstitial(CBLocation.Default);
            Debug.Log("Showing Chartboost intersatials");
        }
        else
        {
            // The fallback shows Admob's loaded interstitial, then requests the next one.
            GameObject.Find("Admob").SendMessage("ShowInterstitial");
            GameObject.Find("Admob").SendMessage("RequestInterstitial");
        }


    }


    public void ShowRewardedVideoAds()
    {
        if (Chartboost.hasRewardedVideo(CBLocation.Default))
        {
            Chartboost.showRewardedVideo(CBLocation.Default);
            Chartboost.cacheRewardedVideo(CBLocation.Default);
        }
        else if (Advertisement.IsReady())
        {
            showUnityRewardedAds();

        }
        else
        {

            Debug.Log("ads are not ready");

        }
    }


    /// <summary>
    /// This is a plain Unity Ads video with no result callback, so it never grants gold.
    /// </summary>
    public void ShowVideoAds()
    {
        if (Advertisement.IsReady())
        {
            showUnityAds();
        }
        else
        {

            Debug.Log("ads are not ready");

        }
    }
        public void showUnityAds()
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            else
            {
                Debug.Log("ad is not ready");
            }
        }

    public void showUnityRewardedAds()
    {
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            // The result is delivered to HandleShowResult.
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Debug.Log("ad is not ready");
        }
    }


    public void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view grants gold; skipped and failed views only log.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                CoinsDisplay.SetActive(true);

                MainMenuManager MenuManager = Gamemanager.gameObject.GetComponent<MainMenuManager>();
                MenuManager.OpenPreviousPanel();
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 20);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


}

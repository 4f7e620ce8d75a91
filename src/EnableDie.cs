using UnityEngine;

public class EnableDie : MonoBehaviour {
    /// <summary>
    /// Asks Unity Ads for a video whenever this object awakes. Nothing shows if no ad is ready.
    /// </summary>
    void Awake()
    {
        MainMenuAds Ads = GameObject.Find("AdsHandler").GetComponent<MainMenuAds>();
        Ads.ShowVideoAds();

    }
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

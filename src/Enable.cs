/*
 * Runs the level-complete reward. Each time this object is enabled, it shows an interstitial,
 * marks the first active entry of Levels as done in PlayerPrefs, adds a random amount of gold for
 * that level's tier, and shows the amount. Awake finds the GameManager and the object tagged "Gun"
 * so Start can hide them. Update mirrors the saved GOLD total into TotalCoins every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enable : MonoBehaviour {

    public GameObject[] Levels;
    private GameObject Player;
    private GameObject GameManager;
    public Text  CoinsText;
    public Text TotalCoins;

    private int CoinsNo;
    /// <summary>
    /// The searches run in Awake, while both objects are still active, because Start hides them and
    /// tag searches skip inactive objects.
    /// </summary>
    void Awake()
    {
        GameManager = GameObject.FindGameObjectWithTag("GameManager");
        Player = GameObject.FindGameObjectWithTag("Gun");
    }
	// Use this for initialization
	void Start () {

        GameManager.SetActive(false);
        Player.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        // Reading the total every frame makes the gold just added in OnEnable show up at once.
        TotalCoins.text = PlayerPrefs.GetInt("GOLD").ToString();
	}

    /// <summary>
    /// OnEnable runs on every activation, so each re-enable awards coins and shows an ad again.
    /// </summary>
    void OnEnable()
    {
        MainMenuAds Ads = GameObject.Find("AdsHandler").GetComponent<MainMenuAds>();
        Ads.ShowIntersatials();

        
        // The levels are checked in order, and only the first active one is rewarded; indices are
        // read only up to that point.
        if (Levels[0].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level01", "Done");
            // The upper bound is excluded, so this yields 2 to 14. Later tiers follow the same
            // rule, for example 60 to 74 for the fifth level.
            CoinsNo =UnityEngine.Random.Range(2, 15);
            CoinsText.text = CoinsNo.ToString();
            // GetInt returns 0 when GOLD is unset, so a first award of 7 stores 7.
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[1].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level02", "Done");
            CoinsNo = UnityEngine.Random.Range(15, 30);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);
        }
        else if (Levels[2].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level03", "Done");
            CoinsNo = UnityEngine.Random.Range(30, 45);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);
        }
        else if (Levels[3].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level04", "Done");
            CoinsNo = UnityEngine.Random.Range(45, 60);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);
        }

        else if (Levels[4].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level05", "Done");
            CoinsNo = UnityEngine.Random.Range(60, 75);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[5].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level06", "Done");
            CoinsNo = UnityEngine.Random.Range(75, 90);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[6].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level07", "Done");
            CoinsNo = UnityEngine.Random.Range(90, 100);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[7].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level08", "Done");
            CoinsNo = UnityEngine.Random.Range(100, 120);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[8].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level09", "Done");
            CoinsNo = UnityEngine.Random.Range(120, 130);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[9].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level10", "Done");
            CoinsNo = UnityEngine.Random.Range(130, 150);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[10].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level11", "Done");
            CoinsNo = UnityEngine.Random.Range(150, 200);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);

        }
        else if (Levels[11].activeInHierarchy)
        {
            PlayerPrefs.SetString("Level12", "Done");
            CoinsNo = UnityEngine.Random.Range(200, 300);
            CoinsText.text = CoinsNo.ToString();
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + CoinsNo);
            // GameObject.Find sees only active objects, so WinNext must be active when the last
            // level completes.
            GameObject.Find("WinNext").SetActive(false);
        }
    }
}

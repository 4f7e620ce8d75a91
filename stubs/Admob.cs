// Stand-in for the AdMob receiver that the scene's object "Admob" carries and that MainMenuAds
// reaches by SendMessage: no ad network. An interstitial is ready once requested, and showing it
// uses it up.
using UnityEngine;

public class Admob : MonoBehaviour
{
    public bool Loaded;
    public int Shown;

    void RequestInterstitial()
    {
        Loaded = true;
    }

    void ShowInterstitial()
    {
        if (Loaded) Shown++;
        Loaded = false;
    }
}

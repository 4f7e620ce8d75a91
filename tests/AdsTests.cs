/*
 * Tests the main-menu ad handler and the panels that call it: the win panel's payout,
 * interstitials, the death panel's video request and rewarded videos. The constructor builds one
 * shared scene with the ad handler inactive. Each test wakes the handler itself and then steps
 * frames, so calls made before the first frame see nothing cached yet. Results are read back from
 * PlayerPrefs, object activity and the ad counters.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class AdsTests : SceneTest
{
    readonly GameObject coinsDisplay, previousPanel;
    readonly Admob admob;
    readonly MainMenuAds ads;

    /// <summary>AdsHandler is built inactive: SetActive(true) wakes it, and its Start comes with the next frame.</summary>
    public AdsTests()
    {
        // Both start inactive so the rewarded-video test can see a payout turn them back on.
        coinsDisplay = Make("CoinsDisplay", active: false);
        previousPanel = Make("PreviousPanel", active: false);
        admob = Make("Admob").AddComponent<Admob>();
        GameObject gameManager = Make("GameManager", null, "GameManager");
        gameManager.AddComponent<MainMenuManager>().PreviousPanel = previousPanel;
        Make("Gun", null, "Gun");
        ads = Make("AdsHandler", active: false).AddComponent<MainMenuAds>();
        ads.CoinsDisplay = coinsDisplay;
        ads.Gamemanager = gameManager;
    }

    [Fact]
    public void WinPanelPaysTheActiveLevelShowsAnInterstitialAndHidesWinNextOnTheLast()
    {
        ads.gameObject.SetActive(true);
        Engine.Frames();
        GameObject panel = Make("WinPanel", active: false), winNext = Make("WinNext");
        Enable win = panel.AddComponent<Enable>();
        win.Levels = new GameObject[12];
        // Only Level0 is active, so the panel treats the first level as the one just won and marks
        // "Level01" done.
        for (int i = 0; i < 12; i++) win.Levels[i] = Make("Level" + i, active: i == 0);
        win.CoinsText = Make("CoinsText").AddComponent<Text>();
        win.TotalCoins = Make("TotalCoins").AddComponent<Text>();

        panel.SetActive(true);
        int coins = PlayerPrefs.GetInt("GOLD");
        // The first level's payout is not a fixed number, so only its range of 2 to 14 is checked.
        Assert.InRange(coins, 2, 14);
        Assert.Equal(("Done", coins.ToString(), 1), (PlayerPrefs.GetString("Level01"), win.CoinsText.text, Chartboost.InterstitialsShown));
        // TotalCoins is checked only after a frame, unlike CoinsText, which is already set when
        // the panel is enabled.
        Engine.Frames();
        Assert.Equal(coins.ToString(), win.TotalCoins.text);
        Assert.True(winNext.activeSelf);

        panel.SetActive(false);
        // Making Level11, the last of the twelve, the active level and re-enabling the panel pays
        // 200 to 299 more gold and hides WinNext.
        win.Levels[0].SetActive(false);
        win.Levels[11].SetActive(true);
        panel.SetActive(true);
        Assert.InRange(PlayerPrefs.GetInt("GOLD") - coins, 200, 299);
        Assert.False(winNext.activeSelf);
    }

    [Fact]
    public void DeathPanelAsksForAVideoWhenItAwakes()
    {
        ads.gameObject.SetActive(true);
        Make("DeathPanel").AddComponent<EnableDie>();
        Engine.Frames();
        Assert.Equal(1, Advertisement.Shown);
    }

    [Fact]
    public void InterstitialsComeFromChartboostWhenCachedElseFromAdMobWhichIsAskedForTheNext()
    {
        ads.gameObject.SetActive(true);
        ads.ShowIntersatials();
        // Before any frame, nothing is cached: the first call shows no AdMob ad but leaves one
        // loaded, and the second call shows it.
        Assert.Equal((0, true), (admob.Shown, admob.Loaded));
        ads.ShowIntersatials();
        Assert.Equal((1, true), (admob.Shown, admob.Loaded));
        Engine.Frames();
        // After a frame, the third call is served by Chartboost, so the AdMob count stays at 1.
        ads.ShowIntersatials();
        Assert.Equal((1, 1), (admob.Shown, Chartboost.InterstitialsShown));
    }

    [Fact]
    public void RewardedVideoPaysTwentyFromUnityAdsOrChartboostAndNothingOtherwise()
    {
        ads.gameObject.SetActive(true);
        ads.ShowRewardedVideoAds();
        Assert.Equal((20, true, true), (PlayerPrefs.GetInt("GOLD"), coinsDisplay.activeSelf, previousPanel.activeSelf));
        // A second reward with no frame in between pays nothing and leaves the gold at 20.
        ads.ShowRewardedVideoAds();
        Assert.Equal(20, PlayerPrefs.GetInt("GOLD"));

        coinsDisplay.SetActive(false);
        previousPanel.SetActive(false);
        Engine.Frames();
        ads.ShowRewardedVideoAds();
        Assert.Equal((40, true, true), (PlayerPrefs.GetInt("GOLD"), coinsDisplay.activeSelf, previousPanel.activeSelf));
        // Skipped and failed results pay nothing.
        ads.HandleShowResult(ShowResult.Skipped);
        ads.HandleShowResult(ShowResult.Failed);
        Assert.Equal(40, PlayerPrefs.GetInt("GOLD"));
    }
}

using UnityEngine;

public class PixelLeaderboard : MonoBehaviour
{
    /// <summary>
    /// Public so UI events can call it. Shows the platform's leaderboard.
    /// </summary>
    public void load_Leaderboard()
    {
        Social.ShowLeaderboardUI();
    }


}

using UnityEngine;

public class PixelLeaderboard : MonoBehaviour
{
    /// <summary>
    /// Public so UI events can call it. Its body is empty, so a call has no effect.
    /// </summary>
    public void load_Leaderboard()
    {
    }


}

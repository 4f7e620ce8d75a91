// Stand-in for the platform's game service behind the engine's Social API (UnityEngine.Social):
// nothing is drawn; it records that the leaderboard was shown.
namespace UnityEngine
{
    public static class Social
    {
        public static bool LeaderboardShown { get; private set; }
        public static void ShowLeaderboardUI() => LeaderboardShown = true;
        internal static void Reset() => LeaderboardShown = false;
    }
}

// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network. An ad is ready once
// Initialize has run, showing it uses it up, and a shown ad is watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;
        public static bool isInitialized { get; private set; }

        /// <summary>How many ads were shown, for the host to read.</summary>
        public static int Shown { get; private set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = ready = true;
        public static bool IsReady() => ready;
        public static void Show() => Show(null, null);

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ready ? ShowResult.Finished : ShowResult.Failed;
            if (ready) Shown++;
            ready = false;
            options?.resultCallback?.Invoke(result);
        }

        internal static void Reset() => (isInitialized, ready, Shown) = (false, false, 0);
    }
}

// Stand-in for the Chartboost SDK (ChartboostSDK): no ad network. The SDK starts with its first
// cache call, an ad is ready once it was cached, showing it uses it up, and a rewarded video that
// is shown is watched to the end, raising didCompleteRewardedVideo.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static bool started, interstitial, rewardedVideo;

        /// <summary>How many interstitials were shown, for the host to read.</summary>
        public static int InterstitialsShown { get; private set; }

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static bool isInitialized() => started;
        public static void cacheInterstitial(CBLocation location) => started = interstitial = true;
        public static void cacheRewardedVideo(CBLocation location) => started = rewardedVideo = true;
        public static bool hasInterstitial(CBLocation location) => interstitial;
        public static bool hasRewardedVideo(CBLocation location) => rewardedVideo;

        public static void showInterstitial(CBLocation location)
        {
            if (interstitial) InterstitialsShown++;
            interstitial = false;
        }

        public static void showRewardedVideo(CBLocation location)
        {
            if (!rewardedVideo) return;
            rewardedVideo = false;
            didCompleteRewardedVideo?.Invoke(location, 0);
        }

        internal static void Reset()
        {
            started = interstitial = rewardedVideo = false;
            InterstitialsShown = 0;
            didCompleteRewardedVideo = null;
        }
    }
}

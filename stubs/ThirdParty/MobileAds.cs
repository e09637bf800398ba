// Stands in for the mobile ads plugin (GoogleMobileAds.Api). It is not the real plugin: no ad is fetched or
// drawn; a loaded ad, when shown, prints a line, and a rewarded video is watched to the end at once.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad request; named by src/GoogleMobileAds/Common only.
    /// </summary>
    public class AdRequest
    {
    }

    /// <summary>
    /// Banner size; named by src/GoogleMobileAds/Common only.
    /// </summary>
    public class AdSize
    {
    }

    /// <summary>
    /// Arguments of a failed load; named by src/GoogleMobileAds/Common only.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Arguments of a loaded custom native ad; named by src/GoogleMobileAds/Common only.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The reward a watched video earns.
    /// </summary>
    public class Reward : EventArgs
    {
    }

    /// <summary>
    /// Full-screen ad: each load can be shown once.
    /// </summary>
    public class InterstitialAd
    {
        bool loaded;

        public void LoadAd()
        {
            loaded = true;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Interstitial ad shown");
        }
    }

    /// <summary>
    /// Rewarded video: each load can be shown once; the player watches it to the end and earns the reward.
    /// </summary>
    public class RewardedAd
    {
        bool loaded;

        public event EventHandler<Reward> OnUserEarnedReward;

        public void LoadAd()
        {
            loaded = true;
        }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("Rewarded video shown");
            OnUserEarnedReward?.Invoke(this, new Reward());
        }
    }
}

// Stand-in for the ad network's SDK (the GoogleMobileAds.Api types that src/ does not hold), which
// cannot be reached here: ads load at once, and showing one prints its ad unit and closes it.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
    public class Reward : EventArgs { }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string m_AdUnitId;
        bool m_Loaded;

        public InterstitialAd(string adUnitId) { m_AdUnitId = adUnitId; }

        public void LoadAd(AdRequest request) => m_Loaded = true;
        public bool IsLoaded() => m_Loaded;

        public void Show()
        {
            if (!m_Loaded) return;
            m_Loaded = false;
            Console.WriteLine("Interstitial ad shown: " + m_AdUnitId);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        string m_AdUnitId;

        public void LoadAd(AdRequest request, string adUnitId) => m_AdUnitId = adUnitId;
        public bool IsLoaded() => m_AdUnitId != null;

        public void Show()
        {
            if (m_AdUnitId == null) return;
            Console.WriteLine("Rewarded video ad shown: " + m_AdUnitId);
            m_AdUnitId = null;
            OnAdRewarded?.Invoke(this, new Reward());
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

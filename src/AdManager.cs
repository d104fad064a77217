using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the interstitial and rewarded video ads; a rewarded video raises AdFinishEvent.
/// </summary>
public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Raised with the type that the finished video was shown for.
    /// </summary>
    public static event System.Action<VideoAdType> AdFinishEvent;

    [SerializeField]
    private string m_InterstitialAdUnitId;
    [SerializeField]
    private string m_RewardedAdUnitId;
    private InterstitialAd m_InterstitialAd;
    private VideoAdType m_VideoAdType;

    void Start()
    {
        m_InterstitialAd = new InterstitialAd(m_InterstitialAdUnitId);
        m_InterstitialAd.LoadAd(new AdRequest.Builder().Build());
        RequestRewardedVideo();
    }

    private void OnEnable()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded += OnAdRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed += OnAdClosed;
    }

    private void OnDisable()
    {
        RewardBasedVideoAd.Instance.OnAdRewarded -= OnAdRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= OnAdClosed;
    }

    /// <summary>
    /// Shows the loaded rewarded video; its reward is reported for <paramref name="videoAdType"/>.
    /// </summary>
    public void ShowRewardAd(VideoAdType videoAdType)
    {
        m_VideoAdType = videoAdType;
        if (RewardBasedVideoAd.Instance.IsLoaded())
        {
            RewardBasedVideoAd.Instance.Show();
        }
    }

    /// <summary>
    /// Shows the loaded interstitial and loads the next one; a premium user sees none.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (PlayerPrefs.GetInt("IsPremimumUser") == 1)
        {
            return;
        }
        if (m_InterstitialAd.IsLoaded())
        {
            m_InterstitialAd.Show();
        }
        m_InterstitialAd.LoadAd(new AdRequest.Builder().Build());
    }

    private void RequestRewardedVideo()
    {
        RewardBasedVideoAd.Instance.LoadAd(new AdRequest.Builder().Build(), m_RewardedAdUnitId);
    }

    private void OnAdRewarded(object sender, Reward reward)
    {
        if (AdFinishEvent != null)
        {
            AdFinishEvent(m_VideoAdType);
        }
    }

    private void OnAdClosed(object sender, EventArgs args)
    {
        RequestRewardedVideo();
    }
}

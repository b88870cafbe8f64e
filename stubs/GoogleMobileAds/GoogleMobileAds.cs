// Stand-in for Google Mobile Ads (AdMob): the ad types GoogleAdsManager calls, plus the two names the
// project's own src/GoogleMobileAds files need (CustomNativeTemplateAd, the GoogleMobileAds.Common
// namespace). An ad loads at once; a shown ad closes at once, a rewarded one after rewarding.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    /// <summary>What every ad format shares here: it loads at once and tells when it closes.</summary>
    public class AdBase
    {
        protected readonly string m_strAdUnitId;
        bool m_isLoaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdClosed;

        protected AdBase(string adUnitId) { m_strAdUnitId = adUnitId; }
        public void LoadAd(AdRequest request)
        {
            m_isLoaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }
        public bool IsLoaded() { return m_isLoaded; }
        public void Destroy() { m_isLoaded = false; }
        protected void Close()
        {
            m_isLoaded = false;
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd { }

    public class AdRequest
    {
        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }

    public class AdSize { public static readonly AdSize Banner = new AdSize(); }
    public enum AdPosition { Bottom }

    public class BannerView : Common.AdBase
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { }
    }

    public class InterstitialAd : Common.AdBase
    {
        public InterstitialAd(string adUnitId) : base(adUnitId) { }
        public void Show()
        {
            Debug.Log("Google Mobile Ads: interstitial " + m_strAdUnitId + " shown");
            Close();
        }
    }

    public class RewardedAd : Common.AdBase
    {
        /// <summary>Carries plain EventArgs: this assembly cannot see the game's own Reward type.</summary>
        public event EventHandler<EventArgs> OnUserEarnedReward;

        public RewardedAd(string adUnitId) : base(adUnitId) { }
        public void Show()
        {
            Debug.Log("Google Mobile Ads: rewarded video " + m_strAdUnitId + " shown");
            if (OnUserEarnedReward != null) OnUserEarnedReward(this, EventArgs.Empty);
            Close();
        }
    }
}

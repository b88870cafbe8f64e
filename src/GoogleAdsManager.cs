using System;
using UnityEngine;
using GoogleMobileAds.Api;

/*
*		GoogleAdsManager.cs
*	@brief : Google Mobile Ads banner, rewarded video and interstitial. A finished video, or a closed
*	         interstitial asked with a reward, grants it as UnityAdsManager.FinishReward does.
*/

public class GoogleAdsManager : MonoBehaviour {

	#region		Variables's Data

	string BANNER_ID = "YOUR_ADMOB_BANNER_ID";
	string INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
	string REWARDED_ID = "YOUR_ADMOB_REWARDED_ID";

	BannerView m_BannerView;
	InterstitialAd m_Interstitial;
	RewardedAd m_RewardedAd;
	#endregion

	void Awake () {
		// The video is loaded ahead so IsShowAble can answer when a button asks.
		m_RewardedAd = new RewardedAd (REWARDED_ID);
		m_RewardedAd.OnUserEarnedReward += HandleUserEarnedReward;
		m_RewardedAd.OnAdClosed += HandleRewardedAdClosed;
		m_RewardedAd.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void OnRequestShowBanner(){
		m_BannerView = new BannerView (BANNER_ID, AdSize.Banner, AdPosition.Bottom);
		m_BannerView.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void OnDestroyBanner(){
		if (m_BannerView != null) {
			m_BannerView.Destroy ();
			m_BannerView = null;
		}
	}

	public bool IsShowAble(){
		return m_RewardedAd.IsLoaded ();
	}

	public void OnADS_ShowVideo(theDef.AdsRewardType type){
		// As in UnityAdsManager, the type is kept until the ad's callback grants it.
		theData.m_curAdsRewardType = type;
		m_RewardedAd.Show ();
	}

	/// <summary>
	/// Loads an interstitial and shows it once loaded; closing it grants the reward of type.
	/// </summary>
	public void OnADS_RequestInterstitial(theDef.AdsRewardType type){
		theData.m_curAdsRewardType = type;
		m_Interstitial = new InterstitialAd (INTERSTITIAL_ID);
		m_Interstitial.OnAdLoaded += (object sender, EventArgs args) => m_Interstitial.Show ();
		m_Interstitial.OnAdClosed += HandleInterstitialClosed;
		m_Interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	void HandleUserEarnedReward(object sender, EventArgs args){
		FinishReward ();
	}

	void HandleRewardedAdClosed(object sender, EventArgs args){
		m_RewardedAd.LoadAd (new AdRequest.Builder ().Build ());
	}

	void HandleInterstitialClosed(object sender, EventArgs args){
		m_Interstitial.Destroy ();
		FinishReward ();
	}

	/// <summary>
	/// Grants the reward through UnityAdsManager.FinishReward, which the screens that grant one carry
	/// beside this manager; None grants nothing.
	/// </summary>
	void FinishReward(){
		if (theData.m_curAdsRewardType != theDef.AdsRewardType.None)
			GetComponent<UnityAdsManager>().FinishReward();
	}
}

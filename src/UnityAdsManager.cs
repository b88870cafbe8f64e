/*
 * Shows a Unity Ads rewarded video and, if the player watches it to the end, grants the reward
 * picked before showing. OnBtnUnityAds stores the requested reward type in
 * theData.m_curAdsRewardType, then shows the "rewardedVideo" placement with the shared options.
 * The callback set on those options in Awake calls FinishReward only on ShowResult.Finished, and
 * FinishReward reads the stored type to choose what to grant.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/*
*		UnityAdsManager.cs
*	@brief : GameOver 연습모드 이어하기 혹은 Reward 지급한다.
*/

public class UnityAdsManager : MonoBehaviour {

	#region		Variables's Data

	GameObject objMainCamera;
	GameObject objUIRoot;
    string APP_ID = "YOUR_UNITY_ADS_GAME_ID";
	/// <summary>
	/// One options object is reused by every Show call, so the result callback only has to be set
	/// once in Awake.
	/// </summary>
	ShowOptions _ShowOpt = new ShowOptions();
	public enum RewardType{
		None = 0,
		RewardEvent,
		GameContinue
	};
	#endregion

	void Awake () {
		Advertisement.Initialize (APP_ID);
		// Without this callback the ad still plays, but no result comes back and nothing is
		// granted.
		_ShowOpt.resultCallback = OnAdsShowResultCallBack;
	}

	void Start(){
		objMainCamera = GameObject.FindWithTag("MainCamera");
		objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
	}

	void OnAdsShowResultCallBack(ShowResult result)
		{
		// A Skipped or Failed result grants nothing, and the stored reward type stays set until
		// the next OnBtnUnityAds call.
		if (result == ShowResult.Finished) {
			FinishReward();
		}
	}

	/// <summary>
	/// Callers can check this before OnBtnUnityAds; it is true only when the rewardedVideo
	/// placement has an ad ready.
	/// </summary>
	public bool IsShowAble(){
		return Advertisement.IsReady("rewardedVideo");
	}

	public void OnBtnUnityAds(theDef.AdsRewardType type){
		// Stored before Show because the result arrives later through the callback, and
		// FinishReward reads this value then.
		theData.m_curAdsRewardType = type;
		Advertisement.Show ("rewardedVideo",_ShowOpt);
	}

	public void FinishReward(){
		// The tagged objects are looked up again at reward time instead of trusting the references
		// cached in Start.
		objMainCamera = GameObject.FindWithTag("MainCamera");
		objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");

		switch(theData.m_curAdsRewardType){
		case theDef.AdsRewardType.None:
			break;
		case theDef.AdsRewardType.RewardEvent:
			objMainCamera.GetComponent<sDailyQuestManager>().DailyRewardEvent();
			break;
		// Adds CONTINUE_ADD_TIME (600) to the game's time limit, hides the "main UI/GameOver"
		// panel under the 2D UI root, then has theData record and save the continue.
		case theDef.AdsRewardType.GameContinue:
			objMainCamera.GetComponent<GameMain>().add_GameLimitTime(theDef.CONTINUE_ADD_TIME);
			objUIRoot.transform.Find("main UI/GameOver").gameObject.SetActive(false);

			theData.save_n_SetGameContinueAD_LimitTime();
			break;
		default :
			break;
		}
	}
}

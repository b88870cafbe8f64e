/*
 * Runs the time-over window. On start it caches the UI root and the ad managers found on the main
 * camera, and swaps in English labels unless the language is Korean. Its public button handlers
 * then give the player several ways out: continuing costs gold, adds time and redraws the game UI;
 * watching an ad hands off to an ad manager; giving up changes scene; restarting flags the shared
 * game state. A shortfall of gold opens a purchase question that can route to the shop. Every
 * handler relies on the references Start caches.
 */
using UnityEngine;

public class sGameOver : MonoBehaviour
{
	/// <summary>
	/// The object tagged "UI_ROOT_2D", under which the gold-purchase question and the shop panels
	/// are looked up by path.
	/// </summary>
	GameObject objUIRoot;
	/// <summary>
	/// The object tagged "MainCamera"; GameMain, sShop and both ad managers are all fetched from
	/// it, so every handler reaches game logic through it.
	/// </summary>
	GameObject objMainCamera;
	
	GoogleAdsManager m_GoogleAdsManager;
	UnityAdsManager m_UnityAdsManager;
		
	/***********************************************************
	* @fn        : Start
	* @brief     : 이 스크립트가 실행된 후 초기에 최초로 호출되며 한번만 호출된다.
	* @param[in] :
	* @return    :
	***********************************************************/
	private void Start()
	{
		// FindWithTag returns null when no object has the tag, so a missing tag makes the
		// GetComponent calls below throw, and the later button handlers depend on these references
		// being set.
		objUIRoot			= GameObject.FindWithTag("UI_ROOT_2D");
		objMainCamera		= GameObject.FindWithTag("MainCamera");

		//  GoogleAdsManager 객체
		m_GoogleAdsManager	= objMainCamera.GetComponent<GoogleAdsManager>();
		m_UnityAdsManager	= objMainCamera.GetComponent<UnityAdsManager>();
		
		// Korean players return early and keep whatever text the scene already holds; only other
		// languages get the English strings below.
		if (theData.gsOption_Language == theDef.LanguageType.Korean)
			return;

		transform.Find("Animation/Title/Label").GetComponent<UILabel>().text						= "[b]TIME OVER";
		transform.Find("Animation/Window/Sprite/Label").GetComponent<UILabel>().text				= "Continue the game?";
		//  골드로 계속하기
		transform.Find("Animation/Window/GoldContinueBtn/Animation/Sprite/Label").GetComponent<UILabel>().text		= "[b]Continue";
		//  광고보기
		transform.Find("Animation/Window/AdContinueOffBtn/Animation/Sprite/Label").GetComponent<UILabel>().text	= "[b]Watch Ad";
		transform.Find("Animation/Window/AdContinueOffBtn/Animation/Sprite/Label_small").GetComponent<UILabel>().text	= "(you can watch after the time on the top.)";
		transform.Find("Animation/Window/AdContinueOnBtn/Animation/Sprite/Label").GetComponent<UILabel>().text	= "[b]Watch Ad";
		transform.Find("Animation/Window/AdContinueOnBtn/Animation/Sprite/Label_Low").GetComponent<UILabel>().text	= "[b]Continue";
		//  종료하기
		transform.Find("Animation/Window/GiveUpBtn/Animation/Sprite/Label").GetComponent<UILabel>().text		= "[b]Give Up";
		//  다시시작
		transform.Find("Animation/Window/RestartBtn/Animation/Sprite/Label").GetComponent<UILabel>().text		= "Restart";

		// Hard-coded price text that is not read from theDef.CONTINUE_GOLD, so changing that
		// constant leaves this label unchanged.
		transform.Find("Animation/Window/GoldContinueBtn/Animation/Sprite/Sprite/Label").GetComponent<UILabel>().text = "50 Gold";
	}
	
	/***********************************************************
	* @fn        : OnButtonReturnGame
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonReturnGame()
    {
		// Only hides the window; gold, time and game state are left as they are.
		gameObject.SetActive(false);
	}
	
	/***********************************************************
	* @fn        : OnButtonContinueGame
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonContinueGame()
    {
		// With too little gold nothing is spent and this window stays open behind the purchase
		// question, whose confirm and cancel handlers are further down.
		if(theData.gsGold < theDef.CONTINUE_GOLD)
		{
			objUIRoot.transform.Find("main UI/GameOverGoldBuyQ").gameObject.SetActive(true);
			
			return;
		}

		// Gold is taken only after the check above passes, and before the extra time is granted;
		// the window hides only after the UI has been redrawn.
		theData.gsGold	-=theDef.CONTINUE_GOLD;
		
		objMainCamera.GetComponent<GameMain>().add_GameLimitTime(theDef.CONTINUE_ADD_TIME);
		// Redraws the play UI for the current world, thema and stage with the hand-mode option,
		// after the time limit has been extended.
		objMainCamera.GetComponent<GameMain>().setDrawUI_Default(theData.gsIsOption_UseHandMode, theData.m_stPuzzleForm.nCurWorld,
																		theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
		
		gameObject.SetActive(false);
	}
	
	/***********************************************************
	* @fn        : OnButtonAdWatch
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonAdWatch()
    {
		// The ad is allowed only when compareTime returns 1 for the current time against
		// m_ContinueAD_ShowLimitTime; any other result silently ignores the tap, matching the off
		// button's hint to wait for the time shown above.
		if(Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), theData.m_ContinueAD_ShowLimitTime) != 1)
			return;
		
		
		// Tries a Google video first, then Unity Ads, and as a last resort requests a Google
		// interstitial, all tagged GameContinue; this method itself neither adds time nor hides
		// the window.
		if(m_GoogleAdsManager.IsShowAble() == true)
			m_GoogleAdsManager.OnADS_ShowVideo(theDef.AdsRewardType.GameContinue);
		else if(m_UnityAdsManager.IsShowAble() == true)
			m_UnityAdsManager.OnBtnUnityAds(theDef.AdsRewardType.GameContinue);
		else
			m_GoogleAdsManager.OnADS_RequestInterstitial(theDef.AdsRewardType.GameContinue);
	}
	
	/***********************************************************
	* @fn        : OnButtonGameGiveUp
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonGameGiveUp()
    {
		//  테마선택화면으로 이동
		if (theData.m_stPuzzleForm.nCurWorld == theDef.DAILY_WORLD)
			Utility.sceneManager.Set(Utility.sceneManager.scentType.DailyPuzzle);
		else
			Utility.sceneManager.Set(Utility.sceneManager.scentType.ThemaSelect, theData.m_stPuzzleForm.nCurWorld);
	}
	
	/***********************************************************
	* @fn        : OnButtonGameReStart
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonGameReStart()
    {
		gameObject.SetActive(false);
        // The restart is only signalled through the shared gsGameState; nothing here reloads the
        // stage or touches gold.
        theData.gsGameState = theDef.GameState.ReStart;
	}
	
	/***********************************************************
	* @fn        : OnButtonGameOverGoldBuyQ_Confirm
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonGameOverGoldBuyQ_Confirm()
    {
		//  Shop 에서 다시 GameOver 윈도우를 초기 Resource 로드 후에 보이게하는 조작
		objMainCamera.GetComponent<GameMain>().isBackGameOverWindow = true;

		// Both the question and this window are hidden before the shop is shown.
		objUIRoot.transform.Find("main UI/GameOverGoldBuyQ").gameObject.SetActive(false);
        gameObject.SetActive (false);
        
        objUIRoot.transform.Find("main UI/Shop").gameObject.SetActive(true);
        // Refreshes the shop after its object has been activated; the ad-removal item is then
        // shown only while theData.m_isNoAds is false.
        objMainCamera.GetComponent<sShop> ().updateUI();
		objUIRoot.transform.Find("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive(theData.m_isNoAds ? false : true);
	}
	
	/***********************************************************
	* @fn        : OnButtonGameOverGoldBuyQ_Cancel
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonGameOverGoldBuyQ_Cancel()
    {
		// Only the question closes; the time-over window stays open so the player can choose
		// again.
		objUIRoot.transform.Find("main UI/GameOverGoldBuyQ").gameObject.SetActive(false);
	}
}

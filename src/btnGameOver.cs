/*
 * Handles the game-over window. The player can continue by paying gold or watching an ad, give up,
 * restart, or go to the gold shop. If gold is short, the continue button opens a buy prompt
 * instead. Confirming that prompt sets GameMain.isBackGameOverWindow, so btnShop.OnButtonClose
 * reopens the game-over window when the shop is closed. All references are cached in Start from
 * the objects tagged UI_ROOT_2D and MainCamera.
 */
using UnityEngine;

public class btnGameOver : MonoBehaviour
{
    private GameObject objUIRoot;
    private GameObject objMainCamera;
    /// <summary>
    /// Both ad managers are components on the main camera. They are fetched once in Start and used
    /// only by OnButtonAdWatch.
    /// </summary>
    private GoogleAdsManager m_GoogleAdsManager;
    private UnityAdsManager m_UnityAdsManager;

    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera = GameObject.FindWithTag("MainCamera");

        m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();
        m_UnityAdsManager = objMainCamera.GetComponent<UnityAdsManager>();
    }

    /// <summary>
    /// 게임을 종료하지 않고 돌아 가기
    /// </summary>
    public void OnButtonReturnGame()
    {
        objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(false);
    }

    /// <summary>
    /// 게임 계속 플레이
    /// </summary>
    public void OnButtonContinueGame()
    {
        // The test is strict less-than, so gold exactly equal to CONTINUE_GOLD is enough. For
        // example, if the cost is 100 and gold is 100, the player continues with 0 gold left.
        if ( theData.gsGold < theDef.CONTINUE_GOLD)
        {
            objUIRoot.transform.Find("main UI/GameOverGoldBuyQ").gameObject.SetActive(true);
        }
        else
        {
            // Gold is taken first, then time is added and the HUD is redrawn for the current
            // world, theme and stage, and only then is the game-over window hidden.
            theData.gsGold -= theDef.CONTINUE_GOLD;

            objMainCamera.GetComponent<GameMain>().add_GameLimitTime(theDef.CONTINUE_ADD_TIME);
            objMainCamera.GetComponent<GameMain>().setDrawUI_Default(theData.gsIsOption_UseHandMode,
                theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
            objUIRoot.transform.Find("main UI/GameOver").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 광고 시청후 계속 플레이
    /// </summary>
    public void OnButtonAdWatch()
    {
        // The ad is offered only when compareTime returns 1 for the current time against
        // m_ContinueAD_ShowLimitTime. Any other result ignores the press.
        if (Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), theData.m_ContinueAD_ShowLimitTime) == 1)
        {
            // Providers are tried in a fixed order: a Google video, then a Unity ad, and otherwise
            // a Google interstitial request. Every path carries the GameContinue reward type.
            if (m_GoogleAdsManager.IsShowAble())
            {
                m_GoogleAdsManager.OnADS_ShowVideo(theDef.AdsRewardType.GameContinue);
            }
            else if (m_UnityAdsManager.IsShowAble())
            {
                m_UnityAdsManager.OnBtnUnityAds(theDef.AdsRewardType.GameContinue);
            }
            else
                m_GoogleAdsManager.OnADS_RequestInterstitial(theDef.AdsRewardType.GameContinue);
        }
    }

    /// <summary>
    /// 게임을 포기하고 이전 스테이지 선택창으로 나가 감
    /// </summary>
    public void OnButtonGameGiveUp()
    {
        // A daily-world puzzle returns to the daily puzzle screen. Any other world returns to
        // theme select for that world.
        if (theData.m_stPuzzleForm.nCurWorld == theDef.DAILY_WORLD)
            Utility.sceneManager.Set(Utility.sceneManager.scentType.DailyPuzzle);
        else
            Utility.sceneManager.Set(Utility.sceneManager.scentType.ThemaSelect, theData.m_stPuzzleForm.nCurWorld);
    }

    /// <summary>
    /// 게임을 처음부터 다시 시작
    /// </summary>
    public void OnButtonGameReStart()
    {
        objUIRoot.transform.Find("main UI/GameOver").gameObject.SetActive(false);
        // Restart is requested through the game state rather than done here; the window is hidden
        // first.
        theData.gsGameState = theDef.GameState.ReStart;
    }

    /// <summary>
    /// 골드 상점으로 이동
    /// </summary>
    public void OnButtonGameOverGoldBuyQ_Confirm()
    {
        // This flag tells btnShop.OnButtonClose to reopen the game-over window once the shop
        // closes.
        objMainCamera.GetComponent<GameMain>().isBackGameOverWindow = true;
        objUIRoot.transform.Find("main UI/GameOverGoldBuyQ").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/GameOver").gameObject.SetActive(false);

        objUIRoot.transform.Find("main UI/Shop").gameObject.SetActive(true);

        objMainCamera.GetComponent<sShop>().updateUI();
        // The ad-removal entry is shown only while m_isNoAds is false, following the same rule as
        // btnBuyGoldCubeQ.
        objUIRoot.transform.Find("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive(theData.m_isNoAds == true ? false : true);
    }

    /// <summary>
    /// 상점으로 이동 취소
    /// </summary>
    public void OnButtonGameOverGoldBuyQ_Cancel()
    {
        objUIRoot.transform.Find("main UI/GameOverGoldBuyQ").gameObject.SetActive(false);
    }
}

/*
 * Handles the theme-select screen in both the normal and the practice state. Most handlers branch
 * on theData.gsAppState to call either sceneThemaSelect or sceneThemaSelect_Practice, and other
 * states are ignored. Theme toggles write the theme number into the shared theData.m_stPuzzleForm
 * and then rebuild the panel and stage list from it. Stage buttons write the stage number there
 * and then start or offer to continue a puzzle. References are cached in Start.
 */
using UnityEngine;

public class btnThemaSelect : MonoBehaviour
{
    private GameObject objUIRoot;
    private GameObject objMainCamera;
    /// <summary>
    /// Cached from the main camera and used only to remove the banner when leaving with
    /// OnButtonBack.
    /// </summary>
    private GoogleAdsManager m_GoogleAdsManager;

    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera = GameObject.FindWithTag("MainCamera");

        m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();
    }

    public void OnButtonExit()
    {
        // Only opens the exit window. Returning to the game or quitting happens in btnExitGame.
        objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);
    }

    public void OnButtonBack()
    {
        // 배너 광고 제거
        if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER == true)
        {
            m_GoogleAdsManager.OnDestroyBanner();
        }

        Utility.sceneManager.Set(Utility.sceneManager.scentType.WorldSelect, 0);
    }

    public void OnButtonDayQuest()
    {
        objUIRoot.transform.Find("main UI/DailyQuest").gameObject.SetActive(true);
        // The tween is enabled and then reset, so the slide-in animation plays from its start each
        // time the panel is opened.
        objUIRoot.transform.Find("main UI/DailyQuest/Animation/DailyQuest").GetComponent<TweenPosition>().enabled = true;
        objUIRoot.transform.Find("main UI/DailyQuest/Animation/DailyQuest").GetComponent<TweenPosition>().ResetToBeginning();
    }

    public void OnButtonRewardEvent()
    {
        objUIRoot.transform.Find("main UI/RewardEvent").gameObject.SetActive(true);
        objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent").GetComponent<TweenPosition>().enabled = true;
        objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent").GetComponent<TweenPosition>().ResetToBeginning();

        // The reward event data is set after the panel and its tween are started.
        objMainCamera.GetComponent<sDailyQuestManager>().setDailyRewardEvent();
    }

    /// <summary>
    /// 테마 선택 스테이지 확대, 축소
    /// </summary>
    /// <param name="isOn"></param>
    public void OnButtonZoom(bool isOn)
    {
        // Zoom goes to whichever scene matches the current state. In any other state the press is
        // ignored.
        if (theData.gsAppState == theDef.AppState.ThemeSelect)
            objMainCamera.GetComponent<sceneThemaSelect>().Zoom(isOn);
        else if (theData.gsAppState == theDef.AppState.ThemeSelectPractice)
            objMainCamera.GetComponent<sceneThemaSelect_Practice>().Zoom(isOn);
    }

    /// <summary>
    /// 구입한 테마 열기
    /// </summary>
    public void OnButtonThemaOpen()
    {
        // The stored purchase flag, world and theme from m_stBuyPuzzleInfo are passed as they are.
        // sceneThemaSelect decides what to open from them.
        objMainCamera.GetComponent<sceneThemaSelect>().openThemaTime(
        theData.m_stBuyPuzzleInfo.isBuy, theData.m_stBuyPuzzleInfo.worldNum, theData.m_stBuyPuzzleInfo.themaNum);
        
    }

    public void OnButtonClearWindowClose()
    {
        // Dispatches by state like OnButtonZoom.
        if (theData.gsAppState == theDef.AppState.ThemeSelect)
            objMainCamera.GetComponent<sceneThemaSelect>().OnButtonClearWindowClose();
        else if (theData.gsAppState == theDef.AppState.ThemeSelectPractice)
            objMainCamera.GetComponent<sceneThemaSelect_Practice>().OnButtonClearWindowClose();
    }

    /// <summary>
    /// 보너스 스테이지 에서 파랑모자 아저씨 설명 가이드 윈도우 창 닫기
    /// </summary>
    public void OnButtonBonusStageClose()
    {        
        // Always goes to sceneThemaSelect, without the state check the other handlers use.
        objMainCamera.GetComponent<sceneThemaSelect>().OnButtonBonusStageClose();
    }

    /// <summary>
    /// 안내창을 닫음.
    /// </summary>
    public void OnButtonGuideClose()
    {
        // Sets the seen flag for the current mode. In any other state no flag changes, but the
        // guide data is still saved and the panel hidden.
        if (theData.gsAppState == theDef.AppState.ThemeSelect)
            theData.m_GuideActive.isFirstThema = true;
        else if (theData.gsAppState == theDef.AppState.ThemeSelectPractice)
            theData.m_GuideActive.isFirstThemaPractice = true;

        theData.saveGuideActive();

        objUIRoot.transform.Find("main UI/Panel_Guide").gameObject.SetActive(false);
    }

    #region 테마 선택 토글
    /// <summary>
    /// nCurThema is written before both calls because each reads the theme from theData. An off
    /// toggle, where isOn is false, is ignored.
    /// </summary>
    public void OnButton1_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 1;

            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    /// <summary>
    /// Same as OnButton1_Toggle with theme 2. Toggles 3 to 10 follow the same pattern.
    /// </summary>
    public void OnButton2_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 2;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    public void OnButton3_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 3;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    public void OnButton4_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 4;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    public void OnButton5_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 5;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    /// <summary>
    /// Same pattern with theme 6.
    /// </summary>
    public void OnButton6_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 6;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    public void OnButton7_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 7;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    public void OnButton8_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 8;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    public void OnButton9_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 9;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }

    /// <summary>
    /// Theme 10 is the highest number these toggles set.
    /// </summary>
    public void OnButton10_Toggle(bool isOn)
    {
        if (isOn == true)
        {
            theData.m_stPuzzleForm.nCurThema = 10;
            
            objMainCamera.GetComponent<sceneThemaSelect>().setActive_PanelTheme(theData.m_stPuzzleForm.nCurThema);
            objMainCamera.GetComponent<sceneThemaSelect>().setStage(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
        }
    }
    #endregion

    #region 스테이지 선택 버튼

    /// <summary>
    /// Each stage button passes its own fixed number from 1 to 11 to ButtonStageProcessing.
    /// </summary>
    public void OnButtonStage1()
    {
        ButtonStageProcessing(1);
    }

    public void OnButtonStage2()
    {
        ButtonStageProcessing(2);
    }

    public void OnButtonStage3()
    {
        ButtonStageProcessing(3);
    }

    public void OnButtonStage4()
    {
        ButtonStageProcessing(4);
    }

    public void OnButtonStage5()
    {
        ButtonStageProcessing(5);
    }

    public void OnButtonStage6()
    {
        ButtonStageProcessing(6);
    }

    public void OnButtonStage7()
    {
        ButtonStageProcessing(7);
    }

    public void OnButtonStage8()
    {
        ButtonStageProcessing(8);
    }

    public void OnButtonStage9()
    {
        ButtonStageProcessing(9);
    }

    public void OnButtonStage10()
    {
        ButtonStageProcessing(10);
    }

    public void OnButtonStage11()
    {
        // Stage 11 is the highest number these buttons pass.
        ButtonStageProcessing(11);
    }

    /// <summary>
    /// 테마 선택 : 스테이지 선택 버튼 클릭 처리
    /// </summary>
    /// <param name="stage"></param>
    private void ButtonStageProcessing(int stage)
    {
        // The stage is stored before the branch, so every later step reads it from theData, even
        // in states that start nothing.
        theData.m_stPuzzleForm.nCurStage = stage;
        
        // 연습 스테이지
        if( theData.gsAppState == theDef.AppState.ThemeSelectPractice)
        {
            // Practice mode starts the stage directly, with no continue check.
            objMainCamera.GetComponent<sceneThemaSelect_Practice>().nextScene(theData.m_stPuzzleForm.nCurStage);
        }
        // 심화 스테이지
        else if (theData.gsAppState == theDef.AppState.ThemeSelect)
        {            
            // If saved continue data loads, the continue prompt is shown instead of starting.
            // Otherwise the puzzle starts with the stored world, theme and stage.
            if (theData.loadContinueData() == true)
            {
                objMainCamera.GetComponent<sceneThemaSelect>().setActive_ContinueWindowQ(true);
            }
            else
            {
                objMainCamera.GetComponent<sceneThemaSelect>().nextScene(
                theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
            }
        }
    }
    #endregion
}

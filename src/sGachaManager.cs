/*
 * Runs a paid random draw that unlocks one not-yet-owned stage of the current world.
 * createGachaList fills a shared list of theme and stage pairs, and the buy button is enabled only
 * while gold covers the cost and that list is non-empty. A draw moves through numbered UI steps:
 * step 1 plays for a set time, step 2 waits for the player, OnButtonGachaRun charges gold and
 * picks an entry (runGacha), then steps 3 and 4 play on timers until step 5 calls resultDraw.
 * runGacha must run before resultDraw, because resultDraw removes the entry by the index that
 * runGacha stored in m_AcquirePuzzle.
 */
using UnityEngine;
using System.Collections;

public class sGachaManager : MonoBehaviour {
    // 뽑기 사용되는 돈.
    public static readonly int MONEY_GACHA = 250;

    private GameObject objUIRoot;
    private GameObject objMainCamera;
    private GameObject obj3DView;
    private GameObject obj2DCamera;
    private GoogleManager m_GoogleManager;


    /// <summary>
    /// Static, so every instance shares it; each entry holds 1-based theme and stage numbers.
    /// </summary>
    public static ArrayList     m_arrGacha = new ArrayList();                               // 뽑기할 리스트.
    /// <summary>
    /// Current animation step: 1 to 4 are visible steps, 5 or more ends the draw, and 0 is ignored
    /// by setGhachaStep.
    /// </summary>
    private int m_nGachaStep;
    /// <summary>
    /// Seconds spent in the current step; reset to zero on each step change.
    /// </summary>
    private float   m_fStepAccumulate;
    private float   m_fStepEndTime;
    /// <summary>
    /// Durations in seconds for steps 1 to 4; step 2 advances by button rather than by the timer in
    /// processGachaAnimationStep.
    /// </summary>
    private float   ANI_PLAYTIME_GACHA_1    = 4.0f;
    private float   ANI_PLAYTIME_GACHA_2    = 5.0f;
    private float   ANI_PLAYTIME_GACHA_3    = 2.0f;
    private float   ANI_PLAYTIME_GACHA_4    = 10.0f;

    /// <summary>
    /// When true, the next Update refreshes the buy button once and clears it; Start and resultDraw
    /// set it again.
    /// </summary>
    public static bool m_IsGachaButtonUpdate = true;                                        // 뽑기 버튼 업데이트.

    /// <summary>
    /// Result of the last draw; nRemoveIndex is the entry's position in m_arrGacha at the moment it
    /// was drawn.
    /// </summary>
    public  static theDef.GachaPuzzle   m_AcquirePuzzle = new theDef.GachaPuzzle();         // 뽑은 테마, 스테이지.

    public bool gsIsGachaButtonUpdate { get { return m_IsGachaButtonUpdate; } set { m_IsGachaButtonUpdate = value; } }


    /// <summary>
    /// Needs tagged objects in the scene and a GoogleManager on the main camera; it resets the last
    /// result and builds the draw list.
    /// </summary>
    void Start()
    {
        objUIRoot           = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera       = GameObject.FindWithTag("MainCamera");
        obj3DView           = GameObject.FindWithTag("3D_VIEW");
        obj2DCamera         = GameObject.FindWithTag("2D_CAMERA");

        m_GoogleManager     = objMainCamera.GetComponent<GoogleManager>();

        m_IsGachaButtonUpdate   = true;

        m_AcquirePuzzle.nThemaNum = 0;
        m_AcquirePuzzle.nStageNum = 0;
        m_AcquirePuzzle.nRemoveIndex = 0;

        createGachaList();
    }

    void Update()
    {
        updateGachaButton();
        processGachaAnimationStep();
    }

    /********************************************************************************
     * 뽑기리스트 만들기, 아이템 추가,삭제,카운트,뽑기 구현.
     ********************************************************************************/
    public void createGachaList()
    {
        // nCurWorld is used 1-based (world 1 reads stWorld[0]), so 0 would index -1 and throw.
        int curWorldNum = theData.m_stPuzzleForm.nCurWorld;

        Utility.UseArrayList.init_ArrayList(ref m_arrGacha);

        // Loop bounds come from world 0 and its first theme and are applied to every world; the
        // stage loop stops one short, so with 10 stages j runs 0..8 and stage numbers 1..9 are
        // offered.
        for (int i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++) {
            for (int j=0; j<(theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length-1); j++) {
                // In world 1 the first five themes are offered whether or not they are open; every
                // other theme, and every theme in other worlds, needs isOpen.
                if (curWorldNum==1 && i<5) {
                    if (theData.m_stPuzzleForm.stWorld[curWorldNum-1].stThema[i].stStage[j].isExist == false) {
                        addGachaList( i+1, j+1 );
                    }
                }else {
                    if (theData.m_stPuzzleForm.stWorld[curWorldNum-1].stThema[i].isOpen) {
                        if (theData.m_stPuzzleForm.stWorld[curWorldNum-1].stThema[i].stStage[j].isExist == false) {
                            addGachaList( i+1, j+1 );
                        }
                    }
                }
            }
        }
        Debug.LogWarning("createGachaList : GachaList count = " + m_arrGacha.Count);
    }

    private void addGachaList(int themaNum, int stageNum)
    {
        theDef.GachaPuzzle  tempGacha = new theDef.GachaPuzzle();

        tempGacha.nThemaNum         = themaNum;
        tempGacha.nStageNum         = stageNum;
        tempGacha.nRemoveIndex      = 0;

        Utility.UseArrayList.addList(ref m_arrGacha, tempGacha);
    }

    private void removeGachaList(int index)
    {
        Utility.UseArrayList.removeList(ref m_arrGacha, index);
    }

    // 뽑기 리스트 인덱스 번호. 몇번째 인덱스에 있나.
    private int randomGachaStage()
    {
        // Callers must make sure the list is non-empty; checkGachaButton enables the buy button
        // only then.
        int     ret = Utility.RandomSystem.int_Random( 0, m_arrGacha.Count-1 );
        return  ret;
    }
    // ... 뽑기 리스트 만들기.

    /********************************************************************************
     * 뽑기버튼 쓰기/막기.
     ********************************************************************************/
    private void updateGachaButton()
    {
        // Runs once per flag set rather than every frame, so a change in gold shows only after
        // something sets the flag again.
        if (m_IsGachaButtonUpdate == false) return;

        if (checkGachaButton() == true) {       // 뽑기 버튼 활성화.
            objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Enable").gameObject.SetActive( true );

            objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Disable").gameObject.SetActive( false );
        } else {                                // 뽑기 버튼 비활성화.
            objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Enable").gameObject.SetActive( false );

            objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Disable").gameObject.SetActive( true );
        }

        m_IsGachaButtonUpdate = false;
    }


    /********************************************************************************
     * 바량퉁노크룸보 애니.
     ********************************************************************************/
    private void processGachaAnimationStep()
    {
        // 특정 시간까지 진행 완료.
        if (m_nGachaStep==1 || m_nGachaStep==3 || m_nGachaStep==4) {
            // Adds this frame's time and compares in one expression; with step 1 (4 seconds) the
            // step moves to 2 on the first frame where the total passes 4.0.
            if ( (m_fStepAccumulate += Time.deltaTime) > m_fStepEndTime )
            {
                setGhachaStep( m_nGachaStep+1 );
            }
        }
    }


    private void setGhachaStep(int step)
    {
        // Step 0 changes nothing, not even the hidden step objects.
        if (step == 0) return;

        // 모든 스탭 끄기.
        for (int i=1 ; i < 5 ; i++) {
            // Hides Gacha_Step1 to Gacha_Step4 so at most one is visible.
            objUIRoot.transform.Find("main UI/Gacha/Gacha_Step"+i).gameObject.SetActive( false );
        }

        m_nGachaStep = step;

        // Step 5 is reached when step 4's timer runs out; the step objects are already hidden, and
        // the draw finishes.
        if (step >= 5) {
            GachaEnd();
            return;
        }

        objUIRoot.transform.Find("main UI/Gacha/Gacha_Step"+step).gameObject.SetActive( true );

        m_fStepAccumulate   = 0.0f;

        switch (step) {
        case 1: m_fStepEndTime  = ANI_PLAYTIME_GACHA_1; break;
        case 2: m_fStepEndTime  = ANI_PLAYTIME_GACHA_2; break;
        case 3: m_fStepEndTime  = ANI_PLAYTIME_GACHA_3; break;
        case 4: m_fStepEndTime  = ANI_PLAYTIME_GACHA_4; break;
        }

        // 버튼 조작.
        objUIRoot.transform.Find("main UI/Gacha/CloseBtn").gameObject.SetActive( (step==2) ? true : false );
        // CloseBtn and GachaBtn appear only at step 2, the step that waits for the player; SkipBtn
        // appears only at step 4.
        objUIRoot.transform.Find("main UI/Gacha/GachaBtn").gameObject.SetActive( (step==2) ? true : false );
        objUIRoot.transform.Find("main UI/Gacha/SkipBtn").gameObject.SetActive( (step==4) ? true : false );

    }
    // ... 바량퉁노크룸보 애니.

    /********************************************************************************
     * 뽑기.
     ********************************************************************************/
    // 뽑기 버튼을 눌렸는지 체크.
    private bool    checkGachaButton()
    {
        // Both a gold balance of at least 250 and at least one remaining entry are needed.
        if (theData.gsGold < MONEY_GACHA) return false;
        if (m_arrGacha.Count  == 0) return false;

        return true;
    }

    // 뽑기 실행. 위치는 3D-VIEW UI/LowPanel/Btns/Buy-Puzzle/Enable(Disable)
    public void runGacha()
    {
        // 금액 빼고.
        theData.gsGold -= MONEY_GACHA;

        // 테마 선택.
        int     gachaIndex = randomGachaStage();
        // The entry stays in the list until resultDraw, so the list must not change between the
        // draw and the result, or the stored index would point elsewhere.
        m_AcquirePuzzle = (theDef.GachaPuzzle)m_arrGacha[gachaIndex];
        m_AcquirePuzzle.nRemoveIndex    = gachaIndex;

        Debug.LogWarning("runGacha = " + gachaIndex);
        Debug.LogWarning("runGacha : thema = " + m_AcquirePuzzle.nThemaNum + "   stage = " + 
                                                    m_AcquirePuzzle.nStageNum);

        // 선택 씬이면 골드 작업 실행.
        if (theData.gsAppState == theDef.AppState.ThemeSelect) {
            // The gold display is refreshed only in the theme-select scene.
            objMainCamera.GetComponent<sceneThemaSelect>().updateUIGold();
        }

        // Saves right after gold is deducted, before the animation finishes and the stage is
        // granted.
        theData.saveLorroliaData(true);
    }


    // 뽑기 애니메이션 끝나고 결과 확인.
    public void     resultDraw()
    {
        // 뽑은 테마/스테이지의 노크룸보.
        removeGachaList(m_AcquirePuzzle.nRemoveIndex);

        // Removes the drawn entry, marks its stage as existing through sceneThemaSelect, then
        // shows the result panel with the theme name in Korean or the other language.
        sceneThemaSelect        objScript       = objMainCamera.GetComponent<sceneThemaSelect>();
        objScript.process_Stage_Exist( theData.m_stPuzzleForm.nCurWorld, m_AcquirePuzzle.nThemaNum, m_AcquirePuzzle.nStageNum );

        UILabel label_Thema = objUIRoot.transform.Find("main UI/PuzzleGachaResultBtn/BuyBtn/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>();
        label_Thema.text = "[b]" + Utility.CreateFileName.getThemaName(theData.m_stPuzzleForm.nCurWorld, m_AcquirePuzzle.nThemaNum, 
                                                                                                theData.gsOption_Language == theDef.LanguageType.Korean);

        objUIRoot.transform.Find("main UI/PuzzleGachaResultBtn").gameObject.SetActive(true);

        objScript.setMainCameraSize(5);

        obj3DView.transform.Find("CubeQ").gameObject.SetActive(true);
        obj3DView.transform.Find("CubeQ").GetComponent<TweenScale>().enabled = true;
        // Enabling and resetting the tween makes it play from its start on every result.
        obj3DView.transform.Find("CubeQ").GetComponent<TweenScale>().ResetToBeginning();

        // Gold and the list have both changed, so the buy button is refreshed on the next Update.
        m_IsGachaButtonUpdate   = true;

        // The trophy count is the number of existing stages reported by sceneThemaSelect, not a
        // count of draws.
        int     existCount = objScript.check_ExistStageCount();
        checkGoogleTropy_GaCha(existCount);

        if (theData.gsIsOption_Sound_Effect)  Utility.SoundSystem.SoundPlayEffect(objScript.m_EffSound_ClearView, objScript.EffSoundClip_ClearView);

        theData.saveStageInfoData(true);
    }

    public void checkGoogleTropy_GaCha(int gachaCount) {
        // Thresholds are cumulative: a count of 35 checks the 1, 10 and 30 trophies.
        if ( gachaCount >= 1 ) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleGhaCha_01);
        if ( gachaCount >= 10 ) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleGhaCha_10);
        if ( gachaCount >= 30 ) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleGhaCha_30);
        if ( gachaCount >= 50 ) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleGhaCha_50);
        if ( gachaCount >= 100 ) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleGhaCha_100);
    }


    /********************************************************************************
     * 버튼구현 'main UI/LowPanel'.
     ********************************************************************************/
    public  void    OnButtonPuzzleGacha()
    {
        objUIRoot.transform.Find("main UI/Gacha").gameObject.SetActive(true);

        // Starts at step 1, whose timer then leads to step 2.
        setGhachaStep(1);
    }

    public  void    OnButtonGachaActiveClose()
    {
        // Hiding the panel leaves m_nGachaStep as it was; at step 2 nothing advances, since that
        // step has no timer.
        objUIRoot.transform.Find("main UI/Gacha").gameObject.SetActive(false);
    }

    public  void    OnButtonGachaRun()
    {
        // Calls runGacha on the sGachaManager found on the main camera rather than on this
        // instance.
        sGachaManager   objScript       = objMainCamera.GetComponent<sGachaManager>();
        objScript.runGacha();

        // Step 3 plays for 2 seconds and step 4 for 10 before the result.
        setGhachaStep(3);
    }

    private void    GachaEnd()
    {
        // 끝났으니 가차 소멸.
        objUIRoot.transform.Find("main UI/Gacha").gameObject.SetActive(false);

        sGachaManager   objScript       = objMainCamera.GetComponent<sGachaManager>();
        // resultDraw runs on the main camera's sGachaManager, the same component that ran
        // runGacha.
        objScript.resultDraw();
    }

    public  void    OnButtonGachaResultClose()
    {
        objUIRoot.transform.Find("main UI/PuzzleGachaResultBtn").gameObject.SetActive(false);
        obj3DView.transform.Find("CubeQ").gameObject.SetActive(false);
    }

    public  void    OnButtonAnimationSkip()
    {
        Debug.LogWarning("OnButtonAnimationSkip");
        // Step 4 ends at 10 seconds, so setting the elapsed time to 10 means the next frame's
        // deltaTime pushes it past the limit and the draw ends.
        m_fStepAccumulate   = ANI_PLAYTIME_GACHA_4;
    }
    // ... 버튼구현.
}

/*
 * Runs the practice theme-selection screen. Awake marks the app state, caps the frame rate and
 * loads the saved config and data, or creates them. Start binds the sounds, finds the UI root and
 * cameras by tag, sets the label language and banner, and lays out the practice stage buttons and
 * theme cube map from each practice stage's clear and exist flags. Each frame plays the background
 * music, opens the exit window on Escape and polls the shared clear info. When that info is
 * flagged, it waits 0.8 seconds once, shows the language-specific clear window and spawns the
 * cleared cube, which spins until the window is closed.
 */
using UnityEngine;
using UnityEngine.UI;   //UI관련된거에 대한 라이브러리.,
using System.Text;      //인코딩,디코딩
using System.Text.RegularExpressions;       //스트링 속 글자찾기용도

using Utility;      //AndroidPermission.cs 에서 사용한  namespace 

public class sceneThemaSelect_Practice : MonoBehaviour
{
    //--------------------------- 사운드리소스ClipFile & AudioSource 변수선언
    private AudioClip BGSoundClip;
    /// <summary>
    /// Filled through ref by SoundDataLoad in Start, together with its clip, and played in Update
    /// while the background-sound option is on.
    /// </summary>
    private AudioSource m_BGSound;
    private AudioClip EffSoundClip_ClearView;
    private AudioSource m_EffSound_ClearView;

    /// <summary>
    /// Found by tag in Start; every UI path in this class is resolved relative to objUIRoot's
    /// transform.
    /// </summary>
    private GameObject objUIRoot;
    private GameObject objMainCamera;
    private GameObject obj2DCamera;

    /// <summary>
    /// Taken from the main camera object, so that object must carry a GoogleAdsManager; it shows
    /// the banner in setBannerAD and destroys it in nextScene.
    /// </summary>
    GoogleAdsManager m_GoogleAdsManager;

    /// <summary>
    /// Set in check_ClearStage_Open, spun in update_ClearModeling_Moving and destroyed by
    /// OnButtonClearWindowClose.
    /// </summary>
    private GameObject objCube;
    /// <summary>
    /// Chosen by setModelingSpawner from the cube size; it is the spawn point passed to
    /// createCubeFbx and the pivot the cube rotates around.
    /// </summary>
    private Transform objCubeSpawner;

    /// <summary>
    /// Empty until Start picks it from the language, so setBannerAD must run after that choice.
    /// </summary>
    private string m_strBannerADFolder = string.Empty;
    void Awake()
    {
        theData.gsAppState = theDef.AppState.ThemeSelectPractice;
       
        // Unity ignores targetFrameRate while vSync is on, so vSync is turned off first to make
        // the 30 fps cap apply.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;

        // When Init reports false, the config and then all saved data are loaded, and each part is
        // saved fresh if its load fails.
        if (!theData.Init())
        {
            Debug.LogWarning("theMain : init & load");
            if (!theData.LoadConfig())
            {
                theData.SaveConfig();
            }

            //전체 데이터
            if (!theData.SecLoadALL())
            {
                theData.SecSaveALL();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        Utility.SoundSystem.SoundDataLoad(gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_02");
        Utility.SoundSystem.SoundDataLoad(gameObject, ref m_EffSound_ClearView, ref EffSoundClip_ClearView, "Sound/Eff_ThemaSelect_PuzzleClear");
      
        // These tag lookups must succeed before any other Start step, because every later method
        // reads these objects.
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera = GameObject.FindWithTag("MainCamera");
        obj2DCamera = GameObject.FindWithTag("2D_CAMERA");

        m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();

        updateUI_Text_Language();

        // Korean uses the BannerAD_Kor object; every other language falls back to BannerAD_Eng.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            m_strBannerADFolder = "BannerAD_Kor";
        }
        else
        {
            m_strBannerADFolder = "BannerAD_Eng";
        }

        setBannerAD();
        

        updateUIGold();

        setThemaModellingALL(theData.m_stPuzzleForm.nCurWorld);

        setStage();

        // The Buy-Puzzle button is always shown in its disabled state on this screen.
        objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Enable").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Disable").gameObject.SetActive(true);

        // Resets the one-shot flag and timer, so each scene entry gives a pending clear notice a
        // fresh 0.8 second wait.
        m_IsCheckClearView = true;
        m_fCheckClearView = 0;

        // The guide panel opens on every visit while isFirstThemaPractice is false.
        if (!theData.m_GuideActive.isFirstThemaPractice)
        {
            objUIRoot.transform.Find("main UI/Panel_Guide").gameObject.SetActive(true);
        }
    }

    private bool m_IsCheckClearView = true;
    private float m_fCheckClearView = 0;

    // Update is called once per frame
    void Update()
    {

        if (theData.gsIsOption_Sound_BG) //배경음
        {
            Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true); //종료창 띄우기
        }

        // The clear window is opened before the rotation step, so the cube can start turning in
        // the same frame it is created.
        check_ClearStage_Open();

        update_ClearModeling_Moving();
    }

    public void OnBGMStop()     //BGM 사운드를 정지 시킨다
    {
        Utility.SoundSystem.SoundStop(m_BGSound);
    }

    void updateUI_Text_Language()
    {
        // D2 pads to two digits, so i = 3 builds the path segment "PuzzleStage03".
        string numberformat = "{0:D2}";

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            //Kor
        }
        else
        {
            objUIRoot.transform.Find("main UI/Title/Anchor/Sprite/Label").GetComponent<UILabel>().text = "Select Theme";
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema/Thema-Bg-Enable/Label").GetComponent<UILabel>().text = "Practice Theme";
            objUIRoot.transform.Find("main UI/LowPanel/Btns/Shop/Animation/Btn-Bg/Label").GetComponent<UILabel>().text = "SHOP";
            // Stages 01 to 09 get the "Playable" label and stages 01 to 03 get "Tutorial"; in
            // Korean the prefab text stays as is.
            for (int i = 1; i < 10; i++)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, i) + "/PuzzleBtn/Enable/Sprite/Label").GetComponent<UILabel>().text = "Playable";
            }
            for (int i = 1; i < 4; i++)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, i) + "/Label").GetComponent<UILabel>().text = "Tutorial";
            }
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn/Animation/ZoomIn/Label").GetComponent<UILabel>().text = "[b]Zoom In";
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn/Animation/ZoomOut/Label").GetComponent<UILabel>().text = "[b]Zoom Out";
         
        }
    }

    /// <summary>
    /// Records the chosen practice stage in the shared puzzle form, removes the Google banner if
    /// one was shown, then switches to the MainGame scene.
    /// </summary>
    public void nextScene(int stage)
    {
        // Practice stages always run as PRACTICE_WORLD (world 0), theme 1, matching the names used
        // in setStage.
        theData.m_stPuzzleForm.nCurWorld = theDef.PRACTICE_WORLD;
        theData.m_stPuzzleForm.nCurThema = 1;
        theData.m_stPuzzleForm.nCurStage = stage;

        // Same condition under which setBannerAD requests a Google banner, so only a banner that
        // was actually requested gets destroyed.
        if (!theData.m_isNoAds && theDef.GOOGLE_ADS_BANNER) //프리미엄 구입자는 제외, 구글애드 배너를 사용한다.
        {
            m_GoogleAdsManager.OnDestroyBanner();
        }

        Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame, 0);
    }

    public void updateUIGold()
    {
        // Shows the gold total after formatting it through changeCommaNumber.
        objUIRoot.transform.Find("main UI/LowPanel/Btns/GoldBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsGold, 3);
    }

    public void setThemaModellingALL(int world)
    {
        string numberformat = "{0:D2}";

        // Index i maps to CubeMap child i + 1; for example, stPracticeStage[0] toggles CubeMap/01,
        // which is shown only if that stage is cleared.
        for (int i = 0; i < theData.m_stPuzzleForm.stPracticeStage.Length; i++) //수학실습(11 Stage)
        {
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema/Animation/CubeMap/" + string.Format(numberformat, i + 1)).gameObject.SetActive(theData.m_stPuzzleForm.stPracticeStage[i].isClear ? true : false);
        }
    }

    /// <summary>
    /// Works in three passes over the practice stages: set button visibility, then fill in
    /// cleared-stage images and names, then restart each button's appear tween.
    /// </summary>
    public void setStage() //(활성)
    {
        int stage = 0;
        string numberformat = "{0:D2}";

        // A cleared stage shows Open and hides Enable, an existing uncleared stage shows Enable
        // and hides Open, and a stage that is neither keeps its prefab state.
        for (stage = 0; stage < theData.m_stPuzzleForm.stPracticeStage.Length; stage++) //수학실습(11 Stage)
        {
            if (theData.m_stPuzzleForm.stPracticeStage[stage].isClear)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn").gameObject.SetActive(true);
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn/Open").gameObject.SetActive(true);
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn/Enable").gameObject.SetActive(false);
            }
            else
            {
                if (theData.m_stPuzzleForm.stPracticeStage[stage].isExist)
                {
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn").gameObject.SetActive(true);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn/Open").gameObject.SetActive(false);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn/Enable").gameObject.SetActive(true);
                }
            }
        }

        //Open에 들어갈 cube 관련(gmae object)은, 위에 substitution한 이후여야 한다.
        //예) "main UI/Panel-Puzzles/Grid/PuzzleStage"(01)"/PuzzleBtn/Open/Cube/PuzzleBox" 이런식으로 (cube01)을 표현한다.
        for (stage = 0; stage < theData.m_stPuzzleForm.stPracticeStage.Length; stage++) //수학실습(11 Stage)
        {
            // Only cleared stages get a sprite and a name, both derived from PRACTICE_WORLD, theme
            // 1 and stage + 1; for example, index 0 is stage 1.
            if (theData.m_stPuzzleForm.stPracticeStage[stage].isClear)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn/Open/Cube/PuzzleBox").GetComponent<UISprite>().spriteName = Utility.CreateFileName.getCreateBlockDataFileName(theDef.PRACTICE_WORLD, 1, stage + 1);
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1) + "/PuzzleBtn/Open/Sprite/Label").GetComponent<UILabel>().text = Utility.CreateFileName.getCubeName(theDef.PRACTICE_WORLD, 1, stage + 1, theData.gsOption_Language == theDef.LanguageType.Korean ? true : false);
            }
        }

      
        //퍼즐 이미지 생성 애니메이션(TweenScale.cs) 초기화.
        for (stage = 0; stage < theData.m_stPuzzleForm.stPracticeStage.Length; stage++) //수학실습(11 Stage)
        {
            // Enabling the tween and resetting it to the beginning makes every stage button replay
            // its scale-in animation when this method runs.
            objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1)).GetComponent<TweenScale>().enabled = true;
            objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(numberformat, stage + 1)).GetComponent<TweenScale>().ResetToBeginning();
        }
    }

    //--------------------------- 클리어후, 새로운 스테이지 오픈했을때
    public void check_ClearStage_Open()
    {
        // Three gates apply in order: a pending clear, the one-shot flag, and an accumulated 0.8
        // seconds; at the 30 fps cap that is about 24 frames.
        if (theData.m_stPuzzleForm.stClearInfo.isDraw == false) return;

        if (m_IsCheckClearView == false) return;
        if ((m_fCheckClearView += Time.deltaTime) < 0.8f) return;   //0.8초 대기
        
        // Cleared at once, so the clear window and cube are built only once per scene load; at the
        // end the shared clear info goes through initClearStageInfo.
        m_IsCheckClearView = false;

        int nWord = theData.m_stPuzzleForm.stClearInfo.nWorld;
        int nThema = theData.m_stPuzzleForm.stClearInfo.nThema;
        int nStage = theData.m_stPuzzleForm.stClearInfo.nStage;

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>().text = Utility.CreateFileName.getThemaName(nWord, nThema, true);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Stage").GetComponent<UILabel>().text = Utility.CreateFileName.getCubeName(nWord, nThema, nStage, true);
        }
        else
        {
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>().text = Utility.CreateFileName.getThemaName(nWord, nThema, false);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Stage").GetComponent<UILabel>().text = Utility.CreateFileName.getCubeName(nWord, nThema, nStage, false);
        }

        string strPuzzleFileName = Utility.CreateFileName.getCreateBlockDataFileName(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, theData.m_stPuzzleForm.stClearInfo.nStage);
        int nPuzzleMaxSize = Utility.CreateFileName.getCubeSize(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, theData.m_stPuzzleForm.stClearInfo.nStage);

        Debug.LogWarning("m_nPuzzleMaxSize = " + nPuzzleMaxSize);

        // The spawner must be picked before createCubeFbx, which takes it as the spawn point; it
        // is also the pivot for the rotation that follows.
        setModelingSpawner(nPuzzleMaxSize);

        GameObject objParent = GameObject.FindWithTag("3D_VIEW");

        Debug.LogWarning ("m_strPuzzleFileName = " + strPuzzleFileName);

        objCube = CubeManager.createCubeFbx(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, strPuzzleFileName, objCubeSpawner, objParent);
        Debug.LogWarning ("objCube = " + objCube);
        // The added TweenScale grows the cube once from zero to 960 on each axis over 0.3 seconds,
        // with no delay.
        objCube.AddComponent<TweenScale>();
        objCube.GetComponent<TweenScale>().from = new Vector3(0f, 0f, 0f);
        objCube.GetComponent<TweenScale>().to = new Vector3(960f, 960f, 960f);
        objCube.GetComponent<TweenScale>().style = TweenScale.Style.Once;
        objCube.GetComponent<TweenScale>().duration = 0.3f;
        objCube.GetComponent<TweenScale>().delay = 0f;

        // The camera size uses the same size bands as the spawner, so larger cubes get a wider
        // orthographic view.
        setMainCameraSize(nPuzzleMaxSize);

        if (theData.gsIsOption_Sound_Effect)    //효과음
        {
            Utility.SoundSystem.SoundPlayEffect(m_EffSound_ClearView, EffSoundClip_ClearView);
        }

        theData.initClearStageInfo();
    }

    private void update_ClearModeling_Moving()
    {
        if (objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.activeInHierarchy == false && objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.activeInHierarchy == false) return;
        // Turns the cube 1 degree per frame about the spawner, only while either language's clear
        // window is active; at 30 fps a full turn takes about 12 seconds.
        objCube.transform.RotateAround(objCubeSpawner.position, Vector3.down, 1.0f);
    }

    /// <summary>
    /// Size bands: up to 5 gives 0.2, 6 to 10 gives 0.3, 11 to 15 gives 0.4, and anything above
    /// gives 0.5; for example, size 12 gives 0.4.
    /// </summary>
    void setMainCameraSize(int puzzleSize)
    {
        if (puzzleSize <= 5)
        {
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.2f;
        }
        else if (puzzleSize <= 10)
        {
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.3f;
        }
        else if (puzzleSize <= 15)
        {
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.4f;
        }
        else objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.5f;
    }

    /// <summary>
    /// Uses the same bands as setMainCameraSize; for example, size 12 selects the CUBE_SPAWNER_15
    /// object, and sizes above 15 select CUBE_SPAWNER_20.
    /// </summary>
    void setModelingSpawner(int puzzleSize)
    {
        if (puzzleSize <= 5)
        {
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER").transform;
        }

        else if (puzzleSize <= 10)
        {
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER_10").transform;
        }

        else if (puzzleSize <= 15)
        {
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER_15").transform;
        }

        else
        {
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER_20").transform;
        }
    }

    /// <summary>
    /// Zooming in shifts the 2D camera and Panel-Thema by -20000 on x and zooming out shifts them
    /// back by +20000, so calls are expected to alternate; the y values are set to fixed numbers
    /// each time.
    /// </summary>
    public void Zoom(bool isIn)
    {
        float posX = 0;

        if (isIn)
        {
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localPosition = new Vector3(-20250f, -550f, 0f);
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            obj2DCamera.transform.localPosition = new Vector3(-20000f, 0f, -10f);
            obj2DCamera.GetComponent<Camera>().orthographicSize = 0.53f;

            posX = objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition.x;
            posX -= 20000f;
            objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition = new Vector3(posX, -168.7f, 406f);
        }
        else
        {
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localPosition = new Vector3(-474.0f, -189.0f, 0.0f);
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localScale = new Vector3(1f, 1f, 1f);
            obj2DCamera.transform.localPosition = new Vector3(0f, 0f, -10f);
            obj2DCamera.GetComponent<Camera>().orthographicSize = 1f;

            posX = objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition.x;
            posX += 20000f;
            objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition = new Vector3(posX, 391f, 406f);
        }
    }

    /// <summary>
    /// Hiding both clear windows also stops the rotation in update_ClearModeling_Moving before the
    /// cube it turns is destroyed.
    /// </summary>
    public void OnButtonClearWindowClose()
    {
        objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.SetActive(false);
        Destroy(objCube);
    }

    /// <summary>
    /// Both local banners are hidden first; then, unless the no-ads flag is set, either a Google
    /// banner is requested or the local banner for the chosen language is shown.
    /// </summary>
    public void setBannerAD()
    {
        objUIRoot.transform.Find("main UI/BannerAD_Kor").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/BannerAD_Eng").gameObject.SetActive(false);

        if (!theData.m_isNoAds)
        {
            objUIRoot.transform.Find("main UI/" + m_strBannerADFolder).gameObject.SetActive(false);


            if (theDef.GOOGLE_ADS_BANNER) //구글애드
            {
                m_GoogleAdsManager.OnRequestShowBanner();
            }
            else
            {
                objUIRoot.transform.Find("main UI/" + m_strBannerADFolder).gameObject.SetActive(true);
            }
        }
    }
}

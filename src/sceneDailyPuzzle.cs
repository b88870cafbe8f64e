/*
 * Runs the daily-puzzle selection screen, with one panel each for Easy, Normal and Hard. Awake
 * sets up the app state, frame rate and saved data. Start loads sounds, finds the tagged scene
 * roots, sets the label text and banner, loads the daily puzzle data, then builds each panel's
 * cleared model and its button and reward state. Each frame, Update watches for a pending clear
 * result; after 0.8 s it spawns that cube in the 3D view and spins it while a clear window is
 * open. The difficulty and reward buttons use levels 1 to 3, and every per-level array is read at
 * level - 1.
 */
using UnityEngine;

public class sceneDailyPuzzle : MonoBehaviour
{
    // Sound
    private AudioClip       BGSoundClip;
    /// <summary>
    /// Start fills this source and BGSoundClip by passing them by ref to SoundDataLoad. Update then
    /// hands both to SoundPlayBG every frame.
    /// </summary>
    private AudioSource     m_BGSound;

    public AudioClip        EffSoundClip_ClearView;
    /// <summary>
    /// Start also passes these by ref to SoundDataLoad, using the clear-effect sound path.
    /// check_ClearStage_Open plays them when the clear view appears.
    /// </summary>
    public AudioSource      m_EffSound_ClearView;	

    // ObjectRoot
    private GameObject      objUIRoot;
    private GameObject      objMainCamera;
    private GameObject      obj2DCamera;
    private GameObject      obj3DView;

    // GoogleAdsManager
    private GoogleAdsManager m_GoogleAdsManager;

    // ModelingFbx
    private GameObject      objModelingCreateDirectory;
    /// <summary>
    /// setStageModeling reassigns this for each of the three panels, so after Start it holds the
    /// Hard panel's spawner.
    /// </summary>
    private Transform       objSpawner;
    /// <summary>
    /// Holds the most recently created cube. setStageModeling writes it once for each cleared
    /// panel. check_ClearStage_Open then replaces it with the clear-view cube, which
    /// update_ClearModeling_Moving rotates and OnButtonClearWindowClose destroys.
    /// </summary>
    private GameObject      objCube;

    // ClearModeling
    private Transform       objCubeSpawner;

    // PlayInfoLoad
    private float           m_fCheckClearView;

    // Level Info
    string[] strDailyPanelPath = { "main UI/Panel-Daily/Grid/Daily_Easy", "main UI/Panel-Daily/Grid/Daily_Normal", "main UI/Panel-Daily/Grid/Daily_Hard" };
    /// <summary>
    /// Both label arrays are read at nThema - 1, so a clear result's thema must be 1 to 3.
    /// </summary>
    string[] strLevel_Kor = { "쉬움", "보통", "어려움" };
    string[] strLevel_Eng = { "EASY", "NORMAL", "HARD" };
    /// <summary>
    /// The 1-based level picked by processStageButton. NewGameStartNextScene passes it as the thema
    /// and reads the stage number at index m_nChoiceLevelNum - 1.
    /// </summary>
    int m_nChoiceLevelNum;

    // Banner AD    
    string              m_strBannerADFolder = string.Empty;    

    // Clear stage Check
    bool m_IsCheckClearView = true;

    void Awake ()
    {	
        theData.gsAppState = theDef.AppState.DailyPuzzle;

        // vSync is switched off so that Unity honours the 30 fps target on the next line.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;

        // When Init returns false, config and secure data are loaded. If a load fails, it is
        // written out with SaveConfig or SecSaveALL instead.
        if( theData.Init() == false )
	    {	
		    Debug.LogWarning("theMain : init & load");
		    if( theData.LoadConfig() == false )
		    {
			    theData.SaveConfig();
		    }

		    if( theData.SecLoadALL() == false )
		    {
			    theData.SecSaveALL();
		    }
	    }
	}

	void Start () 
    {
        Utility.SoundSystem.SoundDataLoad(this.gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_02");
        Utility.SoundSystem.SoundDataLoad(this.gameObject, ref m_EffSound_ClearView, ref EffSoundClip_ClearView, "Sound/Eff_ThemaSelect_PuzzleClear");

        // These tags must exist in the scene, and the main camera must carry the ads manager
        // component, because later calls use these objects without checking them.
        objUIRoot       = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera   = GameObject.FindWithTag("MainCamera");
        obj2DCamera     = GameObject.FindWithTag("2D_CAMERA");
        obj3DView       = GameObject.FindWithTag("3D_VIEW"); 

        m_GoogleAdsManager  = objMainCamera.GetComponent<GoogleAdsManager>();
       
        // Reward amounts and English labels depend only on constants and the language option, so
        // they can be set before the daily data loads.
        updateUI_Text_Language();

        // The folder has to be chosen before setBannerAD, which looks up "main UI/" + this folder.
        if( theData.gsOption_Language == theDef.LanguageType.Korean )
            m_strBannerADFolder = "BannerAD_Kor";
        else
            m_strBannerADFolder = "BannerAD_Eng";

        setBannerAD();

        // Has to run before setStageModeling and updateUISituation, since both read isClear,
        // isRewarded and nStageNum from stDailyPuzzle.
        theData.loadDailyPuzzleData();

        updateUIGold();
        setStageModeling();
        updateUISituation();

        // Resets the timer and the one-shot flag, so a pending clear result appears 0.8 s after
        // the scene starts.
        m_IsCheckClearView = true;
        m_fCheckClearView = 0.0f;             
	}

	void Update () 
    {
        if (theData.gsIsOption_Sound_BG == true)
        {
            Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip);
        }

        // Escape opens the same exit window as OnButtonExit.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);
        }

        // The check runs first, so a cube created this frame is already rotated in the same frame
        // by the moving step.
        check_ClearStage_Open();
        update_ClearModeling_Moving();

    }
    public void OnBGMStop()
    {
        Utility.SoundSystem.SoundStop(m_BGSound);
    }

    // NextAction
    public void nextScene(int world, int level, int stage)
    {
        // The level (1 to 3) goes into nCurThema. When called from NewGameStartNextScene, world is
        // theDef.DAILY_WORLD.
        theData.m_stPuzzleForm.nCurWorld = world;
        theData.m_stPuzzleForm.nCurThema = level;                      
        theData.m_stPuzzleForm.nCurStage = stage;
             
        // The banner is destroyed only under the same two conditions under which setBannerAD
        // requested it.
        if(theData.m_isNoAds == false)
        {
            if(theDef.GOOGLE_ADS_BANNER == true)
                m_GoogleAdsManager.OnDestroyBanner();
        }

        Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame, 0);
    }

    public void ContinueNextScene()
    {
        // Unlike nextScene, this leaves nCurWorld, nCurThema and nCurStage unchanged and only
        // raises the continue flag before switching scenes.
        theData.m_ContinueData.isContinueStart = true;

        if(theData.m_isNoAds == false)
        {
            if(theDef.GOOGLE_ADS_BANNER == true)
                m_GoogleAdsManager.OnDestroyBanner();
        }

        Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame, 0);
    }
    
    public void NewGameStartNextScene()
    {       
        // Example: the Normal button sets level 2, so this starts thema 2 at the stage held in
        // nStageNum[1].
        nextScene(theDef.DAILY_WORLD, m_nChoiceLevelNum, theData.m_stPuzzleForm.stDailyPuzzle.nStageNum[m_nChoiceLevelNum - 1]);
    }

    private void updateUI_Text_Language()
    {
        string choiceUITextFormat       = "{0:D2}";
        string choiceUITextNumberFormat = "{0:D2}";

        // The Easy, Normal and Hard labels show the same DAILY_10, DAILY_15 and DAILY_20 gold
        // constants that processStageReward adds. Both the Enable and Disable variants are filled,
        // so the amount shows whether or not it can be claimed.
        objUIRoot.transform.Find(strDailyPanelPath[0] + "/RewardBtn/Enable/Sprite/Label").GetComponent<UILabel>().text  = theDef.DAILY_10_STAGE_REWARD_GOLD.ToString();
        objUIRoot.transform.Find(strDailyPanelPath[1] + "/RewardBtn/Enable/Sprite/Label").GetComponent<UILabel>().text  = theDef.DAILY_15_STAGE_REWARD_GOLD.ToString();
        objUIRoot.transform.Find(strDailyPanelPath[2] + "/RewardBtn/Enable/Sprite/Label").GetComponent<UILabel>().text  = theDef.DAILY_20_STAGE_REWARD_GOLD.ToString();

        objUIRoot.transform.Find(strDailyPanelPath[0] + "/RewardBtn/Disable/Sprite/Label").GetComponent<UILabel>().text = theDef.DAILY_10_STAGE_REWARD_GOLD.ToString();
        objUIRoot.transform.Find(strDailyPanelPath[1] + "/RewardBtn/Disable/Sprite/Label").GetComponent<UILabel>().text = theDef.DAILY_15_STAGE_REWARD_GOLD.ToString();
        objUIRoot.transform.Find(strDailyPanelPath[2] + "/RewardBtn/Disable/Sprite/Label").GetComponent<UILabel>().text = theDef.DAILY_20_STAGE_REWARD_GOLD.ToString();

        // For Korean, the labels keep the text already in the scene. Every other language gets the
        // English strings and label heights below.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
        }
        else
        {
            objUIRoot.transform.Find(strDailyPanelPath[0] + "/DailyBtn/Btn/Level_Text").GetComponent<UILabel>().text                   = "[b]EASY";
            objUIRoot.transform.Find(strDailyPanelPath[0] + "/DailyBtn/Cleared/Level_Text").GetComponent<UILabel>().text               = "[b]EASY";
            objUIRoot.transform.Find(strDailyPanelPath[1] + "/DailyBtn/Btn/Level_Text").GetComponent<UILabel>().text                   = "[b]NORMAL";
            objUIRoot.transform.Find(strDailyPanelPath[1] + "/DailyBtn/Cleared/Level_Text").GetComponent<UILabel>().text               = "[b]NORMAL";
            objUIRoot.transform.Find(strDailyPanelPath[2] + "/DailyBtn/Btn/Level_Text").GetComponent<UILabel>().text                   = "[b]HARD";
            objUIRoot.transform.Find(strDailyPanelPath[2] + "/DailyBtn/Cleared/Level_Text").GetComponent<UILabel>().text               = "[b]HARD";
            
            for (int i = 0; i < 3; i++)
            {
                objUIRoot.transform.Find(strDailyPanelPath[i] + "/DailyBtn/Btn/Level_Text").GetComponent<UILabel>().height = 80;
                objUIRoot.transform.Find(strDailyPanelPath[i] + "/DailyBtn/Cleared/Level_Text").GetComponent<UILabel>().height = 80;
            }

            for (int i = 0; i < 3; i++)
            {
                objUIRoot.transform.Find(strDailyPanelPath[i] + "/DailyBtn/Btn/Difficulty/Label").GetComponent<UILabel>().text     = "[b]Level";
                objUIRoot.transform.Find(strDailyPanelPath[i] + "/DailyBtn/Cleared/Difficulty/Label").GetComponent<UILabel>().text = "[b]Level";
            }           

            for (int i = 0; i < 3; i++)
            {
                objUIRoot.transform.Find(strDailyPanelPath[i] + "/RewardBtn/Enable/Label_Clear").GetComponent<UILabel>().text        = "[b]Reward";
                objUIRoot.transform.Find(strDailyPanelPath[i] + "/RewardBtn/Disable/Label_Clear").GetComponent<UILabel>().text       = "[b]Reward";
                objUIRoot.transform.Find(strDailyPanelPath[i] + "/RewardBtn/GetEnd/Label_Clear").GetComponent<UILabel>().text        = "[b]Complete";
            }

            objUIRoot.transform.Find("main UI/Title/Anchor/Sprite/Label").GetComponent<UILabel>().text                              = "Today's Puzzle";           
            objUIRoot.transform.Find("main UI/Title/Anchor/Daily Info/Sprite/Label").GetComponent<UILabel>().text                   = "When you complete the puzzle, the reward button at the bottom is activated.";
            objUIRoot.transform.Find("main UI/LowPanel/Btns/Shop/Animation/Btn-Bg/Label").GetComponent<UILabel>().text              = "SHOP";
        }
    }

    public void updateUIGold()
    {
        // Shows the current gold with comma grouping through changeCommaNumber.
        objUIRoot.transform.Find("main UI/LowPanel/Btns/GoldBox/Bg-Bar/Number").GetComponent<UILabel>().text   = Utility.drawNumber.changeCommaNumber(theData.gsGold, 3);
    }

    private void updateUISituation()
    {
        // Sets each panel from its two flags. The NoClear overlay and Btn show until the panel is
        // cleared, then Cleared replaces Btn. Enable means cleared but not yet rewarded, Disable
        // means neither, and GetEnd means rewarded. Example: cleared and not rewarded shows
        // Cleared and Enable.
        for(int i = 0; i < 3; i ++)
        {
            objUIRoot.transform.Find(strDailyPanelPath[i] + "/CubeMap/Animation/Puzzle/NoClear").gameObject.SetActive(theData.m_stPuzzleForm.stDailyPuzzle.isClear[i] ? false : true);
            objUIRoot.transform.Find(strDailyPanelPath[i] + "/DailyBtn/Btn").gameObject.SetActive(theData.m_stPuzzleForm.stDailyPuzzle.isClear[i] ? false : true);
            objUIRoot.transform.Find(strDailyPanelPath[i] + "/DailyBtn/Cleared").gameObject.SetActive(theData.m_stPuzzleForm.stDailyPuzzle.isClear[i] ? true : false);
            objUIRoot.transform.Find(strDailyPanelPath[i] + "/RewardBtn/Enable").gameObject.SetActive((theData.m_stPuzzleForm.stDailyPuzzle.isClear[i] && !theData.m_stPuzzleForm.stDailyPuzzle.isRewarded[i]) ? true : false);
            objUIRoot.transform.Find(strDailyPanelPath[i] + "/RewardBtn/Disable").gameObject.SetActive((!theData.m_stPuzzleForm.stDailyPuzzle.isClear[i] && !theData.m_stPuzzleForm.stDailyPuzzle.isRewarded[i]) ? true : false);
            objUIRoot.transform.Find(strDailyPanelPath[i] + "/RewardBtn/GetEnd").gameObject.SetActive(theData.m_stPuzzleForm.stDailyPuzzle.isRewarded[i]);        
        }        
    }

    private void setStageModeling()
    {
        int stageNum = 0;
        string strPuzzleFileName = string.Empty;

        for(int i = 0 ; i < 3 ; i ++)
        {
            // The stage number for panel i comes from the loaded daily data.
            stageNum = theData.m_stPuzzleForm.stDailyPuzzle.nStageNum[i];

            if (i == 0)
            {
                objModelingCreateDirectory  = objUIRoot.transform.Find(strDailyPanelPath[i] + "/CubeMap/Animation/Puzzle/Clear").gameObject;
                objSpawner                  = objModelingCreateDirectory.transform.Find("Spawner").transform;
            }            
            else if(i == 1)
            {
                objModelingCreateDirectory  = objUIRoot.transform.Find(strDailyPanelPath[i] + "/CubeMap/Animation/Puzzle/Clear").gameObject;
                objSpawner                  = objModelingCreateDirectory.transform.Find("Spawner").transform;
            }   
            else
            {
                objModelingCreateDirectory  = objUIRoot.transform.Find(strDailyPanelPath[i] + "/CubeMap/Animation/Puzzle/Clear").gameObject;
                objSpawner                  = objModelingCreateDirectory.transform.Find("Spawner").transform;
            }

            // Only cleared panels get a model. Panel index i maps to the 1-based thema i + 1; for
            // example, i = 2 builds the Hard model. Each model is parented to that panel's Clear
            // node.
            if (theData.m_stPuzzleForm.stDailyPuzzle.isClear[i] == true)
            {
                strPuzzleFileName = Utility.CreateFileName.getCreateBlockDataFileName(theDef.DAILY_WORLD, i + 1, stageNum);
                Debug.LogWarning("strPuzzleFileName =" + strPuzzleFileName);                
                objCube = CubeManager.createCubeFbx(theDef.DAILY_WORLD, i + 1, strPuzzleFileName, objSpawner, objModelingCreateDirectory);                
            }
        }
    }

    // 이미 클리어를 한 단계인지 아닌지에 대한 여부 체크
    public void check_ClearStage_Open()
    {
        // Returns early when no clear result is pending, when the view has already been shown, or
        // while fewer than 0.8 s have passed. At 30 fps the delay is about 24 frames.
        if(theData.m_stPuzzleForm.stClearInfo.isDraw == false)
            return;

        if(m_IsCheckClearView == false)
            return;

        m_fCheckClearView += Time.deltaTime;

        if (m_fCheckClearView < 0.8f)
            return;

        // The flag is cleared before the view is built, so later frames skip all of this.
        m_IsCheckClearView	= false;	

        int nClear_World = theData.m_stPuzzleForm.stClearInfo.nWorld;
        int nClear_Thema = theData.m_stPuzzleForm.stClearInfo.nThema;  
        int nClear_Stage = theData.m_stPuzzleForm.stClearInfo.nStage;           

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.SetActive(true);
            // Each language has its own window. The thema label comes from the matching level-name
            // array, and the stage label comes from getCubeName, with true for Korean.
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>().text   = strLevel_Kor[nClear_Thema - 1];
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Stage").GetComponent<UILabel>().text   = Utility.CreateFileName.getCubeName(nClear_World, nClear_Thema, nClear_Stage, true);
        }            
        else
        {
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>().text    = strLevel_Eng[nClear_Thema - 1];
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Stage").GetComponent<UILabel>().text    = Utility.CreateFileName.getCubeName(nClear_World, nClear_Thema, nClear_Stage, false);
        }
     
        // The file name and the puzzle size are both derived from the same world, thema and stage
        // in stClearInfo.
        string strClearCubeFileName = Utility.CreateFileName.getCreateBlockDataFileName(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, theData.m_stPuzzleForm.stClearInfo.nStage);

        int nPuzzleSize = Utility.CreateFileName.getCubeSize(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, theData.m_stPuzzleForm.stClearInfo.nStage);

        // The spawner must be chosen before createCubeFbx, because it reads objCubeSpawner as the
        // spawn point.
        setModelingSpawner(nPuzzleSize);

        GameObject objDirectory_3D = GameObject.FindWithTag("3D_VIEW");
        objCube = CubeManager.createCubeFbx(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, strClearCubeFileName, objCubeSpawner, objDirectory_3D);

        // Adds a one-time tween that grows the cube from zero to 960 on each axis over 0.3 s with
        // no delay.
        objCube.AddComponent<TweenScale>();   
        objCube.GetComponent<TweenScale>().from     = new Vector3( 0.0f, 0.0f, 0.0f );
        objCube.GetComponent<TweenScale>().to       = new Vector3( 960.0f, 960.0f, 960.0f );
        objCube.GetComponent<TweenScale>().style    = UITweener.Style.Once;
        objCube.GetComponent<TweenScale>().duration = 0.3f;
        objCube.GetComponent<TweenScale>().delay    = 0.0f;  

        // The camera size uses the same size bands as the spawner, so each spawner is paired with
        // one zoom level.
        setMainCameraSize(nPuzzleSize);

        if (theData.gsIsOption_Sound_Effect == true)
        {
            Utility.SoundSystem.SoundPlayEffect(m_EffSound_ClearView, EffSoundClip_ClearView);
        }

        // Called last, after every field of stClearInfo has been read above.
        theData.initClearStageInfo();
    }

    private void setModelingSpawner(int puzzleSize)
    {
        // Size bands are up to 5, 6 to 10, 11 to 15, and above 15. Example: size 12 uses
        // CUBE_SPAWNER_15, and setMainCameraSize sets 0.4.
        if(puzzleSize <= 5)
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER").transform;
        else if(puzzleSize <= 10)
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER_10").transform;
        else if(puzzleSize <= 15)
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER_15").transform;
        else
            objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER_20").transform;
    }

    /// <summary>
    /// Uses the same thresholds as setModelingSpawner, and larger puzzles get a larger orthographic
    /// size.
    /// </summary>
    public void setMainCameraSize(int puzzleSize)
    {
        if (puzzleSize <= 5)
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.2f;
        else if(puzzleSize <= 10)
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.3f;
        else if(puzzleSize <= 15)
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.4f;
        else
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.5f;
    }

    private void update_ClearModeling_Moving()
    {
        // Rotates only while either clear window is active in the hierarchy, which happens only
        // after check_ClearStage_Open has created the cube.
        if(objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.activeInHierarchy == false && objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.activeInHierarchy == false)
            return;

        // Turns the cube 1 degree per frame around a downward axis through the spawner. At 30 fps
        // that is about 30 degrees per second, or one turn every 12 s.
        objCube.transform.RotateAround(objCubeSpawner.position, Vector3.down, 1.0f);
    }

    public void OnButtonClearWindowClose()
    {
        objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.SetActive(false);

        // Hiding both windows first makes update_ClearModeling_Moving return early, so it does not
        // reach the destroyed cube.
        Destroy(objCube);
    }

    public void OnButtonStageEasyReward()
    {
        processStageReward(1);
    }

    public void OnButtonStageNormalReward()
    {
        processStageReward(2);
    }

    public void OnButtonStageHardReward()
    {
        processStageReward(3);
    }

    /// <summary>
    /// Takes a 1-based level. Levels 1, 2 and 3 add the same gold shown on the reward labels, and
    /// the rewarded flag is set at index level - 1.
    /// </summary>
    public void processStageReward(int level)
    {
        Debug.LogWarning("Level = "+ level);

        if(level == 1)
            theData.gsGold += theDef.DAILY_10_STAGE_REWARD_GOLD;
        else if(level == 2)
            theData.gsGold += theDef.DAILY_15_STAGE_REWARD_GOLD;
        else if(level == 3)
            theData.gsGold += theDef.DAILY_20_STAGE_REWARD_GOLD;

        theData.m_stPuzzleForm.stDailyPuzzle.isRewarded[level - 1] = true;

        // The UI is refreshed so GetEnd replaces Enable and the new gold shows, and then both the
        // gold and the daily puzzle data are saved.
        updateUISituation();
        updateUIGold();

        theData.saveLorroliaData(true);
        theData.saveDailyPuzzleData(false);
    }

    public void OnButtonStageEasy()
    {
        processStageButton(1);
    }

    public void OnButtonStageNormal()
    {
        processStageButton(2);
    }

    public void OnButtonStageHard()
    {
        processStageButton(3);
    }

    public void processStageButton(int level)
    {
        // The level is stored before branching, so NewGameStartNextScene can read it either here
        // or later from the continue window.
        m_nChoiceLevelNum   = level;

        // If saved continue data loads, the player is asked whether to continue; otherwise a new
        // daily game starts straight away.
        if (theData.loadContinueData() == true)
        {
            setActive_ContinueWindowQ(true);
        }
        else
        {
            NewGameStartNextScene();
        }
    }

    public void setActive_ContinueWindowQ(bool isActive)
    {
        objUIRoot.transform.Find("main UI/ContinueWindowQ").gameObject.SetActive(isActive);
    }

    public void OnButtonContinueWindowQClose()
    {
        setActive_ContinueWindowQ(false);
    }

    public void OnButtonExit()
    {
        objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);
    }

    // Scene Action
	public void OnButtonBack() 
    {   

        // Going back releases the banner under the same conditions as the scene switches above.
        if(theData.m_isNoAds == false)
        {
            if(theDef.GOOGLE_ADS_BANNER == true)
                m_GoogleAdsManager.OnDestroyBanner();
        }

        Utility.sceneManager.Set( Utility.sceneManager.scentType.WorldSelect, 0 );
    }

    // 배너광고창 처리
    public void setBannerAD()
    {                  
        // Both language banners start hidden, and with no-ads they stay hidden. Otherwise the
        // language's panel is shown only when the Google banner flag is off; when it is on, a
        // banner is requested from the ads manager instead.
        objUIRoot.transform.Find("main UI/BannerAD_Kor").gameObject.SetActive(false);               
        objUIRoot.transform.Find("main UI/BannerAD_Eng").gameObject.SetActive(false);

        if(theData.m_isNoAds == false)
        {
            objUIRoot.transform.Find("main UI/" + m_strBannerADFolder).gameObject.SetActive(false);

            if(theDef.GOOGLE_ADS_BANNER == true)
            {
                // AdMob
                m_GoogleAdsManager.OnRequestShowBanner();
            }
            else
            {
                objUIRoot.transform.Find("main UI/"+ m_strBannerADFolder).gameObject.SetActive(true);
            }
        }
    }
}

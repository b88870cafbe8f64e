/*
 * Runs the puzzle-clear result screen. On entry it loads saved settings and data if needed, marks
 * the current stage cleared, updates the best time, pays gold by puzzle size and miss count,
 * records trophies and daily quests, and saves. Update waits until the camera's arrow effect ends,
 * then builds the cleared cube model once and starts counting the shown gold upward by one per
 * frame toward theData.gsGold. While any listed popup is open, it turns off the main camera and
 * skips the rest of the frame. The dice bonus is split across OnButtonDiceBonus and
 * processDiceBonus, which share addRewardGold and m_Reward_DiceBonus.
 */
using UnityEngine;

public class sceneGameClear : MonoBehaviour
{
    /// <summary>
    /// Filled by reference in Start through SoundDataLoad, then passed to SoundPlayBG each frame
    /// while the background sound option is on.
    /// </summary>
    private AudioClip BGSoundClip;
    private AudioSource m_BGSound;

    /// <summary>
    /// Found by tag in Start. Every UI lookup below walks a path string from objUIRoot2D, so a
    /// renamed node makes Transform.Find return null and the following .gameObject or GetComponent
    /// call throw.
    /// </summary>
    private GameObject objMainCamera;
    private GameObject objUIRoot2D;
    private GoogleManager m_GoogleManager;
    private GoogleAdsManager m_GoogleAdsManager;

    private GameObject objCube;
    private GameObject objCubeCreateDirectory;
    private Transform objCubeSpawner;

    /// <summary>
    /// Derived in Start from the current world, thema and stage. m_nPuzzleMaxSize also picks the
    /// camera zoom and the reward tier.
    /// </summary>
    private string m_strPuzzleFileName;
    private string m_strPuzzleName;
    private int m_nPuzzleMaxSize;

    /// <summary>
    /// Becomes true once the cube model is built. It keeps that build to a single time and switches
    /// Update over to the gold count-up.
    /// </summary>
    private bool m_IsLoadModeling;

    /// <summary>
    /// Base and no-miss gold are filled by getReward_Default. The dice value holds the multiplier
    /// from getDiceBonus, from 2 to 5.
    /// </summary>
    private int m_Reward_Default;
    private int m_Reward_NoMiss;
    private int m_Reward_DiceBonus;

    /// <summary>
    /// The gold amount currently drawn. It starts at the balance from before the reward and climbs
    /// by one per drawn frame, up to theData.gsGold.
    /// </summary>
    private int m_DrawUI_Gold;
    /// <summary>
    /// Extra gold from the dice roll, held between OnButtonDiceBonus, which saves it, and
    /// processDiceBonus, which applies it in memory.
    /// </summary>
    private int addRewardGold;
    /// <summary>
    /// Set in Start from the language option before setBannerAD reads it to choose the banner node.
    /// </summary>
    private string m_strBannerADFolder = string.Empty;
    //-------------------------------------------------------------

    // Use this for initialization
    void Awake()
    {
        // When Init returns false, the config and the full data set are loaded here. Each one
        // whose load fails is written out instead through SaveConfig or SecSaveALL.
        if (!theData.Init())
        {
            Debug.LogWarning("theMain : init & load");

            if (!theData.LoadConfig())
            {
                theData.SaveConfig();
            }

            if (!theData.SecLoadALL())
            {
                theData.SecSaveALL();
            }
        }

        theData.gsAppState = theDef.AppState.GameClear;
        // Unity honors targetFrameRate only when vSyncCount is 0, so both lines are needed to cap
        // the scene at 30 frames per second. That cap also sets the speed of the one-per-frame
        // gold count-up.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
    }

    void Start()
    {
        // Loads the clip and creates or fetches the AudioSource into the two fields by reference.
        // Update needs both to be set.
        Utility.SoundSystem.SoundDataLoad(this.gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_04");

        // If a tag is missing, FindWithTag returns null and the GetComponent calls below throw.
        objMainCamera = GameObject.FindWithTag("MainCamera");
        objUIRoot2D = GameObject.FindWithTag("UI_ROOT_2D");
        objCubeCreateDirectory = GameObject.FindWithTag("3D_VIEW");
        m_GoogleManager = objMainCamera.GetComponent<GoogleManager>();
        m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();

        //MUST ===================================
        updateUI_Text_Language();

        //BannerAD Setting
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            m_strBannerADFolder = "BannerAD_Kor";
        else
            m_strBannerADFolder = "BannerAD_Eng";

        objCubeSpawner = GameObject.FindWithTag("CUBE_SPAWNER").transform;
        // Must follow the language check above, because setBannerAD builds its node path from
        // m_strBannerADFolder.
        setBannerAD();
        //==========================================

        if (theData.m_stPuzzleForm.nCurWorld != theDef.PRACTICE_WORLD)
            theData.removeContinueData();

        //save info
        m_strPuzzleFileName = Utility.CreateFileName.getCreateBlockDataFileName(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
        // The last argument asks for the Korean name when the language option is Korean, and for
        // the other name otherwise.
        m_strPuzzleName = Utility.CreateFileName.getCubeName(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage, theData.gsOption_Language == theDef.LanguageType.Korean ? true : false);
        // Must be set before getReward_Default runs. That method reads this field, not its stage
        // arguments, to choose the reward tier.
        m_nPuzzleMaxSize = Utility.CreateFileName.getCubeSize(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);

        // For example, a size of 12 falls in the "10 < size ≤ 15" band and gets an orthographic
        // size of 0.4.
        setMainCameraSize(m_nPuzzleMaxSize);

        //save cleared stage number (연습모드, 일반모드)
        if (theData.m_stPuzzleForm.nCurWorld == theDef.PRACTICE_WORLD)
        {
            // Stage numbers are 1-based, so 1 is subtracted to index the array, and a stage of 0
            // would throw. setClearStageInfo runs only the first time a stage is cleared.
            if (theData.m_stPuzzleForm.stPracticeStage[theData.m_stPuzzleForm.nCurStage - 1].isClear == false)
            {
                theData.m_stPuzzleForm.stPracticeStage[theData.m_stPuzzleForm.nCurStage - 1].isClear = true;
                theData.setClearStageInfo(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
            }
        }
        else
        {
            // Same first-clear rule for normal worlds. Trophy counters are raised only inside this
            // branch, so replaying a cleared stage adds nothing.
            if (theData.m_stPuzzleForm.stWorld[theData.m_stPuzzleForm.nCurWorld - 1].stThema[theData.m_stPuzzleForm.nCurThema - 1].stStage[theData.m_stPuzzleForm.nCurStage - 1].isClear == false)
            {
                theData.m_stPuzzleForm.stWorld[theData.m_stPuzzleForm.nCurWorld - 1].stThema[theData.m_stPuzzleForm.nCurThema - 1].stStage[theData.m_stPuzzleForm.nCurStage - 1].isClear = true;
                theData.setClearStageInfo(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);

                //trophy
                bool isMissZero = theData.m_stPuzzleForm.nCurMissCount == 0 ? true : false;
                // Stage 11 counts as the bonus puzzle. The flag is passed twice, so clearing it
                // also raises the theme-clear trophy counter.
                bool isBonusPuzzle = theData.m_stPuzzleForm.nCurStage == 11 ? true : false;
                // Runs before the checks below, so each count passed to checkGoogleTropy already
                // includes this clear.
                theData.save_n_increase_Trophy(true, true, isMissZero, false, isBonusPuzzle, isBonusPuzzle);

                // For example, a clear count of 10 triggers checks for both PuzzleClear_01 and
                // PuzzleClear_10.
                checkGoogleTropy(GoogleManager.TrophyType.PuzzleClear_01, theData.m_Trophy.PuzzleClearCount);
                if (isMissZero)
                    checkGoogleTropy(GoogleManager.TrophyType.PuzzleNoMissClear_02, theData.m_Trophy.PuzzleNoMissClearCount);
                if (isBonusPuzzle)
                    checkGoogleTropy(GoogleManager.TrophyType.ThemaClear_01, theData.m_Trophy.PuzzleThemaClearCount);
                if (isBonusPuzzle)
                    checkGoogleTropy(GoogleManager.TrophyType.BonusPuzzleClear_01, theData.m_Trophy.PuzzleBonusStageClearCount);
            }
        }

        // Runs before updateUI_ClearTime and after the clear flags are set. It also controls
        // whether the NewRecord marker is shown.
        setClearStageBestRecord(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage, theData.m_stPuzzleForm.fCurTime);
        updateUI_ClearTime();
        updateUI_MissCount();

        // Gold is paid only for world numbers above zero. Otherwise the reward fields stay 0 and
        // the Reward panel is hidden below.
        if (theData.m_stPuzzleForm.nCurWorld > 0)
        {
            getReward_Default(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage, ref m_Reward_Default, ref m_Reward_NoMiss);
            // The balance is snapshotted before the reward is added, so the count-up starts from
            // the old amount. For example, 500 gold plus 30 + 20 is drawn as 500, 501, … up to
            // 550.
            m_DrawUI_Gold = theData.gsGold;
            theData.gsGold += (m_Reward_Default + m_Reward_NoMiss);
        }

        updateUI_GoldCube();
        // Draws the starting value and moves m_DrawUI_Gold one step ahead. Update keeps calling it
        // once the model has loaded.
        updateUI_Gold(true);

        if (theData.m_stPuzzleForm.nCurWorld > 0)
            updateUI_Reward(m_Reward_Default, m_Reward_NoMiss);
        else
            objUIRoot2D.transform.Find("main UI/Reward").gameObject.SetActive(false);


        //save daily quest
        if (theData.m_stPuzzleForm.nCurWorld > 0)
        {
            // These flags repeat the trophy logic above, but daily quests are saved on every
            // clear, not only the first one.
            bool isMissZero = theData.m_stPuzzleForm.nCurMissCount == 0 ? true : false;
            bool isBonusPuzzle = theData.m_stPuzzleForm.nCurStage == 11 ? true : false;

            theData.save_n_increase_DailyQuest(true, true, isMissZero, isBonusPuzzle, false, false, 0);
        }
        //------------------------

        theData.saveStageInfoData(true);
        // Both saves run after every change made to stage data, trophies, quests and gold above.
        theData.saveLorroliaData(true);

        // Shows the name built in Start, which is already localized through getCubeName.
        objUIRoot2D.transform.Find("main UI/PuzzleName/Sprite/Label").GetComponent<UILabel>().text = m_strPuzzleName;

        //ArrowEffect 비활성화 되었을 때 모델링 로드
        objMainCamera.GetComponent<sGameClearAniEffects>().Active_OpenArrowEffect();

        //Rate Me 관련
        setActiveRateItWindow(theData.check_RateItWindow());

        //ADS Interstitial
        if (theData.m_isNoAds == false && theData.checkClearScene_AD_Time() == true)
        {
            theData.setClearScene_AD_Time(false); //다음 AD 예약

            //광고를 불러온다.
            m_GoogleAdsManager.OnADS_RequestInterstitial(theDef.AdsRewardType.None);
        }
    }

    /// <summary>
    /// The order of steps matters. Sound plays and the gold count-up continues even while a popup
    /// is open, but the Escape key and the model build wait until every listed popup is closed.
    /// </summary>
    void Update()
    {
        if (theData.gsIsOption_Sound_BG == true)
            Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip);

        // Adds one gold per frame to the display until it matches theData.gsGold. For example, a
        // 50-gold reward at 30 frames per second takes about 1.7 seconds.
        if (m_IsLoadModeling)
            updateUI_Gold(true);

        // Five path lookups run every frame. When any of these windows is active, the 3D camera is
        // switched off and the method returns early.
        if (objUIRoot2D.transform.Find("main UI/ExitWindow").gameObject.activeInHierarchy ||
            objUIRoot2D.transform.Find("main UI/Shop").gameObject.activeInHierarchy ||
            objUIRoot2D.transform.Find("main UI/GoldCubeBuyQ").gameObject.activeInHierarchy ||
            objUIRoot2D.transform.Find("main UI/GoldDice").gameObject.activeInHierarchy ||
            objUIRoot2D.transform.Find("main UI/RateItWindow").gameObject.activeInHierarchy)
        {
            if (getMainCameraEnable() == true)
                setMainCameraEnable(false);

            return;
        }
        else
        if (getMainCameraEnable() == false)
        {
            // Turns the camera back on once no listed popup is open.
            setMainCameraEnable(true);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The next frame then sees ExitWindow as active and takes the popup branch above.
            objUIRoot2D.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);
        }

        // Waits for the arrow effect on the main camera to end. m_IsLoadModeling makes sure the
        // model is built only once.
        if (objMainCamera.GetComponent<sGameClearAniEffects>().m_stOpenArrowEffect.isActive == false && m_IsLoadModeling == false)
        {
            objCube = CubeManager.createCubeFbx(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, m_strPuzzleFileName, objCubeSpawner, objCubeCreateDirectory);
            objCube.AddComponent<objRotate3D>();
            // A ping-pong scale from 0.9 to 1 over one second makes the model pulse while
            // objRotate3D spins it.
            objCube.AddComponent<TweenScale>();

            //새로 만든 객체의 속성 설명 명시
            objCube.GetComponent<TweenScale>().from = new Vector3(0.9f, 0.9f, 0.9f);
            objCube.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
            objCube.GetComponent<TweenScale>().style = TweenScale.Style.PingPong;
            objCube.GetComponent<TweenScale>().duration = 1f;
            objCube.GetComponent<TweenScale>().delay = 0f;

            // From here on, Update also runs the gold count-up.
            m_IsLoadModeling = true;
        }
    }
    //-------------------------------------------------------------

    public void OnBGMStop()
    {
        // Stops the background track. Update still calls SoundPlayBG each frame, so what happens
        // next depends on that method.
        Utility.SoundSystem.SoundStop(m_BGSound);
    }

    //-------------------------------------------------------------

    public void setMainCameraSize(int puzzleSize)
    {
        // Larger puzzles get a larger orthographic size, which shows more of the scene. The bands
        // are size ≤ 5 → 0.2, ≤ 10 → 0.3, ≤ 15 → 0.4, and anything larger → 0.5.
        if (puzzleSize <= 5)
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.2f;
        else
            if (puzzleSize <= 10)
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.3f;
        else
            if (puzzleSize <= 15)
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.4f;
        else
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.5f;
    }
    /// <summary>
    /// Writes to Camera.enabled only when the value actually changes.
    /// </summary>
    public void setMainCameraEnable(bool isShow)
    {
        if (isShow)
        {
            if (objMainCamera.GetComponent<Camera>().enabled == false)
                objMainCamera.GetComponent<Camera>().enabled = true;
        }
        else
        {
            if (objMainCamera.GetComponent<Camera>().enabled == true)
                objMainCamera.GetComponent<Camera>().enabled = false;
        }
    }
    public bool getMainCameraEnable()
    {
        return objMainCamera.GetComponent<Camera>().enabled;
    }

    /// <summary>
    /// The second argument to changeCommaNumber is 3 in every call here.
    /// </summary>
    public void updateUI_GoldCube()
    {
        objUIRoot2D.transform.Find("main UI/ResultWindow/GoldCube/Label").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsQubeGold, 3);
    }
    /// <summary>
    /// In the practice world, the full balance is drawn at once. In other worlds, passing false
    /// resets the display to the current balance. Passing true draws the running value and then
    /// adds one to it.
    /// </summary>
    public void updateUI_Gold(bool isIncrease = false)
    {
        if (theData.m_stPuzzleForm.nCurWorld == theDef.PRACTICE_WORLD)
        {
            objUIRoot2D.transform.Find("main UI/ResultWindow/Gold/Label").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsGold, 3);
        }
        else
        {
            if (isIncrease == false)
                m_DrawUI_Gold = theData.gsGold; //시작 계산
            // Clamps the display so it never goes above the balance, and makes it drop if the
            // balance has fallen.
            m_DrawUI_Gold = m_DrawUI_Gold >= theData.gsGold ? theData.gsGold : m_DrawUI_Gold;
            objUIRoot2D.transform.Find("main UI/ResultWindow/Gold/Label").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(m_DrawUI_Gold, 3);
            if (isIncrease == true)
                m_DrawUI_Gold++;
        }
    }

    //-------------------------------------------------------------
    private void updateUI_Text_Language()
    {
        // With Korean selected, the labels keep the text set in the scene. Any other language gets
        // the English strings below.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            return;

        // title
        objUIRoot2D.transform.Find("main UI/Title/Anchor/Text").GetComponent<UILabel>().text = "COMPLETE";
        objUIRoot2D.transform.Find("main UI/Title/Anchor/Clear").GetComponent<UILabel>().text = "PUZZLE";       

        // shop       
        objUIRoot2D.transform.Find("main UI/ShopIconBtn/Anchor/ShopBtn/Animation/Label").GetComponent<UILabel>().text = "SHOP";     

        //reward
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/RewardGold/Title").GetComponent<UILabel>().text = "[b]Basic Reward";
        // The "[b]" prefix is the bold markup of the UILabel text.
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/NomissGold/Title").GetComponent<UILabel>().text = "[b]No Miss Bonus";
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/BonusGold/Title").GetComponent<UILabel>().text = "[b]Dice Bonus";
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/ResultGold/Title").GetComponent<UILabel>().text = "[b]Tatal Reward";
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/Btn-Roulette/Animation/Sprite/Sprite/Label").GetComponent<UILabel>().text = "[b]Rolling Dice";

        //bottom
        objUIRoot2D.transform.Find("main UI/Buttons/Anchor/AgainBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]To do Again";       
        objUIRoot2D.transform.Find("main UI/Buttons/Anchor/ReturnToList/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Select a Puzzle";
               
        //popup
        objUIRoot2D.transform.Find("main UI/ExitWindow/Sprite/Label").GetComponent<UILabel>().text = "PAUSE";
        objUIRoot2D.transform.Find("main UI/ExitWindow/Sprite/BG/Animaiton/PlayBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Back to Game";
        objUIRoot2D.transform.Find("main UI/ExitWindow/Sprite/BG/Animaiton/ExitBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Quit App";

        //RateIt
        objUIRoot2D.transform.Find("main UI/RateItWindow/Anchor/Box/Sprite/Label_1").GetComponent<UILabel>().text = "***Did you enjoy the game?***";
        objUIRoot2D.transform.Find("main UI/RateItWindow/Anchor/Box/Sprite/Label_2").GetComponent<UILabel>().text = "Your opinion and evaluation of games is the biggest energy source for good games.";
        objUIRoot2D.transform.Find("main UI/RateItWindow/Anchor/Box/RateitBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Rate it now";
        objUIRoot2D.transform.Find("main UI/RateItWindow/Anchor/Box/NextTimeBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Next Time";
        objUIRoot2D.transform.Find("main UI/RateItWindow/Anchor/Box/NoBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Not rated";
    }

    /// <summary>
    /// The time is formatted by changeDrawTimeStyle2. Only the prefix changes with the language.
    /// </summary>
    private void updateUI_ClearTime()
    {
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            objUIRoot2D.transform.Find("main UI/ResultWindow/ClearTime/Label").GetComponent<UILabel>().text = "클리어 시간 : " + Utility.drawNumber.changeDrawTimeStyle2(theData.m_stPuzzleForm.fCurTime);
        else
            objUIRoot2D.transform.Find("main UI/ResultWindow/ClearTime/Label").GetComponent<UILabel>().text = "Clear Time : " + Utility.drawNumber.changeDrawTimeStyle2(theData.m_stPuzzleForm.fCurTime);
    }
    private void updateUI_MissCount()
    {
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            objUIRoot2D.transform.Find("main UI/ResultWindow/MissCount/Label").GetComponent<UILabel>().text = "실수 횟 수 : " + theData.m_stPuzzleForm.nCurMissCount;
        else
            objUIRoot2D.transform.Find("main UI/ResultWindow/MissCount/Label").GetComponent<UILabel>().text = "Miss Count : " + theData.m_stPuzzleForm.nCurMissCount;
    }

    /// <summary>
    /// bonusValue defaults to 1, so the first display shows total = base + no-miss. After the dice
    /// roll it is called again with the multiplier. For example, (30 + 20) × 3 = 150, and the cast
    /// to int cuts off any fraction.
    /// </summary>
    private void updateUI_Reward(int defaultReward, int nomissReward, float bonusValue = 1f)
    {
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/RewardGold/Label").GetComponent<UILabel>().text = defaultReward.ToString();
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/NomissGold/Label").GetComponent<UILabel>().text = nomissReward.ToString();
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/BonusGold/Label").GetComponent<UILabel>().text = bonusValue.ToString();
        objUIRoot2D.transform.Find("main UI/Reward/BaseBG/ResultGold/Label").GetComponent<UILabel>().text = ((int)((defaultReward + nomissReward) * bonusValue)).ToString();
    }

    /// <summary>
    /// Hides NewRecord first. A stored best time of 0 counts as "no record yet". The new time
    /// replaces the stored one when it is faster, or when no record exists yet.
    /// </summary>
    private void setClearStageBestRecord(int world, int thema, int stage, float curTime)
    {
        objUIRoot2D.transform.Find("main UI/ResultWindow/ClearTime/NewRecord").gameObject.SetActive(false);

        if (world == theDef.PRACTICE_WORLD)
        {
            if (theData.m_stPuzzleForm.stPracticeStage[stage - 1].fBestRecord > curTime
                || theData.m_stPuzzleForm.stPracticeStage[stage - 1].fBestRecord == 0f)
            {
                theData.m_stPuzzleForm.stPracticeStage[stage - 1].fBestRecord = curTime;
                // The marker appears only for a positive time. A time of 0 is still stored, but
                // without the marker.
                if (curTime > 0f)
                    objUIRoot2D.transform.Find("main UI/ResultWindow/ClearTime/NewRecord").gameObject.SetActive(true);
            }
        }
        else
        {
            if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].stStage[stage - 1].fBestRecord > curTime
                || theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].stStage[stage - 1].fBestRecord == 0f)
            {
                theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].stStage[stage - 1].fBestRecord = curTime;
                if (curTime > 0f)
                    objUIRoot2D.transform.Find("main UI/ResultWindow/ClearTime/NewRecord").gameObject.SetActive(true);
            }
        }

    }

    /// <summary>
    /// No-miss gold is reset first and stays 0 unless the miss count is 0. Tiers are size &gt; 15 →
    /// 20, &gt; 10 → 15, &gt; 5 → 10, and otherwise 5. For example, a size of 12 gets the 15-tier
    /// rewards.
    /// </summary>
    private void getReward_Default(int world, int thema, int stage, ref int defaultReward, ref int nomissReward)
    {
        nomissReward = 0;

        if (m_nPuzzleMaxSize > 15)
        {
            defaultReward = theDef.REWARD_20_DEFAULT;

            if (theData.m_stPuzzleForm.nCurMissCount == 0)
                nomissReward = theDef.REWARD_20_NOMISS;
        }
        else
            if (m_nPuzzleMaxSize > 10)
        {
            defaultReward = theDef.REWARD_15_DEFAULT;
            if (theData.m_stPuzzleForm.nCurMissCount == 0)
                nomissReward = theDef.REWARD_15_NOMISS;
        }
        else
            if (m_nPuzzleMaxSize > 5)
        {
            defaultReward = theDef.REWARD_10_DEFAULT;
            if (theData.m_stPuzzleForm.nCurMissCount == 0)
                nomissReward = theDef.REWARD_10_NOMISS;
        }
        else
        {
            defaultReward = theDef.REWARD_5_DEFAULT;
            if (theData.m_stPuzzleForm.nCurMissCount == 0)
                nomissReward = theDef.REWARD_5_NOMISS;
        }
    }

    /// <summary>
    /// The random value is sorted into bands: below 40 gives ×2, below 70 gives ×3, below 90 gives
    /// ×4, and anything else gives ×5. The extra gold is (base + no-miss) × (n − 1). For example,
    /// 50 × 2 = 100 extra for a ×3 roll.
    /// </summary>
    public int getDiceBonus(ref int rewardGold)
    {
        //x 2배(40) x 3배(30) x 4배(20) x 5배(10)
        int randResult = Utility.RandomSystem.int_Random(1, 100);
        int resultNum = 0;
        if (randResult < 40)
            resultNum = 2;
        else
        if (randResult < 70)
            resultNum = 3;
        else
        if (randResult < 90)
            resultNum = 4;
        else
            resultNum = 5;

        rewardGold = ((m_Reward_Default + m_Reward_NoMiss) * resultNum) - (m_Reward_Default + m_Reward_NoMiss);
        Debug.LogWarning("rewardGold = " + rewardGold);
        return resultNum;
    }

    /// <summary>
    /// Resets and rolls the bonus, then shows the sprite named "GoldDice_x" plus the multiplier.
    /// The atlas therefore needs sprites GoldDice_x2 through GoldDice_x5.
    /// </summary>
    public void OnButtonDiceBonus()
    {
        addRewardGold = 0;
        m_Reward_DiceBonus = getDiceBonus(ref addRewardGold);
        objUIRoot2D.transform.Find("main UI/GoldDice/Animation/ResultBg/DiceNumber").GetComponent<UISprite>().spriteName = "GoldDice_x" + m_Reward_DiceBonus;

        if (theData.gsOption_Language == theDef.LanguageType.Korean)        
            objUIRoot2D.transform.Find("main UI/GoldDice/Animation/Btn_Bg/ConfirmBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]확 인";        
        else        
            objUIRoot2D.transform.Find("main UI/GoldDice/Animation/Btn_Bg/ConfirmBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]O K";
       

        //실시간 저장 1
        theData.gsGold += addRewardGold;
        // Gold is raised only long enough for this save, then lowered again. The saved data
        // already holds the bonus, while the in-memory balance waits for processDiceBonus.
        theData.saveLorroliaData(true);

        //실시간 저장 2
        theData.gsGold -= addRewardGold;
    }

    /// <summary>
    /// Each call adds addRewardGold to the balance again. The display then counts up toward the new
    /// balance, and the panel shows the multiplier.
    /// </summary>
    public void processDiceBonus()
    {
        //실시간 저장 1
        theData.gsGold += addRewardGold;

        updateUI_Reward(m_Reward_Default, m_Reward_NoMiss, m_Reward_DiceBonus);
    }

    //--------------------------------
    private void setActiveRateItWindow(bool isActive)
    {
        // Opened in Start when check_RateItWindow allows it. All three buttons below record a
        // choice and close the window.
        objUIRoot2D.transform.Find("main UI/RateItWindow").gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Records the Do choice, then opens the app's store page in the system handler.
    /// </summary>
    public void OnButton_RateIt()
    {
        Debug.LogWarning("on OnButton_RateIt");
        theData.setRateIt(theDef.RateItType.Do);
        setActiveRateItWindow(false);

        Application.OpenURL("http://play.google.com/store/apps/details?id=com.CalraBex.Nemo3D");
    }

    public void OnButton_NextTime()
    {
        Debug.LogWarning("on OnButton_NextTime");
        theData.setRateIt(theDef.RateItType.Next);
        setActiveRateItWindow(false);
    }

    public void OnButton_NoRateIt()
    {
        Debug.LogWarning("on OnButton_NoRateIt");
        theData.setRateIt(theDef.RateItType.No);
        setActiveRateItWindow(false);
    }

    //--------------------------------

    public void nextScene_Again()
    {
        // Uses the same condition under which setBannerAD requests the banner, so the banner is
        // destroyed before the scene changes.
        if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER)
        {
            m_GoogleAdsManager.OnDestroyBanner();
        }
        Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame, 0);
    }

    public void nextScene_ThemaSelect()
    {
        if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER)
        {
            m_GoogleAdsManager.OnDestroyBanner();
        }
        // Passes the current world, so the thema list opens on it. The other scene changes pass 0.
        Utility.sceneManager.Set(Utility.sceneManager.scentType.ThemaSelect, theData.m_stPuzzleForm.nCurWorld);
    }

    public void nextScene_Title()
    {
        if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER)
        {
            m_GoogleAdsManager.OnDestroyBanner();
        }
        Utility.sceneManager.Set(Utility.sceneManager.scentType.Title, 0);
    }

    //========================
    public void setBannerAD()
    {
        // Hides both language banners first. If ads are on, it either requests the ad banner or
        // shows the local banner image for the chosen language.
        objUIRoot2D.transform.Find("main UI/BannerAD_Kor").gameObject.SetActive(false);
        objUIRoot2D.transform.Find("main UI/BannerAD_Eng").gameObject.SetActive(false);
        if(theData.m_isNoAds == false)
        {            
            objUIRoot2D.transform.Find("main UI/" +m_strBannerADFolder).gameObject.SetActive(false);
            if (theDef.GOOGLE_ADS_BANNER)
                m_GoogleAdsManager.OnRequestShowBanner();
            else
                objUIRoot2D.transform.Find("main UI/"+ m_strBannerADFolder).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The milestones add up. Every threshold the count has reached is checked again on each call.
    /// For example, a count of 50 produces six CheckTrophy calls. The no-miss series starts at 2.
    /// </summary>
    private void checkGoogleTropy(GoogleManager.TrophyType type, int count)
    {
        switch (type)
        {
            case GoogleManager.TrophyType.PuzzleClear_01:
                if (count >= 1) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleClear_01);
                if (count >= 10) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleClear_10);
                if (count >= 20) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleClear_20);
                if (count >= 30) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleClear_30);
                if (count >= 40) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleClear_40);
                if (count >= 50) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleClear_50);
                if (count >= 100) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleClear_100);
                break;
            case GoogleManager.TrophyType.PuzzleNoMissClear_02:
                if (count >= 2) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleNoMissClear_02);
                if (count >= 10) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleNoMissClear_10);
                if (count >= 20) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleNoMissClear_20);
                if (count >= 30) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleNoMissClear_30);
                if (count >= 40) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleNoMissClear_40);
                if (count >= 50) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleNoMissClear_50);
                if (count >= 100) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.PuzzleNoMissClear_100);
                break;
            case GoogleManager.TrophyType.ThemaClear_01:
                if (count >= 1) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.ThemaClear_01);
                break;
            case GoogleManager.TrophyType.BonusPuzzleClear_01:
                if (count >= 1) m_GoogleManager.CheckTrophy(GoogleManager.TrophyType.BonusPuzzleClear_01);
                break;
            default:
                break;
        }
    }
}

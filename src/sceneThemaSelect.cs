/*
 * Runs the theme selection screen. On load it reads progress from the shared theData store,
 * localizes labels, draws the theme carousel and the stage grid of the selected theme, and decides
 * what a locked theme shows: its clear requirement, a countdown, an OPEN button or a purchase
 * offer. Each frame it plays background music, throttles the unlock countdown, shows the
 * just-cleared puzzle once and spins preview models. Button handlers change theData directly,
 * redraw through setStage and the setThema methods, then call theData save methods. sGachaManager,
 * sShop and GoogleAdsManager on the main camera are notified after stage changes.
 */
using UnityEngine;

public class sceneThemaSelect : MonoBehaviour
{
    //Audio
    private AudioClip BGSoundClip;
    private AudioSource m_BGSound;
    /// <summary>
    /// Effect clip and source for the clear reveal, loaded in Start through ref. They are played
    /// both when a cleared puzzle is revealed and when the bonus stage popup opens.
    /// </summary>
    public AudioClip EffSoundClip_ClearView;
    public AudioSource m_EffSound_ClearView;

    /// <summary>
    /// Scene roots looked up by tag in Start. Every UI path below is resolved with Transform.Find
    /// from objUIRoot, so a renamed node in the hierarchy makes that Find return null at the point
    /// of use.
    /// </summary>
    private GameObject objUIRoot;
    private GameObject objMainCamera;
    private GameObject obj2DCamera;
    private GameObject obj3DView;

    /// <summary>
    /// Taken from the main camera in Start. It requests the banner in setBannerAD and destroys it
    /// before leaving for the game scene.
    /// </summary>
    private GoogleAdsManager m_GoogleAdsManager;
    /// <summary>
    /// Set to either BannerAD_Kor or BannerAD_Eng in Start, before setBannerAD builds a UI path
    /// from it.
    /// </summary>
    private string m_strBannerADFolder = string.Empty;

    /// <summary>
    /// Model spawned for the just-cleared puzzle and the spawner it orbits. Both are set in
    /// check_ClearStage_Open and read each frame while a clear popup is visible; objCube is
    /// destroyed when that popup closes.
    /// </summary>
    private GameObject objCube;
    private Transform objCubeSpawner;
    /// <summary>
    /// Unlock wait in days, passed to addDays when a theme countdown starts.
    /// </summary>
    private readonly int SET_UNLOCK_TIME = 1;
    /// <summary>
    /// Price labels for the purchase buttons. The Korean one is written only in drawUnLockTime; the
    /// English one is also written in updateUI_Text_Language.
    /// </summary>
    private readonly string strTHEMA_PRICE = "1,100원";
    private readonly string strTHEMA_PRICE_Eng = "$0.99(USD)";
    /// <summary>
    /// Seconds between countdown refreshes in checkThemaUnLockTime. m_UpdateUnlockTime accumulates
    /// frame time toward this value.
    /// </summary>
    private readonly float UPDATE_UNLOCK_TIME = 5.0f;
    private float m_UpdateUnlockTime = 0.0f;

    /// <summary>
    /// Raised by setStage when it makes a bonus stage appear. Consumed by OnButtonClearWindowClose,
    /// which shows the bonus popup for m_nOpenBonusThemaNumber and then clears the flag.
    /// </summary>
    private bool m_isOpenBonusWindow = false;
    private int m_nOpenBonusThemaNumber = 0;

    /// <summary>
    /// One-shot gate for check_ClearStage_Open. Start sets it to true and the timer to zero; the
    /// first reveal, after 0.8 s, sets it to false, so the reveal runs at most once per scene load.
    /// </summary>
    private bool m_IsCheckClearView = true;
    private float m_fCheckClearView = 0f;

    /// <summary>
    /// Target of a direct stage purchase, all 1-based. Stored when a stage button is pressed and
    /// read when the confirm button is pressed.
    /// </summary>
    private int m_nBuyWorldNum;
    private int m_nBuyThemeNum;
    private int m_nBuyStageNum;

    /// <summary>
    /// Runs before Start, so theData is loaded before any UI is drawn from it.
    /// </summary>
    private void Awake()
    {
        theData.gsAppState = theDef.AppState.ThemeSelect;
        QualitySettings.vSyncCount = 0;  // VSync must be disabled
        // Unity only honours targetFrameRate when vSyncCount is 0, so the line above must come
        // first. At this rate the 1° per frame model spins below turn at about 30° per second.
        Application.targetFrameRate = 30;

        // When Init returns false, config and secured data are loaded separately, and each load
        // that returns false is followed by the matching save.
        if (!theData.Init())
        {
            Debug.LogWarning("theMain : init & load");
            if (theData.LoadConfig() == false)
                theData.SaveConfig();

            if (theData.SecLoadALL() == false)
                theData.SecSaveALL();
        }
    }

    // Use this for initialization
    private void Start()
    {
        // Both loads fill the source and clip fields through ref; Update and the clear reveal use
        // them afterward.
        Utility.SoundSystem.SoundDataLoad(this.gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_02");
        Utility.SoundSystem.SoundDataLoad(this.gameObject, ref m_EffSound_ClearView, ref EffSoundClip_ClearView, "Sound/Eff_ThemaSelect_PuzzleClear");

        // The tagged objects must exist in the scene. objMainCamera is needed right after to fetch
        // GoogleAdsManager.
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera = GameObject.FindWithTag("MainCamera");
        obj2DCamera = GameObject.FindWithTag("2D_CAMERA");
        obj3DView = GameObject.FindWithTag("3D_VIEW");

        m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();

        updateUI_Text_Language();

        // The folder must be chosen before setBannerAD runs, because that method builds a UI path
        // from it.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            m_strBannerADFolder = "BannerAD_Kor";
        else
            m_strBannerADFolder = "BannerAD_Eng";

        setBannerAD();

        // The three setThema calls draw every theme card of the current world: names, all-clear
        // badges and cube models.
        updateUIGold();
        setThemaNameALL(theData.m_stPuzzleForm.nCurWorld);
        setThemaAllClear(theData.m_stPuzzleForm.nCurWorld);
        setThemaModellingALL(theData.m_stPuzzleForm.nCurWorld);

        // When a stage was just cleared in the world being shown, this world's starting cursor
        // jumps to that theme, so the carousel opens on it. The cursor array is indexed by world -
        // 1 because worlds are 1-based.
        if (theData.m_stPuzzleForm.stClearInfo.isDraw && theData.m_stPuzzleForm.nCurWorld == theData.m_stPuzzleForm.stClearInfo.nWorld)
        {
            theData.m_stPuzzleForm.nStartCursor_themaNum[theData.m_stPuzzleForm.nCurWorld - 1] = theData.m_stPuzzleForm.stClearInfo.nThema;
        }

        // For a world above 1 and below DAILY_WORLD, a tracked unlock still pointing at theme 1 is
        // moved straight to OpenWait, so that theme shows the OPEN button instead of a countdown.
        // Start does not save this change.
        if (theData.m_stPuzzleForm.nCurWorld > 1 && theData.m_stPuzzleForm.nCurWorld < theDef.DAILY_WORLD && theData.m_stBuyPuzzleInfo.themaNum == 1)
        {
            theData.m_stBuyPuzzleInfo.lockSituation = theDef.ThemaLockSituation.OpenWait;
        }

        // Scrolls the carousel to the cursor theme and draws its stage grid. If that theme is the
        // tracked locked one, setStage may show its countdown at once.
        setThemeFirstSelection(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nStartCursor_themaNum[theData.m_stPuzzleForm.nCurWorld - 1]);
        // Starts the countdown for the tracked theme when its state is Close and enough stages are
        // cleared; see setThemaUnLockTime.
        setThemaUnLockTime();

        // Re-arms the delayed clear reveal for this scene load.
        m_IsCheckClearView = true;
        m_fCheckClearView = 0.0f;

        // The guide panel appears while the first-theme guide flag is false; nothing in this class
        // sets that flag.
        if (theData.m_GuideActive.isFirstThema == false)
        {
            objUIRoot.transform.Find("main UI/Panel_Guide").gameObject.SetActive(true);
        }

        Debug.LogWarning("themeSelect m_stBuyPuzzleInfo worldNum = " + theData.m_stBuyPuzzleInfo.worldNum + "  themeNum = " + theData.m_stBuyPuzzleInfo.themaNum);
    }

    /// <summary>
    /// Per-frame order: music, back key, zoom button visibility, delayed clear reveal, model spins,
    /// then the countdown check for the current world and theme.
    /// </summary>
    private void Update()
    {
        if (theData.gsIsOption_Sound_BG)
        {
            Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip);
        }

        // In Unity the escape key also reports the Android back button; either one opens the exit
        // confirmation window.
        if (Input.GetKeyDown(KeyCode.Escape))
            objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);

        processZoomButtonActive();
        check_ClearStage_Open();
        update_ClearModeling_Moving();
        update_GhachaModeling_Moving();
        // Passes the current theme, so the countdown only refreshes while the tracked theme is the
        // selected one; the method returns early otherwise.
        checkThemaUnLockTime(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema);
    }

    public void OnBGMStop()
    {
        Utility.SoundSystem.SoundStop(m_BGSound);
    }

    /// <summary>
    /// Records the chosen world, theme and stage for the game scene, stores the theme as this
    /// world's starting cursor, saves the cursor and switches scene. world must be 1-based because
    /// it indexes nStartCursor_themaNum at world - 1.
    /// </summary>
    public void nextScene(int world, int thema, int stage)
    {
        theData.m_stPuzzleForm.nCurWorld = world;
        theData.m_stPuzzleForm.nCurThema = thema;
        theData.m_stPuzzleForm.nCurStage = stage;

        // The banner is destroyed before the scene change only when ads are on and the live banner
        // is in use. These are the same two flags under which setBannerAD requests it.
        if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER)
        {
            m_GoogleAdsManager.OnDestroyBanner();
        }

        theData.m_stPuzzleForm.nStartCursor_themaNum[world - 1] = thema;
        theData.saveFirstCursor();

        Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame);
    }

    public void ContinueNextScene()
    {
        // Flags the game scene to resume the interrupted game instead of starting fresh.
        theData.m_ContinueData.isContinueStart = true;

        if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER)
        {
            m_GoogleAdsManager.OnDestroyBanner();
        }

        // Continue data with world 0 or the daily world leaves the cursor untouched. Otherwise the
        // cursor moves to the saved world and theme and is saved.
        if(theData.m_ContinueData.nCurWorld != 0 && theData.m_ContinueData.nCurWorld != theDef.DAILY_WORLD)
        {
            theData.m_stPuzzleForm.nStartCursor_worldNum = theData.m_ContinueData.nCurWorld;
            theData.m_stPuzzleForm.nStartCursor_themaNum[theData.m_ContinueData.nCurWorld - 1] = theData.m_ContinueData.nCurThema;
            theData.saveFirstCursor();
        }

        Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame);
    }

    public void NewGameStartNextScene()
    {
        // Starts the world, theme and stage already stored in nCurWorld, nCurThema and nCurStage,
        // without setting the continue flag.
        nextScene(theData.m_stPuzzleForm.nCurWorld, theData.m_stPuzzleForm.nCurThema, theData.m_stPuzzleForm.nCurStage);
    }

    private void updateUI_Text_Language()
    {
        // {0:D2} pads numbers to two digits, so i = 3 gives PuzzleStage03, which matches the node
        // names in the grid.
        string strBasePuzzleName = "{0:D2}";
        string strBaseThemaName = "{0:D2}";

        // Korean keeps the text authored in the scene; every other language gets the English
        // strings below.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
        }
        else
        {
            objUIRoot.transform.Find("main UI/Title/Anchor/Sprite/Label").GetComponent<UILabel>().text       = "Select Theme";

            objUIRoot.transform.Find("main UI/LowPanel/Btns/Shop/Animation/Btn-Bg/Label").GetComponent<UILabel>().text     = "SHOP";
            objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Enable/Animation/Btn-Bg/Label").GetComponent<UILabel>().text     = "Pluck Puzzles";
            objUIRoot.transform.Find("main UI/LowPanel/Btns/Buy-Puzzle/Disable/Btn-Bg/Label").GetComponent<UILabel>().text     = "Pluck Puzzles";

            objUIRoot.transform.Find("main UI/DailyQuestBtn/DailyQuestBtn/Animation/Label").GetComponent<UILabel>().text         = "[b]Quest";
            objUIRoot.transform.Find("main UI/RewardBtn/RewardBtn/Animation/Label").GetComponent<UILabel>().text   = "[b]Rewards";

            objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/Animation/Btn-Bg/Label").GetComponent<UILabel>().text    = "Theme Purchase";
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/HaveNoPuzzle/Label_Info").GetComponent<UILabel>().text                = "[b]**After the above time, the theme will open.**";
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/HaveNoPuzzle/Label").GetComponent<UILabel>().text                = "[b]* When you make a purchase, the theme and 10 puzzles will be open for play.";

            objUIRoot.transform.Find("main UI/PuzzleOpenBtn/ThemaOpenBtn/Animation/Btn-Bg/Unlock-Box/Label").GetComponent<UILabel>().text       = "Click the ''OPEN'' button to open the theme.";
            objUIRoot.transform.Find("main UI/PuzzleOpenBtn/ThemaOpenBtn/Animation/Btn-Bg/Label").GetComponent<UILabel>().text       = "OPEN";
            objUIRoot.transform.Find("main UI/PuzzleOpenBtn/BuyTheamBtn/Animation/Btn-Bg/Unlock-Box/Label").GetComponent<UILabel>().text       = "Theme + 10 Puzzles Open";
            objUIRoot.transform.Find("main UI/PuzzleOpenBtn/BuyTheamBtn/Animation/Btn-Bg/Label_Price").GetComponent<UILabel>().text       = strTHEMA_PRICE_Eng;
            objUIRoot.transform.Find("main UI/PuzzleOpenBtn/BuyTheamBtn/Animation/Btn-Bg/Label").GetComponent<UILabel>().text       = "Purchase";

            objUIRoot.transform.Find("main UI/PuzzleNotDev/OpenExpected/Label").GetComponent<UILabel>().text                           = "Update scheduled";

            objUIRoot.transform.Find("main UI/PuzzleGachaResultBtn/BuyBtn/Btn-Bg/Unlock-Box/Label").GetComponent<UILabel>().text      = "[b]Stage has been added to the theme.";
            objUIRoot.transform.Find("main UI/PuzzleGachaResultBtn/BuyBtn/Btn-Bg/Info").GetComponent<UILabel>().text      = "Touch the screen.";

            objUIRoot.transform.Find("main UI/PuzzleBonusStageBtn/BuyBtn/Btn-Bg/Unlock-Box/Label").GetComponent<UILabel>().text      = "[b]A [FF8500]Bonus Stage[-] has been added to the theme.";
            objUIRoot.transform.Find("main UI/PuzzleBonusStageBtn/BuyBtn/Btn-Bg/Info").GetComponent<UILabel>().text      = "Touch the screen.";

            objUIRoot.transform.Find("main UI/ContinueWindowQ/Sprite/Sprite/Label01").GetComponent<UILabel>().text                    = "Continue data exists.";
            objUIRoot.transform.Find("main UI/ContinueWindowQ/Sprite/Sprite/Label02").GetComponent<UILabel>().text                    = "Do you want to continue from the game interruption?";
            objUIRoot.transform.Find("main UI/ContinueWindowQ/Sprite/ContinueBtn/Animation/Sprite/Label").GetComponent<UILabel>().text       = "Continue";
            objUIRoot.transform.Find("main UI/ContinueWindowQ/Sprite/NewGameBtn/Animation/Sprite/Label").GetComponent<UILabel>().text       = "New Game";

            // Stages 1 to 10 share one layout under PuzzleBtn. Stage 11, the bonus slot, has
            // Enable directly under it and is set separately after the loop.
            for(int i=1;i<11;i++)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i) + "/PuzzleBtn/Enable/Sprite/Label").GetComponent<UILabel>().text                    = "Playable";
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i) + "/Disable/Sprite/Label").GetComponent<UILabel>().text              = "Impossible";
            }
            objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11/Enable/Sprite/Label").GetComponent<UILabel>().text            = "Playable";

            // Relabels the all-clear badge on the ten theme cards, Thema01 to Thema10.
            for (int i = 1; i < 11; i++)
            {
                objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema" + string.Format(strBaseThemaName, i) + "/Thema-Bg-Enable/AllClear/Label").GetComponent<UILabel>().text              = "Theme Completion";
            }

            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn/Animation/ZoomIn/Label").GetComponent<UILabel>().text                   = "[b]Zoom In";
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn/Animation/ZoomOut/Label").GetComponent<UILabel>().text              = "[b]Zoom Out";

            objUIRoot.transform.Find("main UI/BuyStageWindow/Sprite/Sprite/Sprite/Label").GetComponent<UILabel>().text               = "Impossible";
            objUIRoot.transform.Find("main UI/BuyStageWindow/Sprite/Sprite/Label_Info").GetComponent<UILabel>().text               = "Would you like to purchase the stage you selected?";
            objUIRoot.transform.Find("main UI/BuyStageWindow/Sprite/CancleBtn/Animation/Sprite/Label").GetComponent<UILabel>().text              = "[b]Cancel";
            objUIRoot.transform.Find("main UI/BuyStageWindow/Sprite/ConfirmBtn/Animation/Sprite/Label").GetComponent<UILabel>().text              = "[b]Purchase";

            objUIRoot.transform.Find("main UI/BuyStageResult/Sprite/Sprite/Sprite/Label").GetComponent<UILabel>().text               = "Playable";
            objUIRoot.transform.Find("main UI/BuyStageResult/Sprite/Sprite/Label_Info").GetComponent<UILabel>().text               = "The stage you purchased is now open.";
            objUIRoot.transform.Find("main UI/BuyStageResult/Sprite/OkBtn/Animation/Sprite/Label").GetComponent<UILabel>().text               = "[b]Ok";

            objUIRoot.transform.Find("main UI/Gacha/Gacha_Step2/Animation/Machine/Ready_Ment").GetComponent<UILabel>().text = "[b]Please press the lever.";
        }
    }

    public void updateUIGold()
    {
        // Redrawn after each gold change made on this screen, such as a direct stage purchase.
        objUIRoot.transform.Find("main UI/LowPanel/Btns/GoldBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsGold, 3);
    }

    public void setThemeFirstSelection(int world, int themaNum)
    {
        string strBase = "Thema{0:D2}";
        // Marks the card as the toggle that starts selected, then scrolls the panel so the card
        // sits at the view's left. The x position moves by -(themaNum - 1) cells and clipOffset x
        // moves by the same amount the other way, keeping the clip area over the moved content.
        // With a cell width of 400 and theme 3, x becomes -800 and the offset 800.
        objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBase, themaNum)).GetComponent<UIToggle>().startsActive = true;
        float panelWidth = objUIRoot.transform.Find("main UI/Panel-Thema/Grid").GetComponent<UIGrid>().cellWidth;
        objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition = new Vector3(-((themaNum - 1) * panelWidth), 391.0f, 406.0f);
        objUIRoot.transform.Find("main UI/Panel-Thema").GetComponent<UIPanel>().clipOffset = new Vector2((themaNum - 1) * panelWidth, 88.4f);
        // The stage grid below the carousel is drawn for the same theme.
        setStage(world, themaNum);
    }

    public void setThemaNameALL(int world)
    {
        string strBaseThemaName = "Thema{0:D2}";

        Debug.LogWarning("theme name = " + world);

        // Loops over world 1's theme count but indexes world - 1, so every world is expected to
        // hold the same number of themes. Open themes get their localized name and closed ones
        // show ???.
        for (int i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++)
        {
            if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isOpen)
            {
                objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, i + 1) + "/Thema-Bg-Enable/Label").GetComponent<UILabel>().text
                    = Utility.CreateFileName.getThemaName(world, i + 1, theData.gsOption_Language == theDef.LanguageType.Korean ? true : false);
            }
            else
            {
                objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, i + 1) + "/Thema-Bg-Enable/Label").GetComponent<UILabel>().text
                = "???";
            }
        }
    }

    public void setThemaAllClear(int world)
    {
        string strBaseThemaName = "Thema{0:D2}";

        for (int i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++)
        {
            // A theme counts as all-cleared exactly when stage index 10, the eleventh (bonus)
            // slot, is cleared. The flag is written back into theData each time the cards are
            // drawn and then drives the badge.
            theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isAllClear = theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].stStage[10].isClear;
            bool isActive = theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isAllClear;
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, i + 1) + "/Thema-Bg-Enable/AllClear").gameObject.SetActive(isActive);
        }
    }

    public void setThemaModellingALL(int world)
    {
        string strBaseThemaName = "Thema{0:D2}";
        string strBaseModellingName = "{0:D2}";

        for (int i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++)
        {
            // Each card's cube map has one child per stage, named 01, 02 and so on. A child is
            // visible only when its stage is cleared, so the model builds up as stages are
            // completed.
            for (int j = 0; j < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length; j++)
            {
                objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, i + 1) + "/Animation/CubeMap/" + string.Format(strBaseModellingName, j + 1)).gameObject.SetActive(theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].stStage[j].isClear ? true : false);
            }
        }

        // Basecube is shown for open themes and Cube for closed ones, so exactly one of the two is
        // active per card.
        for (int i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++)
        {
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, i + 1) + "/Animation/CubeMap/Basecube").gameObject.SetActive(theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isOpen ? true : false);
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, i + 1) + "/Animation/CubeMap/Cube").gameObject.SetActive(theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isOpen ? false : true);
        }

        // World 2 theme 1 has extra pieces 05 to 10 under Basecube. These stay visible while the
        // matching stage is not cleared, the inverse of the rule above; piece 05 follows stage
        // index 4.
        if (world == 2)
        {
            for (int i = 5; i < 11; i++)
            {
                objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema01/Animation/CubeMap/Basecube/" + string.Format(strBaseModellingName, i)).gameObject.SetActive(theData.m_stPuzzleForm.stWorld[1].stThema[0].stStage[i - 1].isClear ? false : true);
            }
        }
    }

    public void setThemaModelling(int world, int thema)
    {
        string strBaseThemaName = "Thema{0:D2}";

        // Single-card version of the Basecube/Cube swap, used after one theme opens so the other
        // cards need no redraw; thema is 1-based.
        objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, thema) + "/Animation/CubeMap/Basecube").gameObject.SetActive(theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].isOpen ? true : false);
        objUIRoot.transform.Find("main UI/Panel-Thema/Grid/" + string.Format(strBaseThemaName, thema) + "/Animation/CubeMap/Cube").gameObject.SetActive(theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].isOpen ? false : true);
    }

    public void setActive_PanelTheme(int themaNum)
    {
        string strFormat = "{0:D2}";

        // Hides all ten cards, then shows only the given theme and its neighbours. Theme 1 shows
        // cards 1 and 2, theme 5 shows 4, 5 and 6, and theme 10 shows 9 and 10.
        for(int i=1;i<11;i++)
        {
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema" + string.Format(strFormat, i)).gameObject.SetActive(false);
        }

        if(themaNum-1 > 0)
        {
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema" + string.Format(strFormat, themaNum-1)).gameObject.SetActive(true);
        }

        objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema" + string.Format(strFormat, themaNum)).gameObject.SetActive(true);

        if(themaNum+1 < 11)
        {
            objUIRoot.transform.Find("main UI/Panel-Thema/Grid/Thema" + string.Format(strFormat, themaNum + 1)).gameObject.SetActive(true);
        }
    }

    public void setStage(int world, int themaNum)
    {
        int i = 0;
        bool possibleBonus = true;
        string strBasePuzzleName = "{0:D2}";
        // All five possible bottom views are hidden first, so one branch below decides what shows:
        // the stage grid, the not-developed notice, or a lock, countdown or open view.
        objUIRoot.transform.Find("main UI/Panel-Puzzles").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/PuzzleLock").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/PuzzleNotDev").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/PuzzleBuyBtn").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/PuzzleOpenBtn").gameObject.SetActive(false);

        if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].isOpen)
        {
            objUIRoot.transform.Find("main UI/Panel-Puzzles").gameObject.SetActive(true);

            // Length - 1 leaves out the last stage, the bonus slot, which has its own node
            // PuzzleStage11.
            for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; i++)
            {
                // Cleared shows the Open face and existing-but-uncleared shows Enable. A stage
                // that does not exist yet hides the button and shows Disable.
                if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[i].isClear)
                {
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn").gameObject.SetActive(true);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Open").gameObject.SetActive(true);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Enable").gameObject.SetActive(false);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/Disable").gameObject.SetActive(false);
                }
                else if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[i].isExist)
                {
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn").gameObject.SetActive(true);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Open").gameObject.SetActive(false);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Enable").gameObject.SetActive(true);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/Disable").gameObject.SetActive(false);
                }
                else
                {
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn").gameObject.SetActive(false);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Open").gameObject.SetActive(false);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Enable").gameObject.SetActive(false);
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/Disable").gameObject.SetActive(true);
                }
            }

            // While the bonus slot does not exist, it is created as soon as every regular stage is
            // cleared; the first uncleared stage stops the scan.
            if (!theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1].isExist)
            {
                for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; i++)
                {
                    if (!theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[i].isClear)
                    {
                        possibleBonus = false;
                        break;
                    }
                }

                if (possibleBonus)
                {
                    // This changes theData while drawing, so just viewing a fully cleared theme
                    // adds its bonus stage. The announcement popup waits until
                    // OnButtonClearWindowClose.
                    theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1].isExist = true;

                    m_isOpenBonusWindow = true;
                    m_nOpenBonusThemaNumber = themaNum;
                }
            }

            // The bonus slot uses the same cleared and existing states, but a missing bonus hides
            // its node entirely instead of showing Disable.
            if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1].isClear)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11").gameObject.SetActive(true);
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11/Open").gameObject.SetActive(true);
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11/Enable").gameObject.SetActive(false);
            }
            else if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1].isExist)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11").gameObject.SetActive(true);
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11/Open").gameObject.SetActive(false);
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11/Enable").gameObject.SetActive(true);
            }
            else
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11").gameObject.SetActive(false);
            }

            // Cleared stages get a sprite and label named after the puzzle, built from world,
            // theme and the 1-based stage number.
            for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; i++)
            {
                if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[i].isClear)
                {
                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Open/Cube/PuzzleBox").GetComponent<UISprite>().spriteName =
                        Utility.CreateFileName.getCreateBlockDataFileName(world, themaNum, i + 1);

                    objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1) + "/PuzzleBtn/Open/Sprite/Label").GetComponent<UILabel>().text =
                        Utility.CreateFileName.getCubeName(world, themaNum, i + 1, theData.gsOption_Language == theDef.LanguageType.Korean ? true : false);
                }
            }

            if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1].isClear)
            {
                // The bonus slot is addressed by Length, which is its 1-based stage number.
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11/Open/Cube/PuzzleBox").GetComponent<UISprite>().spriteName =
                    Utility.CreateFileName.getCreateBlockDataFileName(world, themaNum, theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length/*11*/);

                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11/Open/Sprite/Label").GetComponent<UILabel>().text =
                    Utility.CreateFileName.getCubeName(world, themaNum, theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length/*11*/, theData.gsOption_Language == theDef.LanguageType.Korean ? true : false);
            }

            for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; i++)
            {
                // Re-enabling and rewinding each TweenScale replays the pop-in animation on every
                // redraw; the bonus node animates only when it exists.
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1)).GetComponent<TweenScale>().enabled = true;
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage" + string.Format(strBasePuzzleName, i + 1)).GetComponent<TweenScale>().ResetToBeginning();
            }

            if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1].isExist)
            {
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11").GetComponent<TweenScale>().enabled = true;
                objUIRoot.transform.Find("main UI/Panel-Puzzles/Grid/PuzzleStage11").GetComponent<TweenScale>().ResetToBeginning();
            }
        }
        else if(theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].isNotDev)
        {
            // A theme flagged as not developed shows the update-scheduled notice and nothing else.
            objUIRoot.transform.Find("main UI/PuzzleNotDev").gameObject.SetActive(true);

            objUIRoot.transform.Find("main UI/PuzzleNotDev").GetComponent<TweenScale>().enabled = true;
            objUIRoot.transform.Find("main UI/PuzzleNotDev").GetComponent<TweenScale>().ResetToBeginning();
        }
        else
        {
            // Locked theme: only the theme tracked in m_stBuyPuzzleInfo can show a countdown or an
            // OPEN button. Any other locked theme shows its clear requirement.
            if(world == theData.m_stBuyPuzzleInfo.worldNum && themaNum == theData.m_stBuyPuzzleInfo.themaNum)
            {
                if(theData.m_stBuyPuzzleInfo.lockSituation == theDef.ThemaLockSituation.Ing)
                {
                    Debug.LogWarning("theDef.ThemaLockSituation.Ing");
                    // With isInit true the five-second throttle is skipped. The buy view and
                    // remaining time appear at once, or the view switches straight to OPEN if the
                    // limit has passed.
                    checkThemaUnLockTime(world, themaNum, true);
                }
                else if (theData.m_stBuyPuzzleInfo.lockSituation == theDef.ThemaLockSituation.OpenWait)
                {
                    Debug.LogWarning("theDef.ThemaLockSituation.OpenWait");

                    // The wait is over, so the OPEN button is shown and animated in.
                    objUIRoot.transform.Find("main UI/PuzzleOpenBtn").gameObject.SetActive(true);
                    objUIRoot.transform.Find("main UI/PuzzleOpenBtn").GetComponent<TweenScale>().enabled = true;
                    objUIRoot.transform.Find("main UI/PuzzleOpenBtn").GetComponent<TweenScale>().ResetToBeginning();
                }
                else
                {
                    Debug.LogWarning("theDef.ThemaLockSituation.Close");
                    // Close state: the tracked theme has not met its clear requirement yet, so the
                    // requirement is shown.
                    openPuzzleLockWindow(world, themaNum);
                }

            }
            else
            {
                Debug.LogWarning("theDef.ThemaLockSituation.Close 2");
                openPuzzleLockWindow(world, themaNum);
            }
        }
    }
    #region UnLockFunc
    public void checkThemaUnLockTime(int world, int themaNum, bool isInit = false)
    {
        // Refreshes the countdown for the tracked theme only. Any other world or theme, or any
        // state other than Ing, returns at once.
        if (world != theData.m_stBuyPuzzleInfo.worldNum)
            return;

        if (themaNum != theData.m_stBuyPuzzleInfo.themaNum)
            return;

        if (theData.m_stBuyPuzzleInfo.lockSituation != theDef.ThemaLockSituation.Ing)
            return;

        // Per-frame calls accumulate delta time and work only every UPDATE_UNLOCK_TIME seconds,
        // about every 150 frames at 30 fps.
        if (isInit == false)
        {
            m_UpdateUnlockTime += Time.deltaTime;
            if (m_UpdateUnlockTime < UPDATE_UNLOCK_TIME) return;
        }

        // The accumulator resets on every pass that reaches this point, including init passes.
        m_UpdateUnlockTime = 0.0f;

        // When compareTime of now against limitTime returns 1, the countdown is over. The state
        // moves to OpenWait, the buy view is swapped for the OPEN button and isBuy is cleared;
        // nothing is saved here.
        if (Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), theData.m_stBuyPuzzleInfo.limitTime) == 1)
        {
            theData.m_stBuyPuzzleInfo.lockSituation = theDef.ThemaLockSituation.OpenWait;
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/PuzzleOpenBtn").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleOpenBtn").GetComponent<TweenScale>().enabled = true;
            objUIRoot.transform.Find("main UI/PuzzleOpenBtn").GetComponent<TweenScale>().ResetToBeginning();

            theData.m_stBuyPuzzleInfo.isBuy = false;
            return;
        }

        // Only the init pass from setStage activates and animates the buy view; periodic passes
        // only rewrite the time label.
        if (isInit == true)
        {
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn").GetComponent<TweenScale>().enabled = true;
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn").GetComponent<TweenScale>().ResetToBeginning();
        }
        // Remaining time is limitTime minus now, drawn by drawUnLockTime.
        drawUnLockTime(Utility.SystemDateTime.getMinusTime_TimeSpan(theData.m_stBuyPuzzleInfo.limitTime, Utility.SystemDateTime.getNowTime()));
    }

    public void drawUnLockTime(System.TimeSpan drawTime, bool isInit = false)
    {
        // Korean unit strings are the default and are replaced by the English ones only when the
        // language is English.
        string strPuzzleUT1 = "{0:D2}일";
        string strPuzzleUT2 = " {0:D2}시간";
        string strPuzzleUT3 = " {0:D2}분 남음";

        string strPuzzleUT1_Eng = "{0:D2}day";
        string strPuzzleUT2_Eng = " {0:D2}hour";
        string strPuzzleUT3_Eng = " {0:D2}min remain";
        string strPuzzleUnLockTime = string.Empty;

        if(theData.gsOption_Language == theDef.LanguageType.English)
        {
            strPuzzleUT1 = strPuzzleUT1_Eng;
            strPuzzleUT2 = strPuzzleUT2_Eng;
            strPuzzleUT3 = strPuzzleUT3_Eng;
        }

        // The largest non-zero unit decides the layout. With days the text has days, hours and
        // minutes; otherwise it starts at hours, or at minutes. With 1 day, 3 hours and 5 minutes
        // left, the English text is 01day 03hour 05min remain.
        if (drawTime.Days > 0)
        {
            strPuzzleUnLockTime = string.Format(strPuzzleUT1, drawTime.Days);
            strPuzzleUnLockTime += string.Format(strPuzzleUT2, drawTime.Hours);
            strPuzzleUnLockTime += string.Format(strPuzzleUT3, drawTime.Minutes);
        }
        else if (drawTime.Hours > 0)
        {
            strPuzzleUnLockTime = string.Format(strPuzzleUT2, drawTime.Hours.ToString());
            strPuzzleUnLockTime += string.Format(strPuzzleUT3, drawTime.Minutes.ToString());
        }
        else
        {
            strPuzzleUnLockTime = string.Format(strPuzzleUT3, drawTime.Minutes.ToString());
        }

        // The label and price follow the language, with Korean tested here.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/HaveNoPuzzle/Unlock-Box/Label").GetComponent<UILabel>().text = "잠금해제까지";
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/Animation/Btn-Bg/BG/Label_Price").GetComponent<UILabel>().text = strTHEMA_PRICE;
        }
        else
        {
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/HaveNoPuzzle/Unlock-Box/Label").GetComponent<UILabel>().text = "Unlock";
            objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/Animation/Btn-Bg/BG/Label_Price").GetComponent<UILabel>().text = strTHEMA_PRICE_Eng;
        }

        objUIRoot.transform.Find("main UI/PuzzleBuyBtn/BuyBtn/HaveNoPuzzle/Unlock-Box/LabelTime").GetComponent<UILabel>().text = strPuzzleUnLockTime;
    }

    public void setThemaUnLockTime()
    {
        Debug.LogWarning("theData.m_stBuyPuzzleInfo.lockSituation = " + theData.m_stBuyPuzzleInfo.lockSituation);
        // Acts only while the tracked theme is Close; an Ing or OpenWait theme keeps its current
        // state.
        if (theData.m_stBuyPuzzleInfo.lockSituation != theDef.ThemaLockSituation.Close)
            return;

        int world = theData.m_stBuyPuzzleInfo.worldNum;
        int thema = theData.m_stBuyPuzzleInfo.themaNum;
        int curCount = 0;
        // Base number of themes reachable by clearing stages: 6 in world 1 and 2 in other worlds.
        int openCount = world == 1 ? 6 : 2;
        // A not-developed theme never starts a countdown.
        if(theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].isNotDev)
        {
            return;
        }

        // Counts cleared regular stages in open themes of that world; bonus stages do not count.
        curCount = check_ClearStageCount(world);

        // World 1 needs 40 clears before any countdown, then reaches one more theme per 10 further
        // clears; other worlds need 5, then use the same step. For example, 57 clears in world 1
        // give 6 + 17 / 10 = 7, so theme 7 can start; 25 clears in world 2 give 2 + 20 / 10 = 4.
        if (world == 1)
        {
            if (curCount < 40) { return; }

            curCount -= 40;
            openCount += curCount / 10;
        }
        else
        {
            if (curCount < 5) { return; }

            curCount -= 5;
            openCount += curCount / 10;
        }

        // If the tracked theme is within reach, limitTime is set and the state becomes Ing.
        // Otherwise the method returns without saving.
        if (openCount >= thema)
        {
            // The cheat flag replaces the SET_UNLOCK_TIME day wait with 10 minutes.
            if (theDef.CHEAT_THEMA_UNLOCKTIME)
            {
                theData.m_stBuyPuzzleInfo.limitTime = Utility.SystemDateTime.addMinutes(Utility.SystemDateTime.getNowTime(), 10);
            }
            else
            {
                theData.m_stBuyPuzzleInfo.limitTime = Utility.SystemDateTime.addDays(Utility.SystemDateTime.getNowTime(), SET_UNLOCK_TIME);
            }
            theData.m_stBuyPuzzleInfo.lockSituation = theDef.ThemaLockSituation.Ing;
        }
        else
        {
            return;
        }

        // Only a countdown that has just started is saved.
        theData.saveBuyPuzzleInfo();

        Debug.LogWarning("limit time = " + theData.m_stBuyPuzzleInfo.limitTime);
        Debug.LogWarning("world = " + theData.m_stBuyPuzzleInfo.worldNum + "  thema = " + theData.m_stBuyPuzzleInfo.themaNum);
    }

    /// <summary>
    /// Moves (world, thema) to the next theme, with 10 themes per world. Example: (1,9) → serial
    /// 9, +1 = 10 → (1,10). (1,10) → 11 → (2,1).
    /// </summary>
    private void setIncreaseOpenThemaNumber(ref int world, ref int thema)
    {
        int themaSerial = ((world - 1) * 10) + thema;

        // A multiple of 10 needs its own branch because % 10 gives 0 there, while themes run from
        // 1 to 10.
        if ((themaSerial + 1) % 10 == 0)
        {
            world = (themaSerial + 1) / 10;
            thema = 10;
        }
        else
        {
            world = (themaSerial + 1) / 10 + 1;
            thema = (themaSerial + 1) % 10;
        }
    }

    /// <summary>
    /// Opens a theme after its wait or a purchase. isBuy true makes all ten regular stages exist at
    /// once; false opens the theme with none existing. Then the UI is redrawn, the gacha list is
    /// rebuilt, tracking moves to the next theme and both saves run.
    /// </summary>
    public void openThemaTime(bool isBuy, int world, int themaNum)
    {
        // Set to Close first so that setThemaUnLockTime, called below for the next theme, passes
        // its state guard.
        theData.m_stBuyPuzzleInfo.lockSituation = theDef.ThemaLockSituation.Close;
        objUIRoot.transform.Find("main UI/PuzzleOpenBtn").gameObject.SetActive(false);

        int i = 0;

        theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].isOpen = true;
        if (isBuy)
        {
            for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; i++)
            {
                theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[i].isExist = true;
            }

            // After a purchase, the exist count across all worlds is passed to the gacha manager's
            // trophy check.
            int count = check_ExistStageCount();
            objMainCamera.GetComponent<sGachaManager>().checkGoogleTropy_GaCha(count);
        }
        else
        {
            for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; i++)
            {
                theData.m_stPuzzleForm.stWorld[world - 1].stThema[themaNum - 1].stStage[i].isExist = false;
            }
        }

        theData.m_stBuyPuzzleInfo.isBuy = false;

        setThemaNameALL(world);
        setThemaModelling(world, themaNum);
        setStage(world, themaNum);

        // The gacha manager rebuilds its list and is flagged to refresh its button once the theme
        // is open.
        objMainCamera.GetComponent<sGachaManager>().createGachaList();
        objMainCamera.GetComponent<sGachaManager>().gsIsGachaButtonUpdate = true;

        //다음 퍼즐테마를 구한다
        setIncreaseOpenThemaNumber(ref theData.m_stBuyPuzzleInfo.worldNum, ref theData.m_stBuyPuzzleInfo.themaNum);
        // Must follow the increment above, because setThemaUnLockTime reads worldNum and themaNum.
        // With enough clears already, the next theme's countdown starts right away.
        setThemaUnLockTime();

        theData.saveStageInfoData();
        theData.saveBuyPuzzleInfo();
    }


    #endregion

    public void process_Stage_Exist(int world, int thema, int stage)
    {
        // Marks one stage as existing, with world, theme and stage all 1-based.
        theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].stStage[stage - 1].isExist = true;

        // In world 1, themes 4 and 5 open as soon as any of their stages exists, not through the
        // clear-count countdown; this matches the pluck-puzzles hint in openPuzzleLockWindow. The
        // theme cards are then redrawn for the current world.
        if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].isOpen == false && world == 1)
        {
            if (thema == 4 || thema == 5)
            {
                Debug.LogWarning("in reset");
                theData.m_stPuzzleForm.stWorld[world - 1].stThema[thema - 1].isOpen = true;

                setThemaNameALL(theData.m_stPuzzleForm.nCurWorld);
                setThemaModellingALL(theData.m_stPuzzleForm.nCurWorld);
            }
        }

        // The stage grid is only redrawn when the stage belongs to the world and theme on screen.
        if (world == theData.m_stPuzzleForm.nCurWorld && thema == theData.m_stPuzzleForm.nCurThema)
        {
            setStage(world, thema);
        }
    }

    public void check_ClearStage_Open()
    {
        // Runs only when a clear record is pending, and only once per scene load through
        // m_IsCheckClearView.
        if (!theData.m_stPuzzleForm.stClearInfo.isDraw) return;

        if (!m_IsCheckClearView) return;

        m_fCheckClearView += Time.deltaTime;

        // Waits 0.8 s of accumulated frame time after Start, so the reveal appears shortly after
        // the screen opens.
        if (m_fCheckClearView < 0.8f) return;

        m_IsCheckClearView = false;


        int world = theData.m_stPuzzleForm.stClearInfo.nWorld;
        int thema = theData.m_stPuzzleForm.stClearInfo.nThema;
        int stage = theData.m_stPuzzleForm.stClearInfo.nStage;

        // The Korean and English popups are separate nodes. update_ClearModeling_Moving and
        // OnButtonClearWindowClose treat either one as the open popup.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>().text =
                Utility.CreateFileName.getThemaName(world, thema, true);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Stage").GetComponent<UILabel>().text =
                Utility.CreateFileName.getCubeName(world, thema, stage, true);
        }
        else
        {
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>().text =
                Utility.CreateFileName.getThemaName(world, thema, false);
            objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Stage").GetComponent<UILabel>().text =
                Utility.CreateFileName.getCubeName(world, thema, stage, false);
        }

        string fileName = Utility.CreateFileName.getCreateBlockDataFileName(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, theData.m_stPuzzleForm.stClearInfo.nStage);
        int puzzleSize = Utility.CreateFileName.getCubeSize(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, theData.m_stPuzzleForm.stClearInfo.nStage);

        // The spawner must be chosen before the model is created, because createCubeFbx receives
        // it. Its size brackets match setMainCameraSize.
        setModelingSpawner(puzzleSize);
        GameObject tempView = GameObject.FindWithTag("3D_VIEW");
        objCube = CubeManager.createCubeFbx(theData.m_stPuzzleForm.stClearInfo.nWorld, theData.m_stPuzzleForm.stClearInfo.nThema, fileName, objCubeSpawner, tempView);
        // The model grows from 0 to 960 on each axis over 0.3 s, once, with no delay.
        objCube.AddComponent<TweenScale>();
        objCube.GetComponent<TweenScale>().from = new Vector3(0f, 0f, 0f);
        objCube.GetComponent<TweenScale>().to = new Vector3(960f, 960f, 960f);
        objCube.GetComponent<TweenScale>().style = UITweener.Style.Once;
        objCube.GetComponent<TweenScale>().duration = 0.3f;
        objCube.GetComponent<TweenScale>().delay = 0f;

        setMainCameraSize(puzzleSize);
        if(theData.gsIsOption_Sound_Effect)
        {
            Utility.SoundSystem.SoundPlayEffect(m_EffSound_ClearView, EffSoundClip_ClearView);
        }

        // The clear record is reset through theData once the reveal has been built.
        theData.initClearStageInfo();
    }

    private void update_ClearModeling_Moving()
    {
        // Spins the revealed model only while a clear popup is visible. It turns 1° per frame
        // around the spawner, about 30° per second at the 30 fps target, so one turn takes about
        // 12 s. objCube must exist whenever either popup is active.
        if (objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.activeInHierarchy == false && objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.activeInHierarchy == false)
            return;

        objCube.transform.RotateAround(objCubeSpawner.position, Vector3.down, 1.0f);
    }

    private void update_GhachaModeling_Moving()
    {
        // CubeQ, the model shown with the bonus popup, spins about its own position at the same 1°
        // per frame while active.
        if (obj3DView.transform.Find("CubeQ").gameObject.activeInHierarchy == false)
            return;

        obj3DView.transform.Find("CubeQ").gameObject.transform.RotateAround(obj3DView.transform.Find("CubeQ").gameObject.transform.position, Vector3.down, 1.0f);
    }

    public void setMainCameraSize(int puzzleSize)
    {
        // Bigger puzzles get a larger orthographic size so more of the scene fits. Up to 5 gives
        // 0.2, up to 10 gives 0.3, up to 15 gives 0.4 and anything larger gives 0.5; a size of 12
        // gives 0.4.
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
        else
        {
            objMainCamera.transform.GetComponent<Camera>().orthographicSize = 0.5f;
        }
    }

    private void setModelingSpawner(int puzzleSize)
    {
        // Uses the same brackets as setMainCameraSize, so a size of 12 picks CUBE_SPAWNER_15.
        // Changing a bracket in one method but not the other pairs a spawner with the wrong camera
        // size.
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

    public void Zoom(bool isIn)
    {
        // Zoom in moves the 2D camera and the theme panel 20000 units left together and shrinks
        // the camera size to 0.53; zoom out undoes both. Because the panel's x shifts from its
        // current value, calls must alternate: two zoom-ins in a row would shift it twice.
        float savePosX = 0f;
        if (isIn)
        {
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localPosition = new Vector3(-20250f, -550f, 0.0f);
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

            obj2DCamera.transform.localPosition = new Vector3(-20000f, 0.0f, -10.0f);
            obj2DCamera.GetComponent<Camera>().orthographicSize = 0.53f;

            savePosX = objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition.x;
            savePosX -= 20000f;
            // The panel keeps its scroll offset in x but takes the zoomed-in y. Zoom out restores
            // y to 391, the value setThemeFirstSelection uses.
            objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition = new Vector3(savePosX, -168.7f, 406f);
        }
        else
        {
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localPosition = new Vector3(-474f, -189f, 0.0f);
            objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").transform.localScale = new Vector3(1f, 1f, 1f);
            obj2DCamera.transform.localPosition = new Vector3(0f, 0f, -10.0f);
            obj2DCamera.GetComponent<Camera>().orthographicSize = 1.0f;

            savePosX = objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition.x;
            savePosX += 20000f;
            objUIRoot.transform.Find("main UI/Panel-Thema").transform.localPosition = new Vector3(savePosX, 391f, 406f);
        }
    }

    private void processZoomButtonActive()
    {
        // SpringPanel is enabled while the theme panel springs to a position, so the zoom button
        // hides during that motion and returns once it stops. The activeInHierarchy checks avoid
        // calling SetActive every frame.
        if (objUIRoot.transform.Find("main UI/Panel-Thema").GetComponent<SpringPanel>().enabled)
        {
            if (objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").gameObject.activeInHierarchy)
                objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").gameObject.SetActive(false);
        }
        else
        {
            if (objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").gameObject.activeInHierarchy == false)
                objUIRoot.transform.Find("main UI/Title/Anchor/ZoomBtn").gameObject.SetActive(true);
        }
    }

    public bool check_BonusStage_Open(int world)
    {
        int i = 0, j = 0;
        // Finds the first open theme whose bonus stage does not exist yet and whose ten regular
        // stages are all cleared. It stores that theme's 1-based number and returns true; with
        // none found the number stays -1 and it returns false. Unlike setStage, it does not create
        // the bonus stage.
        m_nOpenBonusThemaNumber = -1;

        for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++)
        {
            if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isOpen && theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].stStage[10].isExist == false)
            {
                for (j = 0; j < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; j++)
                {
                    // Indexes 10 and 9 are fixed, so this agrees with setStage only while each
                    // theme has 11 stages. The first uncleared stage ends the scan for that theme.
                    if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].stStage[j].isClear == false) break;

                    //보너스 스테이지 체크(마지막 10개)
                    if (j == 9)
                    {
                        m_nOpenBonusThemaNumber = i + 1;
                        return true;
                    }
                }
            }
        }

        return false;
    }

    private void openPuzzleLockWindow(int world, int thema)
    {
        string strMsgKor = "퍼즐 {0:D1} 클리어";
        string strMsgEng = "Puzzle {0:D1} Clear";
        string strMsgBase = "( {0:D1} / {1:D1} )";

        int clearCount = 0;
        int openCount = world == 1 ? 6 : 2;
        int minusCount = 0;
        int conditionCount = 0;
        // Shows the lock view for a theme that cannot open yet, with its clear requirement.
        objUIRoot.transform.Find("main UI/PuzzleLock").gameObject.SetActive(true);
        objUIRoot.transform.Find("main UI/PuzzleLock").GetComponent<TweenScale>().enabled = true;
        objUIRoot.transform.Find("main UI/PuzzleLock").GetComponent<TweenScale>().ResetToBeginning();

        if (theData.gsOption_Language == theDef.LanguageType.Korean)
        {
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label").GetComponent<UILabel>().text = "오픈되지 않은 테마";
        }
        else
        {
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label").GetComponent<UILabel>().text = "Unopened themes";
        }

        // World 1 themes 4 and 5 open through plucked puzzles (see process_Stage_Exist), so they
        // show that hint instead of a count.
        if ((world == 1 && thema == 4) || (world == 1 && thema == 5))
        {
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_1").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_2").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_3").gameObject.SetActive(false);
            if (theData.gsOption_Language == theDef.LanguageType.Korean)
            {
                objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info").GetComponent<UILabel>().text = "[b]퍼즐을 뽑아주세요";
            }
            else
            {
                objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info").GetComponent<UILabel>().text = "[b]Please pluck puzzles.";
            }
        }
        else
        {
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info").gameObject.SetActive(false);
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_1").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_2").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_3").gameObject.SetActive(true);

            clearCount = check_ClearStageCount(world);

            // The target mirrors setThemaUnLockTime: world 1 needs 40 + (thema - 6) * 10 clears
            // and other worlds 5 + (thema - 2) * 10. Theme 8 in world 1 needs 60, and 60 clears
            // give 6 + 20 / 10 = 8 in the countdown rule; theme 3 in world 2 needs 15.
            if (world == 1)
            {
                minusCount = thema - openCount;
                conditionCount = 40 + (minusCount * 10);
                if (theData.gsOption_Language == theDef.LanguageType.Korean)
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_1").GetComponent<UILabel>().text = string.Format(strMsgKor, conditionCount);
                }
                else
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_1").GetComponent<UILabel>().text = string.Format(strMsgEng, conditionCount);
                }
                // Shows progress as ( cleared / needed ), for example ( 52 / 60 ); {0:D1} adds no
                // padding.
                objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_2").GetComponent<UILabel>().text = string.Format(strMsgBase, clearCount, conditionCount);

                if (theData.gsOption_Language == theDef.LanguageType.Korean)
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_3").GetComponent<UILabel>().text = "*보너스 퍼즐 제외";
                }
                else
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_3").GetComponent<UILabel>().text = "*Excluding bonus puzzles";
                }
            }
            else
            {
                minusCount = thema - openCount;
                conditionCount = 5 + (minusCount * 10);
                if (theData.gsOption_Language == theDef.LanguageType.Korean)
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_1").GetComponent<UILabel>().text = string.Format(strMsgKor, conditionCount);
                }
                else
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_1").GetComponent<UILabel>().text = string.Format(strMsgEng, conditionCount);
                }
                objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_2").GetComponent<UILabel>().text = string.Format(strMsgBase, clearCount, conditionCount);

                if (theData.gsOption_Language == theDef.LanguageType.Korean)
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_3").GetComponent<UILabel>().text = "*보너스 퍼즐 제외";
                }
                else
                {
                    objUIRoot.transform.Find("main UI/PuzzleLock/OpenExpected/Label_Info_3").GetComponent<UILabel>().text = "*Excluding bonus puzzles";
                }
            }
        }
    }

    private int check_ClearStageCount(int world)
    {
        int i = 0, j = 0, clearCount = 0;
        // Counts cleared regular stages in the open themes of one world, skipping closed themes
        // and the bonus slot. Both the lock text and the countdown rule compare against this
        // count.
        for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++)
        {
            if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isOpen)
            {
                for (j = 0; j < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; j++)
                {
                    if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].stStage[j].isClear)
                    {
                        clearCount += 1;
                    }
                }
            }
        }

        return clearCount;
    }

    public int check_ExistStageCount()
    {
        int i = 0, j = 0, k = 0, existCount = 0;
        // Counts existing regular stages in open themes across every world, then subtracts a fixed
        // 30 before logging and returning. Callers pass the result to the gacha manager's trophy
        // check.
        for (k = 0; k < theData.m_stPuzzleForm.stWorld.Length; k++)
        {
            for (i = 0; i < theData.m_stPuzzleForm.stWorld[0].stThema.Length; i++)
            {
                if (theData.m_stPuzzleForm.stWorld[k].stThema[i].isOpen)
                {
                    for (j = 0; j < theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage.Length - 1; j++)
                    {
                        if (theData.m_stPuzzleForm.stWorld[k].stThema[i].stStage[j].isExist)
                        {
                            existCount += 1;
                        }
                    }
                }
            }
        }

        existCount -= 30;

        Debug.LogWarning("check_ExistStageCount = " + existCount);

        return existCount;
    }

    public void OnButtonBuyStage1()
    {
        // Each of the ten handlers forwards its fixed 1-based stage slot to
        // ButtonBuyStageProcessing.
        ButtonBuyStageProcessing(1);
    }

    public void OnButtonBuyStage2()
    {
        ButtonBuyStageProcessing(2);
    }

    public void OnButtonBuyStage3()
    {
        ButtonBuyStageProcessing(3);
    }

    public void OnButtonBuyStage4()
    {
        ButtonBuyStageProcessing(4);
    }

    public void OnButtonBuyStage5()
    {
        ButtonBuyStageProcessing(5);
    }

    public void OnButtonBuyStage6()
    {
        ButtonBuyStageProcessing(6);
    }

    public void OnButtonBuyStage7()
    {
        ButtonBuyStageProcessing(7);
    }

    public void OnButtonBuyStage8()
    {
        ButtonBuyStageProcessing(8);
    }

    public void OnButtonBuyStage9()
    {
        ButtonBuyStageProcessing(9);
    }

    public void OnButtonBuyStage10()
    {
        ButtonBuyStageProcessing(10);
    }

    /// <summary>
    /// 스테이지 잠금 상태에서 구매처리
    /// </summary>
    /// <param name="stage"></param>
    private void ButtonBuyStageProcessing(int stage)
    {
        // The target is captured now from the current world and theme, because the confirm handler
        // runs later and reads these fields.
        m_nBuyWorldNum = theData.m_stPuzzleForm.nCurWorld;
        m_nBuyThemeNum = theData.m_stPuzzleForm.nCurThema;
        m_nBuyStageNum = stage;

        objUIRoot.transform.Find("main UI/BuyStageWindow").gameObject.SetActive(true);
    }

    public void OnButtonBuyStageQ_Confirm()
    {
        // The question window closes in both outcomes.
        objUIRoot.transform.Find("main UI/BuyStageWindow").gameObject.SetActive(false);

        // Gold equal to BUY_DIRECT_STAGE_GOLD is enough and leaves zero. After paying, the stage
        // exists, the grid is redrawn, the gacha list rebuilt and the result window shown; then
        // the trophy check and both saves run.
        if(theData.gsGold >= theDef.BUY_DIRECT_STAGE_GOLD)
        {
            theData.gsGold -= theDef.BUY_DIRECT_STAGE_GOLD;
            updateUIGold();

            // Uses the stored target instead of re-reading the current world and theme.
            theData.m_stPuzzleForm.stWorld[m_nBuyWorldNum - 1].stThema[m_nBuyThemeNum - 1].stStage[m_nBuyStageNum - 1].isExist = true;
            setStage(m_nBuyWorldNum, m_nBuyThemeNum);

            objMainCamera.GetComponent<sGachaManager>().createGachaList();
            objMainCamera.GetComponent<sGachaManager>().gsIsGachaButtonUpdate = true;

            objUIRoot.transform.Find("main UI/BuyStageResult").gameObject.SetActive(true);

            int count = check_ExistStageCount();
            objMainCamera.GetComponent<sGachaManager>().checkGoogleTropy_GaCha(count);
            theData.saveLorroliaData();
            theData.saveStageInfoData();
        }
        else
        {
            //골드 상점 창 오픈
            objUIRoot.transform.Find("main UI/Shop").gameObject.SetActive(true);
            // Without enough gold the shop opens instead, and its remove-ads entry is shown only
            // while ads are still on.
            objMainCamera.GetComponent<sShop>().updateUI();
            objUIRoot.transform.Find("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive(!theData.m_isNoAds);
        }
    }

    public void OnButtonBuyStageQ_Cancel()
    {
        objUIRoot.transform.Find("main UI/BuyStageWindow").gameObject.SetActive(false);
    }

    public void OnButtonBuyStageResult()
    {
        objUIRoot.transform.Find("main UI/BuyStageResult").gameObject.SetActive(false);
    }

    public void OnButtonClearWindowClose()
    {
        // Both language variants are hidden, since either may be the one shown. The revealed model
        // is then destroyed.
        objUIRoot.transform.Find("main UI/PuzzleClearBtn_Kor").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/PuzzleClearBtn_Eng").gameObject.SetActive(false);

        Destroy(objCube);

        int world = theData.m_stPuzzleForm.nCurWorld;

        // A bonus stage created by setStage on this visit is announced only now, after the clear
        // popup. The theme name is filled in, CubeQ pops in at camera size 0.2 (the size 5
        // bracket) and the effect plays; the flag is then cleared so the popup shows once.
        if (m_isOpenBonusWindow == true)
        {
            objUIRoot.transform.Find("main UI/PuzzleBonusStageBtn").gameObject.SetActive(true);
            objUIRoot.transform.Find("main UI/PuzzleBonusStageBtn/BuyBtn/Btn-Bg/Unlock-Box/Label_Thema").GetComponent<UILabel>().text =
                Utility.CreateFileName.getThemaName(world, m_nOpenBonusThemaNumber, theData.gsOption_Language == theDef.LanguageType.Korean ? true : false);


            setMainCameraSize(5);
            obj3DView.transform.Find("CubeQ").gameObject.SetActive(true);
            obj3DView.transform.Find("CubeQ").GetComponent<TweenScale>().enabled = true;
            obj3DView.transform.Find("CubeQ").GetComponent<TweenScale>().ResetToBeginning();

            if (theData.gsIsOption_Sound_Effect)
            {
                Utility.SoundSystem.SoundPlayEffect(m_EffSound_ClearView, EffSoundClip_ClearView);
            }

            m_isOpenBonusWindow = false;
        }
    }

    public void OnButtonBonusStageClose()
    {
        objUIRoot.transform.Find("main UI/PuzzleBonusStageBtn").gameObject.SetActive(false);
        // Hiding CubeQ also stops update_GhachaModeling_Moving from rotating it.
        obj3DView.transform.Find("CubeQ").gameObject.SetActive(false);
    }

    public void setActive_ContinueWindowQ(bool isActive)
    {
        objUIRoot.transform.Find("main UI/ContinueWindowQ").gameObject.SetActive(isActive);
    }

    public void OnButtonContinueWindowQClose()
    {
        setActive_ContinueWindowQ(false);
    }

    public void setBannerAD()
    {
        // Both local banners start hidden. With ads on, the live banner is requested when
        // GOOGLE_ADS_BANNER is set; otherwise the local banner for the current language is shown.
        // With ads removed, no banner appears.
        objUIRoot.transform.Find("main UI/BannerAD_Kor").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/BannerAD_Eng").gameObject.SetActive(false);

        if (theData.m_isNoAds == false)
        {
            objUIRoot.transform.Find("main UI/" + m_strBannerADFolder).gameObject.SetActive(false);

            if (theDef.GOOGLE_ADS_BANNER)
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

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/*
*	theData.cs
*	The game's shared state, options and saves.
*	Options live in a config file (LoadConfig/SaveConfig); everything else is one string under
*	SAVE_KEY in SecurityPlayerPrefs (SecLoadALL/SecSaveALL).
*/

public class theData {
	/// <summary>
	/// The one SecurityPlayerPrefs key of the secure save. Cloud backup uploads and restores this string.
	/// </summary>
	public static readonly string SAVE_KEY = "P3D_SaveData";
	static readonly string CONFIG_FILE = "P3D_Config.xml";
	static readonly double CONTINUE_AD_WAIT_MINUTES = 10;	//wait after an ad continue
	static readonly double CLEAR_AD_WAIT_MINUTES = 5;		//between clear-screen interstitials
	static readonly double RATEIT_WAIT_DAYS = 1;			//before the rate-it window asks (again)

	#region state & options
	public static theDef.AppState gsAppState { get; set; }
	public static theDef.GameState gsGameState { get; set; }
	public static theDef.LanguageType gsOption_Language { get; set; }
	public static bool gsIsOption_Sound_BG { get; set; }
	public static bool gsIsOption_Sound_Effect { get; set; }
	public static bool gsIsOption_StartMark { get; set; }		//true: the game starts with Mark (X)
	public static bool gsIsOption_UseHandMode { get; set; }		//true: right-hand layout
	public static bool gsIsOption_SleepMode { get; set; }		//true: the screen sleeps as the device sets
	public static bool m_isNoAds;
	public static theDef.AdsRewardType m_curAdsRewardType;
	public static theDef.CameraMove m_CameraMoveState;
	public static theDef.DEVICE_TYPE m_DeviceType;
	#endregion

	#region wallet
	public static theDef.LorroliaData m_stLorroliaData;
	public static int gsGold { get { return m_stLorroliaData.Gold; } set { m_stLorroliaData.Gold = value; } }
	public static int gsQubeGold { get { return m_stLorroliaData.QubeGold; } set { m_stLorroliaData.QubeGold = value; } }
	public static int gsHint { get { return m_stLorroliaData.Hint; } set { m_stLorroliaData.Hint = value; } }
	#endregion

	#region progress
	public static theDef.PuzzleForm m_stPuzzleForm;
	public static theDef.BuyPuzzleInfo m_stBuyPuzzleInfo;
	public static theDef.ContinueData m_ContinueData;
	public static theDef.GuideActive m_GuideActive;
	public static theDef.DailyQuest m_DailyQuest;
	public static theDef.RewardEvent m_RewardEvent;
	public static theDef.Trophy m_Trophy;
	public static theDef.TutorialCommander m_Tutorial;
	public static DateTime m_ContinueAD_ShowLimitTime;
	static theDef.RateIt m_RateIt;
	static DateTime m_ClearScene_AD_Time;
	static bool m_isInit;
	#endregion

	/// <summary>
	/// Sets the defaults of a first start and answers false; later calls answer true and change nothing.
	/// World 1 is open with themes 1-3 playable (stages 1-10), the theme waiting to open is world 1
	/// theme 6, worlds past SERVICE_WORLD_NUM and themes past SERVICE_THEMA_NUM of that world are not developed.
	/// </summary>
	public static bool Init()
	{
		if (m_isInit) return true;
		m_isInit = true;

		gsOption_Language = Utility.SysLanguage.IsKorean() ? theDef.LanguageType.Korean : theDef.LanguageType.English;
		gsIsOption_Sound_BG = gsIsOption_Sound_Effect = gsIsOption_UseHandMode = true;
		m_DeviceType = Utility.DeviceInfo.ScreenAspect() < 1.7f ? theDef.DEVICE_TYPE.TABLET : theDef.DEVICE_TYPE.PHONE;

		m_stPuzzleForm.nCurWorld = m_stPuzzleForm.nCurThema = m_stPuzzleForm.nStartCursor_worldNum = 1;
		m_stPuzzleForm.nStartCursor_themaNum = new int[theDef.SERVICE_WORLD_COUNT];
		m_stPuzzleForm.stWorld = new theDef.PuzzleWorld[theDef.SERVICE_WORLD_COUNT];
		for (int w = 0; w < theDef.SERVICE_WORLD_COUNT; w++)
		{
			m_stPuzzleForm.nStartCursor_themaNum[w] = 1;
			m_stPuzzleForm.stWorld[w].isOpen = w == 0;
			m_stPuzzleForm.stWorld[w].isNotDev = w + 1 > theDef.SERVICE_WORLD_NUM;
			m_stPuzzleForm.stWorld[w].stThema = new theDef.PuzzleThema[10];
			for (int t = 0; t < 10; t++)
			{
				theDef.PuzzleThema thema = new theDef.PuzzleThema { isOpen = w == 0 && t < 3, stStage = new theDef.PuzzleStage[11] };
				thema.isNotDev = w + 1 > theDef.SERVICE_WORLD_NUM || (w + 1 == theDef.SERVICE_WORLD_NUM && t + 1 > theDef.SERVICE_THEMA_NUM);
				for (int s = 0; s < 10; s++) thema.stStage[s].isExist = thema.isOpen;
				m_stPuzzleForm.stWorld[w].stThema[t] = thema;
			}
		}
		m_stPuzzleForm.stPracticeStage = new theDef.PuzzleStage[11];
		for (int s = 0; s < 11; s++) m_stPuzzleForm.stPracticeStage[s].isExist = true;
		m_stPuzzleForm.stDailyPuzzle = new theDef.DailyPuzzle { isClear = new bool[3], isRewarded = new bool[3], nStageNum = new int[3] };

		m_stBuyPuzzleInfo.worldNum = 1;
		m_stBuyPuzzleInfo.themaNum = 6;
		m_DailyQuest.isRewarded = new bool[7];
		m_RewardEvent.nCurList = 1;
		m_RateIt.openTime = Utility.SystemDateTime.addDays(Utility.SystemDateTime.getNowTime(), RATEIT_WAIT_DAYS);
		return false;
	}

	#region config
	/// <summary>
	/// Reads the options and the no-ads purchase; false when there is no config file yet.
	/// The language is not kept: it follows the system language at each start.
	/// </summary>
	public static bool LoadConfig()
	{
		string strXml = Utility.IOUtil.ReadFile(CONFIG_FILE);
		if (strXml == string.Empty) return false;

		XmlDocument doc = new XmlDocument();
		doc.LoadXml(strXml);
		gsIsOption_Sound_BG		= Utility.XMLUtil.LoadIntData(doc, "Sound_BG") == 1;
		gsIsOption_Sound_Effect	= Utility.XMLUtil.LoadIntData(doc, "Sound_Effect") == 1;
		gsIsOption_StartMark	= Utility.XMLUtil.LoadIntData(doc, "StartMark") == 1;
		gsIsOption_UseHandMode	= Utility.XMLUtil.LoadIntData(doc, "UseHandMode") == 1;
		gsIsOption_SleepMode	= Utility.XMLUtil.LoadIntData(doc, "SleepMode") == 1;
		m_isNoAds				= Utility.XMLUtil.LoadIntData(doc, "NoAds") == 1;
		return true;
	}

	public static void SaveConfig()
	{
		XmlDocument doc = new XmlDocument();
		doc.AppendChild(doc.CreateElement("Config"));
		Utility.XMLUtil.SaveIntData(doc, "Sound_BG", gsIsOption_Sound_BG ? 1 : 0);
		Utility.XMLUtil.SaveIntData(doc, "Sound_Effect", gsIsOption_Sound_Effect ? 1 : 0);
		Utility.XMLUtil.SaveIntData(doc, "StartMark", gsIsOption_StartMark ? 1 : 0);
		Utility.XMLUtil.SaveIntData(doc, "UseHandMode", gsIsOption_UseHandMode ? 1 : 0);
		Utility.XMLUtil.SaveIntData(doc, "SleepMode", gsIsOption_SleepMode ? 1 : 0);
		Utility.XMLUtil.SaveIntData(doc, "NoAds", m_isNoAds ? 1 : 0);
		Utility.IOUtil.SaveXml(doc, typeof(XmlDocument), CONFIG_FILE);
	}
	#endregion

	#region secure save
	// The secure save is one '|'-separated string. xfer() adds each value to m_listSave while writing
	// (m_nRead < 0) or takes it back in the same order while reading, so one list of fields serves both.
	static List<string> m_listSave;
	static int m_nRead = -1;

	public static void SecSaveALL()
	{
		m_listSave = new List<string>();
		m_nRead = -1;
		xferAll();
		SecurityPlayerPrefs.SetString(SAVE_KEY, string.Join("|", m_listSave));
		SecurityPlayerPrefs.Save();
	}

	/// <summary>
	/// Reads every part back; false when nothing is stored yet.
	/// </summary>
	public static bool SecLoadALL()
	{
		if (!beginRead()) return false;
		xferAll();
		m_nRead = -1;
		return true;
	}

	static bool beginRead()
	{
		if (!SecurityPlayerPrefs.HasKey(SAVE_KEY)) return false;
		m_listSave = new List<string>(SecurityPlayerPrefs.GetString(SAVE_KEY, string.Empty).Split('|'));
		m_nRead = 0;
		return true;
	}

	/// <summary>
	/// Dates go through Utility.SystemDateTime's string conversions, enums by name, the rest by ToString.
	/// </summary>
	static void xfer<T>(ref T value)
	{
		if (m_nRead < 0)
		{
			m_listSave.Add(value is DateTime time ? Utility.SystemDateTime.getTimeString_from_DateTime(time) : value.ToString());
			return;
		}
		string str = m_listSave[m_nRead++];
		value = (T)(typeof(T) == typeof(DateTime) ? Utility.SystemDateTime.getDateTime_from_TimeString(str)
			: typeof(T).IsEnum ? Enum.Parse(typeof(T), str) : Convert.ChangeType(str, typeof(T)));
	}

	static void xferArray<T>(T[] arr)
	{
		for (int i = 0; i < arr.Length; i++) xfer(ref arr[i]);
	}

	static void xferStages(theDef.PuzzleStage[] arrStage)
	{
		for (int s = 0; s < arrStage.Length; s++)
		{
			xfer(ref arrStage[s].isExist); xfer(ref arrStage[s].isClear); xfer(ref arrStage[s].fBestRecord);
		}
	}

	/// <summary>
	/// Every saved part in one order. The continue data comes first, so loadContinueData can read it
	/// alone. Not stored: the isNotDev flags (they follow theDef), the puzzle in play and stClearInfo.
	/// </summary>
	static void xferAll()
	{
		xferContinueData();
		xfer(ref m_stLorroliaData.Gold); xfer(ref m_stLorroliaData.QubeGold); xfer(ref m_stLorroliaData.Hint);
		xfer(ref m_stPuzzleForm.nStartCursor_worldNum); xferArray(m_stPuzzleForm.nStartCursor_themaNum);
		for (int w = 0; w < m_stPuzzleForm.stWorld.Length; w++)
		{
			ref theDef.PuzzleWorld world = ref m_stPuzzleForm.stWorld[w];
			xfer(ref world.isOpen);
			for (int t = 0; t < world.stThema.Length; t++)
			{
				xfer(ref world.stThema[t].isOpen); xfer(ref world.stThema[t].isAllClear); xferStages(world.stThema[t].stStage);
			}
		}
		xferStages(m_stPuzzleForm.stPracticeStage);
		ref theDef.DailyPuzzle daily = ref m_stPuzzleForm.stDailyPuzzle;
		xfer(ref daily.nMonth); xfer(ref daily.nDay); xferArray(daily.isClear); xferArray(daily.isRewarded); xferArray(daily.nStageNum);
		xfer(ref m_stBuyPuzzleInfo.worldNum); xfer(ref m_stBuyPuzzleInfo.themaNum); xfer(ref m_stBuyPuzzleInfo.isBuy);
		xfer(ref m_stBuyPuzzleInfo.lockSituation); xfer(ref m_stBuyPuzzleInfo.limitTime);
		xfer(ref m_GuideActive.isFirstTutorial); xfer(ref m_GuideActive.isFirstWorld);
		xfer(ref m_GuideActive.isFirstThemaPractice); xfer(ref m_GuideActive.isFirstThema);
		xfer(ref m_DailyQuest.nDay); xfer(ref m_DailyQuest.nPuzzleClearCount); xfer(ref m_DailyQuest.isLeaderLook);
		xfer(ref m_DailyQuest.isNoMissClear); xfer(ref m_DailyQuest.isBonusPuzzleClear); xferArray(m_DailyQuest.isRewarded);
		xfer(ref m_RewardEvent.nDay); xfer(ref m_RewardEvent.nCurList); xfer(ref m_RewardEvent.LimitTime);
		xfer(ref m_Trophy.PuzzleClearCount); xfer(ref m_Trophy.PuzzleNoMissClearCount); xfer(ref m_Trophy.PuzzleGaChaCount);
		xfer(ref m_Trophy.PuzzleBonusStageClearCount); xfer(ref m_Trophy.PuzzleThemaClearCount);
		xfer(ref m_RateIt.isDo); xfer(ref m_RateIt.isChoice); xfer(ref m_RateIt.openTime);
		xfer(ref m_ContinueAD_ShowLimitTime); xfer(ref m_ClearScene_AD_Time);
	}

	/// <summary>
	/// isContinueStart is not stored: the screens set it just before loading the main game.
	/// </summary>
	static void xferContinueData()
	{
		xfer(ref m_ContinueData.isDataExist);
		if (!m_ContinueData.isDataExist) return;

		xfer(ref m_ContinueData.nCurWorld); xfer(ref m_ContinueData.nCurThema); xfer(ref m_ContinueData.nCurStage);
		xfer(ref m_ContinueData.nMonth); xfer(ref m_ContinueData.nDay);
		xfer(ref m_ContinueData.m_CurView); xfer(ref m_ContinueData.nCur3DCameraShowCullingMask);
		xfer(ref m_ContinueData.fCurTime); xfer(ref m_ContinueData.fLimitTime); xfer(ref m_ContinueData.nCurMissCount);
		xfer(ref m_ContinueData.nCubeCount);
		if (m_nRead >= 0)
		{
			m_ContinueData.m_CurGameLine = new int[6];
			m_ContinueData.m_arrData = new ArrayList();
		}
		xferArray(m_ContinueData.m_CurGameLine);
		for (int i = 0; i < m_ContinueData.nCubeCount; i++)
		{
			theDef.ConCubeData data = m_nRead < 0 ? (theDef.ConCubeData)m_ContinueData.m_arrData[i] : new theDef.ConCubeData();
			xfer(ref data.isRender); xfer(ref data.isHint); xfer(ref data.isBoxCollider); xfer(ref data.situation); xfer(ref data.nLayer);
			if (m_nRead >= 0) m_ContinueData.m_arrData.Add(data);
		}
	}
	#endregion

	#region saves of one part
	// Each part is stored with all the others. saveupload is the callers' cloud-backup hint; the
	// backup itself is made from the title's backup window.
	public static void saveLorroliaData(bool saveupload = false) { SecSaveALL(); }
	public static void saveStageInfoData(bool saveupload = false) { SecSaveALL(); }
	public static void saveFirstCursor(bool saveupload = false) { SecSaveALL(); }
	public static void saveDailyPuzzleData(bool saveupload) { SecSaveALL(); }
	public static void saveGuideActive() { SecSaveALL(); }
	public static void saveBuyPuzzleInfo() { SecSaveALL(); }

	/// <summary>
	/// A new day (month or day changed) gets three new puzzles, a stage in 1..DAILY_10/15/20_STAGE_COUNT
	/// for each level; the same day keeps them.
	/// </summary>
	public static void loadDailyPuzzleData()
	{
		if (m_stPuzzleForm.stDailyPuzzle.nMonth == Utility.SystemDateTime.getNowMonth() && m_stPuzzleForm.stDailyPuzzle.nDay == Utility.SystemDateTime.getNowDay())
			return;

		m_stPuzzleForm.stDailyPuzzle = new theDef.DailyPuzzle {
			nMonth = Utility.SystemDateTime.getNowMonth(), nDay = Utility.SystemDateTime.getNowDay(),
			isClear = new bool[3], isRewarded = new bool[3],
			nStageNum = new int[] { Utility.RandomSystem.int_Random(1, theDef.DAILY_10_STAGE_COUNT),
				Utility.RandomSystem.int_Random(1, theDef.DAILY_15_STAGE_COUNT), Utility.RandomSystem.int_Random(1, theDef.DAILY_20_STAGE_COUNT) } };
		saveDailyPuzzleData(false);
	}

	public static void setClearStageInfo(int world, int thema, int stage)
	{
		m_stPuzzleForm.stClearInfo = new theDef.PuzzleClear { isDraw = true, nWorld = world, nThema = thema, nStage = stage };
	}

	public static void initClearStageInfo()
	{
		m_stPuzzleForm.stClearInfo = new theDef.PuzzleClear();
	}

	/// <summary>
	/// Snapshots the main game (theData's puzzle form, CubeManager's cubes, lines and view) and stores
	/// it. Outside a puzzle (no cubes) there is nothing to keep.
	/// </summary>
	public static void saveContinueData()
	{
		if (CubeManager.m_arrCube == null) return;

		m_ContinueData = new theDef.ContinueData {
			isContinueStart = m_ContinueData.isContinueStart, isDataExist = true,
			nCurWorld = m_stPuzzleForm.nCurWorld, nCurThema = m_stPuzzleForm.nCurThema, nCurStage = m_stPuzzleForm.nCurStage,
			nMonth = Utility.SystemDateTime.getNowMonth(), nDay = Utility.SystemDateTime.getNowDay(),
			m_CurView = CubeManager.gsCurrentCubeView, nCur3DCameraShowCullingMask = m_stPuzzleForm.nCur3DCameraShowCullingMask,
			m_CurGameLine = (int[])CubeManager.m_CurGameLine.Clone(),
			fCurTime = m_stPuzzleForm.fCurTime, fLimitTime = m_stPuzzleForm.fLimitTime, nCurMissCount = m_stPuzzleForm.nCurMissCount,
			nCubeCount = CubeManager.m_arrCube.Length, m_arrData = new ArrayList() };
		foreach (GameObject objCube in CubeManager.m_arrCube)
		{
			sCube cube = objCube.GetComponent<sCube>();
			m_ContinueData.m_arrData.Add(new theDef.ConCubeData { isRender = cube.gsIsRender, isHint = cube.gsIsHint,
				isBoxCollider = cube.getBoxCollider(), situation = cube.gsSituation, nLayer = cube.gsLayer });
		}
		SecSaveALL();
	}

	/// <summary>
	/// Reads the stored continue data into m_ContinueData; true when a saved game exists.
	/// </summary>
	public static bool loadContinueData()
	{
		if (beginRead()) xferContinueData();
		m_nRead = -1;
		return m_ContinueData.isDataExist;
	}

	public static void removeContinueData()
	{
		m_ContinueData.isDataExist = false;
		SecSaveALL();
	}
	#endregion

	#region daily quest, reward event, trophy
	/// <summary>
	/// A new day (by day of month, as the screens check it) starts the quests over before the call applies.
	/// </summary>
	public static void save_n_increase_DailyQuest(bool isSave, bool isPuzzleClear, bool isNoMissClear, bool isBonusPuzzleClear, bool isLeaderLook, bool isRewarded, int rewardIndex)
	{
		if (m_DailyQuest.nDay != Utility.SystemDateTime.getNowDay())
			m_DailyQuest = new theDef.DailyQuest { nDay = Utility.SystemDateTime.getNowDay(), isRewarded = new bool[7] };

		if (isPuzzleClear) m_DailyQuest.nPuzzleClearCount++;
		if (isNoMissClear) m_DailyQuest.isNoMissClear = true;
		if (isBonusPuzzleClear) m_DailyQuest.isBonusPuzzleClear = true;
		if (isLeaderLook) m_DailyQuest.isLeaderLook = true;
		if (isRewarded) m_DailyQuest.isRewarded[rewardIndex] = true;
		if (isSave) SecSaveALL();
	}

	/// <summary>
	/// A new day starts the reward event over at slot 1, ready now; then the event is stored.
	/// </summary>
	public static void save_DailyRewardEvent()
	{
		if (m_RewardEvent.nDay != Utility.SystemDateTime.getNowDay())
			m_RewardEvent = new theDef.RewardEvent { nDay = Utility.SystemDateTime.getNowDay(), nCurList = 1,
				LimitTime = Utility.SystemDateTime.addMinutes(Utility.SystemDateTime.getNowTime(), -1) };
		SecSaveALL();
	}

	public static void save_n_increase_Trophy(bool isSave, bool isPuzzleClear, bool isNoMissClear, bool isGacha, bool isBonusClear, bool isThemaClear)
	{
		if (isPuzzleClear) m_Trophy.PuzzleClearCount++;
		if (isNoMissClear) m_Trophy.PuzzleNoMissClearCount++;
		if (isGacha) m_Trophy.PuzzleGaChaCount++;
		if (isBonusClear) m_Trophy.PuzzleBonusStageClearCount++;
		if (isThemaClear) m_Trophy.PuzzleThemaClearCount++;
		if (isSave) SecSaveALL();
	}
	#endregion

	#region ads & rate it
	/// <summary>
	/// After an ad continue, the next one waits CONTINUE_AD_WAIT_MINUTES.
	/// </summary>
	public static void save_n_SetGameContinueAD_LimitTime()
	{
		m_ContinueAD_ShowLimitTime = Utility.SystemDateTime.addMinutes(Utility.SystemDateTime.getNowTime(), CONTINUE_AD_WAIT_MINUTES);
		SecSaveALL();
	}

	public static bool checkClearScene_AD_Time()
	{
		return Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), m_ClearScene_AD_Time) > 0;
	}

	/// <summary>
	/// Books the next clear-screen interstitial CLEAR_AD_WAIT_MINUTES from now; isSave also stores it.
	/// </summary>
	public static void setClearScene_AD_Time(bool isSave)
	{
		m_ClearScene_AD_Time = Utility.SystemDateTime.addMinutes(Utility.SystemDateTime.getNowTime(), CLEAR_AD_WAIT_MINUTES);
		if (isSave) SecSaveALL();
	}

	/// <summary>
	/// The rate-it window asks until the player rates (isDo) or declines (isChoice), once openTime has passed.
	/// </summary>
	public static bool check_RateItWindow()
	{
		return !m_RateIt.isDo && !m_RateIt.isChoice && Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), m_RateIt.openTime) > 0;
	}

	public static void setRateIt(theDef.RateItType type)
	{
		if (type == theDef.RateItType.Do) m_RateIt.isDo = true;
		else if (type == theDef.RateItType.No) m_RateIt.isChoice = true;
		else m_RateIt.openTime = Utility.SystemDateTime.addDays(Utility.SystemDateTime.getNowTime(), RATEIT_WAIT_DAYS);
		SecSaveALL();
	}
	#endregion
}

/** theData.cs End.	*/

/*
 * Runs the world select scene. Awake sets the app state and frame rate, loads saved data only when
 * theData.Init returns false, and then loads the daily puzzle data. Start finds the UI, sets the
 * language labels and banner, unlocks worlds from their themes, centres the grid on the saved
 * cursor world and sets the clear effects. World numbers are mostly 1-based, so World01 is
 * stWorld[0]; PRACTICE_WORLD and DAILY_WORLD are special values. nextScene sends each choice to
 * its scene and stores the cursor for regular worlds.
 */
using UnityEngine;


public class sceneWorldSelect : MonoBehaviour
{
	#region sound
	AudioClip BGSoundClip;
	AudioSource m_BGSound;
	#endregion

	GameObject objUIRoot; // UI 루트
	GameObject objMainCamera;
	/// <summary>
	/// Grid under WorldState that holds the ThemaNN/Enable markers set by
	/// setSituation_ThemaClear_in_World.
	/// </summary>
	GameObject objWorldState;

	GoogleAdsManager m_GoogleAdsManager;

	string m_strBannerADFolder = string.Empty;

	void Awake()
	{
		Debug.LogWarning("worldSelect awake");

		theData.gsAppState = theDef.AppState.WorldSelect;

		{
			QualitySettings.vSyncCount = 0; // VSync Remove
			Application.targetFrameRate = 30;
		}

		// Config and saved data are loaded only when Init reports failure.
		if (theData.Init() == false) // 모든 데이터 초기화 시도 (초기화가 실패할 경우 - 처음 시작할 경우)
		{
			Debug.LogWarning("theMain : init & load");

			if (!theData.LoadConfig())
			{
				theData.SaveConfig();
			}
			if (theData.SecLoadALL() == false)
			{
				theData.SecSaveALL();
			}
		}

		theData.loadDailyPuzzleData();
	}

	// Use this for initialization
	void Start()
	{
		Utility.SoundSystem.SoundDataLoad(gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_02"); // 사운드 - 인게임

		#region UI_ROOT_2D
		objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
		objMainCamera = GameObject.FindWithTag("MainCamera");
		m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();

		objWorldState = objUIRoot.transform.Find("main UI/WorldState/Anchor/Grid").gameObject;
		#endregion

		#region language
		updateUI_Text_Language();

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			m_strBannerADFolder = "BannerAD_Kor";
		}
		else
		{
			m_strBannerADFolder = "BannerAD_Eng";
		}
		setBannerAD();
		#endregion

		#region init
		// setWorldOpen must run first, so the isOpen flags are current before
		// setWorldFirstSelection reads them.
		setWorldOpen();
		setWorldFirstSelection(theData.m_stPuzzleForm.nStartCursor_worldNum);
		setActive_WorldClear_Practice_DailyPuzzle();

		// The guide panel is shown while isFirstWorld is false; nothing in this class sets it to
		// true.
		if (theData.m_GuideActive.isFirstWorld == false)
		{
			objUIRoot.transform.Find("main UI/Panel_Guide").gameObject.SetActive(true);
		}
		#endregion

		#region update_UI
		// With isInit true, this only hides every world clear effect and returns before the world
		// index is used.
		setActive_WorldClear(0, true);
		#endregion
	}

	// Update is called once per frame
	void Update()
	{
		if (theData.gsIsOption_Sound_BG == true)
		{
			Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip); // 사운드 - 인게임
		}

		// Escape is also the Android back button; it opens the exit window.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);
		}
	}

	public void OnBGMStop()
	{
		Utility.SoundSystem.SoundStop(m_BGSound); // 사운드 - 인게임
	}

	public void nextScene(int world)
	{
		// Worlds from 1 up to one below DAILY_WORLD are checked against stWorld[world - 1].isOpen,
		// and a locked world returns before anything else happens.
		if (world > 0 && world < theDef.DAILY_WORLD)
		{
			if (theData.m_stPuzzleForm.stWorld[world - 1].isOpen == false)
			{
				return;
			}
		}

		if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER == true)
		{
			m_GoogleAdsManager.OnDestroyBanner();
		}

		if (world == theDef.PRACTICE_WORLD)
		{
			Utility.sceneManager.Set(Utility.sceneManager.scentType.ThemaSelect, world);
		}
		else if (world == theDef.DAILY_WORLD)
		{
			Utility.sceneManager.Set(Utility.sceneManager.scentType.DailyPuzzle);
		}
		else if (theData.m_stPuzzleForm.stWorld[world - 1].isNotDev == false)
		{
			theData.m_stPuzzleForm.nStartCursor_worldNum = world;
			theData.saveFirstCursor(true);

			theData.m_stPuzzleForm.nCurWorld = world;
			Utility.sceneManager.Set(Utility.sceneManager.scentType.ThemaSelect, world);
		}
	}

	public void beforeScene()
	{
		if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER == true)
		{
			m_GoogleAdsManager.OnDestroyBanner();
		}

		Utility.sceneManager.Set(Utility.sceneManager.scentType.Title);
	}

	/// <summary>
	/// World 1 is always unlocked. For each world index, if all its themes are open, the next world
	/// unlocks. isOpen is never reset inside the loop, so one locked world locks every later one.
	/// For example, if world 1 is fully open but world 2 is not, world 2 unlocks but worlds 3 and
	/// up stay locked. The inner loop uses world 0's theme count for every world.
	/// </summary>
	void setWorldOpen()
	{
		bool isOpen = true;
		string strPath = "World{0:D2}";

		theData.m_stPuzzleForm.stWorld[0].isOpen = true;

		for (int world = 0; world < theDef.SERVICE_WORLD_NUM; world++)
		{
			for (int j = 0; j < theData.m_stPuzzleForm.stWorld[0].stThema.Length; j++)
			{
				if (theData.m_stPuzzleForm.stWorld[world].stThema[j].isOpen == false)
				{
					isOpen = false;
					break;
				}
			}

			if (isOpen == true)
			{
				theData.m_stPuzzleForm.stWorld[world + 1].isOpen = true;
				// world + 1 + 1 turns the 0-based index into the next world's child name; world 0
				// gives "World02".
				objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, world + 1 + 1) + "/Animation/CubeMap/WorldCount/World_count").gameObject.SetActive(true);
				objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, world + 1 + 1) + "/Animation/CubeMap/WorldCount/Lock").gameObject.SetActive(false);
			}
			else
			{
				theData.m_stPuzzleForm.stWorld[world + 1].isOpen = false;
				objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, world + 1 + 1) + "/Animation/CubeMap/WorldCount/World_count").gameObject.SetActive(false);
				objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, world + 1 + 1) + "/Animation/CubeMap/WorldCount/Lock").gameObject.SetActive(true);
			}
		}
	}

	public void setWorldFirstSelection(int worldNum)
	{
		// Practice and daily have no cell in this grid, so they fall back to world 1.
		if (worldNum == theDef.PRACTICE_WORLD) worldNum = 1;
		if (worldNum == theDef.DAILY_WORLD) worldNum = 1;

		string strPath = "World{0:D2}";
		objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, worldNum)).GetComponent<UIToggle>().startsActive = true;

		float fCellWidth = objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid").GetComponent<UIGrid>().cellWidth;
		// Shifts the anchor left by one cell width per world; for world 3 with cellWidth 300, x
		// becomes -600.
		objUIRoot.transform.Find("main UI/Panel-World/Anchor").transform.localPosition = new Vector3(-((worldNum - 1) * fCellWidth), 133.0f, 406.0f);

		setSituation_ThemaClear_in_World(worldNum);
	}

	/// <summary>
	/// Hides all three messages first. Practice then shows nothing. A world with isNotDev shows
	/// WorldMessage, an open world shows WorldState with a marker per cleared theme, and a locked
	/// world shows WorldLockMessage.
	/// </summary>
	public void setSituation_ThemaClear_in_World(int worldNum)
	{
		string strPath = "Thema{0:D2}/Enable";

		objUIRoot.transform.Find("main UI/WorldMessage").gameObject.SetActive(false);
		objUIRoot.transform.Find("main UI/WorldLockMessage").gameObject.SetActive(false);
		objUIRoot.transform.Find("main UI/WorldState").gameObject.SetActive(false);

		if (worldNum == theDef.PRACTICE_WORLD)
		{
			return;
		}

		if (theData.m_stPuzzleForm.stWorld[worldNum - 1].isNotDev == false)
		{
			if (theData.m_stPuzzleForm.stWorld[worldNum - 1].isOpen == true)
			{
				objUIRoot.transform.Find("main UI/WorldState").gameObject.SetActive(true);

				for (int i = 0; i < theData.m_stPuzzleForm.stWorld[worldNum - 1].stThema.Length; i++)
				{
					// A theme counts as all-clear when its last stage is clear; earlier stages are
					// not checked.
					theData.m_stPuzzleForm.stWorld[worldNum - 1].stThema[i].isAllClear = theData.m_stPuzzleForm.stWorld[worldNum - 1].stThema[i].stStage[theData.m_stPuzzleForm.stWorld[worldNum - 1].stThema[i].stStage.Length - 1].isClear;

					objWorldState.transform.Find(string.Format(strPath, i + 1)).gameObject.SetActive(
						theData.m_stPuzzleForm.stWorld[worldNum - 1].stThema[i].isAllClear == true ? true : false
						);
				}
			}
			else
			{
				// print lock window
				objUIRoot.transform.Find("main UI/WorldLockMessage").gameObject.SetActive(true);
			}
		}
		else
		{
			objUIRoot.transform.Find("main UI/WorldMessage").gameObject.SetActive(true);
		}
	}

	void updateUI_Text_Language()
	{
		// Korean overwrites only the practice label; the other labels keep the text set in the
		// scene.
		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			objUIRoot.transform.Find("main UI/Panel-WorldSelectTop/Anchor/Grid/World00/Thema-Bg-Enable/Label").GetComponent<UILabel>().text = "[b]연  습";
		}
		else
		{
			objUIRoot.transform.Find("main UI/Title/Anchor/Sprite/Label").GetComponent<UILabel>().text = "Select World";
			objUIRoot.transform.Find("main UI/ShopIconBtn/Anchor/ShopBtn/Animation/Label").GetComponent<UILabel>().text = "[b]SHOP";
			objUIRoot.transform.Find("main UI/Panel-WorldSelectTop/Anchor/Grid/World00/Thema-Bg-Enable/Label").GetComponent<UILabel>().text = "[b]Practice";
			objUIRoot.transform.Find("main UI/Panel-WorldSelectTop/Anchor/Grid/Daily/Thema-Bg-Enable/Label").GetComponent<UILabel>().text = "[b]Today's Puzzle";
			objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/World01/Thema-Bg-Enable/Label").GetComponent<UILabel>().text = "[b]World 1";
			objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/World02/Thema-Bg-Enable/Label").GetComponent<UILabel>().text = "[b]World 2";
			objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/World03/Thema-Bg-Enable/Label").GetComponent<UILabel>().text = "[b]World 3";
			objUIRoot.transform.Find("main UI/WorldMessage/Anchor/Sprite/Label").GetComponent<UILabel>().text = "Will be updated";
			objUIRoot.transform.Find("main UI/WorldLockMessage/Anchor/Sprite/Label").GetComponent<UILabel>().text = "World lock";
			objUIRoot.transform.Find("main UI/WorldLockMessage/Anchor/Sprite/Label2").GetComponent<UILabel>().text = "If all the previous world's themes are open, the lock will be unlocked.";
		}
	}

	/// <summary>
	/// An empty stage or daily array leaves its flag true, because the loop never runs.
	/// </summary>
	void setActive_WorldClear_Practice_DailyPuzzle()
	{
		bool isAllClear_Practice = true;
		bool isAllClear_Daily = true;

		for (int i = 0; i < theData.m_stPuzzleForm.stPracticeStage.Length; i++)
		{
			if (theData.m_stPuzzleForm.stPracticeStage[i].isClear == false)
			{
				isAllClear_Practice = false;
				break;
			}
		}

		for (int i = 0; i < theData.m_stPuzzleForm.stDailyPuzzle.isClear.Length; i++)
		{
			if (theData.m_stPuzzleForm.stDailyPuzzle.isClear[i] == false)
			{
				isAllClear_Daily = false;
				break;
			}
		}

		objUIRoot.transform.Find("main UI/Panel-WorldSelectTop/Anchor/Grid/World00/WorldClearEffect").gameObject.SetActive(isAllClear_Practice);
		objUIRoot.transform.Find("main UI/Panel-WorldSelectTop/Anchor/Grid/Daily/WorldClearEffect").gameObject.SetActive(isAllClear_Daily);
	}

	/// <summary>
	/// Always hides every WorldNN clear effect first. It stops there when isInit is true or world
	/// is SERVICE_WORLD_COUNT or more. Otherwise it shows the effect for that world only when every
	/// theme has isAllClear set, using the values written by setSituation_ThemaClear_in_World, then
	/// plays the scale tween and resets it to its start.
	/// </summary>
	public void setActive_WorldClear(int world, bool isInit = false)
	{
		string strPath = "World{0:D2}";

		for (int i = 0; i < theData.m_stPuzzleForm.stWorld.Length; i++)
		{
			objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, i + 1) + "/WorldClearEffect").gameObject.SetActive(false);
		}

		if (true == isInit) return;

		if (world >= theDef.SERVICE_WORLD_COUNT)
		{
			return;
		}

		bool isAllThemaClear = true;

		for (int i = 0; i < theData.m_stPuzzleForm.stWorld[world - 1].stThema.Length; i++)
		{
			if (theData.m_stPuzzleForm.stWorld[world - 1].stThema[i].isAllClear == false)
			{
				isAllThemaClear = false;
				break;
			}
		}

		objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, world) + "/WorldClearEffect").gameObject.SetActive(isAllThemaClear);
		objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, world) + "/WorldClearEffect").GetComponent<TweenScale>().PlayForward();
		objUIRoot.transform.Find("main UI/Panel-World/Anchor/Grid/" + string.Format(strPath, world) + "/WorldClearEffect").GetComponent<TweenScale>().ResetToBeginning();
	}

	/// <summary>
	/// Same banner logic as the title scene, except the placeholders sit under "main UI/".
	/// </summary>
	public void setBannerAD()
	{
		// off all
		objUIRoot.transform.Find("main UI/BannerAD_Kor").gameObject.SetActive(false);
		objUIRoot.transform.Find("main UI/BannerAD_Eng").gameObject.SetActive(false);

		if (theData.m_isNoAds == false)
		{
			objUIRoot.transform.Find("main UI/" + m_strBannerADFolder).gameObject.SetActive(false);

			if (theDef.GOOGLE_ADS_BANNER == true)
			{
				m_GoogleAdsManager.OnRequestShowBanner();
			}
			else
			{
				objUIRoot.transform.Find("main UI/" + m_strBannerADFolder).gameObject.SetActive(true);
			}
		}
		else
		{
			// do nothing
		}
	}
}

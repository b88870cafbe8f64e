/*
 * Runs the title screen. Awake prepares the shared theData store and loads the config and saved
 * data; when a load fails, it saves the data back. Start looks up the UI root and the two Google
 * managers on the main camera. It chooses the Korean or English child objects from the language
 * option, then fills in the labels, the continue button and the banner. Every frame, Update counts
 * the time since the scene opened, keeps the music playing and polls the backup state while the
 * backup window is open. The button handlers switch scenes through Utility.sceneManager and rely
 * on the fields that Start fills in.
 */
using UnityEngine;

public class sceneTitle : MonoBehaviour
{
	#region sound
	AudioClip BGSoundClip;
	AudioSource m_BGSound;
	#endregion

	#region Local_Member
	/// <summary>
	/// Seconds since the scene started, added up in Update; OnButtonWorld and OnButtonGame ignore
	/// presses until this passes BUTTON_OPEN_TIME.
	/// </summary>
	float m_OpenTime = 0.0f;
	#endregion

	#region Local_Backup
	/// <summary>
	/// Names of language-specific children of the UI root, set in Start; every Find that uses them
	/// needs Start to have run first.
	/// </summary>
	string m_strDataBackUpFolder = string.Empty;
	string m_strTutorialQFolder = string.Empty;
	string m_strCouponFolder = string.Empty;
	string m_strBannerADFolder = string.Empty;

	/// <summary>
	/// Messages picked by (int)GoogleManager.DataBackUpState in setDataBackUpMassage, so their
	/// order must follow the enum's numeric values.
	/// </summary>
	string[] strDataBackUpSituation =
		{
		"[FFFFFF].[-]", "[FFFFFF]데이터 백업 진행중입니다.[-]", "[00FF00]데이터 백업에 성공하였습니다.[-]",
		"[FF0000]서버에 로그인 실패하였습니다.[-]", "[FF0000]서버에 파일을 기록할 수가 없습니다.[-]", "[FF0000]데이터 백업에 실패하였습니다.[-]",
		"[FFFFFF]데이터 받아오기를 진행중입니다.[-]", "[00FF00]데이터 받아오기를 성공하였습니다.[-]", "[FF0000]서버에 로그인 실패하였습니다.[-]",
		"[FF0000]서버에서 파일을 읽어올 수가 없습니다.[-]", "[FF0000]데이터 받아오기를 실패하였습니다.[-]"
	};

	/// <summary>
	/// English twin of strDataBackUpSituation; both arrays must keep the same length and order.
	/// </summary>
	string[] strDataBackUpSituation_Eng =
		{
		"[FFFFFF].[-]", "[FFFFFF]Backing up your data.[-]", "[00FF00]Successful data backup.[-]",
		"[FF0000]Login failed to server.[-]", "[FF0000]I can not write a file to the server.[-]", "[FF0000]Failed to back up data.[-]",
		"[FFFFFF]Data is being received.[-]", "[00FF00]Successful data retrieval.[-]", "[FF0000]Login failed to server.[-]",
		"[FF0000]The server can not read the file.[-]", "[FF0000]Failed to receive data.[-]"
	};
	#endregion

	GameObject objUIRoot; // UI 루트
	GameObject objMainCamera;
	GoogleManager m_GoogleManager;
	GoogleAdsManager m_GoogleAdsManager;
	private readonly float BUTTON_OPEN_TIME = 1.0f;
	/// <summary>
	/// Seconds a non-Info backup state stays on screen before DataBackUpProcess resets it to Info.
	/// </summary>
	private readonly float MEESSAGE_SHOWTIME = 4.0f;
	/// <summary>
	/// Countdown for the current backup message; zero or below means no countdown is running.
	/// </summary>
	float m_fDataBackUp_Auto_DefaultState_Time;
	void Awake()
	{
		// Init is called here whatever it returns, unlike the world select scene, which loads data
		// only when Init returns false.
		theData.Init();

		Debug.LogWarning("Title : init & load");

		// When a load fails, the current values are saved back at once.
		if (!theData.LoadConfig())
		{
			theData.SaveConfig();
		}
		if (theData.SecLoadALL() == false)
		{
			theData.SecSaveALL();
		}

		theData.gsAppState = theDef.AppState.Title;

		{
			// targetFrameRate is ignored while vSyncCount is nonzero, so vSync is turned off
			// first.
			QualitySettings.vSyncCount = 0; // VSync Remove
			Application.targetFrameRate = 30;
		}
	}

	// Use this for initialization
	void Start()
	{
		// Loads the title music into m_BGSound and BGSoundClip; Update plays it.
		Utility.SoundSystem.SoundDataLoad(gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_Title"); // 사운드 - 타이틀

		#region UI_ROOT
		objUIRoot = GameObject.FindWithTag("UI_ROOT");

		objMainCamera = GameObject.FindWithTag("MainCamera");
		// Both managers must be components on the object tagged MainCamera, or later calls through
		// these fields fail.
		m_GoogleManager = objMainCamera.GetComponent<GoogleManager>();
		m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();
		#endregion

		#region slepping
		if (theData.gsIsOption_SleepMode == true)
		{
			Screen.sleepTimeout = SleepTimeout.SystemSetting; // 슬립모드 - 설정 값으로 적용
		}
		else
		{
			Screen.sleepTimeout = SleepTimeout.NeverSleep; // 슬립모드 - 계속 가동으로 적용
		}
		#endregion

		#region language
		// Korean picks the _Kor objects, and any other language picks the _Eng ones.
		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			m_strDataBackUpFolder = "DataBackUp_Kor";
		}
		else
		{
			m_strDataBackUpFolder = "DataBackUp_Eng";
		}

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			m_strTutorialQFolder = "TutorialWindowQ_Kor";
		}
		else
		{
			m_strTutorialQFolder = "TutorialWindowQ_Eng";
		}

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			m_strCouponFolder = "Coupon_Kor";
		}
		else
		{
			m_strCouponFolder = "Coupon_Eng";
		}

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			m_strBannerADFolder = "BannerAD_Kor";
		}
		else
		{
			m_strBannerADFolder = "BannerAD_Eng";
		}
		#endregion

		#region update_UI
		objUIRoot.transform.Find("TOP Panel/Anchor/VersionInfo").GetComponent<UILabel>().text = theDef.strBuildVersion;

		// Needs m_strBannerADFolder and m_GoogleAdsManager, so it must stay after both are set
		// above.
		setBannerAD();

		// The continue button is shown only when loadContinueData returns true.
		if (theData.loadContinueData() == true)
		{
			objUIRoot.transform.Find("ContinueButton").gameObject.SetActive(true);
		}
		else
		{
			objUIRoot.transform.Find("ContinueButton").gameObject.SetActive(false);
		}

		// Both titles are hidden first, so only the one for the current language ends up active.
		objUIRoot.transform.Find("MainTitle_Kor").gameObject.SetActive(false);
		objUIRoot.transform.Find("MainTitle_Eng").gameObject.SetActive(false);

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			objUIRoot.transform.Find("MainTitle_Kor").gameObject.SetActive(true);
		}
		else
		{
			objUIRoot.transform.Find("MainTitle_Eng").gameObject.SetActive(true);
		}

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			objUIRoot.transform.Find("StartButton/Anchor/Animation_GameStart/Label").GetComponent<UILabel>().text = "[b]게임 시작";
			objUIRoot.transform.Find("ContinueButton/Anchor/Animation_Continue/Label").GetComponent<UILabel>().text = "[b]이어하기";
			objUIRoot.transform.Find("TOP Panel/Anchor/HowtoBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]게임방법";
			objUIRoot.transform.Find("TOP Panel/Anchor/DataBackUpBtn/Animation/Label").GetComponent<UILabel>().text = "기기변경";
			objUIRoot.transform.Find("TOP Panel/Anchor/Like it/Animation/Label").GetComponent<UILabel>().text = "평가하기";
			objUIRoot.transform.Find("TOP Panel/Anchor/CouponBtn/Animation/Label").GetComponent<UILabel>().text = "쿠 폰";
		}
		else
		{
			objUIRoot.transform.Find("StartButton/Anchor/Animation_GameStart/Label").GetComponent<UILabel>().text = "[b]Game Start";
			objUIRoot.transform.Find("ContinueButton/Anchor/Animation_Continue/Label").GetComponent<UILabel>().text = "[b]Continue";
			objUIRoot.transform.Find("TOP Panel/Anchor/HowtoBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]How to Play";
			objUIRoot.transform.Find("TOP Panel/Anchor/DataBackUpBtn/Animation/Label").GetComponent<UILabel>().text = "Device Change";
			objUIRoot.transform.Find("TOP Panel/Anchor/Like it/Animation/Label").GetComponent<UILabel>().text = "Rate it";
			objUIRoot.transform.Find("TOP Panel/Anchor/CouponBtn/Animation/Label").GetComponent<UILabel>().text = "Coupon";
		}
		#endregion
	}

	void Update()
	{
		m_OpenTime += Time.deltaTime;

		// SoundPlayBG is called on every frame while background sound is on.
		if (theData.gsIsOption_Sound_BG == true)
		{
			Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip); // 사운드 - 타이틀
		}

		DataBackUpProcess();
	}

	/// <summary>
	/// Once per frame, maps the GoogleManager backup state to the status message and the Save/Load
	/// buttons, and returns a non-Info state to Info after MEESSAGE_SHOWTIME seconds.
	/// </summary>
	void DataBackUpProcess()
	{
		// 창이 오픈되었을 때 메세지 상태 변경
		if ((objUIRoot.transform.Find(m_strDataBackUpFolder).gameObject.activeInHierarchy) == false)
			return;

		// The state is read fresh each frame, so changes made elsewhere appear on the next frame.
		GoogleManager.DataBackUpState state = m_GoogleManager.getDataBackState();
		setDataBackUpMassage(state);

		// On the first non-Info frame, the timer is at or below 0 and is set to 4. Each frame then
		// subtracts deltaTime (about 0.033 at 30 fps). After roughly 4 seconds it drops below 0
		// and the state is reset to Info. The timer stays negative, so the next non-Info state
		// starts a new 4-second count.
		if (state != GoogleManager.DataBackUpState.Info)
		{
			if (m_fDataBackUp_Auto_DefaultState_Time <= 0.0f)
			{
				m_fDataBackUp_Auto_DefaultState_Time = MEESSAGE_SHOWTIME;
			}
			if (m_fDataBackUp_Auto_DefaultState_Time > 0.0f)
			{
				m_fDataBackUp_Auto_DefaultState_Time -= Time.deltaTime;
			}

			if (m_fDataBackUp_Auto_DefaultState_Time < 0.0f)
			{
				m_GoogleManager.setDataBackState(GoogleManager.DataBackUpState.Info);
			}
		}

		// Save and Load are shown only in the Info state, so no new backup can be started while a
		// message is up. SetActive is called only when the current activity differs from the
		// wanted one.
		if (state == GoogleManager.DataBackUpState.Info)
		{
			if ((objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/SaveBtn").gameObject.activeInHierarchy) == false)
			{
				objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/SaveBtn").gameObject.SetActive(true);
				objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/LoadBtn").gameObject.SetActive(true);
			}
		}
		else
		{
			if (objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/SaveBtn").gameObject.activeInHierarchy == true)
			{
				objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/SaveBtn").gameObject.SetActive(false);
				objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/LoadBtn").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Info hides the message box. Any other state shows the box and writes the entry at the
	/// state's numeric value; for example, a value of 2 picks the third string.
	/// </summary>
	void setDataBackUpMassage(GoogleManager.DataBackUpState state)
	{
		if (state == GoogleManager.DataBackUpState.Info)
		{
			if ((objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/IngTextBox")).gameObject.activeInHierarchy)
				objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/IngTextBox").gameObject.SetActive(false);
			return;
		}


		if (!(objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/IngTextBox")).gameObject.activeInHierarchy)
			objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/IngTextBox").gameObject.SetActive(true);

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/IngTextBox/Label").GetComponent<UILabel>().text = strDataBackUpSituation[(int)state];
		}
		else
		{
			objUIRoot.transform.Find(m_strDataBackUpFolder + "/Animation/Window/IngTextBox/Label").GetComponent<UILabel>().text = strDataBackUpSituation_Eng[(int)state];
		}
	}

	/// <summary>
	/// Destroys the banner only when ads have not been removed and banner ads are on. Unlike the
	/// start buttons, this button has no open-time delay.
	/// </summary>
	public void OnButton_Tutorial()
	{
		if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER == true)
		{
			m_GoogleAdsManager.OnDestroyBanner();
		}


		Utility.sceneManager.Set(Utility.sceneManager.scentType.Tutorial);
	}

	public void OnButton_FaceBookOpen()
	{
		GetComponent<sFaceBookManager>().OnBtnFaceBook();
	}

	/// <summary>
	/// Each time the window opens, the state resets to Info and the countdown clears, so the window
	/// always starts at the Save/Load choice.
	/// </summary>
	public void OnButton_DataBackUpOpen()
	{
		objUIRoot.transform.Find(m_strDataBackUpFolder).gameObject.SetActive(true);
		m_GoogleManager.setDataBackState(GoogleManager.DataBackUpState.Info);
		m_fDataBackUp_Auto_DefaultState_Time = 0.0f;
	}

	public void OnButton_DataBackUpClose()
	{
		objUIRoot.transform.Find(m_strDataBackUpFolder).gameObject.SetActive(false);
	}

	public void OnButton_LikeItOpen()
	{
		Debug.LogWarning("OnButton_LikeIt");

		// Opens the store page in the system browser.
		Application.OpenURL("http://play.google.com/store/apps/details?id=com.CalraBex.Nemo3D");
	}

	public void OnButton_CouponOpen()
	{
		objUIRoot.transform.Find(m_strCouponFolder).gameObject.SetActive(true);
	}

	/// <summary>
	/// Handles three cases. A first press with the tutorial question hidden and isFirstTutorial
	/// false opens the question window and stays here. A press while that window is active marks
	/// the tutorial as seen, saves that, and goes on. If the tutorial was already seen, it goes on
	/// at once. Going on means dropping the banner and loading WorldSelect as a fresh start.
	/// </summary>
	public void OnButtonWorld()
	{
		bool isContinue = false;

		if (m_OpenTime > BUTTON_OPEN_TIME)
		{
			if (objUIRoot.transform.Find(m_strTutorialQFolder).gameObject.activeInHierarchy == true)
			{
				theData.m_GuideActive.isFirstTutorial = true;
				theData.saveGuideActive();
				isContinue = true;
			}
			else
			{
				if (theData.m_GuideActive.isFirstTutorial == false)
				{
					// 처음 시작할 경우 - 튜토리얼 묻기
					objUIRoot.transform.Find(m_strTutorialQFolder).gameObject.SetActive(true);
				}
				else
				{
					isContinue = true;
				}
			}

			if (isContinue == true)
			{
				if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER == true)
				{
					m_GoogleAdsManager.OnDestroyBanner();
				}
				// false starts the world select flow, while OnButtonGame sets true to resume the
				// saved game.
				theData.m_ContinueData.isContinueStart = false;

				Utility.sceneManager.Set(Utility.sceneManager.scentType.WorldSelect);
			}
		}
	}

	public void OnButtonGame()
	{
		if (m_OpenTime > BUTTON_OPEN_TIME)
		{
			if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER == true)
			{
				m_GoogleAdsManager.OnDestroyBanner();
			}

			theData.m_ContinueData.isContinueStart = true;
			Utility.sceneManager.Set(Utility.sceneManager.scentType.MainGame);
		}
	}

	/// <summary>
	/// Only sets the state; on the next frame DataBackUpProcess hides Save/Load and shows the
	/// in-progress message, because the state is no longer Info.
	/// </summary>
	public void OnButtonDataBuckUp_Upload()
	{
		m_GoogleManager.setDataBackState(GoogleManager.DataBackUpState.Up_Ing);
	}

	public void OnButtonDataBuckUp_Download()
	{
		m_GoogleManager.setDataBackState(GoogleManager.DataBackUpState.Down_Ing);
	}

	/// <summary>
	/// Hides both placeholder banners. If ads have not been removed, it asks GoogleAdsManager for a
	/// real banner when GOOGLE_ADS_BANNER is on, and otherwise shows the placeholder for the
	/// current language.
	/// </summary>
	public void setBannerAD()
	{
		// off all
		objUIRoot.transform.Find("BannerAD_Kor").gameObject.SetActive(false);
		objUIRoot.transform.Find("BannerAD_Eng").gameObject.SetActive(false);

		if (theData.m_isNoAds == false)
		{
			objUIRoot.transform.Find(m_strBannerADFolder).gameObject.SetActive(false);

			if (theDef.GOOGLE_ADS_BANNER == true)
			{
				m_GoogleAdsManager.OnRequestShowBanner();
			}
			else
			{
				objUIRoot.transform.Find(m_strBannerADFolder).gameObject.SetActive(true);
			}
		}
		else
		{
			// do nothing
		}
	}
}

/*
 * Runs the tutorial scene. Start drops any banner, loads the in-game music and shows Step1. Each
 * OnButton_Next hides Step1 to Step5 and shows the next step. nextScene records that the tutorial
 * was seen and returns to the title.
 */
using UnityEngine;

public class sceneTutorial : MonoBehaviour
{
	#region sound
	AudioClip BGSoundClip;
	AudioSource m_BGSound;
	#endregion

	/// <summary>
	/// Current step, counting from 1, matching the child name "Tutorial/StepN".
	/// </summary>
	int m_nStepNum = 1;

	GameObject objUIRoot; // UI 루트
	GoogleAdsManager m_GoogleAdsManager;
	GameObject objMainCamera;

	void Awake()
	{
		theData.gsAppState = theDef.AppState.Tutorial;

		{
			QualitySettings.vSyncCount = 0; // VSync Remove
			Application.targetFrameRate = 30;
		}
	}

	// Use this for initialization
	void Start()
	{
		objMainCamera = GameObject.FindWithTag("MainCamera");
		m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();

		if (theData.m_isNoAds == false && theDef.GOOGLE_ADS_BANNER == true)
		{
			m_GoogleAdsManager.OnDestroyBanner();
		}
		Utility.SoundSystem.SoundDataLoad(gameObject, ref m_BGSound, ref BGSoundClip, "Sound/P3D_BGM_01"); // 사운드 - 인게임

		#region UI_ROOT
		objUIRoot = GameObject.FindWithTag("UI_ROOT");
		#endregion

		m_nStepNum = 1;
		setStep(m_nStepNum);
	}

	// Update is called once per frame
	void Update()
	{
		if (theData.gsIsOption_Sound_BG == true)
		{
			Utility.SoundSystem.SoundPlayBG(m_BGSound, BGSoundClip); // 사운드 - 인게임
		}
	}

	public void nextScene()
	{
		// With this flag set and saved, OnButtonWorld on the title no longer asks about the
		// tutorial.
		theData.m_GuideActive.isFirstTutorial = true;
		theData.saveGuideActive();

		Utility.sceneManager.Set(Utility.sceneManager.scentType.Title);
	}

	void initStep()
	{
		// Hides Step1 through Step5, so setStep leaves exactly one step visible.
		for (int i = 1; i < 6; i++)
			objUIRoot.transform.Find("Tutorial/Step" + i).gameObject.SetActive(false);
	}

	void setStep(int stepNum)
	{
		initStep();
		objUIRoot.transform.Find("Tutorial/Step" + stepNum).gameObject.SetActive(true);
	}

	public void OnButton_Next()
	{
		// Pre-increment, so from step 1 this shows Step2.
		setStep(++m_nStepNum);
	}
}

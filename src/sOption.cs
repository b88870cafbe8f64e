/*
 * Drives the options window: on Start it caches the 2D UI root, the main camera and the manager
 * component on that camera, then relabels the window for non-Korean players. Each public handler
 * is wired to a window button. Toggle handlers write an inverted flag into the shared theData
 * settings and persist it with SaveConfig. Other handlers open sibling windows, the shop, ranking
 * or achievement screens, or external pages. Which controls get touched and which scene component
 * receives a call depends on theData.gsAppState, so the same script serves the main game and the
 * menu scenes.
 */
using UnityEngine;
using Utility;

public class sOption : MonoBehaviour
{
	/// <summary>
	/// Filled once in Start and read by every handler, so Start must have run before any button is
	/// pressed.
	/// </summary>
	private GameObject objUIRoot;
	private GameObject objMainCamera;
	private GoogleManager m_GoogleManager;

	void Start ()
	{
		// FindWithTag only returns active objects, so the UI root and camera must be active when
		// Start runs.
		objUIRoot = GameObject.FindWithTag ("UI_ROOT_2D");
		objMainCamera = GameObject.FindWithTag ("MainCamera");
		m_GoogleManager = objMainCamera.GetComponent<GoogleManager> ();

		UI_Text_Language ();
	}

	/// <summary>
	/// The Korean branch is empty because Korean text is whatever the scene already holds; any
	/// other language overwrites the labels with English. Each toggle has separate On and Off
	/// children with their own label, so both are set.
	/// </summary>
	void UI_Text_Language ()
	{
		if (theData.gsOption_Language == theDef.LanguageType.Korean) {

		} else {
			objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/SoundBtn/Animation/On/InfoLine/Label").GetComponent<UILabel>().text = "Effect";
			objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/SoundBtn/Animation/Off/InfoLine/Label").GetComponent<UILabel>().text = "Effect";

			objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/MusicBtn/Animation/On/InfoLine/Label").GetComponent<UILabel>().text = "BGM";
			objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/MusicBtn/Animation/Off/InfoLine/Label").GetComponent<UILabel>().text = "BGM";

			objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/Exit/Animation/Label").GetComponent<UILabel>().text = "EXIT";


			// Only the icons of the current state are relabelled: the main game gets mark, hand
			// and shop, while any other state gets ranking, achievements, rating, team and
			// privacy.
			if (theData.gsAppState == theDef.AppState.MainGame) {
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/MarkBtn/Animation/On/InfoLine/Label").GetComponent<UILabel>().text = "default : Mark";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/MarkBtn/Animation/Off/InfoLine/Label").GetComponent<UILabel>().text = "default : Choice";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/UseHandBtn/Animation/Right/InfoLine/Label").GetComponent<UILabel>().text = "right-hander";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/UseHandBtn/Animation/Left/InfoLine/Label").GetComponent<UILabel>().text = "left-hander";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/Shop/Animation/Label").GetComponent<UILabel>().text = "SHOP";
			} else {
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/GoogleLeaderboard/Animation/Label").GetComponent<UILabel>().text = "Ranking";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/GoogleAchievements/Animation/Label").GetComponent<UILabel>().text = "Achievements";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/Like it/Animation/Label").GetComponent<UILabel>().text = "Rate it";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/DEV Team/Animation/Label").GetComponent<UILabel>().text = "Dev";
				objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/Privacy policy/Animation/Label").GetComponent<UILabel>().text = "Privacy policy";
			}
		}
	}

	/// <summary>
	/// Toggles are inverted relative to the stored flags: a toggle starts active when its setting
	/// is false, matching the handlers below, which store the opposite of isOn. For example, with
	/// effect sound enabled (true) the sound toggle starts inactive. GetComponentInParent also
	/// matches a UIToggle on the button object itself.
	/// </summary>
	void setSoundUISetting ()
	{
		objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/SoundBtn").GetComponentInParent<UIToggle> ().startsActive = theData.gsIsOption_Sound_Effect ? false : true;
		objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/MusicBtn").GetComponentInParent<UIToggle> ().startsActive = theData.gsIsOption_Sound_BG ? false : true;
		// The mark and hand toggles are only touched in the main game, the same state in which
		// their labels are set.
		if (theData.gsAppState == theDef.AppState.MainGame) {
			objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/MarkBtn").GetComponentInParent<UIToggle> ().startsActive = theData.gsIsOption_StartMark ? false : true;
			objUIRoot.transform.Find ("main UI/OptionWindow/Anchor/OptionsIcons/UseHandBtn").GetComponentInParent<UIToggle> ().startsActive = theData.gsIsOption_UseHandMode ? false : true;
		}
	}

	
	/// <summary>
	/// Shows the window and then syncs the toggles, so they reflect settings changed since the last
	/// open.
	/// </summary>
	public void OnButtonOptionWindow_Open ()
	{
		objUIRoot.transform.Find ("main UI/OptionWindow/Anchor").gameObject.SetActive (true);
		
		setSoundUISetting ();
	}
	
	public void OnButtonOptionWindow_Close ()
	{
		objUIRoot.transform.Find ("main UI/OptionWindow/Anchor").gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Stores the inverse of the toggle state, so isOn true disables effect sound; SaveConfig
	/// persists it at once.
	/// </summary>
	public void OnButtonEffectSound (bool isOn)
	{
		theData.gsIsOption_Sound_Effect = isOn ? false : true;
		
		theData.SaveConfig ();
	}
	
	public void OnButtonBGSound (bool isOn)
	{
		theData.gsIsOption_Sound_BG = isOn ? false : true;
		// Only switching music off acts immediately, by stopping the current scene's music through
		// that scene's component on the main camera. Switching it back on only changes the flag
		// here. States not listed stop nothing.
		if (!theData.gsIsOption_Sound_BG) { //배경음 끄기
			if (theData.gsAppState == theDef.AppState.MainGame) {
				objMainCamera.GetComponent<GameMain> ().OnBGMStop ();
			} else if (theData.gsAppState == theDef.AppState.GameClear) {
				objMainCamera.GetComponent<sceneGameClear> ().OnBGMStop ();
			} else if (theData.gsAppState == theDef.AppState.ThemeSelect) {
				objMainCamera.GetComponent<sceneThemaSelect> ().OnBGMStop ();
			} else if (theData.gsAppState == theDef.AppState.ThemeSelectPractice) {
				objMainCamera.GetComponent<sceneThemaSelect_Practice> ().OnBGMStop ();
			} else if (theData.gsAppState == theDef.AppState.WorldSelect) {
				objMainCamera.GetComponent<sceneWorldSelect> ().OnBGMStop ();
			} else if (theData.gsAppState == theDef.AppState.DailyPuzzle) {
				objMainCamera.GetComponent<sceneDailyPuzzle> ().OnBGMStop ();
			}
		}
		
		theData.SaveConfig ();
	}
	
	/// <summary>
	/// Same inversion: isOn true stores false for the start-with-mark setting.
	/// </summary>
	public void OnButtonStartMark (bool isOn)
	{
		theData.gsIsOption_StartMark = isOn ? false : true;
		Debug.LogWarning ("save mark = " + theData.gsIsOption_StartMark);
		
		theData.SaveConfig ();
	}
	
	/// <summary>
	/// After storing the inverted flag, the cursor UI is redrawn for the new hand mode and the
	/// current cube mark from CubeManager. This relies on a GameMain component on the main camera.
	/// </summary>
	public void OnButtonUseHand (bool isOn)
	{
		theData.gsIsOption_UseHandMode = isOn ? false : true;
		objMainCamera.GetComponent<GameMain> ().setCurrentQubeMarkCursorUIActive (theData.gsIsOption_UseHandMode, CubeManager.gsCurrentCubeMark);
		
		Debug.LogWarning ("save usehand = " + theData.gsIsOption_UseHandMode);

		theData.SaveConfig ();
	}
	
	public void OnButtonExit ()
	{
		objUIRoot.transform.Find ("main UI/ExitWindow").gameObject.SetActive (true);
	}
	
	/// <summary>
	/// If not signed in, Login is started and the leaderboard calls follow right away without
	/// checking its outcome. Opening rankings also counts toward a daily quest through
	/// save_n_increase_DailyQuest. In the theme select scene the quest indicator is then recomputed
	/// and redrawn.
	/// </summary>
	public void OnButtonGoogleLeaderBoard ()
	{
		if (!m_GoogleManager.CheckLogin ()) {
			m_GoogleManager.Login ();
		}
		m_GoogleManager.CheckLeaderboards ();
		m_GoogleManager.ShowLeaderboards ();
		
		//퀘스트
		theData.save_n_increase_DailyQuest (true, false, false, false, true, false, 0);
		if (theData.gsAppState == theDef.AppState.ThemeSelect) {
			bool isSignalShow = objMainCamera.GetComponent<sDailyQuestManager> ().setDailyQuest ();
			objMainCamera.GetComponent<sDailyQuestManager> ().setDrawDailySignal (isSignalShow);
		}
	}
	
	/// <summary>
	/// Same sign-in check as the leaderboard button, then the achievements screen is shown.
	/// </summary>
	public void OnButtonGoogleAchievement ()
	{
		if (!m_GoogleManager.CheckLogin ()) {
			m_GoogleManager.Login ();
		}
		m_GoogleManager.ShowAchievementsUI ();
	}

	/// <summary>
	/// Opens the shop panel, refreshes its gold, cube and hint counts through the sShop component
	/// on the main camera, and hides the ad removal item once it has been bought.
	/// </summary>
	public void OnButtonShopOpen ()
	{
		objUIRoot.transform.Find ("main UI/Shop").gameObject.SetActive (true);
		objMainCamera.GetComponent<sShop> ().updateUI ();
		objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive (theData.m_isNoAds ? false : true);
	}

	public void OnButtonDevOpen ()
	{
		objUIRoot.transform.Find ("main UI/DevTeam").gameObject.SetActive (true);
	}

	/// <summary>
	/// Both external pages open through Application.OpenURL; no setting is changed or saved.
	/// </summary>
	public void OnButtonLikeItOpen ()
	{
		Debug.LogWarning ("OnButton_LikeIt");
		Application.OpenURL ("http://play.google.com/store/apps/details?id=com.CalraBex.Nemo3D");
	}

	public void OnButtonPrivacyOpen ()
	{
		Application.OpenURL ("https://www.facebook.com/example.studio/posts/1000000000000000");
	}
}

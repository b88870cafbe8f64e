using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide overlay for the theme selection screen. Start swaps its labels to English. Closing it
/// records that the guide has been seen.
/// </summary>
public class sGuideTheme : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// For Korean, the overlay keeps the Korean text set on it in the scene, so nothing is
		// assigned.
		if(theData.gsOption_Language == theDef.LanguageType.Korean)
			return;

		//  Thema_Choice/Label                                                          선택된 테마
		transform.Find("Thema_Choice/Label").GetComponent<UILabel>().text										    = "Selected Theme";
		//  Thema_Choice/ZoomBtn/Label                                                  확대/축소
		transform.Find("Thema_Choice/ZoomBtn/Sprite/Label").GetComponent<UILabel>().text							= "Zoom";
		//  Puzzle_TitleBG/Label                                                        퍼즐 선택 영역
		transform.Find("Puzzle_TitleBG/Label").GetComponent<UILabel>().text											= "Puzzle Selection Area";
		//  Thema_Choice/ZoomBtn/Label2                                                 테마를 크게 보여줍니다.(감상용 기능입니다.)
		transform.Find("Thema_Choice/ZoomBtn/Sprite2/Label").GetComponent<UILabel>().text			= "Enlarge the theme. ([ffff00]It is for appreciation function.[-])";
		//  Thema_Choice/Touch_Thema_Naxt/Title                                         테마선택 터치영역
		transform.Find("Thema_Choice/Touch_Thema_Naxt/Title").GetComponent<UILabel>().text							= "[b]Select Theme Touch Area";
		//  Thema_Choice/Touch_Thema_Naxt/Info                                          (다음 테마로 이동)
		transform.Find("Thema_Choice/Touch_Thema_Naxt/Info").GetComponent<UILabel>().text							= "[ffff00ff][b][sup](Go to next theme)";
		//  Thema_Choice/Touch_Thema_Back/Title                                         테마선택 터치영역
		transform.Find("Thema_Choice/Touch_Thema_Back/Title").GetComponent<UILabel>().text							= "[b]Select Theme Touch Area";
		//  Thema_Choice/Touch_Thema_Back/Info                                          (이전 테마로 이동)
		transform.Find("Thema_Choice/Touch_Thema_Back/Info").GetComponent<UILabel>().text							= "[ffff00ff][b][sup](Go to previous theme)";
		//  Puzzle_TitleBG/Possible/Title                                               플레이 가능
		transform.Find("Puzzle_TitleBG/Possible/Title").GetComponent<UILabel>().text								= "Playable";
		//  Puzzle_TitleBG/Possible/Info                                                퍼즐이 개방된 상태 입니다.(아이콘을 터치하면 게임을 시작할 수 있습니다.)
		transform.Find("Puzzle_TitleBG/Possible/Info").GetComponent<UILabel>().text									= "The puzzle is open.            [sup](You can start game by touching the icon.)";
		//  Puzzle_TitleBG/Impossible/Title                                             플레이 불가능
		transform.Find("Puzzle_TitleBG/Impossible/Title").GetComponent<UILabel>().text								= "Impossible";
		//  Puzzle_TitleBG/Impossible/Info                                              퍼즐이 잠긴 상태 입니다.(퍼즐을 조각내면 새로운 퍼즐을 획득할 수 있습니다.)
		transform.Find("Puzzle_TitleBG/Impossible/Info").GetComponent<UILabel>().text								= "The puzzle is locked.              [sup](You can get new puzzles by pluck puzzles.)";
		//  CloseBtn/Label                                                              닫기
		transform.Find("CloseBtn/Animation/Sprite/Label").GetComponent<UILabel>().text								= "Close";
	}
	
	/***********************************************************
	* @fn        : OnButtonGuideClose
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonGuideClose()
    {
		// The flag is set before saving, so the stored state records the guide as seen.
		theData.m_GuideActive.isFirstThema	= true;
		// Saving right away keeps the guide from showing again after a restart.
		theData.saveGuideActive();
		
		gameObject.SetActive(false);
	}
}

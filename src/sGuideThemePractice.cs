using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide overlay for the practice theme screen. It shows fewer labels than the regular theme guide.
/// The close button sets its own flag, isFirstThemaPractice.
/// </summary>
public class sGuideThemePractice : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Korean keeps the text set on the overlay in the scene. Only the English labels below are
		// assigned.
		if(theData.gsOption_Language == theDef.LanguageType.Korean)
			return;

		//  Thema_Choice/Label                                                          선택된 테마
		transform.Find("Thema_Choice/Label").GetComponent<UILabel>().text									    = "Selected Theme";
		//  Thema_Choice/ZoomBtn/Label                                                  확대/축소
		transform.Find("Thema_Choice/ZoomBtn/Sprite/Label").GetComponent<UILabel>().text				= "Zoom";
		//  Puzzle_TitleBG/Label                                                        퍼즐 선택 영역
		transform.Find("Puzzle_TitleBG/Label").GetComponent<UILabel>().text									= "Puzzle Selection Area";
		//  Thema_Choice/ZoomBtn/Label                                                  테마를 크게 보여줍니다.(감상기능입니다. 튜토리얼에서는 일부만 가능합니다.)
		transform.Find("Thema_Choice/ZoomBtn/Label").GetComponent<UILabel>().text		= "Enlarge the theme. ([ffff00]It is for appreciation function.[-])";
		//  Puzzle_TitleBG/Possible/Title                                               플레이 가능
		transform.Find("Puzzle_TitleBG/Possible/Title").GetComponent<UILabel>().text					= "Playable";
		//  Puzzle_TitleBG/Possible/Info                                                퍼즐이 개방된 상태 입니다.(아이콘을 터치하면 게임을 시작할 수 있습니다.)
		transform.Find("Puzzle_TitleBG/Possible/Info").GetComponent<UILabel>().text				= "The puzzle is open. (You can start game by touching the icon.)";
		//  CloseBtn/Label                                                              닫기
		transform.Find("CloseBtn/Animation/Sprite/Label").GetComponent<UILabel>().text				= "Close";
	}
	
	/***********************************************************
	* @fn        : OnButtonGuideClose
	* @brief     :
	* @param[in] :
	* @return    :
	***********************************************************/
	public void OnButtonGuideClose()
    {
		// Only the practice flag is set here, so the regular theme guide still shows on its own
		// screen.
		theData.m_GuideActive.isFirstThemaPractice	= true;
		theData.saveGuideActive();
		
		gameObject.SetActive(false);
	}
}

/*
 * Shows the world-selection guide. On start it fills the guide's labels in Korean or English
 * depending on the language option. Its close button records that the world guide has been seen,
 * saves that flag and hides the guide. Unlike the theme guides, which leave Korean text as
 * authored in the scene, this one writes the Korean strings itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class sGuideWorld : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Debug.LogWarning("sExitWindow Start()");

		// Both branches write the same seven label paths; if a path is missing from the hierarchy,
		// Find returns null and the GetComponent call throws, which stops the remaining
		// assignments.
		if(theData.gsOption_Language == theDef.LanguageType.Korean)
		{
			//  World_Choice/Label                                                      선택된 World
			transform.Find("World_Choice/Label").GetComponent<UILabel>().text										= "선택된 월드";
			//  World_Choice/Label                                                      선택된 월드 터치시에 해당 월드 내부로 이동합니다.
			transform.Find("World_Choice/Label_Info").GetComponent<UILabel>().text									= "선택된 월드 터치시에 해당 월드 내부로 이동합니다.";
			//  World_Choice/Touch_World_Naxt/Title                                     월드선택 터치영역
			transform.Find("World_Choice/Touch_World_Naxt/Title").GetComponent<UILabel>().text						= "[b]월드선택 터치영역";
			//  World_Choice/Touch_World_Naxt/Info                                      (다음 월드로 이동)
			transform.Find("World_Choice/Touch_World_Naxt/Info").GetComponent<UILabel>().text						= "[ffff00ff][b][sup](다음 월드로 이동)";
			//  World_Choice/Touch_World_Back/Title                                     월드선택 터치영역
			transform.Find("World_Choice/Touch_World_Back/Title").GetComponent<UILabel>().text						= "[b]월드선택 터치영역";
			//  World_Choice/Touch_World_Back/Info                                      (이전 월드로 이동)
			transform.Find("World_Choice/Touch_World_Back/Info").GetComponent<UILabel>().text						= "[ffff00ff][b][sup](이전 월드로 이동)";
			//  CloseBtn/Label                                                          닫기
			transform.Find("CloseBtn/Animation/Sprite/Label").GetComponent<UILabel>().text							= "닫기";
			
			// Returning here keeps the English block below from overwriting the Korean text just
			// set.
			return;
		}

		//  World_Choice/Label                                                          선택된 World
		transform.Find("World_Choice/Label").GetComponent<UILabel>().text											= "Selected World";
		//  World_Choice/Label                                                          선택된 월드를 터치시에 해당 월드 내부로 이동합니다.
		transform.Find("World_Choice/Label_Info").GetComponent<UILabel>().text										= "The selected World Touch moves th the inside of the world.";
		//  World_Choice/Touch_World_Naxt/Title                                         월드선택 터치영역
		transform.Find("World_Choice/Touch_World_Naxt/Title").GetComponent<UILabel>().text							= "[b]Select World Touch Area";
		//  World_Choice/Touch_World_Naxt/Info                                          (다음 월드로 이동)
		transform.Find("World_Choice/Touch_World_Naxt/Info").GetComponent<UILabel>().text							= "[ffff00ff][b][sup](Go to next world)";
		//  World_Choice/Touch_World_Back/Title                                         월드선택 터치영역
		transform.Find("World_Choice/Touch_World_Back/Title").GetComponent<UILabel>().text							= "[b]Select World Touch Area";
		//  World_Choice/Touch_World_Back/Info                                          (이전 월드로 이동)
		transform.Find("World_Choice/Touch_World_Back/Info").GetComponent<UILabel>().text							= "[ffff00ff][b][sup](Go to previous world)";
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
		// The flag is set before saveGuideActive so the saved guide state already includes it; the
		// other guides set their own flags in the same structure and save it the same way.
		theData.m_GuideActive.isFirstWorld	= true;
		theData.saveGuideActive();
		
		// Hiding comes after the flag is stored, so every close both records and dismisses the
		// guide.
		gameObject.SetActive(false);
	}
}

/*
 * Pause window with a return and a quit button. Start sets its title and button texts in Korean or
 * English; inside the main game those labels sit under an extra "Anchor/" node. Quitting saves
 * continue data first, but only when the app state is MainGame.
 */
using UnityEngine;

public class sExitWindow : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        Debug.LogWarning("sExitWindow Start()");

        string strPath					= string.Empty;
		string strPrefixText_Label		= "Sprite/Label";
		string strPrefixText_Return		= "Sprite/BG/Animaiton/PlayBtn/Animation/Sprite/Label";
		string strPrefixText_Exit		= "Sprite/BG/Animaiton/ExitBtn/Animation/Sprite/Label";

		// The same window is used outside the main game, where the labels sit directly under this
		// object without the Anchor node.
		if(theData.gsAppState == theDef.AppState.MainGame)
			strPath = "Anchor/";

		if (theData.gsOption_Language == theDef.LanguageType.Korean) {
			this.transform.Find (strPath + strPrefixText_Label).GetComponent<UILabel> ().text		= "일시정지";
			this.transform.Find (strPath + strPrefixText_Return).GetComponent<UILabel> ().text		= "[b]돌아가기";
			this.transform.Find (strPath + strPrefixText_Exit).GetComponent<UILabel> ().text		= "[b]종 료";
		} else {
			this.transform.Find (strPath + strPrefixText_Label).GetComponent<UILabel> ().text		= "PAUSE";
			this.transform.Find (strPath + strPrefixText_Return).GetComponent<UILabel> ().text		= "[b]Back to Game";
			this.transform.Find (strPath + strPrefixText_Exit).GetComponent<UILabel> ().text		= "[b]Quit App";
		}
	}

	public void OnButtonReturnGame()
	{
		gameObject.SetActive(false);
	}

	public void OnButtonAppEnd()
	{
		// Continue data is saved only while a game is in progress; in other states the app quits
		// without saving.
		if (theData.gsAppState == theDef.AppState.MainGame)
		{
			//1. ContinueData_Save
			theData.saveContinueData();
		}

		//2. Game_End
		Application.Quit();
	}
}

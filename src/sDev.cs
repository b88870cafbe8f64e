/*
 * Credits window: on start it replaces the text of five labels and the close button with English
 * unless Korean is selected, and its close handler hides the window's own GameObject.
 */
using UnityEngine;

public class sDev : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		// In Korean the scene's own label texts stay as they are.
		if (theData.gsOption_Language == theDef.LanguageType.Korean)
			return;

		this.transform.Find("Animaiton/Window/TextBox_1/Label").GetComponent<UILabel> ().text		= "Thank you for enjoying Nonogram3D.";
		this.transform.Find("Animaiton/Window/TextBox_2/Label_1").GetComponent<UILabel> ().text		= "Design/Art";
		this.transform.Find("Animaiton/Window/TextBox_2/Label_2").GetComponent<UILabel> ().text		= "Sam Rivers";
		this.transform.Find("Animaiton/Window/TextBox_2/Label_3").GetComponent<UILabel> ().text		= "Program";
		this.transform.Find("Animaiton/Window/TextBox_2/Label_4").GetComponent<UILabel> ().text		= "Alex Morgan";
		this.transform.Find("Animaiton/Window/RestartBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text		= "Close";
    }

	/// <summary>
	/// Only hides the window, so it can be shown again without running Start again.
	/// </summary>
	public void OnButtonDevClose()
	{
		gameObject.SetActive(false);
	}
}

/*
 * Labels the pause window in Korean or English when it starts, and handles its three buttons.
 * Resume hides the window. Give up leaves for the daily puzzle scene or the current world's theme
 * select scene. Restart hides the window and sets the shared game state to ReStart. Every button
 * does nothing outside the main game.
 */
using UnityEngine;
using Utility;

public class sPauseWindow : MonoBehaviour
{
	void Start ()
	{
		Debug.LogWarning ("sPauseWindow Start()");

		if (theData.gsOption_Language == theDef.LanguageType.Korean) {
			transform.Find ("Anchor/Sprite/Label").GetComponent<UILabel> ().text = "일시정지";
			// [b] is the bold markup of the UI labels.
			transform.Find ("Anchor/Window/PlayBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "[b]게임으로 돌아가기";
			transform.Find ("Anchor/Window/GiveUpBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "[b]포기하기";
			transform.Find ("Anchor/Window/RestartBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "처음부터 다시하기";
		} else {
			transform.Find ("Anchor/Sprite/Label").GetComponent<UILabel> ().text = "PAUSE";
			transform.Find ("Anchor/Window/PlayBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "Back to Game";
			transform.Find ("Anchor/Window/GiveUpBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "Give Up";
			transform.Find ("Anchor/Window/RestartBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "Restart";
		}
	}

	public void OnButtonPauseReturnGame ()
	{
		if (theData.gsAppState != theDef.AppState.MainGame) {
			return;
		}
		this.gameObject.SetActive (false);
	}

	public void OnButtonGameGiveUp ()
	{
		if (theData.gsAppState != theDef.AppState.MainGame) {
			return;
		}
		// The daily world returns to the daily puzzle scene with argument 0; any other world
		// passes its number to the theme select scene.
		if (theData.m_stPuzzleForm.nCurWorld == theDef.DAILY_WORLD) {
			sceneManager.Set (sceneManager.scentType.DailyPuzzle, 0);
		} else {
			sceneManager.Set (sceneManager.scentType.ThemaSelect, theData.m_stPuzzleForm.nCurWorld);
		}
	}

	public void OnButtonGameReStart ()
	{
		if (theData.gsAppState != theDef.AppState.MainGame) {
			return;
		}
		this.gameObject.SetActive (false);
		// Only the shared state is changed here; the window itself reloads nothing.
		theData.gsGameState = theDef.GameState.ReStart;
	}
}

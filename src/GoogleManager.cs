using System.Text;
using UnityEngine;
using GooglePlayGames;

/*
*		GoogleManager.cs
*	@brief : Google Play Games: sign-in, achievements, leaderboard and the cloud backup of the save.
*/

public class GoogleManager : MonoBehaviour {

	#region		Variables's Data

	/// <summary>
	/// Achievements; the number in a name is the count that unlocks it (the callers check it).
	/// </summary>
	public enum TrophyType{
		PuzzleClear_01, PuzzleClear_10, PuzzleClear_20, PuzzleClear_30, PuzzleClear_40, PuzzleClear_50, PuzzleClear_100,
		PuzzleNoMissClear_02, PuzzleNoMissClear_10, PuzzleNoMissClear_20, PuzzleNoMissClear_30, PuzzleNoMissClear_40, PuzzleNoMissClear_50, PuzzleNoMissClear_100,
		ThemaClear_01,
		BonusPuzzleClear_01,
		PuzzleGhaCha_01, PuzzleGhaCha_10, PuzzleGhaCha_30, PuzzleGhaCha_50, PuzzleGhaCha_100
	};

	/// <summary>
	/// Indexes sceneTitle's message tables, so the order must follow them.
	/// </summary>
	public enum DataBackUpState{
		Info = 0,
		Up_Ing, Up_Success, Up_LoginFail, Up_WriteFail, Up_Fail,
		Down_Ing, Down_Success, Down_LoginFail, Down_ReadFail, Down_Fail
	};

	private readonly string LEADERBOARD_ID = "leaderboard_puzzle_clear";
	private readonly string CLOUD_SAVE_NAME = "pic3d_save";
	DataBackUpState m_DataBackUpState = DataBackUpState.Info;
	#endregion

	void Start(){
		// Nothing else logs in at start-up.
		if (!CheckLogin ())
			Login ();
	}

	public bool CheckLogin(){
		return Social.localUser.authenticated;
	}

	public void Login(){
		Social.localUser.Authenticate ((bool success) => Debug.LogWarning ("Google Login : " + success));
	}

	/// <summary>
	/// Reports the number of cleared puzzles to the leaderboard.
	/// </summary>
	public void CheckLeaderboards(){
		Social.ReportScore (theData.m_Trophy.PuzzleClearCount, LEADERBOARD_ID, (bool success) => Debug.LogWarning ("Leaderboard : " + success));
	}

	public void ShowLeaderboards(){
		Social.ShowLeaderboardUI ();
	}

	public void ShowAchievementsUI(){
		Social.ShowAchievementsUI ();
	}

	/// <summary>
	/// Unlocks the achievement; reporting it again is harmless.
	/// </summary>
	public void CheckTrophy(TrophyType type){
		if (theDef.GOOGLE_SERVICE)
			Social.ReportProgress ("achievement_" + type, 100.0, (bool success) => Debug.LogWarning ("Trophy " + type + " : " + success));
	}

	public DataBackUpState getDataBackState(){
		return m_DataBackUpState;
	}

	/// <summary>
	/// Up_Ing uploads the saved game and Down_Ing restores it; each ends in its result state.
	/// </summary>
	public void setDataBackState(DataBackUpState state){
		m_DataBackUpState = state;
		if (state == DataBackUpState.Up_Ing)
			DataUpload ();
		else if (state == DataBackUpState.Down_Ing)
			DataDownload ();
	}

	void DataUpload(){
		if (!CheckLogin ()) {
			m_DataBackUpState = DataBackUpState.Up_LoginFail;
			return;
		}
		byte[] data = Encoding.UTF8.GetBytes (SecurityPlayerPrefs.GetString (theData.SAVE_KEY, string.Empty));
		PlayGamesPlatform.SaveGame (CLOUD_SAVE_NAME, data, (bool success) => {
			m_DataBackUpState = success ? DataBackUpState.Up_Success : DataBackUpState.Up_WriteFail;
		});
	}

	/// <summary>
	/// The downloaded save replaces the stored one and theData is loaded from it again.
	/// </summary>
	void DataDownload(){
		if (!CheckLogin ()) {
			m_DataBackUpState = DataBackUpState.Down_LoginFail;
			return;
		}
		PlayGamesPlatform.LoadGame (CLOUD_SAVE_NAME, (bool success, byte[] data) => {
			if (!success) {
				m_DataBackUpState = DataBackUpState.Down_ReadFail;
				return;
			}
			SecurityPlayerPrefs.SetString (theData.SAVE_KEY, Encoding.UTF8.GetString (data));
			SecurityPlayerPrefs.Save ();
			m_DataBackUpState = theData.SecLoadALL () ? DataBackUpState.Down_Success : DataBackUpState.Down_Fail;
		});
	}
}

using UnityEngine;

/// <summary>
/// Buttons for the exit and pause windows.
/// </summary>
public class btnExitGame : MonoBehaviour
{
    private GameObject objUIRoot;

    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
    }
    
    public void OnButtonReturnGame()
    {
        objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(false);
    }

    public void OnButtonPauseReturnGame()
    {
        // The pause window only exists in the main game, so presses from any other app state are
        // ignored.
        if (theData.gsAppState != theDef.AppState.MainGame)
            return;

        objUIRoot.transform.Find("main UI/PauseWindow").gameObject.SetActive(false);
    }

    /// <summary>
    /// 어플을 종료 합니다.
    /// </summary>
    public void OnButtonAppEnd()
    {
        // Progress is saved before quitting, but only during a puzzle, so the stage can be
        // continued later.
        if (theData.gsAppState == theDef.AppState.MainGame)
            theData.saveContinueData();

        Application.Quit();
    }

    /// <summary>
    /// 현재 플레이 중이던 중간 퍼즐 스테이지를 포기하고 다른 스테이지로 넘어 갑니다.
    /// </summary>
    public void OnButtonGameGiveUp()
    {
        if (theData.gsAppState != theDef.AppState.MainGame)
            return;

        // Returns to theme select for the current world, or to the daily screen for a daily puzzle.
        if (theData.m_stPuzzleForm.nCurWorld == theDef.DAILY_WORLD)
            Utility.sceneManager.Set(Utility.sceneManager.scentType.DailyPuzzle);
        else
            Utility.sceneManager.Set(Utility.sceneManager.scentType.ThemaSelect, theData.m_stPuzzleForm.nCurWorld);
    }

    /// <summary>
    /// 현재 플레이 중이던 중간 퍼즐 스테이지를 처음부터 재시작 합니다.
    /// </summary>
    public void OnButtonGameReStart()
    {
        if (theData.gsAppState != theDef.AppState.MainGame)
            return;

        objUIRoot.transform.Find("main UI/PauseWindow").gameObject.SetActive(false);
        // Only the state flag is set here. The game loop carries out the restart once the pause
        // window has closed.
        theData.gsGameState = theDef.GameState.ReStart;
    }    
}

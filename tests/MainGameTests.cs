/*
 * Plays main-game puzzles from scripts and checks the dumped HUD labels and cube lines, which read
 * "cube index (x,y,z) mark layer". The cases are the practice tutorials, a world one stage cleared
 * over two faces, hints, the mark tool, view buttons, the culling-mask cycle, time-over, pause and
 * exit windows, resuming a quit game and daily puzzles. Menu reaches world select, Cat adds stage
 * 1 1 1 and Daily the easy daily puzzle. Most checks go through InOrder, so each expected text
 * must also appear after the previous one, tying it to the dump it belongs to.
 */
using System.Linq;
using Xunit;

public class MainGameTests
{
    const string UI = "UI_ROOT_2D/main UI/";
    const string Menu = "seconds 3\npress sceneTitle.OnButtonWorld\npress sceneTitle.OnButtonWorld\nframes 2\nseconds 1\n";
    const string Cat = Menu + "press btnWorldSelect.OnButton01_Select\nframes 2\nseconds 1\npress sceneThemaSelect.nextScene 1 1 1\nseconds 3\n";
    const string Tool = "press btnCubeMark.OnButtonCubeMark\nframes 10\n";
    /// <summary>
    /// Six misses end a 30:00 puzzle, since each miss takes 5 minutes off the clock (29:59 becomes
    /// 24:5x after one).
    /// </summary>
    static readonly string TimeOut = Miss(6);

    const string Daily = Menu + "press btnWorldSelect.OnButtonDaily_Select\nframes 2\nseconds 1\npress sceneDailyPuzzle.OnButtonStageEasy\nseconds 3\n";

    /// <summary>A save whose easy daily puzzle today is 9999_01_0008 (one 10x2 face).</summary>
    static string DailyData()
    {
        // Today's month and day make the saved daily puzzle count as today's, so the game keeps
        // it; nStageNum[0] = 8 picks the stage behind the Easy button.
        return Play.Seed(() => theData.m_stPuzzleForm.stDailyPuzzle = new theDef.DailyPuzzle {
            nMonth = Utility.SystemDateTime.getNowMonth(), nDay = Utility.SystemDateTime.getNowDay(),
            isClear = new bool[3], isRewarded = new bool[3], nStageNum = new[] { 8, 1, 1 } });
    }

    /// <summary>
    /// Cube_1 is a wrong cube in the Cat stage, so each tap there is one miss; the two frames let
    /// the game handle the taps.
    /// </summary>
    static string Miss(int n) { return string.Concat(Enumerable.Repeat("tapat 3D_VIEW/Cube_1\n", n)) + "frames 2\n"; }
    /// <summary>
    /// Unlike GoogleShopTests' Taps, this one ends with two frames so the HUD can update before the
    /// next command.
    /// </summary>
    static string Taps(params int[] cubes) { return string.Concat(cubes.Select(c => "tapat 3D_VIEW/Cube_" + c + "\n")) + "frames 2\n"; }
    static string Drag(int a, int b) { return "dragat 3D_VIEW/Cube_" + a + " -> 3D_VIEW/Cube_" + b + "\nframes 2\n"; }
    /// <summary>
    /// The press passes true as the button's argument.
    /// </summary>
    static string View(string face) { return "press btn3DChangeView.OnButton" + face + " true\nframes 2\n"; }

    /// <summary>Each part is found in the output after the one before it.</summary>
    static void InOrder(string output, params string[] parts)
    {
        // Start of the search; after a match it moves past that part, so a text expected twice
        // must really appear twice.
        int at = 0;
        foreach (string part in parts)
        {
            at = output.IndexOf(part, at);
            // The failure message carries the whole output, so the order can be checked by eye.
            Assert.True(at >= 0, "not found in order: " + part + "\n" + output);
            at += part.Length;
        }
    }

    /// <summary>
    /// Prints the tutorial's current message, so the step texts in the theory rows land in the
    /// output in order.
    /// </summary>
    const string Ment = "label " + UI + "Tutorial/Ment/Label\n";
    /// <summary>
    /// One script per practice stage, picked by stage - 1; the long waits let the tutorial
    /// narration run before the step it asks for.
    /// </summary>
    static readonly string[] Tutorials = {
        "seconds 28\n" + Tool + Ment + "tapat 3D_VIEW/Cube_2\nseconds 6\n" + Tool + Ment + Drag(0, 4),
        "seconds 23\n" + Tool + Ment + "tapat 3D_VIEW/Cube_1\nseconds 6\n" + Tool + Ment + Taps(0) + Ment + "seconds 6\n" + Taps(3) +
            "label " + UI + "Tutorial/ErrorMessage/Label\nseconds 4\n" + Taps(2, 4),
        "seconds 14\n" + Taps(3) + Drag(0, 2) + Taps(4) + Ment + "seconds 6\n" + View("Left") + Ment + "seconds 11\n" +
            string.Concat(new[] { 6, 7, 8, 9 }.Select(c => View("Left") + Taps(c))) };

    [Theory]
    [InlineData(1, "The middle cube is not part of the shape.", "Mark the other four cubes with V", 0)]
    [InlineData(2, "Good! Now finish the row on your own.", "You made a wrong V select.", 0)]
    [InlineData(3, "Well done! The front layer is solved.", "From the left you see the block's depth.", 1)]
    public void PracticeTutorialPlaysToTheClearScreen(int stage, string step, string later, int misses)
    {
        // The first dump shows the starting HUD; the last one, after 8 seconds, shows the clear
        // screen.
        string output = Play.Run(Menu + "press btnWorldSelect.OnButton00_Select\nframes 2\nseconds 1\npress sceneThemaSelect_Practice.nextScene " + stage +
            "\nframes 5\nscreen\n" + Tutorials[stage - 1] + "seconds 8\nscreen\n");
        // A fresh practice stage starts with 0 hints, 0 gold, a 30:00.00 timer and 0 misses.
        InOrder(output, "Btn-Hint/Label: 0", UI + "PuzzleName/Sprite/Label: Step " + stage, UI + "GoldBox/Bg-Bar/Number: 0",
            UI + "TimeBox/Label: 30:00.00", UI + "MissBox/Label: 0", step, later, "== screen 07_GameClear", "Miss Count : " + misses);
    }

    [Fact]
    public void World1StageWithAMissAFaceAndAnotherFaceClearsAndPays()
    {
        // One miss, the top face cleared, a switch to the left view for the side face, then two
        // front views for the remaining rows.
        string output = Play.Run(Cat + "screen\n" + Miss(1) + "screen\n" + Drag(10, 14) + Drag(2, 4) + Drag(7, 9) + Taps(0, 5) + "screen\n" +
            View("Left") + "screen\n" + Drag(15, 25) + Drag(30, 35) + "screen\n" +
            View("Front") + Taps(16, 18, 28) + Drag(22, 24) + View("Front") + Taps(32, 34) + Drag(38, 39) + Drag(41, 44) + "seconds 8\nscreen\n");
        // After one miss no no-miss bonus is paid, so the 10 gold total is only the clear reward.
        InOrder(output, UI + "PuzzleName/Sprite/Label: Cat", UI + "TimeBox/Label: 29:59", UI + "QuestionNumber/Row_00: 1 3",
            UI + "TimeBox/Label: 24:5", UI + "MissBox/Label: 1", "cube 1 (1,2,0) normal Cube_Current",
            "cube 0 (0,2,0) o_mark Cube_ClearShow", "cube 15 (0,2,1) normal Cube_Normal",
            UI + "QuestionNumber/Row_00: 3", "cube 15 (0,2,1) normal Cube_Current",
            "cube 15 (0,2,1) o_mark Cube_ClearShow", "cube 35 (0,1,2) o_mark Cube_ClearShow", "cube 39 (4,1,2) normal Cube_Normal\n  cube 41 (1,0,2) normal",
            "== screen 07_GameClear", "Miss Count : 1", "ResultWindow/Gold/Label: 10", "RewardGold/Label: 10", "NomissGold/Label: 0");
    }

    [Fact]
    public void HintRevealsACubeIsSavedNoneLeftSpendsNothingRestartClearsIt()
    {
        // One hint in the save, so the first press can use it and the second finds none.
        string data = Play.Seed(() => theData.m_stLorroliaData.Hint = 1);
        string hint = "press btnCubeMark.OnButtonHint\nframes 2\n";
        // After the first hint cube 0 becomes o_mark, after the second nothing changes, and the
        // restart resets the board.
        string output = Play.Run(Cat + "screen\n" + hint + "screen\n" + hint + "screen\n" +
            "press btnGameMain.OnButtonnPause\npress sPauseWindow.OnButtonGameReStart\nseconds 3\nscreen\n", data);
        InOrder(output, "Btn-Hint/Label: 1", "cube 0 (0,2,0) normal", "Btn-Hint/Label: 0", "cube 0 (0,2,0) o_mark Cube_Current",
            "cube 2 (2,2,0) normal", "Btn-Hint/Label: 0", UI + "MissBox/Label: 0", "cube 0 (0,2,0) o_mark", "cube 2 (2,2,0) normal",
            "Btn-Hint/Label: 0", "cube 0 (0,2,0) normal");
        // A new run on the same data still shows 0 hints, so the spent hint was saved.
        Assert.Contains("Btn-Hint/Label: 0", Play.Run(Cat + "screen\n", data));
    }

    [Fact]
    public void ToolSwitchesBetweenChoiceAndMark()
    {
        // The first Tool press switches to marking, so tapping wrong cube 1 puts an x there
        // without a miss; the second switches back, and tapping cube 0 places an o.
        string output = Play.Run(Cat + Tool + Taps(1) + Tool + Taps(0) + "screen\n");
        InOrder(output, UI + "MissBox/Label: 0", "cube 0 (0,2,0) o_mark", "cube 1 (1,2,0) x_mark");
    }

    [Fact]
    public void ViewButtonsAreIgnoredWhileTheOptionWindowIsOpen()
    {
        // Prints the row clue after each view press, so a press that did nothing shows the same
        // clue again.
        string row = "label " + UI + "QuestionNumber/Row_00\n";
        string output = Play.Run(Cat + "press sOption.OnButtonOptionWindow_Open\n" + View("Left") + row +
            "press sOption.OnButtonOptionWindow_Close\n" + View("Left") + row + View("Bottom") + row);
        // The Left press made while the option window is open leaves the clue at "1 3"; after the
        // window closes, Left gives "3" and Bottom "5".
        InOrder(output, "Row_00: 1 3\n", "Row_00: 3\n", "Row_00: 5\n");
    }

    [Fact]
    public void CullingMaskButtonCyclesWhatThe3DViewShows()
    {
        string mask = "press btnGameMain.OnButtonn3DCameraShowCullingMask\nscreen\n";
        // Four presses after the first dump take the view through Current only, ClearShow only and
        // nothing, then back to all three layers.
        string output = Play.Run(Cat + "screen\n" + mask + mask + mask + mask);
        InOrder(output, "3D view shows: Cube_Current Cube_Normal Cube_ClearShow\n", "3D view shows: Cube_Current\n",
            "3D view shows: Cube_ClearShow\n", "3D view shows:\n", "3D view shows: Cube_Current Cube_Normal Cube_ClearShow\n");
    }

    [Fact]
    public void TimeOutContinuesWithGoldShopAndAdThenRestartsAndGivesUp()
    {
        // 50 gold pays for one continue and leaves nothing for a second.
        string data = Play.Seed(() => theData.m_stLorroliaData.Gold = 50);
        string over = UI + "GameOver/Animation/Title/Label: TIME OVER";
        // The first continue is paid with gold; the second, with no gold left, goes to the shop,
        // which is closed, and then the ad continues; the third time-over offers no ad, so the
        // game restarts and is given up.
        string output = Play.Run(Cat + TimeOut + "screen\npress sGameOver.OnButtonContinueGame\nscreen\n" + Miss(2) +
            "press sGameOver.OnButtonContinueGame\npress sGameOver.OnButtonGameOverGoldBuyQ_Confirm\nscreen\npress btnShop.OnButtonClose\nscreen\n" +
            "press sGameOver.OnButtonAdWatch\nframes 2\nscreen\n" + Miss(2) + "screen\npress sGameOver.OnButtonGameReStart\nseconds 3\nscreen\n" +
            TimeOut + "press sGameOver.OnButtonGameGiveUp\n", data);
        // A continue gives 10 minutes, so two misses (2 × 5 minutes) end it again; the restart
        // gives back 29:5x and 0 misses.
        InOrder(output, over, UI + "TimeBox/Label: 09:5", UI + "GoldBox/Bg-Bar/Number: 0", UI + "Shop/Anchor/Sprite/Label: SHOP",
            over, "AdContinueOnBtn/Animation/Sprite/Label: Watch Ad", "rewarded video", UI + "TimeBox/Label: 09:5",
            over, "AdContinueOffBtn/Animation/Sprite/Label_small", UI + "TimeBox/Label: 29:5", UI + "MissBox/Label: 0", "== scene ThemaSelect0001");
        // A new run on the same data still shows 0 gold, so the continue's cost was saved.
        Assert.Contains("GoldBox/Bg-Bar/Number: 0", Play.Run(Cat + "screen\n", data));
    }

    [Fact]
    public void PauseStopsTimeAndGoesBackRestartsOrGivesUp()
    {
        string time = "label " + UI + "TimeBox/Label\n";
        // The time is printed once when paused and again 2 seconds later, and a tap is sent in
        // between; after returning, the same tap is made again.
        string output = Play.Run(Cat + Taps(0) + "press btnGameMain.OnButtonnPause\n" + time + "seconds 2\n" + Taps(2) + time + "screen\n" +
            "press sPauseWindow.OnButtonPauseReturnGame\n" + Taps(2) + "screen\npress btnGameMain.OnButtonnPause\npress sPauseWindow.OnButtonGameReStart\nseconds 3\nscreen\n" +
            "press btnGameMain.OnButtonnPause\npress sPauseWindow.OnButtonGameGiveUp\n");
        var paused = System.Text.RegularExpressions.Regex.Matches(output, "label .*TimeBox/Label: (.*)");
        // Equal time labels show the clock stood still while paused.
        Assert.Equal(paused[0].Groups[1].Value, paused[1].Groups[1].Value);
        InOrder(output, UI + "PauseWindow/Anchor/Window/PlayBtn/Animation/Sprite/Label: Back to Game", "cube 2 (2,2,0) normal",
            "cube 2 (2,2,0) o_mark", "cube 0 (0,2,0) normal", "cube 2 (2,2,0) normal", "== scene ThemaSelect0001");
    }

    [Fact]
    public void QuitMidPuzzleAndContinueOnTheTitleResumesIt()
    {
        string data = Play.NewData();
        // Leaves through the exit window in the middle of play: after one miss, one drag, a switch
        // to the left view and the mark tool, and one culling-mask press.
        Play.Run(Cat + Miss(1) + Drag(10, 14) + View("Left") + Tool + Taps(15) + "press btnGameMain.OnButtonn3DCameraShowCullingMask\n" +
            "press sOption.OnButtonExit\npress sExitWindow.OnButtonAppEnd\n", data);
        string output = Play.Run("seconds 3\npress sceneTitle.OnButtonGame\nseconds 3\nscreen\n", data);
        // The resumed game keeps the misses, the view, the culling mask and the marks; 19:5x is 30
        // minutes less 2 × 5.
        InOrder(output, "== screen 06_MainGame", UI + "PuzzleName/Sprite/Label: Cat", UI + "TimeBox/Label: 19:5", UI + "MissBox/Label: 2",
            UI + "QuestionNumber/Row_00: 3", "3D view shows: Cube_Current\n", "cube 10 (0,0,0) o_mark Cube_Current", "cube 11 (1,0,0) o_mark Cube_ClearShow",
            "cube 15 (0,2,1) normal Cube_Current");
    }

    [Fact]
    public void DailyPuzzleClearedShowsClearedWithItsRewardToCollect()
    {
        string data = DailyData();
        // Clears easy stage 8, waits for the game to return to the daily screen, then collects the
        // reward.
        string output = Play.Run(Daily + Drag(0, 6) + Drag(12, 13) + Drag(16, 19) + Taps(10) + "seconds 8\nscreen\npress sceneDailyPuzzle.OnButtonStageEasyReward\nframes 2\nscreen\n", data);
        // The reward button shows 50 while gold stays 0; after collecting, the button reads
        // Complete and gold is 50.
        InOrder(output, "== scene 09_DailyPuzzle", "== scene 06_MainGame", "== scene 09_DailyPuzzle", "== screen 09_DailyPuzzle",
            "Daily_Easy/RewardBtn/Enable/Sprite/Label: 50", "Daily_Easy/DailyBtn/Cleared/Level_Text: EASY", "GoldBox/Bg-Bar/Number: 0", "== screen 09_DailyPuzzle", "Daily_Easy/RewardBtn/GetEnd/Label_Clear: Complete", "GoldBox/Bg-Bar/Number: 50");
    }

    [Theory]
    [InlineData("sGameOver.OnButtonGameGiveUp")]
    [InlineData("btnGameOver.OnButtonGameGiveUp")]
    [InlineData("btnExitGame.OnButtonGameGiveUp")]
    [InlineData("sPauseWindow.OnButtonGameGiveUp")]
    public void GivingUpADailyPuzzleGoesBackToTheDailyScreen(string giveUp)
    {
        // Enough taps on a wrong cube to bring up TIME OVER, then each give-up button in turn must
        // lead back to the daily scene.
        string output = Play.Run(Daily + Taps(7, 7, 7, 7, 7, 7, 7, 7) + "screen\npress " + giveUp + "\n", DailyData());
        InOrder(output, "== scene 06_MainGame", "TIME OVER", "== scene 09_DailyPuzzle");
    }

    [Fact]
    public void DragMarksAlongAColumnAndStopsAtTheFirstWrongCube()
    {
        // The drag from cube 30 to 40 marks along the column until it reaches cube 40, a wrong
        // cube, which stays normal and costs one miss.
        string output = Play.Run(Cat + View("Left") + Drag(30, 40) + Drag(20, 5) + "screen\n");
        InOrder(output, UI + "MissBox/Label: 1", "cube 5 (0,1,0) o_mark", "cube 15 (0,2,1) normal", "cube 20 (0,1,1) o_mark",
            "cube 30 (0,2,2) o_mark", "cube 35 (0,1,2) o_mark", "cube 40 (0,0,2) normal");
    }

    [Theory]
    [InlineData("press sOption.OnButtonOptionWindow_Open")]
    [InlineData("key Escape")]
    public void TimeStopsAndTapsAreIgnoredWhileAWindowIsOpen(string open)
    {
        // The window is opened either by its button or by the Escape key; the time is printed, 2
        // seconds pass and a tap is sent.
        string output = Play.Run(Cat + open + "\nlabel " + UI + "TimeBox/Label\nseconds 2\n" + Taps(0) + "screen\n");
        var time = System.Text.RegularExpressions.Regex.Matches(output, "TimeBox/Label: (.*)");
        // The time label is printed twice, by the label command and by the screen dump, and equal
        // values mean the clock stood still.
        Assert.Equal(time[0].Groups[1].Value, time[1].Groups[1].Value);
        Assert.Contains("cube 0 (0,2,0) normal", output);
    }
}

/*
 * Checks what clears lead to: a practice stage's name and model on the practice select screen in
 * two languages, a daily puzzle resumed after quitting whose reward is paid once and stays paid, a
 * world clear's gold, dice roll and rate question with three ways out, and the text returned by
 * name lookups that fail. This file's Seed sets isFirstTutorial before the test's own change is
 * applied.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

public class PracticeDailyClearTests
{
    const string Title = "seconds 3.5\npress sceneTitle.OnButtonWorld\nseconds 1\n";
    const string Daily = Title + "press btnWorldSelect.OnButtonDaily_Select\nframes 2\n";
    /// <summary>
    /// The remaining taps and drag that finish the easy daily stage after its first drag, then the
    /// wait for the clear.
    /// </summary>
    const string DailyRest = "tapat 3D_VIEW/Cube_10\ntapat 3D_VIEW/Cube_12\ntapat 3D_VIEW/Cube_13\ndragat 3D_VIEW/Cube_16 -> 3D_VIEW/Cube_19\nseconds 6\n";

    static string Seed(Action change) => Play.Seed(() => { theData.m_GuideActive.isFirstTutorial = true; change(); });

    /// <summary>
    /// Unlike the other Taps helpers, this builds tap lines with no frames after them.
    /// </summary>
    static string Tap(params int[] cubes) => string.Concat(Array.ConvertAll(cubes, i => "tapat 3D_VIEW/Cube_" + i + "\n"));

    [Theory]
    [InlineData("English", "Step 7", "Practice")]
    [InlineData("Korean", "7단계", "연습")]
    public void PracticeClearShowsNameAndModelInPracticeSelect(string lang, string name, string thema)
    {
        // Practice stage 7 is cleared with seven taps, and the test then goes from the clear
        // screen to practice select and closes the clear window.
        string output = Play.Run(Title + "press sceneTitle.OnButtonWorld\nseconds 1\npress btnWorldSelect.OnButton00_Select\nframes 2\npress btnThemaSelect.OnButtonStage7\nseconds 3\n"
            + Tap(0, 3, 5, 6, 7, 8, 9) + "seconds 6\nscreen\npress btnGameClear.OnButtonPuzzleChoice\nseconds 1\nscreen\npress btnThemaSelect.OnButtonClearWindowClose\nframes 2\nscreen\n", lang: lang);
        // screens[1] is the clear, [2] practice select with the unlocked stage and its model, and
        // [3] the screen after the window is closed.
        string[] screens = output.Split("== screen ");
        Assert.Contains("== scene 06_MainGame", output);
        Assert.Contains("PuzzleName/Sprite/Label: " + name, screens[1]);
        Assert.DoesNotContain("main UI/Reward/", screens[1]);
        Assert.Contains("cube 0 (0,4,0) o_mark", screens[1]);
        // A cube at y = 4 means a 5-high puzzle, which the game logs as a warning.
        Assert.Contains("[warn] m_nPuzzleMaxSize = 5", output);
        Assert.StartsWith("ThemaSelect0000", screens[2]);
        Assert.Contains("Unlock-Box/Label_Thema: " + thema, screens[2]);
        Assert.Contains("Unlock-Box/Label_Stage: " + name, screens[2]);
        Assert.Contains("cube 0 (0,4,0) o_mark", screens[2]);
        Assert.DoesNotContain("cube ", screens[3]);
    }

    [Fact]
    public void DailyAsksToContinueShowsTheClearAndPaysOnce()
    {
        string data = Seed(() =>
        {
            theDef.DailyPuzzle d = theData.m_stPuzzleForm.stDailyPuzzle;
            // Today's date keeps the save's daily puzzle current, and the first entry, 8, is the
            // easy stage.
            d.nMonth = DateTime.Now.Month; d.nDay = DateTime.Now.Day; d.nStageNum = new[] { 8, 1, 1 };
            theData.m_stPuzzleForm.stDailyPuzzle = d;
        });
        // The first run taps one cube and quits the app, leaving a game to continue.
        Play.Run(Daily + "press sceneDailyPuzzle.OnButtonStageEasy\nseconds 3\ntapat 3D_VIEW/Cube_0\npress sOption.OnButtonExit\npress sExitWindow.OnButtonAppEnd\n", data);
        // The second run answers the continue question twice: the first answer closes it, then
        // pressing Easy again asks once more and the game continues, finishes the stage, closes
        // the clear window and collects the reward.
        string output = Play.Run(Daily + "press sceneDailyPuzzle.OnButtonStageEasy\npress sceneDailyPuzzle.OnButtonContinueWindowQClose\npress sceneDailyPuzzle.OnButtonStageEasy\n"
            + "press sceneDailyPuzzle.ContinueNextScene\nseconds 3\ndragat 3D_VIEW/Cube_1 -> 3D_VIEW/Cube_6\n" + DailyRest
            + "screen\npress sceneDailyPuzzle.OnButtonClearWindowClose\npress sceneDailyPuzzle.OnButtonStageEasyReward\nscreen\n", data);
        // Closing the question must not start the game; the main game scene may load only after
        // the later press.
        Assert.True(output.IndexOf("OnButtonContinueWindowQClose") < output.IndexOf("== scene 06_MainGame"));
        string[] screens = output.Split("== screen ");
        Assert.StartsWith("09_DailyPuzzle", screens[1]);
        Assert.Contains("Label_Thema: EASY", screens[1]);
        Assert.Contains("Label_Stage: Easy 8", screens[1]);
        Assert.Contains("cube 19 (9,0,0) o_mark", screens[1]);
        Assert.Contains("Daily_Easy/RewardBtn/Enable/Sprite/Label: 50", screens[1]);
        Assert.Contains("Daily_Easy/RewardBtn/GetEnd/Label_Clear: Complete", screens[2]);
        Assert.DoesNotContain("Daily_Easy/RewardBtn/Enable", screens[2]);
        Assert.Contains("GoldBox/Bg-Bar/Number: 50", screens[2]);
        // A third run on the same data must still show the reward as collected and gold at 50.
        output = Play.Run(Daily + "screen\n", data);
        Assert.Contains("Daily_Easy/RewardBtn/GetEnd/Label_Clear: Complete", output);
        Assert.DoesNotContain("Daily_Easy/RewardBtn/Enable", output);
        Assert.Contains("GoldBox/Bg-Bar/Number: 50", output);
    }

    [Theory]
    [InlineData("OnButton_RateIt", "OnButtonAgainPlay", "06_MainGame")]
    [InlineData("OnButton_NextTime", "OnButtonPuzzleChoice", "ThemaSelect0001")]
    [InlineData("OnButton_NoRateIt", "OnButtonTitle", "02_Title")]
    public void WorldClearPaysRollsTheDiceAsksToRateAndLeaves(string rate, string button, string scene)
    {
        string data = Seed(() =>
        {
            // One gold die, so the first roll can be paid and the second finds none.
            theData.gsQubeGold = 1;
            // m_RateIt is a private static field, reached by reflection and replaced with a new
            // RateIt, so the rate window appears after this clear.
            typeof(theData).GetField("m_RateIt", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, new theDef.RateIt());
        });
        // Opens world 1, clears stage 4 over two faces, answers the rate window, rolls and
        // confirms once, then rolls again with no dice left.
        string output = Play.Run(Title + "press btnWorldSelect.OnButton1_Toggle true\npress btnWorldSelect.OnButton1_Color false\npress btnWorldSelect.OnButton01_Select\nframes 2\n"
            + "press btnThemaSelect.OnButtonStage4\nseconds 3\n" + Tap(5, 6, 7, 9, 11, 13, 14) + "frames 3\npress btn3DChangeView.OnButtonFront true\nframes 3\n" + Tap(15, 17, 21, 25, 27, 28, 29)
            + "seconds 6\nscreen\npress sceneGameClear." + rate + "\nseconds 1\npress btnGameClear.OnButtonRuckyDice\npress btnGameClear.OnButtonRuckyDiceEndConfirm\n"
            + "press btnGameClear.OnButtonRuckyDice\nseconds 3\nscreen\npress btnGameClear." + button + "\nframes 2\n", data);
        string[] screens = output.Split("== screen ");
        Assert.Contains("Label_1: ***Did you enjoy the game?***", screens[1]);
        // The store page is opened only when the player chose to rate.
        Assert.Equal(rate == "OnButton_RateIt", output.Contains("[open url] http://play.google.com/store/apps/details?id="));
        Assert.DoesNotContain("RateItWindow", screens[2]);
        Assert.Contains("ClearTime/Label: Clear Time : 00:0", screens[2]);
        Assert.Contains("MissCount/Label: Miss Count : 0", screens[2]);
        Assert.Contains("PuzzleName/Sprite/Label: Bear", screens[2]);
        Assert.Contains("cube 29 (4,0,1) o_mark", screens[2]);
        Assert.Contains("RewardGold/Label: 10", screens[2]);
        Assert.Contains("NomissGold/Label: 5", screens[2]);
        // The dice roll, 2 to 5, multiplies the 10 reward and the 5 no-miss bonus; a roll of 3
        // gives 15 × 3 = 45.
        int dice = int.Parse(Regex.Match(screens[2], @"BonusGold/Label: ([2-5])").Groups[1].Value);
        Assert.Contains("ResultGold/Label: " + 15 * dice, screens[2]);
        Assert.Contains("ResultWindow/Gold/Label: " + 15 * dice, screens[2]);
        Assert.Contains("ResultWindow/GoldCube/Label: 0", screens[2]);
        Assert.Contains("GoldCubeBuyQ/Sprite/Sprite2/Label: There is not enough gold dice.", screens[2]);
        Assert.Contains("== scene " + scene, screens[2]);
    }

    [Fact]
    public void MissingNameFileGivesLoadFail()
    {
        // These lookups run in this process and return a "load Fail" text naming the method when
        // there is no name to read.
        Assert.Equal("load Fail : getThemaName", Utility.CreateFileName.getThemaName(theDef.DAILY_WORLD, 1, false));
        Assert.Equal("load Fail : getCubeName", Utility.CreateFileName.getCubeName(3, 1, 1, true));
    }
}

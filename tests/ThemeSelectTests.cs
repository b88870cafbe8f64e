/*
 * Checks the theme select screen of world one: which panel each theme shows for several saves, a
 * theme set for a later update, the continue question, buying a missing stage, the waiting theme's
 * countdown, the exit window and zoom, the puzzle draw, daily quests and the reward event slots.
 * Saves are built by Save or by lambdas that change theData through Themes inside Play.Seed, and
 * World1 brings each run from the title to world one's theme select.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

public class ThemeSelectTests
{
    const string UI = "UI_ROOT_2D/main UI/";
    /// <summary>
    /// Turns the world 1 toggle on and its colour off before selecting it.
    /// </summary>
    const string World1 = "seconds 3\npress sceneTitle.OnButtonWorld\npress sceneTitle.OnButtonWorld\nseconds 1\n"
        + "press btnWorldSelect.OnButton1_Toggle true\npress btnWorldSelect.OnButton1_Color false\npress btnWorldSelect.OnButton01_Select\nseconds 1\n";

    /// <summary>
    /// Reads world index 0 from the save loaded in this process, so it is only meaningful inside a
    /// Seed callback, where theData holds the save being edited.
    /// </summary>
    static theDef.PuzzleThema[] Themes { get { return theData.m_stPuzzleForm.stWorld[0].stThema; } }

    /// <summary>
    /// Without a seed the run gets a fresh data folder; with one, Play.Seed edits a save first.
    /// </summary>
    static string Run(string script, Action seed = null) { return Play.Run(World1 + script, seed == null ? null : Play.Seed(seed)); }

    /// <summary>Saves a player may have: "40" has themes 1-5 open and 40 stages cleared (theme 6 counts down), "due" the countdown over, "ten" theme 2 all cleared.</summary>
    static void Save(string name)
    {
        // Both saves open themes 1-5 with all 10 stages present; only themes 1-4 (t < 4) are
        // cleared, which gives 40 clears.
        if (name == "40" || name == "due")
            for (int t = 0; t < 5; t++)
            {
                Themes[t].isOpen = true;
                for (int s = 0; s < 10; s++) { Themes[t].stStage[s].isExist = true; Themes[t].stStage[s].isClear = t < 4; }
            }
        // The lock is set in progress with its limit a minute ago, so theme 6's countdown has
        // already run out.
        if (name == "due") { theData.m_stBuyPuzzleInfo.lockSituation = theDef.ThemaLockSituation.Ing; theData.m_stBuyPuzzleInfo.limitTime = DateTime.Now.AddMinutes(-1); }
        // Any other name, such as "", leaves the save as the first start wrote it.
        if (name == "ten") for (int s = 0; s < 10; s++) Themes[1].stStage[s].isClear = true;
    }

    [Theory]
    [InlineData("", 2, "Panel-Puzzles/Grid/PuzzleStage01/PuzzleBtn/Enable/Sprite/Label: Playable")]
    [InlineData("", 4, "PuzzleLock/OpenExpected/Label_Info: Please pluck puzzles.")]
    [InlineData("", 6, "PuzzleLock/OpenExpected/Label_Info_2: ( 0 / 40 )")]
    [InlineData("40", 6, "PuzzleBuyBtn/BuyBtn/HaveNoPuzzle/Unlock-Box/LabelTime:  23hour 59min remain")]
    [InlineData("due", 6, "PuzzleOpenBtn/ThemaOpenBtn/Animation/Btn-Bg/Label: OPEN")]
    [InlineData("ten", 2, "Panel-Puzzles/Grid/PuzzleStage11/Enable/Sprite/Label: Playable")]
    public void ChoosingAThemeShowsItsStagePanel(string save, int thema, string shown)
    {
        Assert.Contains(UI + shown, Run("press btnThemaSelect.OnButton" + thema + "_Toggle true\nscreen\n", () => Save(save)));
    }

    [Fact]
    public void AThemeOfTheNextUpdateSaysSo()
    {
        // Replace turns OnButton1_Toggle, OnButton1_Color and OnButton01_Select into
        // OnButton2_Toggle, OnButton2_Color and OnButton02_Select, so the run goes to world 2.
        string output = Play.Run(World1.Replace("1_", "2_") + "press btnThemaSelect.OnButton3_Toggle true\nscreen\n",
            Play.Seed(() => { for (int t = 0; t < 10; t++) Themes[t].isOpen = true; }));
        Assert.Contains("== scene ThemaSelect0002", output);
        Assert.Contains(UI + "PuzzleNotDev/OpenExpected/Label: Update scheduled", output);
    }

    [Theory]
    [InlineData("ContinueNextScene", "Cat", "1")]
    [InlineData("NewGameStartNextScene", "Fish", "0")]
    public void ASavedGameAsksToContinueBeforeAStageStarts(string answer, string puzzle, string misses)
    {
        string data = Play.NewData();
        // The first run starts stage 1, taps once and quits, leaving a saved game with one miss.
        Assert.Contains("== scene 06_MainGame", Play.Run(World1 + "press btnThemaSelect.OnButtonStage1\nseconds 3\ntapat 3D_VIEW/Cube_1\npress sExitWindow.OnButtonAppEnd\n", data));
        // Closing the question must hide it, which the shown command prints as False; pressing
        // stage 5 again and answering leads into the main game.
        string output = Play.Run(World1 + "press btnThemaSelect.OnButtonStage5\nscreen\npress sceneThemaSelect.OnButtonContinueWindowQClose\nshown " + UI + "ContinueWindowQ\n"
            + "press btnThemaSelect.OnButtonStage5\npress sceneThemaSelect." + answer + "\nseconds 3\nscreen\n", data);
        // Continue resumes the saved Cat game with its one miss; a new game starts stage 5's Fish
        // with none.
        Assert.Contains(UI + "ContinueWindowQ/Sprite/Sprite/Label01: Continue data exists.", output);
        Assert.Contains("ContinueWindowQ: False", output);
        Assert.Contains(UI + "PuzzleName/Sprite/Label: " + puzzle, output);
        Assert.Contains(UI + "MissBox/Label: " + misses, output);
    }

    [Fact]
    public void AMissingStageCosts500GoldAndTooLittleOpensTheShop()
    {
        // 600 gold buys stage 4 for 500, leaving 100, which is too little for stage 5, so the shop
        // is shown.
        string output = Run("press btnThemaSelect.OnButton2_Toggle true\npress sceneThemaSelect.OnButtonBuyStage4\npress sceneThemaSelect.OnButtonBuyStageQ_Confirm\nscreen\n"
            + "press sceneThemaSelect.OnButtonBuyStageResult\npress sceneThemaSelect.OnButtonBuyStage5\npress sceneThemaSelect.OnButtonBuyStageQ_Confirm\nscreen\n",
            () => { theData.gsGold = 600; Themes[1].stStage[3].isExist = Themes[1].stStage[4].isExist = false; });
        // screens[1] is after the first purchase and screens[2] after the failed second one.
        string[] screens = output.Split("== screen");
        Assert.Contains(UI + "Panel-Puzzles/Grid/PuzzleStage04/PuzzleBtn/Enable/Sprite/Label: Playable", screens[1]);
        Assert.Contains(UI + "BuyStageResult/Sprite/Sprite/Label_Info: The stage you purchased is now open.", screens[1]);
        Assert.Contains(UI + "LowPanel/Btns/GoldBox/Bg-Bar/Number: 100", screens[2]);
        Assert.Contains(UI + "Panel-Puzzles/Grid/PuzzleStage05/Disable/Sprite/Label: Impossible", screens[2]);
        Assert.Contains(UI + "Shop/Anchor/Sprite/Label: SHOP", screens[2]);
    }

    [Theory]
    [InlineData("due", "btnThemaSelect.OnButtonThemaOpen", "Thema06/Thema-Bg-Enable/Label: Sports|PuzzleStage01/Disable/Sprite/Label: Impossible|Label_Info_2: ( 40 / 50 )")]
    [InlineData("40", "btnShop.OnButtonBuyThema\npress btnShop.OnButtonBuyConfirm", "Thema06/Thema-Bg-Enable/Label: ???|BuyWindowResult/Sprite/Sprite/Label_Info: Purchase failed.|LabelTime:  23hour")]
    public void TheWaitingThemeOpensWhenItsTimeIsUpButBuyingItFails(string save, string press, string shown)
    {
        // Theme 6 is dumped after its button press, then theme 7 is dumped to see the stage count
        // it waits on.
        string output = Run("press btnThemaSelect.OnButton6_Toggle true\npress " + press + "\nscreen\npress btnThemaSelect.OnButton7_Toggle true\nscreen\n", () => Save(save));
        // Each row joins its expected texts with '|', and each of them must appear somewhere in
        // the output.
        foreach (string text in shown.Split('|')) Assert.Contains(text, output);
    }

    [Fact]
    public void ZoomTheExitWindowAndBackToWorldSelect()
    {
        // Zooms in and out, opens the exit window with Escape, returns to the game, reopens it
        // with the exit button, then goes back to world select.
        string output = Run("shown " + UI + "Title/Anchor/ZoomBtn\npress btnThemaSelect.OnButtonZoom true\npress btnThemaSelect.OnButtonZoom false\nkey Escape\nscreen\npress sExitWindow.OnButtonReturnGame\n"
            + "shown " + UI + "ExitWindow\npress btnThemaSelect.OnButtonExit\nshown " + UI + "ExitWindow\npress btnThemaSelect.OnButtonBack\n");
        Assert.DoesNotContain("[exception]", output);
        Assert.Contains("ZoomBtn: True", output);
        Assert.Contains(UI + "ExitWindow/Sprite/BG/Animaiton/ExitBtn/Animation/Sprite/Label: Quit App", output);
        // [^=] allows no dump or scene marker between the two shown lines, so the window is hidden
        // after returning and shown again by the exit button.
        Assert.Matches("ExitWindow: False[^=]*ExitWindow: True", output);
        Assert.Contains("== scene 04_WorldSelect", output);
    }

    [Fact]
    public void GachaFor250GoldMakesAMissingStagePlayable()
    {
        // 300 gold covers one 250-gold draw; after the skip, the result, the draw button and the
        // cube model are printed, along with the labels of themes 4 and 5.
        string output = Run("shown " + UI + "LowPanel/Btns/Buy-Puzzle/Enable\npress sGachaManager.OnButtonPuzzleGacha\nseconds 4.5\npress sGachaManager.OnButtonGachaRun\n"
            + "seconds 2.5\npress sGachaManager.OnButtonAnimationSkip\nframes 2\nscreen\nshown 3D_VIEW/CubeQ\n"
            + "label " + UI + "Panel-Thema/Grid/Thema04/Thema-Bg-Enable/Label\nlabel " + UI + "Panel-Thema/Grid/Thema05/Thema-Bg-Enable/Label\n", () => theData.gsGold = 300);
        Assert.Contains("Buy-Puzzle/Enable: True", output);
        // The theme drawn varies, so its name is read from the result label and then looked for on
        // theme 4 or 5.
        string thema = Regex.Match(output, "PuzzleGachaResultBtn/BuyBtn/Btn-Bg/Unlock-Box/Label_Thema: (\\w+)").Groups[1].Value;
        Assert.Matches("Thema0[45]/Thema-Bg-Enable/Label: " + thema + "\n", output);
        Assert.Contains(UI + "LowPanel/Btns/Buy-Puzzle/Disable/Btn-Bg/Label: Pluck Puzzles", output);
        // 300 - 250 leaves 50, too little for another draw, so the button is disabled.
        Assert.Contains(UI + "LowPanel/Btns/GoldBox/Bg-Bar/Number: 50", output);
        Assert.Contains("CubeQ: True", output);
    }

    [Theory]
    [InlineData(200, false)]
    [InlineData(300, true)]
    public void GachaIsOffWithoutGoldOrStagesToDraw(int gold, bool allDrawn)
    {
        // 200 gold is below the price; with 300, every stage of themes 4 and 5 already exists, so
        // nothing is left to draw.
        string output = Run("shown " + UI + "LowPanel/Btns/Buy-Puzzle/Enable\n", () =>
        {
            theData.gsGold = gold;
            for (int t = 3; t < 5 && allDrawn; t++) for (int s = 0; s < 10; s++) Themes[t].stStage[s].isExist = true;
        });
        Assert.Contains("Buy-Puzzle/Enable: False", output);
    }

    [Fact]
    public void DailyQuestRewardsAreClaimedOnceAndTheBadgeGoes()
    {
        const string Quest = UI + "DailyQuest/Animation/DailyQuest/";
        // Claims quests 0 and 3, checks that the badge is still shown, claims 1 and 2, and checks
        // the badge again.
        string output = Run("press btnThemaSelect.OnButtonDayQuest\npress sDailyQuestManager.OnButtonDQReward_0\npress sDailyQuestManager.OnButtonDQReward_3\n"
            + "shown " + Quest + "Grid/Quest_04/RewardBtn\nshown " + UI + "DailyQuestBtn/Sprite_Signal\npress sDailyQuestManager.OnButtonDQReward_1\n"
            + "press sDailyQuestManager.OnButtonDQReward_2\nshown " + UI + "DailyQuestBtn/Sprite_Signal\nscreen\n",
            () => { theData.m_DailyQuest.nDay = DateTime.Now.Day; theData.m_DailyQuest.nPuzzleClearCount = 5; });
        Assert.Contains(Quest + "Grid/Quest_04/Info/Sprite/Count: CLEAR", output);
        Assert.Contains(Quest + "Grid/Quest_05/Info/Sprite/Count: X", output);
        Assert.Contains("Quest_04/RewardBtn: False", output);
        Assert.Matches("Sprite_Signal: True[^=]*Sprite_Signal: False", output);
        Assert.Contains(Quest + "Stat/GoldBox/Bg-Bar/Number: 110", output);
        Assert.Contains(Quest + "Stat/CubeBox/Bg-Bar/Number: 1", output);
    }

    [Fact]
    public void DailyQuestsStartOverOnANewDay()
    {
        string output = Run("press btnThemaSelect.OnButtonDayQuest\nshown " + UI + "DailyQuest/Animation/DailyQuest/Grid/Quest_01/RewardBtn\nscreen\n", () =>
        {
            // A day other than today (2 when today is the 1st, otherwise 1) makes the saved quests
            // stale, so they reset.
            theData.m_DailyQuest.nDay = DateTime.Now.Day == 1 ? 2 : 1;
            theData.m_DailyQuest.nPuzzleClearCount = 3;
            theData.m_DailyQuest.isRewarded[0] = true;
        });
        // After the reset the claimed reward is offered again and the clear count is back to 0.
        Assert.Contains("Quest_01/RewardBtn: True", output);
        Assert.Contains(UI + "DailyQuest/Animation/DailyQuest/Grid/Quest_02/Info/Sprite/Count: 0 / 1", output);
    }

    [Fact]
    public void RewardEventSlotsWaitBeforeTheNext()
    {
        const string Grid = UI + "RewardEvent/Animation/RewardEvent/Grid/";
        // Watches two ads one second apart, then dumps the slots and the badge.
        string output = Run("press btnThemaSelect.OnButtonRewardEvent\nscreen\npress sDailyQuestManager.OnButtonRewardEvent_AD_Watch\nseconds 1\n"
            + "press sDailyQuestManager.OnButtonRewardEvent_AD_Watch\nseconds 1\nscreen\nshown " + UI + "RewardBtn/Sprite_Signal\n");
        Assert.Contains(Grid + "Reward_01/AdPlay/Label: Watch Ad", output);
        Assert.Contains(Grid + "Reward_02/Success/Label: Be Rewarded", output);
        // After a slot is paid, the next one waits about five minutes before it can be watched.
        Assert.Contains(Grid + "Reward_03/WaitingTime/SpriteTime/Label: 04:5", output);
        Assert.Contains("Sprite_Signal: False", output);
    }

    [Fact]
    public void AClearShowsItsPuzzleAndModelThenTheBonusStage()
    {
        // Only stage 7 of theme 3 is left uncleared; clearing it over two faces and going to
        // puzzle choice shows the clear window.
        string output = Run("press btnThemaSelect.OnButton3_Toggle true\npress btnThemaSelect.OnButtonStage7\nseconds 3\n"
            + "tapat 3D_VIEW/Cube_1\ntapat 3D_VIEW/Cube_3\ntapat 3D_VIEW/Cube_4\ndragat 3D_VIEW/Cube_5 -> 3D_VIEW/Cube_9\nframes 3\npress btn3DChangeView.OnButtonFront true\nframes 3\n"
            + "tapat 3D_VIEW/Cube_11\ntapat 3D_VIEW/Cube_12\ntapat 3D_VIEW/Cube_14\ndragat 3D_VIEW/Cube_15 -> 3D_VIEW/Cube_18\nseconds 8\n"
            + "press btnGameClear.OnButtonPuzzleChoice\nseconds 1\nscreen\npress btnThemaSelect.OnButtonClearWindowClose\nscreen\n",
            () => { for (int s = 0; s < 10; s++) Themes[2].stStage[s].isClear = s != 6; });
        // Splitting on the theme select dump leaves the clear window in screens[1] and the screen
        // after closing it in screens[2].
        string[] screens = output.Split("== screen ThemaSelect0001");
        Assert.Contains(UI + "PuzzleClearBtn_Eng/BuyBtn/Animation/Btn-Bg/Unlock-Box/Label_Stage: Clock", screens[1]);
        Assert.Contains("  cube 1 (1,1,0) o_mark Default", screens[1]);
        Assert.DoesNotContain("  cube ", screens[2]);
        // With the whole theme cleared, the bonus stage is offered once the clear window closes.
        Assert.Contains(UI + "PuzzleBonusStageBtn/BuyBtn/Btn-Bg/Unlock-Box/Label_Thema: Home", screens[2]);
    }
}

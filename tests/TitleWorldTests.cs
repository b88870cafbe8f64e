/*
 * Drives the game through text scripts and checks the text each run returns: title start-up, save
 * creation, the tutorial prompt, world select, guides, options, coupons and the exit, dev-team and
 * link buttons. Each script line is a command such as seconds, press, screen, key, type, label or
 * tapat. Tests find scenes through "== scene" lines and read labels from screen dumps. Tests that
 * call Play.NewData reuse one data folder across two runs, so the second run sees what the first
 * one saved.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class TitleWorldTests
{
    /// <summary>
    /// The second OnButtonWorld press answers the first-start tutorial prompt, as
    /// FirstGameStartAsksAboutTheTutorial shows, so this script lands in world select.
    /// </summary>
    const string ToWorld = "seconds 3\npress sceneTitle.OnButtonWorld\npress sceneTitle.OnButtonWorld\nseconds 1\n";
    /// <summary>
    /// The toggle and color presses come before OnButton01_Select, in the same order the
    /// world-select tests use for worlds 2 and 3.
    /// </summary>
    const string World1 = "press btnWorldSelect.OnButton1_Toggle true\npress btnWorldSelect.OnButton1_Color false\npress btnWorldSelect.OnButton01_Select\nseconds 1\n";
    const string Practice = "press btnWorldSelect.OnButton00_Select\nseconds 1\n";
    /// <summary>
    /// Extends World1 with a nextScene call and a three-second wait, so scripts that use it end
    /// inside a puzzle.
    /// </summary>
    const string Puzzle = World1 + "press sceneThemaSelect.nextScene 1 1 1\nseconds 3\n";

    /// <summary>
    /// Joins the captured scene names in order. For example, "== scene 02_Title" followed by "==
    /// scene 04_WorldSelect" gives "02_Title 04_WorldSelect".
    /// </summary>
    static string Scenes(string output) => string.Join(" ", Regex.Matches(output, "== scene (\\S+)").Select(m => m.Groups[1].Value));

    [Fact]
    public void TitleCreatesTheSaveOnFirstRunAndLoadsItLater()
    {
        string data = Play.NewData();
        Assert.Contains("Files does not exist", Play.Run("seconds 3\n", data));
        Assert.True(File.Exists(Path.Combine(data, "P3D_Config.xml")));
        // The save key must be written to playerprefs.txt on the first run, so the second run
        // skips the missing-files path.
        Assert.Contains(theData.SAVE_KEY, File.ReadAllText(Path.Combine(data, "playerprefs.txt")));
        string later = Play.Run("seconds 3\nscreen\n", data);
        Assert.DoesNotContain("does not exist", later);
        Assert.Contains("== screen 02_Title", later);
    }

    [Theory]
    [InlineData("OnButtonWorld", "04_WorldSelect")]
    [InlineData("OnButton_Tutorial", "03_Tutorial_Eng")]
    public void FirstGameStartAsksAboutTheTutorial(string answer, string scene)
    {
        string output = Play.Run("seconds 3\npress sceneTitle.OnButtonWorld\npress sceneTitle." + answer + "\n");
        // The slice between the first and last "> press" echo must hold no scene change. That
        // shows the first press only opens the prompt and the second press picks the scene.
        int first = output.IndexOf("> press"), second = output.LastIndexOf("> press");
        Assert.DoesNotContain("== scene", output[first..second]);
        Assert.Contains("== scene " + scene, output[second..]);
    }

    [Theory]
    [InlineData("English", "03_Tutorial_Eng")]
    [InlineData("Korean", "03_Tutorial")]
    public void TutorialStepsReturnToTitleAndMarkItSeen(string lang, string scene)
    {
        string data = Play.NewData();
        // Four Next presses step through the tutorial pages before nextScene leaves it. The
        // language argument selects the English or Korean tutorial scene.
        string output = Play.Run("seconds 3\npress sceneTitle.OnButton_Tutorial\nseconds 1\n"
            + string.Concat(Enumerable.Repeat("press sceneTutorial.OnButton_Next\n", 4)) + "press sceneTutorial.nextScene\n", data, lang);
        Assert.Equal("00_TeamLogo 02_Title " + scene + " 02_Title", Scenes(output));
        Assert.DoesNotContain("[exception]", output);
        // This is a second run on the same data. One world press now reaches world select
        // directly, which shows the tutorial was saved as seen.
        Assert.EndsWith("02_Title 04_WorldSelect", Scenes(Play.Run("seconds 3\npress sceneTitle.OnButtonWorld\n", data, lang)));
    }

    [Fact]
    public void WorldSelectOpensWorldsAndScreensAndGoesBack()
    {
        string output = Play.Run(ToWorld
            + "press btnWorldSelect.OnButton2_Toggle true\npress btnWorldSelect.OnButton2_Color false\npress btnWorldSelect.OnButton02_Select\nscreen\n"
            + "press btnWorldSelect.OnButton3_Toggle true\npress btnWorldSelect.OnButton3_Color false\npress btnWorldSelect.OnButton03_Select\nscreen\n"
            + Practice + "press btnThemaSelect.OnButtonBack\nseconds 1\npress btnWorldSelect.OnButtonDaily_Select\nseconds 1\n"
            + "press sceneDailyPuzzle.OnButtonBack\nseconds 1\n" + World1 + "press btnThemaSelect.OnButtonBack\nseconds 1\npress btnWorldSelect.OnButtonBack\n");
        Assert.Contains("main UI/WorldLockMessage/Anchor/Sprite/Label: World lock", output);
        Assert.Contains("main UI/WorldMessage/Anchor/Sprite/Label: Will be updated", output);
        // The expected order passes through practice (ThemaSelect0000), the daily puzzle and world
        // 1 (ThemaSelect0001). Each one returns to world select, and the final back press ends on
        // the title.
        Assert.Equal("00_TeamLogo 02_Title 04_WorldSelect ThemaSelect0000 04_WorldSelect 09_DailyPuzzle 04_WorldSelect ThemaSelect0001 04_WorldSelect 02_Title", Scenes(output));
    }

    [Fact]
    public void EachGuideShowsOnceAndItsCloseIsSaved()
    {
        string data = Play.NewData();
        // Each guide is dumped once and then closed, so the closes can be checked in the next run.
        string first = Play.Run(ToWorld + "screen\npress sGuideWorld.OnButtonGuideClose\n" + Practice + "screen\npress sGuideThemePractice.OnButtonGuideClose\n"
            + "press btnThemaSelect.OnButtonBack\nseconds 1\nscreen\n" + World1 + "screen\npress sGuideTheme.OnButtonGuideClose\n", data);
        Assert.Single(Regex.Matches(first, "Panel_Guide/World_Choice/Label: Selected World"));
        Assert.Contains("Panel_Guide/Puzzle_TitleBG/Possible/Info: The puzzle is open. (You can", first);
        Assert.Contains("Panel_Guide/Thema_Choice/Touch_Thema_Naxt/Title", first);
        string later = Play.Run("seconds 3\npress sceneTitle.OnButtonWorld\nseconds 1\nscreen\n" + Practice + "screen\npress btnThemaSelect.OnButtonBack\nseconds 1\n" + World1 + "screen\n", data);
        // The later run has three screen commands. Together with the missing Panel_Guide text,
        // this shows none of the closed guides opens again.
        Assert.Equal(3, Regex.Matches(later, "== screen").Count);
        Assert.DoesNotContain("Panel_Guide", later);
    }

    [Fact]
    public void OptionsSurviveARestart()
    {
        string data = Play.NewData();
        // Options are changed both in world select and inside a puzzle. Only the config file
        // written by this run carries them into the next run.
        Play.Run(ToWorld + "press sOption.OnButtonOptionWindow_Open\npress sOption.OnButtonEffectSound true\npress sOption.OnButtonBGSound true\n"
            + Puzzle + "press sOption.OnButtonOptionWindow_Open\npress sOption.OnButtonStartMark false\npress sOption.OnButtonUseHand true\n", data);
        string later = Play.Run("seconds 3\npress sceneTitle.OnButtonWorld\nseconds 1\n" + Puzzle + "tapat 3D_VIEW/Cube_1\nscreen\n"
            + "press sOption.OnButtonOptionWindow_Open\npress sOption.OnButtonUseHand false\n", data);
        Assert.Contains("main UI/LowButtons_LeftHand/Anchor/Btn-Hint/Label", later);
        // With the start mark saved as on, a tap on a cube shows an x_mark in the later run.
        Assert.Contains("cube 1 (1,2,0) x_mark", later);
        string config = File.ReadAllText(Path.Combine(data, "P3D_Config.xml"));
        // Both sounds were toggled off and both marks on, so the config must hold 0, 0, 1 and 1.
        foreach (string option in new[] { "Sound_BG value=\"0\"", "Sound_Effect value=\"0\"", "StartMark value=\"1\"", "UseHandMode value=\"1\"" })
            Assert.Contains(option, config);
    }

    [Fact]
    public void CouponNoticesAndTheirReturnToThePrompt()
    {
        // Confirms the current input, then reads the notice label it leaves.
        string check = "press sCouponManager.OnConfirmButton\nlabel UI_ROOT/Coupon_Eng/Animation/Window/TextBox/Label\n";
        string output = Play.Run("seconds 3\npress sceneTitle.OnButton_CouponOpen\n" + check + "type UI_ROOT/Coupon_Eng/Input = HELLO\n" + check
            + "type UI_ROOT/Coupon_Eng/Input = INSIDES3D\n" + check + "type UI_ROOT/Coupon_Eng/Input = nemonemo3d\n" + check
            + "seconds 2.9\nlabel UI_ROOT/Coupon_Eng/Animation/Window/TextBox/Label\nseconds 0.2\nlabel UI_ROOT/Coupon_Eng/Animation/Window/TextBox/Label\n");
        // There are six label reads. The first is empty, with no input yet. The next three follow
        // the three typed codes. The last two show the notice still up 2.9 seconds later and back
        // to the prompt after 0.2 more.
        Assert.Equal(new[] { "", "Unregistered coupon number.", "Expired coupon number.", "Expired coupon number.", "Expired coupon number.", "Please enter your coupon number." },
            Regex.Matches(output, "^label .*TextBox/Label: (.*)$", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void ExitDevTeamAndLinkButtons()
    {
        string data = Play.NewData();
        string output = Play.Run("seconds 3\npress sceneTitle.OnButton_LikeItOpen\n" + ToWorld + "press sGuideWorld.OnButtonGuideClose\n"
            + "key Escape\nscreen\npress sExitWindow.OnButtonReturnGame\npress sOption.OnButtonOptionWindow_Open\npress sOption.OnButtonDevOpen\nscreen\n"
            + "press sDev.OnButtonDevClose\npress sOption.OnButtonLikeItOpen\npress sOption.OnButtonPrivacyOpen\nscreen\n"
            + Puzzle + "press sOption.OnButtonOptionWindow_Open\npress sOption.OnButtonExit\npress sExitWindow.OnButtonAppEnd\n", data);
        Assert.Single(Regex.Matches(output, "ExitWindow/Sprite/BG/Animaiton/ExitBtn/Animation/Sprite/Label: Quit App"));
        Assert.Single(Regex.Matches(output, "DevTeam/Animaiton/Window/TextBox_1/Label: Thank you for enjoying"));
        Assert.Contains("OptionsIcons/DEV Team/Animation/Label: Dev", output);
        // Two store links open, one from the title's like button and one from the options like
        // button.
        Assert.Equal(2, Regex.Matches(output, "\\[open url\\] http://play.google.com/store/apps/details\\?id=").Count);
        Assert.Contains("[open url] https://www.facebook.com/example.studio/posts/1000000000000000", output);
        // The app-end button must be the last action, with [quit] as the final output line.
        Assert.EndsWith("press sExitWindow.OnButtonAppEnd\n[quit]\n", output);
        // A fresh run on the same data shows Continue, because the earlier run entered a puzzle.
        Assert.Contains("ContinueButton/Anchor/Animation_Continue/Label: Continue", Play.Run("seconds 3\nscreen\n", data));
    }
}

/*
 * Plays the game in a separate process from text scripts and checks the printed screens and logs
 * for cloud backup and restore, leaderboard and achievement reports, the shop's purchase windows
 * on each screen that opens it, rewarded ads and outside links. The script constants build on each
 * other: World reaches world select from the title, Thema adds sceneWorldSelect.nextScene 1, and
 * Stage114 then starts stage 1 1 4. Each test gets a fresh data folder unless it passes one made
 * by Play.Seed, which edits the save before the run.
 */
using System.Linq;
using Xunit;

public class GoogleShopTests
{
    /// <summary>
    /// The waits let the game's clock run so each scene is loaded before the next press arrives.
    /// </summary>
    const string World = "seconds 3\npress sceneTitle.OnButtonWorld\npress sceneTitle.OnButtonWorld\nseconds 2\n";
    const string Thema = World + "press sceneWorldSelect.nextScene 1\nseconds 2\n";
    const string Stage114 = Thema + "press sceneThemaSelect.nextScene 1 1 4\nseconds 3\n";
    const string Gacha = "press sGachaManager.OnButtonPuzzleGacha\nseconds 4.5\npress sGachaManager.OnButtonGachaRun\nseconds 2.5\npress sGachaManager.OnButtonAnimationSkip\nframes 3\n";
    /// <summary>
    /// Path prefix of the shop window's labels, joined with a label's own suffix in the asserts.
    /// </summary>
    const string Shop = "UI_ROOT_2D/main UI/Shop/Anchor/Sprite/";

    /// <summary>
    /// One tapat line per cube index with no trailing frames; Taps(5, 6) gives two lines, for
    /// Cube_5 and Cube_6.
    /// </summary>
    static string Taps(params int[] cubes) { return string.Concat(cubes.Select(i => "tapat 3D_VIEW/Cube_" + i + "\n")); }
    /// <summary>
    /// Keeps only the text from the final "== screen" marker to the end, so asserts see the last
    /// dump alone; if no screen was printed, LastIndexOf gives -1 and Substring throws.
    /// </summary>
    static string Last(string output) { return output.Substring(output.LastIndexOf("== screen")); }

    [Fact]
    public void DeviceChangeUploadsThenRestoresIntoAnotherDataFolder()
    {
        // Both runs get this folder as --cloud, so the second run, in a new data folder, can read
        // what the first one uploaded.
        string cloud = Play.NewData();
        string data = Play.Seed(() => { theData.gsGold = 1234; theData.m_stPuzzleForm.stWorld[0].stThema[0].stStage[0].isClear = true; });
        // The download is pressed before anything was uploaded, which gives the can-not-read
        // message; the upload after the 4.5 second wait then reports success.
        string up = Play.Run("seconds 3\npress sceneTitle.OnButton_DataBackUpOpen\npress sceneTitle.OnButtonDataBuckUp_Download\nscreen\nseconds 4.5\n"
            + "press sceneTitle.OnButtonDataBuckUp_Upload\nscreen\n", data, cloud: cloud);
        Assert.Contains("DataBackUp_Eng/Animation/Window/IngTextBox/Label: The server can not read the file.", up);
        Assert.Contains("DataBackUp_Eng/Animation/Window/IngTextBox/Label: Successful data backup.", up);
        // Thema.Substring(10) drops Thema's leading "seconds 3\n", which is exactly 10 characters,
        // because this script has already waited on the title.
        string down = Play.Run("seconds 3\npress sceneTitle.OnButton_DataBackUpOpen\npress sceneTitle.OnButtonDataBuckUp_Download\nscreen\nseconds 4.5\nscreen\n"
            + "press sceneTitle.OnButton_DataBackUpClose\n" + Thema.Substring(10) + "screen\n", cloud: cloud);
        Assert.Contains("IngTextBox/Label: Successful data retrieval.", down);
        // Once the echoed "seconds 4.5" line has passed, no progress box label may be printed
        // again.
        Assert.DoesNotContain("IngTextBox", down.Substring(down.IndexOf("> seconds 4.5")));
        // The seeded gsGold of 1234 is printed with a thousands separator, which shows the
        // restored save replaced the fresh one.
        Assert.Contains("main UI/LowPanel/Btns/GoldBox/Bg-Bar/Number: 1,234", Last(down));
        Assert.Contains("PuzzleStage01/PuzzleBtn/Open/Sprite/Label: Cat", Last(down));
    }

    [Fact]
    public void OptionLeaderboardCountsTheQuestAndAchievementsShow()
    {
        // Leaderboard and achievements are opened from the option window before the day quest
        // window is dumped.
        string output = Play.Run(Thema + "press sOption.OnButtonOptionWindow_Open\npress sOption.OnButtonGoogleLeaderBoard\n"
            + "press sOption.OnButtonGoogleAchievement\npress btnThemaSelect.OnButtonDayQuest\nscreen\n");
        Assert.Contains("[log] Play Games: score 0 on leaderboard_puzzle_clear", output);
        Assert.Contains("[log] Play Games: leaderboards: [leaderboard_puzzle_clear, 0]", output);
        Assert.Contains("[log] Play Games: achievements:", output);
        Assert.Contains("Quest_05/Info/Sprite/Count: CLEAR", output);
    }

    [Fact]
    public void ClearReportsTheTrophyAndNoDiceAsksToGoToTheShop()
    {
        // Clears the stage over two faces, waits out the clear, then rolls the dice with none
        // owned; confirming the question opens the shop, where the gold cube purchase goes unpaid.
        string output = Play.Run(Stage114 + Taps(5, 6, 7, 9, 11, 13, 14) + "frames 3\npress btn3DChangeView.OnButtonFront true\nframes 3\n"
            + Taps(15, 17, 21, 25, 27, 28, 29) + "seconds 6\npress btnGameClear.OnButtonRuckyDice\nscreen\n"
            + "press btnBuyGoldCubeQ.OnButtonGoldCubeBuyQ_Confirm\npress btnShop.OnButtonBuyGoldCube\npress btnShop.OnButtonBuyConfirm\nscreen\n");
        Assert.Contains("[log] Play Games: achievement achievement_PuzzleClear_01 100%", output);
        Assert.Contains("GoldCubeBuyQ/Sprite/Sprite2/Label: There is not enough gold dice. Are you sure you want to go to the shop?", output);
        Assert.Contains("== scene 07_GameClear", output);
        Assert.Contains("BuyWindowResult/Sprite/Sprite/Label_Info: Purchase failed.", Last(output));
        // The failed purchase leaves the gold dice count at 0.
        Assert.Contains(Shop + "Stat/CubeBox/Bg-Bar/Number: 0", Last(output));
    }

    [Fact]
    public void PluckingAStageReportsTheGachaTrophy()
    {
        // 250 gold is the price of one draw, so the seed covers exactly one.
        string output = Play.Run(Thema + Gacha, Play.Seed(() => theData.gsGold = 250));
        Assert.Contains("[log] Play Games: achievement achievement_PuzzleGhaCha_01 100%", output);
    }

    [Theory]
    [InlineData("English", "", "btnWorldSelect.OnButtonShop", "1,000 Gold  ($0.99(USD))", "Purchase failed.")]
    [InlineData("Korean", "press sceneWorldSelect.nextScene 1\nseconds 2\n", "sShop.OnButtonShopOpen", "1,000골드  (1,100원)", "구매에 실패하였습니다.")]
    [InlineData("English", "press sceneWorldSelect.nextScene 0\nseconds 2\n", "sShop.OnButtonShopOpen", "1,000 Gold  ($0.99(USD))", "Purchase failed.")]
    [InlineData("Korean", "press btnWorldSelect.OnButtonDaily_Select\nseconds 2\n", "sShop.OnButtonShopOpen", "1,000골드  (1,100원)", "구매에 실패하였습니다.")]
    [InlineData("English", "press sceneWorldSelect.nextScene 1\nseconds 2\npress sceneThemaSelect.nextScene 1 1 1\nseconds 3\npress sOption.OnButtonOptionWindow_Open\n",
        "sOption.OnButtonShopOpen", "1,000 Gold  ($0.99(USD))", "Purchase failed.")]
    public void ShopPurchaseFailsUnpaidOnEveryScreen(string lang, string go, string open, string info, string failed)
    {
        // Splitting on "== screen" leaves the text before the first dump in screens[0]; screens[1]
        // is the buy window, [2] after cancel, [3] after the failed confirm and [4] after the
        // result is closed.
        string[] screens = Play.Run(World + go + "press " + open + "\npress btnShop.OnButtonBuyGold1000\nscreen\npress btnShop.OnButtonBuyCancel\nscreen\n"
            + "press btnShop.OnButtonBuyGold1000\npress btnShop.OnButtonBuyConfirm\nscreen\npress btnShop.OnButtonBuyResultConfirm\nscreen\n", lang: lang).Split("== screen");
        Assert.Contains("BuyWindow/Sprite/Sprite/Label_Info: " + info, screens[1]);
        // Only the English row has the dice button's text to compare.
        if (lang == "English") Assert.Contains(Shop + "1.Buy-GoldCube/Animation/Sprite/Label: Golden Dice x 5 Purchase", screens[1]);
        Assert.DoesNotContain("BuyWindow/", screens[2]);
        Assert.Contains("BuyWindowResult/Sprite/Sprite/Label_Info: " + failed, screens[3]);
        Assert.Contains(Shop + "Stat/GoldBox/Bg-Bar/Number: 0", screens[4]);
        Assert.DoesNotContain("BuyWindowResult", screens[4]);
    }

    [Fact]
    public void PaidPurchasesGrantTheirItems()
    {
        // An empty change still gives a saved data folder, which RunHere needs.
        string data = Play.Seed(() => { });
        // A static switch read in this process makes the store pay, which is why the run uses
        // RunHere; finally sets it back so later in-process runs see failing purchases again.
        UnityEngine.Purchasing.UnityPurchasing.StorePays = true;
        string output;
        try
        {
            // Buys each item in turn, confirming the buy and then the result, and finally prints
            // the sixth theme's label.
            output = Play.RunHere(Thema + "press sShop.OnButtonShopOpen\n" + string.Concat(new[] { "Gold1000", "GoldCube", "Hint", "RemoveAds", "Thema" }
                .Select(item => "press btnShop.OnButtonBuy" + item + "\npress btnShop.OnButtonBuyConfirm\npress btnShop.OnButtonBuyResultConfirm\n"))
                + "label UI_ROOT_2D/main UI/Panel-Thema/Grid/Thema06/Thema-Bg-Enable/Label\nscreen\n", data);
        }
        finally { UnityEngine.Purchasing.UnityPurchasing.StorePays = false; }
        string screen = Last(output);
        // 1,000 gold, 5 dice and 20 hints are what the three paid items granted on an empty save.
        Assert.Contains(Shop + "Stat/GoldBox/Bg-Bar/Number: 1,000", screen);
        Assert.Contains(Shop + "Stat/CubeBox/Bg-Bar/Number: 5", screen);
        Assert.Contains(Shop + "Stat/HintBox/Bg-Bar/Number: 20", screen);
        // Once ads are removed, their buy button is gone from the shop.
        Assert.DoesNotContain("4.Buy-AdDelete", screen);
        Assert.Contains("Panel-Thema/Grid/Thema06/Thema-Bg-Enable/Label: Sports", output);
    }

    [Fact]
    public void RewardEventAdPaysTheCurrentSlot()
    {
        // Watching the ad pays the first slot and leaves the second one waiting to be watched.
        string output = Play.Run(Thema + "press btnThemaSelect.OnButtonRewardEvent\npress sDailyQuestManager.OnButtonRewardEvent_AD_Watch\nscreen\n");
        Assert.Contains("[log] Google Mobile Ads: rewarded video YOUR_ADMOB_REWARDED_ID shown", output);
        Assert.Contains("RewardEvent/Grid/Reward_01/Success/Label: Be Rewarded", output);
        Assert.Contains("RewardEvent/Grid/Reward_02/AdPlay/Label: Watch Ad", output);
        // The first slot's reward brings a fresh save's gold to 100.
        Assert.Contains("main UI/LowPanel/Btns/GoldBox/Bg-Bar/Number: 100", output);
    }

    [Fact]
    public void ShareRateAndPrivacyOpenTheirAddresses()
    {
        // World.Substring(10) drops World's first wait, since this script already waited 3 seconds
        // on the title.
        string output = Play.Run("seconds 3\npress sceneTitle.OnButton_FaceBookOpen\npress sceneTitle.OnButton_LikeItOpen\n" + World.Substring(10) + "press sOption.OnButtonPrivacyOpen\n");
        Assert.Contains("[open url] https://www.facebook.com/example-page/?app_id=YOUR_FACEBOOK_APP_ID&link=&name=&caption=&description=&picture=https%3A%2F%2Fwww.google.co.kr%2Fimages%2Fsrpr%2Flogo11w.png&redirect_uri=http%3A%2F%2Fwww.facebook.com", output);
        Assert.Contains("[open url] http://play.google.com/store/apps/details?id=", output);
        Assert.Contains("[open url] https://www.facebook.com/example.studio/posts/1000000000000000", output);
    }
}

/*
 * Runs the game for 1.5 seconds in each language and checks that the title's start button is shown
 * translated.
 */
using Xunit;

public class StartTests
{
    [Theory]
    [InlineData("Korean", "게임 시작")]
    [InlineData("English", "Game Start")]
    public void LogoGoesToTitleInTheSystemLanguage(string lang, string startLabel)
    {
        string output = Play.Run("seconds 1.5\nscreen\n", lang: lang);
        Assert.Contains("== screen 02_Title", output);
        Assert.Contains("StartButton/Anchor/Animation_GameStart/Label: " + startLabel, output);
    }
}

/*
 * Maps each scentType value to a fixed scene name and loads it by name through
 * SceneManager.LoadScene, which replaces the current scene. The Tutorial case reads the shared
 * language option in theData on every call. The ThemaSelect case is the only one that builds its
 * scene name from the worldNum argument.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

namespace Utility
{
public class sceneManager
{
    public enum scentType
    {
        Logo = 0,
        Title = 1,
        Tutorial = 2,
        WorldSelect = 3,
        MainGame = 4,
        GameClear = 5,
        ThemaSelect = 6,
        DailyPuzzle = 7
    }

    /// <summary>
    /// When worldNum is omitted, the ThemaSelect case loads "ThemaSelect0000".
    /// </summary>
    public static void Set(scentType type, int worldNum =0 )
    {
        //현재 언어 확인.
        bool isKorean = theData.gsOption_Language == theDef.LanguageType.Korean;

        // Only Korean loads "03_Tutorial". Every other language loads the English tutorial.
        switch (type)
        {
            case scentType.Logo: SceneManager.LoadScene("00_TeamLogo"); break; 
            case scentType.Title: SceneManager.LoadScene("02_Title"); break;

            case scentType.Tutorial:
                if ( isKorean )
                    SceneManager.LoadScene("03_Tutorial"); 
                else 
                    SceneManager.LoadScene("03_Tutorial_Eng");
                break;

            case scentType.WorldSelect: SceneManager.LoadScene("04_WorldSelect"); break;
            case scentType.MainGame: SceneManager.LoadScene("06_MainGame"); break;
            case scentType.GameClear: SceneManager.LoadScene("07_GameClear"); break;
            //해당씬으로 이동.

            case scentType.ThemaSelect: 
                // worldNum is zero-padded to four digits, so 12 loads "ThemaSelect0012". Every
                // other case ignores worldNum.
                SceneManager.LoadScene( string.Format("ThemaSelect{0:D4}", worldNum) );
                break;

            case scentType.DailyPuzzle: SceneManager.LoadScene("09_DailyPuzzle"); break;
        }
    }
}
}

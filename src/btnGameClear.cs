using UnityEngine;

/// <summary>
/// Buttons on the clear screen: replay, puzzle choice, title, exit, and the lucky dice.
/// </summary>
public class btnGameClear : MonoBehaviour
{
    private GameObject objUIRoot;
    private GameObject objMainCamera;

    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera = GameObject.FindWithTag("MainCamera");
    }

    /// <summary>
    /// 다시 플레이
    /// </summary>
    public void OnButtonAgainPlay()
    {
        objMainCamera.GetComponent<sceneGameClear>().nextScene_Again();
    }

    /// <summary>
    /// 퍼즐선택
    /// </summary>
    public void OnButtonPuzzleChoice()
    {
        objMainCamera.GetComponent<sceneGameClear>().nextScene_ThemaSelect();
    }

    /// <summary>
    /// 타이틀로,
    /// </summary>
    public void OnButtonTitle()
    {
        objMainCamera.GetComponent<sceneGameClear>().nextScene_Title();        
    }

    /// <summary>
    /// 게임을 종료 하시겠습니까? Q UI창을 연다.
    /// </summary>
    public void OnButtonExitWindow()
    {        
        objUIRoot.transform.Find("main UI/ExitWindow").gameObject.SetActive(true);
    }

    /// <summary>
    /// 골드 주사위를 사용하여 추가 정보를 획득 한다.
    /// </summary>
    public void OnButtonRuckyDice()
    {
        // The check reads m_stLorroliaData.QubeGold, but the decrement goes through gsQubeGold.
        // The two are assumed to hold the same count.
        if (theData.m_stLorroliaData.QubeGold > 0)
        {
            // 골드 주사위 사용.
            theData.gsQubeGold--;
            // The gold dice label is refreshed right after the spend, so it matches the new count.
            objMainCamera.GetComponent<sceneGameClear>().updateUI_GoldCube();
            objMainCamera.GetComponent<sceneGameClear>().OnButtonDiceBonus();
            objUIRoot.transform.Find("main UI/GoldDice").gameObject.SetActive(true);
            // The roulette button's scale tween is stopped so it no longer pulses while the dice
            // window is open.
            objUIRoot.transform.Find("main UI/Reward/BaseBG/Btn-Roulette").GetComponent<TweenScale>().enabled = false;
        }
        else
        {
            // 골드 주사위 구입 유도, 상점 창
            objUIRoot.transform.Find("main UI/GoldCubeBuyQ").gameObject.SetActive(true);

            // The popup's default text is kept for other languages. Only English overwrites it
            // here.
            if (theData.gsOption_Language == theDef.LanguageType.English)
            {
                objUIRoot.transform.Find("main UI/GoldCubeBuyQ/Sprite/Sprite2/Label").GetComponent<UILabel>().text = "There is not enough gold dice. Are you sure you want to go to the shop?";
                objUIRoot.transform.Find("main UI/GoldCubeBuyQ/Sprite/CancleBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Cancel";
                objUIRoot.transform.Find("main UI/GoldCubeBuyQ/Sprite/ConfirmBtn/Animation/Sprite/Label").GetComponent<UILabel>().text = "[b]Confirm";
            }
        }        
    }

    /// <summary>
    /// 상금 굴림이 끝나고 상금 정보를 갱신해준다.
    /// </summary>
    public void OnButtonRuckyDiceEndConfirm()
    {
        // The bonus is settled first, then the roulette button is hidden so the dice cannot be
        // rolled again.
        objMainCamera.GetComponent<sceneGameClear>().processDiceBonus();
        
        objUIRoot.transform.Find("main UI/Reward/BaseBG/Btn-Roulette").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/GoldDice").gameObject.SetActive(false);
    }
}

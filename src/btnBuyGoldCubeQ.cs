/*
 * Answers the prompt asking whether to buy gold dice. Confirm replaces the prompt with the shop
 * window and refreshes the shop through sShop on the main camera. Cancel only hides the prompt.
 * Both references are cached in Start, so the handlers depend on Start having run first.
 */
using UnityEngine;

public class btnBuyGoldCubeQ : MonoBehaviour
{
    private GameObject objUIRoot;
    private GameObject objMainCamera;

    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera = GameObject.FindWithTag("MainCamera");
    }

    /// <summary>
    /// 골드 주사위 구입 의사 확인.
    /// </summary>
    public void OnButtonGoldCubeBuyQ_Confirm()
    {
        objUIRoot.transform.Find("main UI/GoldCubeBuyQ").gameObject.SetActive(false);
        objUIRoot.transform.Find("main UI/Shop").gameObject.SetActive(true);

        // The shop is refreshed after it is activated.
        objMainCamera.GetComponent<sShop>().updateUI();
        // The ad-removal entry is shown only while m_isNoAds is false. Once ads have been removed,
        // it stays hidden.
        objUIRoot.transform.Find("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive(theData.m_isNoAds == true ? false : true);
    }

    /// <summary>
    /// 골드 주사위 구입 의사 취소.
    /// </summary>
    public void OnButtonGoldCubeBuyQ_Cancel()
    {
        objUIRoot.transform.Find("main UI/GoldCubeBuyQ").gameObject.SetActive(false);
    }
}

/*
 * Drives the shop windows. Each buy button stores its item type in sShop.gsShopBuyType and asks
 * sShop to refresh the confirmation window. OnButtonBuyConfirm later reads that same field to
 * choose the IAPManager purchase. When theDef.IAP_SERVICE is off, confirming goes straight to the
 * success result without a store call. Closing the shop during the main game reopens the game-over
 * window if btnGameOver set GameMain.isBackGameOverWindow. References are cached in Start.
 */
using UnityEngine;

public class btnShop : MonoBehaviour
{
    private GameObject objUIRoot;
    private GameObject objMainCamera;
    /// <summary>
    /// The purchase component on the main camera, cached in Start and used only when IAP_SERVICE is
    /// on.
    /// </summary>
    private IAPManager m_IAPManager;

    void Start()
    {
        objUIRoot = GameObject.FindWithTag("UI_ROOT_2D");
        objMainCamera = GameObject.FindWithTag("MainCamera");

        m_IAPManager = objMainCamera.GetComponent<IAPManager>();
    }

    /// <summary>
    /// 상점 창 컨트롤    
    /// </summary>
    public void OnButtonClose()
    {
        // 게임 종료 창에서 열었을 경우 다시 열러 준다.
        if ( theData.gsAppState == theDef.AppState.MainGame)
        {
            // The flag is cleared before the window reopens, so a later close of the shop does not
            // reopen it again. Outside MainGame the flag is not read.
            if(objMainCamera.GetComponent<GameMain>().isBackGameOverWindow == true)
            {
                objMainCamera.GetComponent<GameMain>().isBackGameOverWindow = false;
                objMainCamera.GetComponent<GameMain>().openGameOverWindow();
            }            
        }

        // The shop is hidden in every case, whether or not the game-over window was reopened.
        objUIRoot.transform.Find("main UI/Shop").gameObject.SetActive(false);        
    }

    //------------------------------------------
    // 구입 의사 검증 창 흐름

    public void OnButtonBuyGoldCube()
    {
        Debug.LogWarning("OnButtonBuyGoldCube");
        // The type is stored before the window refresh. OnButtonBuyConfirm relies on this field
        // still holding the last item chosen.
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.GoldCube;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    /// <summary>
    /// Same flow as OnButtonBuyGoldCube for the Hint item.
    /// </summary>
    public void OnButtonBuyHint()
    {
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.Hint;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    public void OnButtonBuyGold1000()
    {
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.Gold1000;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    public void OnButtonBuyGold2500()
    {
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.Gold2500;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    /// <summary>
    /// Same flow for the Gold7000 item.
    /// </summary>
    public void OnButtonBuyGold7000()
    {
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.Gold7000;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    public void OnButtonBuyGold16000()
    {
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.Gold16000;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    /// <summary>
    /// Same flow for the Ads item, which OnButtonBuyConfirm maps to BuyNoAds.
    /// </summary>
    public void OnButtonBuyRemoveAds()
    {
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.Ads;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    /// <summary>
    /// Same flow for the Thema item, mapped to BuyPuzzleThema.
    /// </summary>
    public void OnButtonBuyThema()
    {
        objMainCamera.GetComponent<sShop>().gsShopBuyType = sShop.ShopBuyType.Thema;
        objMainCamera.GetComponent<sShop>().updateBuyWindowQ();
    }

    public void OnButtonBuyCancel()
    {
        // Cancel only hides the window. gsShopBuyType keeps its value until the next buy button
        // overwrites it.
        objUIRoot.transform.Find("main UI/BuyWindow").gameObject.SetActive(false);
    }

    public void OnButtonBuyConfirm()
    {
        // The confirmation window is closed before any purchase starts, on both branches.
        objUIRoot.transform.Find("main UI/BuyWindow").gameObject.SetActive(false);

        if (theDef.IAP_SERVICE)
        {
            // Each item type maps to exactly one IAPManager purchase. For example, GoldCube buys
            // BuyGoldenDice5 and Hint buys BuyHint10.
            switch (objMainCamera.GetComponent<sShop>().gsShopBuyType)
            {
                case sShop.ShopBuyType.Ads: m_IAPManager.BuyNoAds(); break;
                case sShop.ShopBuyType.Gold1000: m_IAPManager.Buy1000Gold(); break;
                case sShop.ShopBuyType.Gold2500: m_IAPManager.Buy2500Gold(); break;
                case sShop.ShopBuyType.Gold7000: m_IAPManager.Buy7000Gold(); break;
                case sShop.ShopBuyType.Gold16000: m_IAPManager.Buy16000Gold(); break;
                case sShop.ShopBuyType.GoldCube: m_IAPManager.BuyGoldenDice5(); break;
                case sShop.ShopBuyType.Hint: m_IAPManager.BuyHint10(); break;
                case sShop.ShopBuyType.Thema: m_IAPManager.BuyPuzzleThema(); break;
                // A type outside this list starts no purchase, leaving the buy window closed with
                // no result shown.
                default:break;
            }
        }
        else
        {
            // With IAP_SERVICE off, no store is contacted and the success result is shown straight
            // away.
            objMainCamera.GetComponent<sShop>().updateBuyWindowResult_Success();            
        }
    }

    public void OnButtonBuyResultConfirm()
    {
        // sGachaManager.gsIsGachaButtonUpdate is raised only in the ThemeSelect state. In other
        // states the result window just closes.
        if (theData.gsAppState == theDef.AppState.ThemeSelect)
            objMainCamera.GetComponent<sGachaManager>().gsIsGachaButtonUpdate = true;

        objUIRoot.transform.Find("main UI/BuyWindowResult").gameObject.SetActive(false);        
    }
}

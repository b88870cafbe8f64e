/*
 * Runs the shop screens. It labels the shop in English for non-Korean players and shows the
 * confirm dialog for the product picked through gsShopBuyType. On a reported success it grants
 * that product, persists it, and refreshes both the shop counters and the current scene's counters
 * before showing the result dialog. The failure path only shows the result dialog with an error
 * text. The selected product is the one piece of state the methods share, so callers set
 * gsShopBuyType first, then call updateBuyWindowQ and later one of the result methods.
 */
using UnityEngine;
using Utility;

public class sShop : MonoBehaviour
{	
	/// <summary>
	/// Values are used directly as indexes into the four text arrays below. The order here and in
	/// every array must match, and each array needs one entry per value, eight in all.
	/// </summary>
	public enum ShopBuyType
	{
		GoldCube = 0,
		Hint = 1,
		Gold1000 = 2,
		Gold2500 = 3,
		Gold7000 = 4,
		Gold16000 = 5,
		Ads = 6,
		Thema = 7,
	}
	
	GameObject objUIRoot;
	GameObject objMainCamera;
	GoogleAdsManager m_GoogleAdsManager;
	/// <summary>
	/// Product that the dialogs and the grant refer to; it is GoldCube (0) until set.
	/// </summary>
	ShopBuyType m_ShopBuyType;
	
	/// <summary>
	/// Korean confirm texts; [00FF00]...[-] and [FF0000]...[-] are label color tags, green for the
	/// item and red for the price.
	/// </summary>
	string[] strShopListInfo = {
		"[00FF00]황금주사위x5[-]  [FF0000](1,100원)[-]",
		"[00FF00]힌트x20[-]  [FF0000](1,100원)[-]",
		"[00FF00]1,000골드[-]  [FF0000](1,100원)[-]",
		"[00FF00]2,500골드[-]  [FF0000](2,200원)[-]",
		"[00FF00]7,000골드[-]  [FF0000](5,500원)[-]",
		"[00FF00]16,000골드[-]  [FF0000](11,000원)[-]",
		"[00FF00]광고삭제[-]  [FF0000](2,200원)[-]",
		"[00FF00]테마구매[-]  [FF0000](1,100원)[-]"
	};
	
	string[] strShopListInfo_Eng = {
		"[00FF00]Golden Dice x 5[-]  [FF0000]($0.99(USD))[-]",
		"[00FF00]Hint x 20[-]  [FF0000]($0.99(USD))[-]",
		"[00FF00]1,000 Gold[-]  [FF0000]($0.99(USD))[-]",
		"[00FF00]2,500 Gold[-]  [FF0000]($1.99(USD))[-]",
		"[00FF00]7,000 Gold[-]  [FF0000]($4.99(USD))[-]",
		"[00FF00]16,000 Gold[-]  [FF0000]($9.49(USD))[-]",
		"[00FF00]Remove Ad[-]  [FF0000]($1.99(USD))[-]",
		"[00FF00]Buy Themes[-]  [FF0000]($0.99(USD))[-]"
	};
	
	/// <summary>
	/// Result texts without prices, in the same order as ShopBuyType.
	/// </summary>
	string[] strShopListBuySuccess = {
		"[00FF00]황금주사위x5[-]",
		"[00FF00]힌트x20[-]",
		"[00FF00]1,000골드[-]",
		"[00FF00]2,500골드[-]",
		"[00FF00]7,000골드[-]",
		"[00FF00]16,000골드[-]",
		"[00FF00]광고삭제[-]",
		"[00FF00]테마구매[-]"
	};
	
	string[] strShopListBuySuccess_Eng = {
		"[00FF00]Golden Dice x 5[-]",
		"[00FF00]Hint x 20[-]",
		"[00FF00]1,000 Gold[-]",
		"[00FF00]2,500 Gold[-]",
		"[00FF00]7,000 Gold[-]",
		"[00FF00]16,000 Gold[-]",
		"[00FF00]Remove Ad[-]",
		"[00FF00]Buy Themes[-]"
	};
	
	
	
	public ShopBuyType gsShopBuyType {
		get { return m_ShopBuyType; }
		set { m_ShopBuyType = value; }
	}

	void Start ()
	{
		objUIRoot = GameObject.FindWithTag ("UI_ROOT_2D");
		objMainCamera = GameObject.FindWithTag ("MainCamera");
		m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager> ();
		
		updateUI_Text_Language ();
	}

	void Update ()
	{}
	
	/// <summary>
	/// Redraws the three counters of the shop panel from theData; call it after anything changes
	/// gold, cubes or hints while the panel may be visible.
	/// </summary>
	public void updateUI () {
		objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/Stat/GoldBox/Bg-Bar/Number").GetComponent<UILabel> ().text = Utility.drawNumber.changeCommaNumber (theData.gsGold, 3);
		objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/Stat/CubeBox/Bg-Bar/Number").GetComponent<UILabel> ().text = Utility.drawNumber.changeCommaNumber (theData.gsQubeGold, 3);
		objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/Stat/HintBox/Bg-Bar/Number").GetComponent<UILabel> ().text = Utility.drawNumber.changeCommaNumber (theData.gsHint, 3);
	}
	
	/// <summary>
	/// Shows the confirm dialog for the selected product. For Gold2500 (3) in English, Label_Info
	/// gets strShopListInfo_Eng[3], the 2,500 gold line priced at 1.99 USD. The Korean branch sets
	/// only the product line and keeps the question and button texts stored in the scene.
	/// </summary>
	public void updateBuyWindowQ () {
		
		objUIRoot.transform.Find ("main UI/BuyWindow").gameObject.SetActive (true);
		if (theData.gsOption_Language == theDef.LanguageType.Korean) {
			objUIRoot.transform.Find ("main UI/BuyWindow/Sprite/Sprite/Label_Info").GetComponent<UILabel> ().text = strShopListInfo [(int)m_ShopBuyType];
		} else {
			objUIRoot.transform.Find ("main UI/BuyWindow/Sprite/Sprite/Label_Info").GetComponent<UILabel> ().text = strShopListInfo_Eng [(int)m_ShopBuyType];
			objUIRoot.transform.Find ("main UI/BuyWindow/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "Do you want to buy this product?";
			objUIRoot.transform.Find ("main UI/BuyWindow/Sprite/CancleBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "[b]Cancel";
			objUIRoot.transform.Find ("main UI/BuyWindow/Sprite/ConfirmBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "[b]Confirm";
		}
	}

	/// <summary>
	/// Grants the selected product. Consumables are added to theData and saved with
	/// saveLorroliaData(true); for example Gold7000 adds 7000 to gsGold. Ad removal sets the no-ads
	/// flag, hides its shop item, saves the config and removes banners. A theme purchase marks the
	/// pending theme purchase as bought.
	/// </summary>
	public void updateBuyWindowResult_Success () {
		switch (m_ShopBuyType)
		{
		case ShopBuyType.GoldCube:
			theData.gsQubeGold += 5;
			theData.saveLorroliaData (true);
			break;
		case ShopBuyType.Hint:
			theData.gsHint += 20;
			theData.saveLorroliaData (true);
			break;
		case ShopBuyType.Gold1000:
			theData.gsGold += 1000;
			theData.saveLorroliaData (true);
			break;
		case ShopBuyType.Gold2500:
			theData.gsGold += 2500;
			theData.saveLorroliaData (true);
			break;
		case ShopBuyType.Gold7000:
			theData.gsGold += 7000;
			theData.saveLorroliaData (true);
			break;
		case ShopBuyType.Gold16000:
			theData.gsGold += 16000;
			theData.saveLorroliaData (true);
			break;
		case ShopBuyType.Ads:
			theData.m_isNoAds = true;

			// Hidden immediately, as OnButtonShopOpen would on the next open, so the item cannot
			// be picked again while the shop stays open.
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive (theData.m_isNoAds ? false : true);

			theData.SaveConfig ();
			// The banner is destroyed only when theDef.GOOGLE_ADS_BANNER is set. Outside the main
			// game the Korean and English banner objects are hidden as well.
			if (theDef.GOOGLE_ADS_BANNER)  m_GoogleAdsManager.OnDestroyBanner ();
			if (theData.gsAppState != theDef.AppState.MainGame) {
				objUIRoot.transform.Find ("main UI/BannerAD_Kor").gameObject.SetActive(false);
				objUIRoot.transform.Find ("main UI/BannerAD_Eng").gameObject.SetActive(false);
			}
			break;
		case ShopBuyType.Thema:
			theData.m_stBuyPuzzleInfo.isBuy = true;
			// Asks the theme select scene to open the bought world and theme, so this case needs a
			// sceneThemaSelect component on the main camera.
			objMainCamera.GetComponent<sceneThemaSelect> ().openThemaTime (theData.m_stBuyPuzzleInfo.isBuy, theData.m_stBuyPuzzleInfo.worldNum, theData.m_stBuyPuzzleInfo.themaNum);
			break;
		}
		
		// Shop counters are refreshed after the grant. The visible scene's own gold display is
		// then updated through the component matching gsAppState; in the main game both the
		// default and the hint UI are redrawn with the current world, theme and stage.
		updateUI ();
		
		//gameScene UI update
		if (theData.gsAppState == theDef.AppState.ThemeSelectPractice) {
			objMainCamera.GetComponent<sceneThemaSelect_Practice> ().updateUIGold ();
		} else if (theData.gsAppState == theDef.AppState.ThemeSelect) {
			objMainCamera.GetComponent<sceneThemaSelect> ().updateUIGold ();
		} else if (theData.gsAppState == theDef.AppState.MainGame) {
			objMainCamera.GetComponent<GameMain> ().setDrawUI_Default (theData.gsIsOption_UseHandMode,
			                                                           theData.m_stPuzzleForm.nCurWorld,
			                                                           theData.m_stPuzzleForm.nCurThema,
			                                                           theData.m_stPuzzleForm.nCurStage);
			objMainCamera.GetComponent<GameMain> ().setDrawUI_Hint (theData.gsIsOption_UseHandMode);
		} else if (theData.gsAppState == theDef.AppState.GameClear) {
			objMainCamera.GetComponent<sceneGameClear> ().updateUI_Gold (false);
			objMainCamera.GetComponent<sceneGameClear> ().updateUI_GoldCube ();
		} else if (theData.gsAppState == theDef.AppState.DailyPuzzle) {
			objMainCamera.GetComponent<sceneDailyPuzzle> ().updateUIGold ();
		}
		
		// The result text is set only after the grant and the saves above have run.
		objUIRoot.transform.Find ("main UI/BuyWindowResult").gameObject.SetActive (true);
		if (theData.gsOption_Language == theDef.LanguageType.Korean) {
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label_Info").GetComponent<UILabel> ().text = strShopListBuySuccess [(int)m_ShopBuyType];
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "구매가 완료되었습니다.";
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/ConfirmBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "확 인";
		} else {
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label_Info").GetComponent<UILabel> ().text = strShopListBuySuccess_Eng [(int)m_ShopBuyType];
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "Your purchase is complete.";
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/ConfirmBtn/Animation/Sprite/Label").GetComponent<UILabel> ().text = "O K";
		}
		
	}
	
	/// <summary>
	/// Shows the same result dialog with a failure message; nothing is granted and the confirm
	/// button label is left as it was.
	/// </summary>
	public void updateBuyWindowResult_Fail () {
		objUIRoot.transform.Find ("main UI/BuyWindowResult").gameObject.SetActive (true);
		if (theData.gsOption_Language == theDef.LanguageType.Korean) {
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label_Info").GetComponent<UILabel> ().text = "구매에 실패하였습니다.";
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "다시 시도해주세요.";
		} else {
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label_Info").GetComponent<UILabel> ().text = "Purchase failed.";
			objUIRoot.transform.Find ("main UI/BuyWindowResult/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "please try again.";
		}
	}

	/// <summary>
	/// Same steps as the options window's shop button, so either entry point leaves the panel in
	/// the same state.
	/// </summary>
	public void OnButtonShopOpen ()
	{
		objUIRoot.transform.Find ("main UI/Shop").gameObject.SetActive (true);
		objMainCamera.GetComponent<sShop> ().updateUI ();
		objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete").gameObject.SetActive (theData.m_isNoAds ? false : true);
	}

	/// <summary>
	/// Korean keeps the scene's own texts; other languages overwrite item names and prices with
	/// English. These paths must match the shop panel's object names exactly, because
	/// Transform.Find returns null for a missing path and the GetComponent call after it would then
	/// throw.
	/// </summary>
	private void updateUI_Text_Language () {
		if (theData.gsOption_Language == theDef.LanguageType.Korean) {
		} else {
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/Label").GetComponent<UILabel> ().text = "SHOP";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/1.Buy-GoldCube/Animation/Sprite/Label").GetComponent<UILabel> ().text = "Golden Dice x 5 Purchase";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/1.Buy-GoldCube/Animation/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "$0.99(USD)";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/2.Buy-Hint/Animation/Sprite/Label").GetComponent<UILabel> ().text = "Hint x 20 Purchase";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/2.Buy-Hint/Animation/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "$0.99(USD)";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete/Animation/Sprite/Label").GetComponent<UILabel> ().text = "Remove Ad Purchase";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/4.Buy-AdDelete/Animation/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "$1.99(USD)";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold1000/Animation/Sprite/Label").GetComponent<UILabel> ().text = "1,000 Gold Purchase";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold1000/Animation/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "$0.99(USD)";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold2500/Animation/Sprite/Label").GetComponent<UILabel> ().text = "2,500 Gold Purchase";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold2500/Animation/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "$1.99(USD)";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold7000/Animation/Sprite/Label").GetComponent<UILabel> ().text = "7,000 Gold Purchase";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold7000/Animation/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "$4.99(USD)";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold16000/Animation/Sprite/Label").GetComponent<UILabel> ().text = "16,000 Gold Purchase";
			objUIRoot.transform.Find ("main UI/Shop/Anchor/Sprite/3.Buy-Gold16000/Animation/Sprite/Sprite/Label").GetComponent<UILabel> ().text = "$9.49(USD)";
		}
	}
}

/*
 * Connects the game to Unity IAP: it registers the store products, starts asynchronous store
 * initialization, starts purchases by product ID and passes each purchase outcome to the sShop
 * component on the main camera. Start calls InitializePurchasing, and Unity IAP answers through
 * OnInitialized or OnInitializeFailed. The Buy methods can reach the store only after
 * OnInitialized has stored the controller and the extension provider. Each Buy method forwards a
 * fixed ID to BuyProductID, and the store then calls ProcessPurchase or OnPurchaseFailed, which
 * both update the shop window.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class IAPManager : MonoBehaviour, IStoreListener {
  /// <summary>
  /// Each Awake overwrites this with the newest instance, so other scripts reach the Buy methods
  /// through it.
  /// </summary>
  public static IAPManager Instance { set; get; }
  /// <summary>
  /// Static, so the store connection outlives any one manager; only OnInitialized fills these, and
  /// Start and IsInitialized read them to avoid initializing twice.
  /// </summary>
  private static IStoreController m_StoreController;
  private static IExtensionProvider m_StoreExtensionProvider;

  /// <summary>
  /// These IDs are registered with the builder, passed to InitiatePurchase and compared in
  /// ProcessPurchase, so they must match the IDs configured in the store.
  /// </summary>
  public static string PRODUCT_NO_ADS = "pic3d_delete_ads";
  public static string PRODUCT_1000_GOLD = "pic3d_buy_1000g";
  public static string PRODUCT_2500_GOLD = "pic3d_buy_2500g";
  public static string PRODUCT_7000_GOLD = "pic3d_buy_7000g";
  public static string PRODUCT_16000_GOLD = "pic3d_buy_16000g";
  public static string PRODUCT_PUZZLE_THEMA = "pic3d_buy_thema";
  public static string PRODUCT_GOLDEN_DICE5 = "pic3d_buy_dice";
  public static string PRODUCT_HINT_10 = "pic3d_buy_hint";

  GameObject objMainCamera;

  void Awake() {
    Instance = this;
  }

  // Use this for initialization
  void Start() {
    objMainCamera = GameObject.FindWithTag("MainCamera");
    if (m_StoreController == null) {
      InitializePurchasing();
    }
  }

  public void InitializePurchasing() {
    // Returns early once OnInitialized has run, so products are never registered twice.
    if (IsInitialized()) {
      return;
    }

    var module = StandardPurchasingModule.Instance();
    ConfigurationBuilder builder = ConfigurationBuilder.Instance(module);
    // Only the no-ads product is non-consumable; the other seven are consumable and can be bought
    // repeatedly.
    builder.AddProduct(PRODUCT_NO_ADS, ProductType.NonConsumable);
    builder.AddProduct(PRODUCT_1000_GOLD, ProductType.Consumable);
    builder.AddProduct(PRODUCT_2500_GOLD, ProductType.Consumable);
    builder.AddProduct(PRODUCT_7000_GOLD, ProductType.Consumable);
    builder.AddProduct(PRODUCT_16000_GOLD, ProductType.Consumable);
    builder.AddProduct(PRODUCT_PUZZLE_THEMA, ProductType.Consumable);
    builder.AddProduct(PRODUCT_GOLDEN_DICE5, ProductType.Consumable);
    builder.AddProduct(PRODUCT_HINT_10, ProductType.Consumable);
    // The result arrives later through OnInitialized or OnInitializeFailed on this object.
    UnityPurchasing.Initialize(this, builder);
  }

  private bool IsInitialized() {
    return m_StoreController != null && m_StoreExtensionProvider != null;
  }

  public void BuyNoAds() {
    BuyProductID(PRODUCT_NO_ADS);
  }

  public void Buy1000Gold() {
    BuyProductID(PRODUCT_1000_GOLD);
  }

  public void Buy2500Gold() {
    BuyProductID(PRODUCT_2500_GOLD);
  }

  public void Buy7000Gold() {
    BuyProductID(PRODUCT_7000_GOLD);
  }

  public void Buy16000Gold() {
    BuyProductID(PRODUCT_16000_GOLD);
  }

  public void BuyPuzzleThema() {
    BuyProductID(PRODUCT_PUZZLE_THEMA);
  }

  public void BuyGoldenDice5() {
    BuyProductID(PRODUCT_GOLDEN_DICE5);
  }

  public void BuyHint10() {
    BuyProductID(PRODUCT_HINT_10);
  }

  private void BuyProductID(string productId) {
    if (IsInitialized()) {
      Product product = m_StoreController.products.WithID(productId);
      // WithID gives null for an unregistered ID; in that case, or when the product is
      // unavailable, the method only logs and no purchase starts.
      if (product != null && product.availableToPurchase) {
        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
        m_StoreController.InitiatePurchase(product);
      }
      else {
        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
      }
    }
    else {
      Debug.Log("BuyProductID FAIL. Not initialized.");
    }
  }

  public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
    Debug.Log("OnInitialized: PASS");
    m_StoreController = controller;
    m_StoreExtensionProvider = extensions;
  }

  public void OnInitializeFailed(InitializationFailureReason error) {
    Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
  }

  public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
    // The comparison is exact and case-sensitive, and each branch only logs which product arrived.
    if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_NO_ADS, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase no ads");
    }
    else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1000_GOLD, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase 1000 gold");
    }
    else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_2500_GOLD, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase 2500 gold");
    }
    else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_7000_GOLD, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase 7000 gold");
    }
    else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_16000_GOLD, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase 16000 gold");
    }
    else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_PUZZLE_THEMA, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase Puzzle Thema");
    }
    else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_GOLDEN_DICE5, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase Golden Dice5");
    }
    else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_HINT_10, StringComparison.Ordinal)) {
      Debug.LogWarning("ProcessPurchase Hint 10");
    }
    else {
      Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
    }

    // Looked up again in case Start found no camera or the camera has since been destroyed;
    // Unity's null check also catches destroyed objects.
    if (objMainCamera == null) {
      objMainCamera = GameObject.FindWithTag("MainCamera");
    }

    // Every branch above ends here, and returning Complete tells Unity IAP that the transaction is
    // finished.
    objMainCamera.GetComponent<sShop>().updateBuyWindowResult_Success();
    return PurchaseProcessingResult.Complete;
  }

  public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
    if (objMainCamera == null) {
      objMainCamera = GameObject.FindWithTag("MainCamera");
    }
    // The failure reason is not passed on; the shop window only shows failure.
    objMainCamera.GetComponent<sShop>().updateBuyWindowResult_Fail();
  }
}

// Stand-in for Unity IAP (UnityEngine.Purchasing, UnityEngine.Purchasing.Extension): the members
// IAPManager calls and implements. Initialisation succeeds at once with the products added and
// restores nothing; a purchase answers unpaid (OnPurchaseFailed) unless a test has set StorePays.
using System.Collections.Generic;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { }

    public class ProductDefinition { public string id; }

    public class Product
    {
        public ProductDefinition definition;
        public bool availableToPurchase = true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> m_Products = new List<Product>();
        public Product WithID(string id) { return m_Products.Find(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs { public Product purchasedProduct; }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection m_Products = new ProductCollection();
        public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            m_Products.m_Products.Add(new Product { definition = new ProductDefinition { id = id } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Set only by a test's own code: true makes a purchase pay (ProcessPurchase).</summary>
        public static bool StorePays;

        /// <summary>
        /// Calls OnInitialized before returning, whereas Unity IAP answers later, after the store
        /// has replied.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Store store = new Store { m_Listener = listener, products = builder.m_Products };
            listener.OnInitialized(store, store);
        }

        private class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener m_Listener;
            public ProductCollection products { get; internal set; }
            /// <summary>
            /// The answer comes within this call and availableToPurchase is not checked. The
            /// ProcessPurchase result is dropped, so Pending keeps nothing open as it would in
            /// Unity IAP.
            /// </summary>
            public void InitiatePurchase(Product product)
            {
                if (StorePays) m_Listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else m_Listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}

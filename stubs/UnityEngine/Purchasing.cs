// Stand-in for Unity IAP (UnityEngine.Purchasing), no store here. Initialisation succeeds on the
// next frame; a purchase is declined (unpaid) unless a test has called PurchasingStandIn.Pay
// (stand-in only). Restoring hands back only what was paid for in this run. Logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    /// <summary>Stand-in only: the store declines every purchase unless a test calls Pay().</summary>
    public static class PurchasingStandIn
    {
        internal static bool paid;
        internal static readonly HashSet<string> owned = new HashSet<string>();
        static PurchasingStandIn() { Host.ResetHooks += () => { paid = false; owned.Clear(); }; }
        /// <summary>Only a test's own call: the next purchases are paid.</summary>
        public static void Pay() { paid = true; }
    }

    public enum ProductType { NonConsumable }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        /// <summary>
        /// Always true in this stub, whereas Unity reports whether the store returned the product
        /// as purchasable.
        /// </summary>
        public bool availableToPurchase { get { return true; } }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IPurchasingModule { }
    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(new ProductDefinition(id, type)); return this; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IStoreExtension { }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store { listener = listener };
            store.products.all.AddRange(builder.products.Select(d => new Product { definition = d }));
            Debug.Log("[IAP] initialising with " + store.products.all.Count + " product(s)");
            Host.Later(0f, () => listener.OnInitialized(store, store));
        }

        sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            internal IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();
            public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

            public void InitiatePurchase(Product product)
            {
                Debug.Log("[IAP] purchase " + product.definition.id);
                Host.Later(0f, () =>
                {
                    if (!PurchasingStandIn.paid) { Debug.Log("[IAP] payment declined"); listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
                    PurchasingStandIn.owned.Add(product.definition.id);
                    // The result ProcessPurchase gives back is ignored here, so Pending acts like
                    // Complete; in Unity a Pending purchase stays open and is delivered again
                    // until it is confirmed.
                    listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                });
            }

            public void RestoreTransactions(Action<bool> callback)
            {
                Debug.Log("[IAP] restore");
                Host.Later(0f, () =>
                {
                    foreach (Product p in products.all.Where(p => PurchasingStandIn.owned.Contains(p.definition.id)))
                        listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = p });
                    callback(true);
                });
            }
        }
    }
}

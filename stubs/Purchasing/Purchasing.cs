// Stand-in for Unity IAP (UnityEngine.Purchasing), written for this project from the game's calls, not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    /// <summary>
    /// Imitates the Unity IAP types the game calls. Products added to the builder reach the
    /// listener a frame later, and a purchase is paid only when StandInBilling approves it. Product
    /// here has no metadata or receipt, unlike Unity IAP's.
    /// </summary>
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public enum PurchaseProcessingResult { Complete, Pending }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }

        public string id { get; private set; }
        public ProductType type { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }

        public ProductDefinition definition { get; private set; }

        /// <summary>The id of the last paid purchase; null until the billing approves one.</summary>
        public string transactionID { get; internal set; }
    }

    public class ProductCollection
    {
        internal ProductCollection(IEnumerable<Product> products) { all = products.ToArray(); }

        public Product[] all { get; private set; }

        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }

        public Product purchasedProduct { get; private set; }
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    /// <summary>
    /// This interface has no members, unlike Unity IAP's, which offers GetExtension for
    /// store-specific extensions.
    /// </summary>
    public interface IExtensionProvider { }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();

        /// <summary>
        /// The modules passed are ignored, unlike Unity IAP, which takes its store from them.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            Products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
        void InitiatePurchase(string productId);
    }

    public static class UnityPurchasing
    {
        /// <summary>Sets up the store a frame later: OnInitialized with the products, or OnInitializeFailed when none were added.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStore(listener, builder.Products);
            store.Later(() =>
            {
                if (builder.Products.Count == 0)
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                else
                    listener.OnInitialized(store, store);
            });
        }
    }

    /// <summary>The store behind IStoreController: answers each purchase a frame later, paid only when StandInBilling approves it.</summary>
    class StandInStore : IStoreController, IExtensionProvider
    {
        readonly IStoreListener listener;
        readonly MonoBehaviour runner;

        public StandInStore(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
        {
            this.listener = listener;
            products = new ProductCollection(definitions.Select(d => new Product(d)));
            var go = new GameObject("UnityPurchasing");
            Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<StandInStoreRunner>();
        }

        public ProductCollection products { get; private set; }

        public void InitiatePurchase(string productId) { InitiatePurchase(products.WithID(productId)); }

        public void InitiatePurchase(Product product)
        {
            // The value ProcessPurchase returns is ignored, and there is no
            // ConfirmPendingPurchase. Unity IAP delivers a purchase answered with Pending again
            // until it is confirmed.
            Later(() =>
            {
                if (product == null)
                    listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                else if (!StandInBilling.Pay(product))
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                else
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
            });
        }

        public void Later(Action answer) { runner.StartCoroutine(Answer(answer)); }

        static IEnumerator Answer(Action answer)
        {
            yield return null;
            answer();
        }
    }

    class StandInStoreRunner : MonoBehaviour { }

    /// <summary>
    /// The billing service: every purchase is declined (unpaid) unless a test's own code sets Approve
    /// and it answers true for that product. Each approved purchase gets a new transaction id, which the
    /// game server checks with Issued.
    /// </summary>
    public static class StandInBilling
    {
        public static Func<Product, bool> Approve { get; set; }

        static readonly Dictionary<string, string> issued = new Dictionary<string, string>();   // transaction id -> product id

        internal static bool Pay(Product product)
        {
            if (Approve == null || !Approve(product))
                return false;
            product.transactionID = "GPA." + Guid.NewGuid().ToString("N");
            lock (issued)
                issued[product.transactionID] = product.definition.id;
            return true;
        }

        /// <summary>Whether this billing issued the transaction id for a paid purchase of that product.</summary>
        public static bool Issued(string transactionId, string productId)
        {
            string id;
            lock (issued)
                return transactionId != null && issued.TryGetValue(transactionId, out id) && id == productId;
        }
    }
}

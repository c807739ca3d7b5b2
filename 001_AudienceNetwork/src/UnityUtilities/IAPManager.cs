using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace UnityUtilities
{
    /// <summary>
    /// In-app purchasing. Initialize registers the server's items as store products, keyed by the
    /// item id as text. A purchase goes to the store's billing and answers a frame later: a paid
    /// one is reported to the game server as an order (ClientBase.Store_Order, with the order
    /// fields the caller set in ClientBase.OrderReq) and then raised as OnProcessPurchase; anything
    /// else is raised as OnPurchaseFailed.
    /// </summary>
    public class IAPManager : MonoBehaviour
    {
        public static IAPManager Instance { get; private set; }

        public event Action<Product, PurchaseFailureReason> OnPurchaseFailed;
        public event Action<PurchaseEventArgs> OnProcessPurchase;
        public event Action OnPurchasingDisabled;

        private IAPSettings settings;
        private readonly Dictionary<string, Product> products = new Dictionary<string, Product>();

        /// <summary>
        /// Replaces any earlier manager, so handlers attached to the old one are dropped with it.
        /// </summary>
        public static void Initialize(IAPSettings settings)
        {
            if (Instance != null)
            {
                Destroy(Instance.gameObject);
            }

            GameObject managerObject = new GameObject("IAPManager");
            DontDestroyOnLoad(managerObject);
            Instance = managerObject.AddComponent<IAPManager>();
            Instance.settings = settings;

            if (settings != null && settings.Products != null)
            {
                foreach (MarketProduct marketProduct in settings.Products)
                {
                    string id = marketProduct.Id.ToString();
                    if (!Instance.products.ContainsKey(id))
                    {
                        Instance.products.Add(id, new Product(id, marketProduct.Type));
                    }
                }
            }
        }

        public Product GetProduct(string productId)
        {
            Product product;
            products.TryGetValue(productId, out product);
            return product;
        }

        public void Purchase(string productId)
        {
            Purchase(productId, string.Empty);
        }

        public void Purchase(string productId, string payload)
        {
            StartCoroutine(PurchaseProcess(GetProduct(productId)));
        }

        private IEnumerator PurchaseProcess(Product product)
        {
            // The store answers after the caller has shown its waiting state.
            yield return null;

            // With nothing registered the store is not set up: purchasing is off.
            if (products.Count == 0)
            {
                if (OnPurchasingDisabled != null)
                {
                    OnPurchasingDisabled();
                }
                RaiseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
                yield break;
            }

            PurchaseFailureReason reason;
            PurchaseEventArgs args = StandInBilling.Purchase(product, out reason);

            if (args == null)
            {
                RaiseFailed(product, reason);
                yield break;
            }

            ProcessPurchase(args);
        }

        private void ProcessPurchase(PurchaseEventArgs args)
        {
            Product product = args.PurchasedProduct;
            Debug.Log(string.Format("IAPManager: ProcessPurchase {0} ({1})", product.Id, product.TransactionId));

            if (ClientBase.OrderReq == null)
            {
                ClientBase.OrderReq = new ProtoMessage.OrderReq();
            }
            ClientBase.OrderReq.order_id = product.TransactionId;
            ClientBase.OrderReq.data = string.Format("{{\"orderId\":\"{0}\",\"productId\":\"{1}\"}}", product.TransactionId, product.Id);
            ClientBase.OrderReq.return_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ClientBase.OrderReq.is_test = settings != null && settings.SandboxEnabled;
            if (ClientGameSlot.Instance != null)
            {
                ClientGameSlot.Instance.Store_Order();
            }

            if (OnProcessPurchase != null)
            {
                OnProcessPurchase(args);
            }
        }

        private void RaiseFailed(Product product, PurchaseFailureReason reason)
        {
            if (OnPurchaseFailed != null)
            {
                OnPurchaseFailed(product, reason);
            }
        }
    }
}

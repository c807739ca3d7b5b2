using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

namespace UnityUtilities
{
    /// <summary>
    /// In-app purchasing through Unity IAP. Initialize registers the server's items as store products,
    /// keyed by the item id as text, and sets up the store (UnityPurchasing.Initialize). A purchase goes
    /// to the store (IStoreController.InitiatePurchase), which answers later: a paid one
    /// (ProcessPurchase) is reported to the game server as an order (ClientBase.Store_Order, with the
    /// order fields the caller set in ClientBase.OrderReq) and then raised as OnProcessPurchase;
    /// anything else is raised as OnPurchaseFailed.
    /// </summary>
    public class IAPManager : MonoBehaviour, IStoreListener
    {
        public static IAPManager Instance { get; private set; }

        public event Action<Product, PurchaseFailureReason> OnPurchaseFailed;
        public event Action<PurchaseEventArgs> OnProcessPurchase;
        public event Action OnPurchasingDisabled;

        private IAPSettings settings;
        private IStoreController controller;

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

            ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            HashSet<string> ids = new HashSet<string>();
            if (settings != null && settings.Products != null)
            {
                foreach (MarketProduct marketProduct in settings.Products)
                {
                    string id = marketProduct.Id.ToString();
                    if (ids.Add(id))
                    {
                        builder.AddProduct(id, marketProduct.Type);
                    }
                }
            }
            UnityPurchasing.Initialize(Instance, builder);
        }

        public Product GetProduct(string productId)
        {
            return controller == null ? null : controller.products.WithID(productId);
        }

        public void Purchase(string productId)
        {
            Purchase(productId, string.Empty);
        }

        public void Purchase(string productId, string payload)
        {
            StartCoroutine(PurchaseProcess(productId));
        }

        private IEnumerator PurchaseProcess(string productId)
        {
            // The store answers after the caller has shown its waiting state.
            yield return null;

            // With the store not set up, purchasing is off.
            if (controller == null)
            {
                if (OnPurchasingDisabled != null)
                {
                    OnPurchasingDisabled();
                }
                RaiseFailed(null, PurchaseFailureReason.PurchasingUnavailable);
                yield break;
            }

            controller.InitiatePurchase(productId);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            this.controller = controller;
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("IAPManager: OnInitializeFailed " + error);
            if (OnPurchasingDisabled != null)
            {
                OnPurchasingDisabled();
            }
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            Product product = args.purchasedProduct;
            Debug.Log(string.Format("IAPManager: ProcessPurchase {0} ({1})", product.definition.id, product.transactionID));

            if (ClientBase.OrderReq == null)
            {
                ClientBase.OrderReq = new ProtoMessage.OrderReq();
            }
            ClientBase.OrderReq.order_id = product.transactionID;
            ClientBase.OrderReq.data = string.Format("{{\"orderId\":\"{0}\",\"productId\":\"{1}\"}}", product.transactionID, product.definition.id);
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
            return PurchaseProcessingResult.Complete;
        }

        void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            RaiseFailed(product, reason);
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

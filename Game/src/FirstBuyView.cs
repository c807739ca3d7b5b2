/*
 * Shows the first-purchase offer popup, filled from the first item of the common promotion info,
 * and starts an in-app purchase from its buy button. onShowView caches item_id and iap_id for
 * OnBuyClick and OnPurchaseSuccess and records popup analytics. A "PurchaseSuccess" event,
 * listened for from Start until OnDestroy, logs completion and closes the popup. Closing tweens
 * the panel out, hides the object, clears PromoteController.IsShow and dispatches
 * "FirstBuyPromotionClose", which FirstBuyViewFlowItem uses to end its flow step.
 */
using DG.Tweening;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class FirstBuyView : MonoBehaviour
{
    public Image MaskLayer;

    public GameObject ImageBg;

    public Text ChipsText;

    public Text PriceText;

    /// <summary>
    /// Remains -1 until an item is found, and OnBuyClick then only logs a warning.
    /// </summary>
    private int item_id = -1;

    private string iap_id = string.Empty;

    private PromotionInfo promotionInfo;

    private void Start()
    {
        Intial();
    }

    public void Intial()
    {
        Dispatcher.Register("PurchaseSuccess", OnPurchaseSuccess);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("PurchaseSuccess", OnPurchaseSuccess);
    }

    public void onShowView()
    {
        promotionInfo = PromoteController.Instance.GetCommonPromotionInfo();
        // With no items, the ids and texts from any earlier showing stay as they were.
        if (promotionInfo.item.Count > 0)
        {
            Item i = promotionInfo.item[0];
            if (i != null)
            {
                item_id = i.id;
                iap_id = i.iap_id;
                // For example, amount 1,000,000 with multiple 2 gives 2,000,000; any fraction is
                // dropped by the cast to long.
                ChipsText.text = UIExtension.NormalNumberString((long)(i.amount * promotionInfo.multiple), 7L);
                PriceText.text = "FOR ONLY $" + i.price.ToString("N2");
            }
        }
        gameObject.SetActive(true);
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        // Killing tweens here cancels a close tween still running, so its callback cannot
        // deactivate the reopened popup.
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
        FBEventManager.Instance.LogAppEvent("SpecialOffer_popup");
        DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.promotion_popup, PromoteController.Entrance, ClientBase.CurrentRoomId, promotionInfo.multiple, item_id);
    }

    public void OnBuyClick()
    {
        if (!ClientGameSlot.Instance.checkInternetIsOpen())
        {
            return;
        }
        if (item_id < 0)
        {
            Debug.LogWarning("Can't find product in Server: " + item_id);
        }
        else
        {
            // The product is looked up in the store by the item_id string; iap_id only goes to the
            // analytics event.
            if (IAPManager.Instance.GetProduct((item_id).ToString()) == null)
            {
                Debug.LogWarning("Can't find product in Store: " + item_id);
                return;
            }
            Dictionary<string, object> dictionary = new Dictionary<string, object>
            {
                {
                    "iap_id",
                    iap_id
                },
                {
                    "view",
                    "SpecialOffer"
                }
            };
            FBEventManager.Instance.LogAppEvent("buy_click", null, dictionary);
            DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.promotion_firstpay_click, PromoteController.Entrance, ClientBase.CurrentRoomId, promotionInfo.multiple, item_id);
            // The static order request is created once and shared, and the fields set here are
            // overwritten on every purchase.
            if (ClientBase.OrderReq == null)
            {
                ClientBase.OrderReq = new OrderReq();
            }
            ClientBase.OrderReq.item_id = item_id;
            UserModel.Instance.CountryRefresh();
            ClientBase.OrderReq.region = UserModel.Instance.Country;
            ClientBase.OrderReq.entrance = "SpecialOffer";
            ClientBase.OrderReq.buy_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ClientBase.OrderReq.type = 1;
            IAPManager.Instance.Purchase((item_id).ToString(), string.Empty);
            PromoteController.Instance.showLoading();
            if (ClientBase.Svr_StoreBuySucessEventData_N == null)
            {
                ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
            }
            // The shared success event data is flagged as not a restore for this purchase.
            ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;
            AudioManager.PlayOnShoot("btn");
        }
    }

    public void OnCloseBtnClick()
    {
        FBEventManager.Instance.LogAppEvent("SpecialOffer_close");
        DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.promotion_common_close, PromoteController.Entrance, ClientBase.CurrentRoomId, promotionInfo.multiple, item_id);
        OnCloseView();
    }

    public void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn");
        MaskLayer.DOFade(0f, 0.4f);
        // SetUpdate(true) runs the close on unscaled time, so it finishes and the callback fires
        // even while Time.timeScale is 0.
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(delegate
        {
            gameObject.SetActive(false);
            PromoteController.IsShow = false;
            Dispatcher.Dispatch("FirstBuyPromotionClose");
        });
    }

    public IEventData OnPurchaseSuccess(IEventData EventData)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>
        {
            {
                "iap_id",
                iap_id
            },
            {
                "view",
                "SpecialOffer"
            }
        };
        FBEventManager.Instance.LogAppEvent("buy_done", null, dictionary);
        OnCloseView();
        return null;
    }
}

/*
 * Shows a purchasable promotion popup filled from the first item of the common promotion info,
 * with a fading mask and a scale-in panel. onShowView caches item_id and iap_id, which OnBuyClick
 * and OnPurchaseSuccess later read. A "PurchaseSuccess" event, listened for from Start until
 * OnDestroy, logs completion and closes the view. Closing tweens the panel out, then hides the
 * object, clears PromoteController.IsShow and dispatches "CommonPromotionClose".
 */
using DG.Tweening;
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class CommonPromoteView : MonoBehaviour
{
    private string BgWebUrl = string.Empty;

    public Image MaskLayer;

    public GameObject ImageBg;

    public Text ChipsText;

    public Text PriceText;

    public Text LeftText;

    public Text PromoteText;

    public Sprite DefaultBg;

    /// <summary>
    /// Stays -1 until onShowView finds an item, and OnBuyClick treats a negative value as no
    /// product.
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
        // Only the first item is used; with an empty list, item_id, iap_id and the texts keep
        // their earlier values.
        if (promotionInfo.item.Count > 0)
        {
            Item i = promotionInfo.item[0];
            if (i != null)
            {
                item_id = i.id;
                iap_id = i.iap_id;
                // The amount is scaled by the multiple and truncated to long, e.g. amount
                // 2,000,000 with multiple 1.5 gives 3,000,000.
                ChipsText.text = UIExtension.NormalNumberString((long)(i.amount * promotionInfo.multiple), 7L);
                PriceText.text = "FOR ONLY $" + i.price.ToString("N2");
                LeftText.text = "PACKAGES LEFT: " + promotionInfo.count.ToString();
                // The "0%" format multiplies by 100, so a multiple of 1.5 shows as "150%".
                PromoteText.text = promotionInfo.multiple.ToString("0%");
            }
        }
        gameObject.SetActive(true);
        ImageBg.GetComponent<Image>().SetNativeSize();
        // Vector4.zero makes the mask fully transparent black, so the fade always starts from
        // alpha 0 and rises to 0.85.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        // Killing running tweens on the panel stops a close animation still in progress, whose
        // completion callback would otherwise hide the view just reopened.
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        // SetUpdate(true) lets the pop-in run on unscaled time, so it plays even when
        // Time.timeScale is 0.
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
        FBEventManager.Instance.LogAppEvent("CommonPromotion_popup");
        DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.promotion_popup, PromoteController.Entrance, ClientBase.CurrentRoomId, promotionInfo.multiple, item_id);
    }

    public void loadBackground()
    {
        int ads_count = 2;
        if (ClientBase.JoinZoneResp_N != null)
        {
            ads_count = ClientBase.JoinZoneResp_N.promotion_ads_count;
        }
        // Random.Range with ints excludes the upper bound, so the file index runs from 1 to
        // ads_count inclusive; with the default of 2 it is 1 or 2.
        BgWebUrl = string.Format("Promotion/special_offer_bg_{0}.png", Random.Range(1, ads_count + 1));
        WebImageManager.Instance.SetAsyncImage(BgWebUrl, ImageBg.GetComponent<Image>());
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
            // The store lookup and the purchase both use item_id as a string; iap_id only goes to
            // the analytics events.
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
                    "CommonPromotion"
                }
            };
            FBEventManager.Instance.LogAppEvent("buy_click", null, dictionary);
            DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.promotion_common_click_buy, PromoteController.Entrance, ClientBase.CurrentRoomId, promotionInfo.multiple, item_id);
            // OrderReq is a shared static that is created once and reused, and each field set
            // below is overwritten before Purchase is called.
            if (ClientBase.OrderReq == null)
            {
                ClientBase.OrderReq = new OrderReq();
            }
            ClientBase.OrderReq.item_id = item_id;
            UserModel.Instance.CountryRefresh();
            ClientBase.OrderReq.region = UserModel.Instance.Country;
            ClientBase.OrderReq.entrance = "CommonPromotion";
            ClientBase.OrderReq.buy_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ClientBase.OrderReq.type = 1;
            IAPManager.Instance.Purchase((item_id).ToString(), string.Empty);
            PromoteController.Instance.showLoading();
            if (ClientBase.Svr_StoreBuySucessEventData_N == null)
            {
                ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
            }
            ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;
            AudioManager.PlayOnShoot("btn");
        }
    }

    public void OnCloseBtnClick()
    {
        FBEventManager.Instance.LogAppEvent("CommonPromotion_close");
        DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.promotion_common_close, PromoteController.Entrance, ClientBase.CurrentRoomId, promotionInfo.multiple, item_id);
        OnCloseView();
    }

    public void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn");
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
        {
            gameObject.SetActive(false);
            PromoteController.IsShow = false;
            Dispatcher.Dispatch("CommonPromotionClose");
        });
    }

    /// <summary>
    /// Does not check which product was bought; it logs buy_done with this view's iap_id and closes
    /// the view.
    /// </summary>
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
                "CommonPromotion"
            }
        };
        FBEventManager.Instance.LogAppEvent("buy_done", null, dictionary);
        OnCloseView();
        return null;
    }
}

/*
 * Base behaviour for promotion popups. OnShowView stores the view type and lets a subclass fill
 * the texts and item_id through RefreshView, then fades in a dark mask and pops the panel in.
 * OnBuyClick uses that item_id to fill the shared ClientBase.OrderReq and start a store purchase.
 * The close button and the PurchaseSuccessViewClosed event both go through OnCloseView. Only when
 * its shrink tween ends is the view deactivated, PromoteController.IsShow cleared, and the
 * AfterCloseView and LoadBackground hooks called.
 */
using System;
using DG.Tweening;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;

public class PromoteBaseView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text ChipsText;
    public Text PriceText;

    private PromotionInfo promotionInfo;

    protected PromoteController.PROMOTE_VIEW_TYPE ViewType;
    /// <summary>
    /// Stays -1 until a subclass assigns a product id, and OnBuyClick refuses to buy while it is
    /// negative.
    /// </summary>
    protected int item_id = -1;
    protected string iap_id = string.Empty;

    public virtual void Start()
    {
        Intial();
    }

    /// <summary>
    /// Registered in Start and removed in OnDestroy, so the handler stays live while the popup is
    /// merely hidden.
    /// </summary>
    public void Intial()
    {
        Dispatcher.Register("PurchaseSuccessViewClosed", OnPurchaseSuccess);
    }

    public virtual void OnDestroy()
    {
        Dispatcher.Unregister("PurchaseSuccessViewClosed", OnPurchaseSuccess);
    }

    public virtual void LoadBackground()
    {
    }

    public void OnShowView(PromoteController.PROMOTE_VIEW_TYPE viewType)
    {
        ViewType = viewType;
        gameObject.SetActive(true);
        RefreshView();
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f); // OnShow BG
        // On ratios under 1.7 the mask is enlarged past the slot scale. For example,
        // SlotScaleValue 0.8 gives 1.25 + 0.1 = 1.35.
        if (ConfigSceneModel.Ratio < 1.7f)
        {
            MaskLayer.transform.localScale = Vector3.one * (1 / ConfigSceneModel.SlotScaleValue + 0.1f);
        }
        // Killing a running close tween first keeps its OnComplete from deactivating the panel
        // just after it reopens.
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        // SetUpdate(true) makes the pop-in ignore the time scale.
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);

        Dispatcher.Dispatch("SpinAutoStop");
    }
    public virtual void RefreshView()
    {
        ChipsText.text = string.Empty;
        PriceText.text = string.Empty;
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
            return;
        }
        if (UnityUtilities.IAPManager.Instance.GetProduct(item_id.ToString()) == null)
        {
            Debug.LogWarning("Can't find product in Store: " + item_id);
            return;
        }
        // The order request is one shared static object, overwritten field by field on every
        // purchase.
        if (ClientBase.OrderReq == null)
            ClientBase.OrderReq = new OrderReq();
        ClientBase.OrderReq.item_id = item_id;
        UserModel.Instance.CountryRefresh();
        ClientBase.OrderReq.region = UserModel.Instance.Country;
        ClientBase.OrderReq.entrance = "SpecialOffer";
        ClientBase.OrderReq.buy_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        ClientBase.OrderReq.type = 0;

        UnityUtilities.IAPManager.Instance.Purchase(item_id.ToString(), string.Empty);

        PromoteController.Instance.showLoading();

        if (ClientBase.Svr_StoreBuySucessEventData_N == null) 
            ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
        ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;
        AudioManager.PlayOnShoot("btn", 1);
    }

    public void OnCloseBtnClick()
    {
        OnCloseView();
    }

    public virtual void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn", 1);
        MaskLayer.DOFade(0f, 0.4f);
        // Cleanup waits for the 0.4 s shrink, so the panel stays visible while it animates out.
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
            PromoteController.IsShow = false;
            AfterCloseView();

            LoadBackground();
            return;
        });
    }

    public virtual void AfterCloseView(){}

    public IEventData OnPurchaseSuccess(IEventData EventData)
    {
        OnCloseView();

        return null;
    }
}

/*
 * Popup for the full court promotion whose image comes from the promotion's pic_url plus
 * "_view.png". It has no purchase of its own, and its buy button opens the Store. Any close tweens
 * the panel out, hides the object, clears PromoteController.IsShow and dispatches
 * "FullCourtPromotionClose"; a "FullCourtPromotionEnd" event also closes it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FullCourtPromotionView : MonoBehaviour
{
    public Image MaskLayer;

    public GameObject Bg;

    public Image ImageBg;

    private string BgWebUrl = string.Empty;

    private void Start()
    {
        Intial();
    }

    public void Intial()
    {
        Dispatcher.Register("FullCourtPromotionEnd", OnFullCourtPromotionEnd);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("FullCourtPromotionEnd", OnFullCourtPromotionEnd);
    }

    public void onShowView()
    {
        gameObject.SetActive(true);
        // Sizes the image to whatever sprite it currently holds before the scale-in starts.
        ImageBg.SetNativeSize();
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        Bg.transform.DOKill();
        Bg.transform.localScale = Vector3.zero;
        Bg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
        FBEventManager.Instance.LogAppEvent("MarketingPromotion_popup");
    }

    public void loadBackground()
    {
        ProtoMessage.PromotionInfo fullCourtPromotionInfo = PromoteController.Instance.GetFullCourtPromotionInfo();
        if (fullCourtPromotionInfo != null)
        {
            // No image is requested when the promotion info is missing, so the previous sprite
            // stays.
            BgWebUrl = fullCourtPromotionInfo.pic_url + "_view.png";
            WebImageManager.Instance.SetAsyncImage(BgWebUrl, ImageBg);
        }
    }

    public void OnBuyClick()
    {
        AudioManager.PlayOnShoot("btn");
        FBEventManager.Instance.LogAppEvent("MarketingPromotion_GoToStore");
        StoreControllers.ViewType = "Store";
        StoreControllers.Entrance = DataAnalysisManager.POSITION_TYPE.promotion;
        MainController.Instance.NavigateTo("Store");
        OnCloseView();
    }

    public IEventData OnFullCourtPromotionEnd(IEventData eventData)
    {
        OnCloseView();
        return null;
    }

    public void OnCloseBtnClick()
    {
        FBEventManager.Instance.LogAppEvent("MarketingPromotion_close");
        // Only the close button asks listeners to add the first-purchase promotion; the buy button
        // and the promotion end do not.
        Dispatcher.Dispatch("AddFirstBuyPromotion");
        OnCloseView();
    }

    public void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn");
        MaskLayer.DOFade(0f, 0.4f);
        Bg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
        {
            gameObject.SetActive(false);
            PromoteController.IsShow = false;
            Dispatcher.Dispatch("FullCourtPromotionClose");
        });
    }
}

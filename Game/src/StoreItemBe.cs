/*
 * Shows one store product as a UI card and starts its purchase. Intial stores the product, sets
 * the extra-percent tag, the best-value styling, the base amount and the price, then calls
 * RefreshItems. RefreshItems applies any running full-court promotion multiplier to the shown
 * amount. It is also registered on the "FullCourtPromotionEnd" dispatcher event between Start and
 * OnDestroy. OnBuy fills the shared ClientBase.OrderReq and the buy-success event data, records
 * this card in StoreItemBe_N, asks the IAP manager to purchase the product id and logs the click.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class StoreItemBe : MonoBehaviour
{
    /// <summary>
    /// The plain pair colours normal cards and the Plus pair colours cards whose TagType is above
    /// zero; each Old colour goes on the base amount shown beside the promoted one.
    /// </summary>
    private static Color AmountColor = new Color(28 / 255.0f, 136 / 255.0f, 214 / 255.0f);
    private static Color AmountPlusColor = new Color(212 / 255.0f, 44 / 255.0f, 152 / 255.0f);
    private static Color AmountOldColor = new Color(128f / 255f, 128f / 255f, 126f / 255f);
    private static Color AmountOldPlusColor = new Color(150 / 255.0f, 62 / 255.0f, 4 / 255.0f);

    public const string EntranceHome = "Home";
    public const string EntranceRestore = "Restore";
    /// <summary>
    /// Static, so one value is shared by all cards; OnBuy copies it into each order's entrance
    /// field.
    /// </summary>
    public static string Entrance = EntranceHome;
    public static StoreItemBe StoreItemBe_N;

    private MarketProduct CurMarketProduct;

    public Text AmountTex;
    public Text AmountOldTex;
    public Text AmountOldLineTex;
    public Sprite TagIcon_BestValue;
    public Sprite TagIcon_Normal;
    public Image TagIcon_Plus;
    public Image TagIcon;
    public Text PriceTex;
    public Button BuyBtn;
    public Text PlusTex;
    public GameObject ItemBgEffect;
    public Image ItemBg;
    public Text ExtraText;

    private double FullCourtMultiple = 1;
    /// <summary>
    /// Set by Intial. RefreshItems does nothing until then, because CurMarketProduct is still
    /// unset.
    /// </summary>
    private bool IsInit = false;

    void Awake()
    {
    }

    void Start()
    {
		// Registered here and unregistered in OnDestroy with the same handler, so a destroyed card
		// stops receiving the event.
		Dispatcher.Register("FullCourtPromotionEnd", RefreshItems);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("FullCourtPromotionEnd", RefreshItems);
    }
   

    public void Intial(MarketProduct inMarketProduct)
    {
        IsInit = true;
        CurMarketProduct = inMarketProduct;

        if (inMarketProduct.ExtraPercent > 0)
        {
            TagIcon.gameObject.SetActive(true);
			// Rounds the fraction to the nearest multiple of five percent. For example, 0.23 gives
			// 23 / 5 = 4.6, which rounds to 5; times 5 this is 25, shown as "25% Extra".
			double num = Math.Round(inMarketProduct.ExtraPercent * 100 / 5) * 5;
			StringBuilder numS = new StringBuilder(num.ToString("N0"));
            ExtraText.text = numS.Append("% Extra").ToString();
        }
        else
        {
            TagIcon.gameObject.SetActive(false);
        }

        // Any positive TagType switches to the best-value look: the highlighted tag sprite, white
        // tag text, the background effect turned on and the plain background made transparent.
        if (CurMarketProduct.TagType > 0)
        {
            TagIcon.sprite = TagIcon_BestValue;
            ExtraText.color = new Color(1f, 1f, 1f, 1f);
            TagIcon.SetNativeSize();
            ItemBgEffect.gameObject.SetActive(true);
            ItemBg.color = new Color(1f, 1f, 1f, 0f);
            AmountTex.color = AmountPlusColor;
            AmountOldTex.color = AmountOldPlusColor;
        }
        else
        {
            TagIcon.sprite = TagIcon_Normal;
            ExtraText.color = new Color(131 / 255f, 20 / 255f, 2 / 255f, 1f);
            ItemBgEffect.gameObject.SetActive(false);
            ItemBg.color = new Color(1f, 1f, 1f, 1f);
            AmountTex.color = AmountColor;
            AmountOldTex.color = AmountOldColor;
        }

        // The unmultiplied amount, which is only made visible while a promotion is open.
        AmountOldTex.text = CurMarketProduct.Amount.ToString("N0");
        StringBuilder priceS = new StringBuilder("$");
        PriceTex.text = priceS.Append(CurMarketProduct.Price.ToString("N2")).ToString();
        // Applies the current promotion state right away, so the card is complete without waiting
        // for an event.
        RefreshItems(null);
    }

    public IEventData RefreshItems(IEventData eventData)
    {
        if (!IsInit)
        {
            return null;
        }
        // Reset on every call, so once the promotion ends the same handler brings the multiplier
        // back to 1.
        FullCourtMultiple = 1;
        if (PromoteController.IsFullCourtPromotionOpen)
        {
			ProtoMessage.PromotionInfo promotionInfo = PromoteController.Instance.GetFullCourtPromotionInfo();
            if (promotionInfo != null)
            {
                FullCourtMultiple = promotionInfo.multiple;
            }
        }
        // With Amount 1000 and a multiple of 1.5 this shows 1,500, grouped per the current
        // culture, and PlusTex below shows 50%.
        AmountTex.text = (CurMarketProduct.Amount * FullCourtMultiple).ToString("N0");
        PlusTex.text = (FullCourtMultiple - 1).ToString("0%");
        // Checks the flag again rather than FullCourtMultiple, so the old amount and plus tag
        // still show while the promotion is open even if no info was returned.
        if (PromoteController.IsFullCourtPromotionOpen)
        {
            TagIcon_Plus.gameObject.SetActive(true);
            AmountOldTex.gameObject.SetActive(true);
            // Raises the amount to make room for the old amount below it; the x position is kept.
            AmountTex.rectTransform.anchoredPosition = new Vector3(AmountTex.rectTransform.anchoredPosition.x, 19f, 0);
        }
        else
        {
            TagIcon_Plus.gameObject.SetActive(false);
            AmountOldTex.gameObject.SetActive(false);
            AmountTex.rectTransform.anchoredPosition = new Vector3(AmountTex.rectTransform.anchoredPosition.x, 0f, 0);
        }

        return null;
    }

    public void OnBuy()
    {
        // Returns before touching any order state when the connectivity check fails.
        if (!ClientGameSlot.Instance.checkInternetIsOpen()) return;
        // Public static, so code outside this card can reach the card that started the last
        // purchase.
        StoreItemBe_N = this;
		string viewStr = "Store";
        // The order object is shared and reused, so every field below is overwritten on each buy.
        if (ClientBase.OrderReq == null)
        {
			ClientBase.OrderReq = new ProtoMessage.OrderReq();
        }
        ClientBase.OrderReq.item_id = CurMarketProduct.Id;
		UserModel.Instance.CountryRefresh();
		ClientBase.OrderReq.region = UserModel.Instance.Country;
        ClientBase.OrderReq.entrance = StoreItemBe.Entrance;
        ClientBase.OrderReq.buy_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        // Items in the full-court promotion change the order type, the view name and the store
        // entrance used by the analytics call at the end.
        if (PromoteController.Instance.IsItemInFullCourtPromotion(CurMarketProduct.Id))
        {
            ClientBase.OrderReq.type = 5;
            viewStr = "MarketingPromotion";
            StoreControllers.Entrance = DataAnalysisManager.POSITION_TYPE.promotion;
        }
        else
        {
            ClientBase.OrderReq.type = 0;
        }
        UnityUtilities.IAPManager.Instance.Purchase(CurMarketProduct.Id.ToString(), string.Empty);
        Dispatcher.Dispatch("PurchaseStart");

        // Created lazily and reused. IsRestore is cleared so this purchase is marked as a normal
        // buy.
        if (ClientBase.Svr_StoreBuySucessEventData_N == null)
        {
            ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
        }
        ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;

        AudioManager.PlayOnShoot("btn");

		// The view name chosen above goes into the app event, while the analytics log uses the
		// entrance, which may have been switched to promotion.
		System.Collections.Generic.Dictionary<string, object> eventParameters = new System.Collections.Generic.Dictionary<string, object>();            
		eventParameters["iap_id"] = CurMarketProduct.IosStoreProductId;
		eventParameters["view"] = viewStr;
		FBEventManager.Instance.LogAppEvent ("buy_click",null,eventParameters);
        DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.store_click_buy, StoreControllers.Entrance, ClientBase.CurrentRoomId, 0, CurMarketProduct.Id);
    }
}

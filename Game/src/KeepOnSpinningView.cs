/*
 * Shows a popup with three chip offers and a separate discounted offer, and starts an in-app
 * purchase from it. onShowView loads and sorts both product lists, picks one discounted product
 * from the current bet, fills the labels through RefreshPurchaseItems and animates the panel in;
 * onShowCloseSaleView swaps to the discounted panel. OnKeepSpinningBuy fills the shared
 * ClientBase.OrderReq, starts the purchase and shows a spinner. The PurchaseSuccess and
 * PurchaseFailed handlers registered in Intial hide the spinner, and success also closes the
 * popup. item_id and iap_id carry over from the click to the success callback so its analytics
 * event names the product.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityUtilities;

public class KeepOnSpinningView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public List<Text> PrizeText;
    public List<Text> ChipsText;
    public List<Text> OldChipsText;

    /// <summary>
    /// Number of offer slots RefreshPurchaseItems fills; PrizeText, ChipsText, OldChipsText and
    /// marketProductList each need at least this many entries.
    /// </summary>
    private const int ITEM_COUNT = 3;
    private List<MarketProduct> marketProductList;
    private MarketProduct closeSaleMarketProduct;
    public GameObject LoadingPanel;
    public GameObject LoadingIcon;
    public Text LoadingText;
    [Header("CloseSale")]
    public GameObject CloseSaleView;
    public Text CloseSaleChipsText;
    public Text CloseSaleOldPrizeText;
    public Text CloseSalePrizeText;

    /// <summary>
    /// Set by OnKeepSpinningBuy and read back by OnBuySucess, so the success event reports the last
    /// product clicked; -1 and empty mean no product was chosen.
    /// </summary>
    private int item_id = -1;
    private string iap_id = string.Empty;

    void Start()
    {
        Intial();
    }

    public void Intial()
    {
        Dispatcher.Register("PurchaseSuccess", OnBuySucess);
        Dispatcher.Register("PurchaseFailed", OnPurchaseFailed);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("PurchaseSuccess", OnBuySucess);
        Dispatcher.Unregister("PurchaseFailed", OnPurchaseFailed);
    }

    public void onShowView()
    {
		// With no MainController both product fields keep whatever an earlier showing loaded.
		if (MainController.Instance != null)
		{
			marketProductList = MainController.Instance.GetMarketProductList(MainController.ITEM_TYPE.BOTTOM_OUT_OFFER);

			if (marketProductList != null && marketProductList.Count > 0)
			{
				// Descending by price, so slot 0 shows the most expensive offer.
				marketProductList.Sort((MarketProduct p1, MarketProduct p2) =>
				{
					return p2.Price.CompareTo(p1.Price);
				});
			}

			List<MarketProduct> closeSaleMarketProductList = MainController.Instance.GetMarketProductList(MainController.ITEM_TYPE.BANKRUPTCY_SALE2);
			if (closeSaleMarketProductList != null && closeSaleMarketProductList.Count > 0)
			{
				// Ascending by price, so the loop below stops at the cheapest product that
				// qualifies.
				closeSaleMarketProductList.Sort((MarketProduct p1, MarketProduct p2) =>
				{
					return p1.Price.CompareTo(p2.Price);
				});

                // Without bet data betValue stays 0, so the first product with any positive Amount
                // qualifies.
                int betValue = 0;
                if (SlotMachineController.Instance.BetEventDataN != null)
                {
                    betValue = SlotMachineController.Instance.BetEventDataN.Bet;
                }
                closeSaleMarketProduct = null;
                for (int i = 0; i < closeSaleMarketProductList.Count; i++)
                {
                    // Needs more than 200 times the bet: with a bet of 5,000 the first product
                    // above 1,000,000 chips is picked.
                    if (closeSaleMarketProductList[i].Amount > 200 * betValue)
                    {
                        closeSaleMarketProduct = closeSaleMarketProductList[i];
                        break;
                    }
                }
                // When none qualify the most expensive one is used.
                if (closeSaleMarketProduct == null)
                {
                    closeSaleMarketProduct = closeSaleMarketProductList[closeSaleMarketProductList.Count - 1];
                }
			}
		}

        FBEventManager.Instance.LogAppEvent("runout_popup");

        // Runs before the view is activated and needs at least ITEM_COUNT products in
        // marketProductList.
        RefreshPurchaseItems(null);
		
		this.gameObject.SetActive(true);
        // Hides a spinner that may still be showing from an earlier purchase.
        removeLoading();
        // The mask starts fully transparent and fades to 85% opacity while the panel scales up
        // from zero with an overshoot.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);

        // The discounted panel starts hidden each time; onCloseView uses its active state to pick
        // which panel to shrink.
        CloseSaleView.SetActive(false);

        ImageBg.SetActive(true);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Swaps from the main panel to the discounted one, or closes the popup when onShowView found
    /// no discounted product.
    /// </summary>
    public void onShowCloseSaleView()
    {
        if (closeSaleMarketProduct != null)
        {
            ImageBg.SetActive(false);

            CloseSaleView.transform.localScale = Vector3.zero;
            CloseSaleView.SetActive(true);
            // The target scale follows the slot scene's scale; below 1 the panel is also moved 40
            // units down.
            float closeSaleScaleValue = ConfigSceneModel.SlotScaleValue;
            if (closeSaleScaleValue < 1)
            {
                CloseSaleView.transform.localPosition = new Vector3(0, -40, 0);
            }

            CloseSaleView.transform.DOScale(closeSaleScaleValue, 0.4f).SetEase(Ease.OutBack);
        }
        else
        {
            onCloseView();
        }
    }

    public void onCloseView()
    {
		// Fades the mask and shrinks whichever panel is showing; the GameObject is deactivated
		// only when the shrink tween completes.
		AudioManager.PlayOnShoot("btn");
		MaskLayer.DOFade(0f, 0.4f);
        GameObject t = ImageBg;
        if (CloseSaleView.activeSelf)
        {
            t = CloseSaleView;
        }
        t.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Fills the three slot labels and the discounted labels. For each slot the crossed-out chip
    /// amount comes from the regular store product at the same price. The argument is ignored and
    /// null is returned, matching the Dispatcher handler shape.
    /// </summary>
    public IEventData RefreshPurchaseItems(IEventData EventData)
	{
		for (int i = 0; i < ITEM_COUNT; i++)
		{
            PrizeText[i].text = "$" + marketProductList[i].Price.ToString("N2");
			ChipsText[i].text = marketProductList[i].Amount.ToString("N0");
            // A STORE product must exist at this exact price, since its Amount is read directly.
            MarketProduct normalMarketProduct = MainController.Instance.GetMarketProduct(marketProductList[i].Price, MainController.ITEM_TYPE.STORE);
			OldChipsText[i].text = normalMarketProduct.Amount.ToString("N0");
			OldChipsText[i].gameObject.SetActive(true);
		}

		if (closeSaleMarketProduct != null) {
            CloseSaleChipsText.text = closeSaleMarketProduct.Amount.ToString("N0");
            CloseSaleOldPrizeText.text = "$" + closeSaleMarketProduct.originalPrice.ToString("N2");
            CloseSalePrizeText.text = closeSaleMarketProduct.Price.ToString("N2");
		} 

        return null;
	}

    /// <summary>
    /// Button handler: index 0 to 2 buys a slot offer and 99 buys the discounted offer. Any other
    /// index, or 99 with no discounted product, returns after resetting the ids.
    /// </summary>
    public void OnKeepSpinningBuy(int index)
	{
        // When the connection check fails nothing is logged, ordered or shown.
        if (!ClientGameSlot.Instance.checkInternetIsOpen())
        {
            return;
        }

        string name = EventSystem.current.currentSelectedGameObject.name;

        // Reset first so a rejected index cannot leave the previous product's ids for OnBuySucess
        // to report.
        item_id = -1;
        iap_id = string.Empty;
        if (index == 99 && closeSaleMarketProduct != null)
        {
            item_id = closeSaleMarketProduct.Id;
            iap_id = closeSaleMarketProduct.GooglePlayProductId;
        }
        else if (index >= 0 && index < 3)
        {
            item_id = marketProductList[index].Id;
            iap_id = marketProductList[index].GooglePlayProductId;
        }
        else
        {
            return;
        }

        Dictionary<string, object> param = new Dictionary<string, object>
        {
            { "iap_id", iap_id },
            { "view", "runout" }
        };
        FBEventManager.Instance.LogAppEvent("buy_click", parameters: param);

        // OrderReq is a static object shared across purchases; it is created on first use and its
        // fields are overwritten here before Purchase is called.
        if (ClientBase.OrderReq == null)
        {
			ClientBase.OrderReq = new OrderReq();
        }

        ClientBase.OrderReq.item_id = item_id;
        UserModel.Instance.CountryRefresh();
        ClientBase.OrderReq.region = UserModel.Instance.Country;
        ClientBase.OrderReq.entrance = "KeepSpinning";
        // Local device time, formatted to the second.
        ClientBase.OrderReq.buy_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        IAPManager.Instance.Purchase(item_id.ToString());
        // The spinner stays up until PurchaseSuccess or PurchaseFailed arrives.
        showLoading();

        if (ClientBase.Svr_StoreBuySucessEventData_N == null)
        {
            ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
        }
        // Marks the coming success as a new purchase rather than a restore.
        ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;

		AudioManager.PlayOnShoot("btn");
	}

    /// <summary>
    /// PurchaseSuccess handler: logs the purchase with the iap_id stored at click time, hides the
    /// spinner and closes the popup.
    /// </summary>
    public IEventData OnBuySucess(IEventData EventData)
    {
        Dictionary<string, object> param = new Dictionary<string, object>
        {
            { "iap_id", iap_id },
            { "view", "runout" }
        };
        FBEventManager.Instance.LogAppEvent("buy_done", parameters: param);
        
		removeLoading();

		onCloseView();

		return null;
    }

    public IEventData OnPurchaseFailed(IEventData EventData)
    {
        removeLoading();
        return null;
    }

	/// <summary>
	/// Closes the popup and opens the store with the entrance set to the run-out position.
	/// </summary>
	public void OnSeeMore()
	{
        FBEventManager.Instance.LogAppEvent("runout_more");      
		onCloseView();

		StoreControllers.ViewType = "Store";
		StoreControllers.Entrance = DataAnalysisManager.POSITION_TYPE.runout;
		MainController.Instance.NavigateTo("Store");
	}

    public void onCloseBtnClick()
    {
        FBEventManager.Instance.LogAppEvent("runout_close");
        onCloseView();
    }

    public void showLoading()
    {
        // The active check keeps repeated calls from stacking rotation tweens or text coroutines.
        if (!LoadingPanel.gameObject.activeSelf)
        {
            LoadingPanel.gameObject.SetActive(true);
            LoadingIcon.transform.localEulerAngles = Vector3.zero;
            LoadingIcon.transform.DOKill();
            // Adds -360 degrees every 2 seconds at constant speed and loops until the next DOKill.
            LoadingIcon.transform.DORotate(new Vector3(0, 0, -360), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
            StartCoroutine(LoadingTextEffect());
        }
    }

    public IEnumerator LoadingTextEffect()
    {
        // Adds a dot each real-time second regardless of timeScale and ends on the first check
        // after the panel is hidden. The 20-character base message plus three dots makes 23
        // characters, which is kept; a fourth dot gives 24 and resets the text.
        while (LoadingPanel.gameObject.activeSelf)
        {
            LoadingText.text += ".";
            if (LoadingText.text.Length > 23)
            {
                LoadingText.text = "Waiting For Purchase";
            }

            yield return new WaitForSecondsRealtime(1f);
        }
    }

    public void removeLoading()
    {
        LoadingPanel.gameObject.SetActive(false);
    }
}

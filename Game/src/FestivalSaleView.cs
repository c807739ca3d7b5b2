/*
 * Shows a festival sale popup whose background art is chosen by the price of one product from the
 * FESTIVAL_SALE market list. RefreshView wires the close button and mask, picks the product,
 * stores its ids in item_id and iap_id, and activates the matching background child. Closing
 * notifies "CommonPromotionClose" listeners and ends and destroys any pending flow handler item,
 * and a "FestivalSaleTimeEnd" event closes the view.
 */
using ProtoMessage;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FestivalSaleView : PromoteBaseView
{
    [Space(5f)]
    [SerializeField]
    private List<GameObject> imageBgList;

    [SerializeField]
    private Button closeButton;

    private int itemCount;

    private int showIndex;

    private List<string> priceList = new List<string> { "9.99", "19.99", "49.99", "99.99" };

    public override void Start()
    {
        Dispatcher.Register("FestivalSaleTimeEnd", OnTimeEnd);
        base.Start();

    }

    public override void OnDestroy()
    {
        Dispatcher.Unregister("FestivalSaleTimeEnd", OnTimeEnd);
        base.OnDestroy();

    }

    public override void RefreshView()
    {
        List<MarketProduct> list = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.FESTIVAL_SALE];
        if (list == null || list.Count == 0)
        {
            return;
        }
        itemCount = list.Count;
        // Children 0 to itemCount-1 of ImageBg are the backgrounds, and the last child is expected
        // to hold the close button.
        imageBgList = new List<GameObject>(new GameObject[(itemCount)]);
        int count = ImageBg.transform.childCount;
        Button button = ImageBg.transform.GetChild(count - 1).GetComponent<Button>();
        if (button != null)
        {
            closeButton = button;
            closeButton.onClick.RemoveAllListeners();
            closeButton.onClick.AddListener(OnCloseBtnClick);
        }
        Button button2 = MaskLayer.transform.GetComponent<Button>();
        if (button2 != null)
        {
            button2.onClick.RemoveAllListeners();
            // Tapping the mask layer starts a purchase instead of closing the popup.
            button2.onClick.AddListener(OnBuyClick);
        }
        for (int i = 0; i < itemCount; i++)
        {
            imageBgList[i] = ImageBg.transform.GetChild(i).gameObject;
        }
        if (UserModel.Instance.FestivalSaleShowCount < 0)
        {
            UserModel.Instance.FestivalSaleShowCount = 0;
        }
        double num = 0.0;
        // The rotating show count picks the index, e.g. a count of 5 over 4 products gives index
        // 1.
        showIndex = UserModel.Instance.FestivalSaleShowCount % itemCount;
        MarketProduct mp = null;
        if (ClientBase.JoinZoneResp_N.holiday_gift_model == 2)
        {
            list.Sort((MarketProduct p1, MarketProduct p2) => p1.Price.CompareTo(p2.Price));
            num = ClientBase.GetUserProfileResp_N.max_pay + 0.1;
            // Prices are ascending, so the first price above max_pay plus 0.1 wins: with 9.99,
            // 19.99, 49.99, 99.99 and max_pay 19.99 the limit is 20.09 and 49.99 is chosen. If
            // none exceeds it, the loop ends on the highest price.
            for (int j = 0; j < list.Count; j++)
            {
                mp = list[j];
                if (mp.Price > num)
                {
                    break;
                }
            }
        }
        else
        {
            list.Sort((MarketProduct p1, MarketProduct p2) => p2.Price.CompareTo(p1.Price));
            num = ClientBase.JoinZoneResp_N.holiday_price + 0.1;
            // Prices are descending here (99.99, 49.99, 19.99, 9.99); with index 1 and
            // holiday_price 49.99 the limit is 50.09, 49.99 falls below it, so the highest product
            // is shown and the counter resets to 0, then becomes 1 below.
            if (list[showIndex].Price < num)
            {
                mp = list[0];
                UserModel.Instance.FestivalSaleShowCount = 0;
            }
            else
            {
                mp = list[showIndex];
            }
        }
        if (mp != null)
        {
            if (ChipsText != null)
            {
                ChipsText.text = string.Empty;
            }
            if (PriceText != null)
            {
                PriceText.text = string.Empty;
            }
            item_id = mp.Id;
            iap_id = mp.GooglePlayProductId;
            ShowPanel(mp.Price.ToString("N2"));
        }
        UserModel.Instance.FestivalSaleShowCount++;
    }

    /// <summary>
    /// Activates only the background whose priceList entry equals the formatted price, e.g. "49.99"
    /// shows child 2 and hides the rest.
    /// </summary>
    private void ShowPanel(string price)
    {
        for (int i = 0; i < imageBgList.Count; i++)
        {
            imageBgList[i].SetActive(price == priceList[i]);
        }
    }

    public override void AfterCloseView()
    {
        Dispatcher.Dispatch("CommonPromotionClose");
        base.AfterCloseView();
        if (PromoteController.FlowHandlerItem != null)
        {
            HomeWorkFlowHandlerItem flowHandlerItem = PromoteController.FlowHandlerItem;
            PromoteController.FlowHandlerItem = null;
            flowHandlerItem.EndFlow();
            if (flowHandlerItem.gameObject != null)
            {
                // Destroy is deferred to the end of the frame, so the object is detached from its
                // parent first to leave the hierarchy at once.
                flowHandlerItem.gameObject.transform.parent = null;
                Object.Destroy(flowHandlerItem.gameObject);
            }
        }
    }

    public IEventData OnTimeEnd(IEventData EventData)
    {
        OnCloseView();
        return null;
    }
}

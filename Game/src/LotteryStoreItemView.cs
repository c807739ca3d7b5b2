/*
 * Shows one lottery-ticket store entry and starts its purchase. RefreshItem stores the item id and
 * iap id and displays the amount and price. OnBuy fills the shared ClientBase.OrderReq, calls the
 * IAP manager, dispatches "PurchaseStart", then logs Facebook and analytics events.
 */
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;

public class LotteryStoreItemView : MonoBehaviour
{
    public Text TicketCountText;
    public Text PriceText;
    public Image TicketIcon;
    
    private int ItemId = 0;
    //购买品id
    private string IapId;

    void Start()
    {
    }

    public void RefreshItem(ProtoMessage.Item item) {
        ItemId = item.id;
        IapId = item.iap_id;
        TicketCountText.text = "x" + item.amount.ToString();
        // "N2" gives two decimals with culture-dependent group separators, e.g. 1234.5 shows as
        // "$1,234.50" under en-US.
        PriceText.text = "$" + item.price.ToString("N2");
    }
    public void OnBuy() {
        // When the connectivity check fails, nothing is filled, bought or logged.
        if(!ClientGameSlot.Instance.checkInternetIsOpen()){
            return;
        }
        string viewName = "LotteryShop";
        // The order request is shared on ClientBase; it is created once and its fields are
        // overwritten on each buy.
        if (ClientBase.OrderReq == null) {
            ClientBase.OrderReq = new OrderReq();
        }
        ClientBase.OrderReq.item_id = ItemId;
        UserModel.Instance.CountryRefresh();
        ClientBase.OrderReq.region = UserModel.Instance.Country;
        ClientBase.OrderReq.entrance = viewName;
        ClientBase.OrderReq.buy_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        ClientBase.OrderReq.type = 0;

        // The purchase is keyed by ItemId as a string; IapId appears only in the Facebook event.
        UnityUtilities.IAPManager.Instance.Purchase(ItemId.ToString(), string.Empty);
        Dispatcher.Dispatch("PurchaseStart");
        if (ClientBase.Svr_StoreBuySucessEventData_N == null) {
            ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
        }
        ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;
        AudioManager.PlayOnShoot("btn", 1);

        //Facebook Send Action Event
	    var facebookInfo = new System.Collections.Generic.Dictionary<string, object>() { { "iap_id", IapId }, { "view", viewName } };
        FBEventManager.Instance.LogAppEvent("buy_click", null, facebookInfo);
        //data analysis
        DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.store_click_buy, StoreControllers.Entrance, ClientBase.CurrentRoomId, 0, ItemId);
    }
}

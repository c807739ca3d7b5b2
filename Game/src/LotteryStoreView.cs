/*
 * Ticket shop panel for one ticket level. OnShowView stores the level, shows the panel, and picks
 * the title and arrow position from fixed per-level tables. From Start until OnDestroy it listens
 * for "PurchaseSuccess" and closes itself on it, which also dispatches "LotteryShopViewClosed".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LotteryStoreView : MonoBehaviour {
    public Text TitleText;
    public Image Arrow;
    public List<LotteryStoreItemView> StoreItemList;
    public List<Sprite> BronzeIconList;
    public List<Sprite> SilverIconList;
    public List<Sprite> GoldIconList;

    private LotteryManager.TicketLevel TicketLevel;
    /// <summary>
    /// The arrow x is -221, 0 or 221 for bronze, silver or gold, at the same height.
    /// </summary>
    private Dictionary<LotteryManager.TicketLevel, Vector3> ArrowPosDict = new Dictionary<LotteryManager.TicketLevel, Vector3>(){
        {LotteryManager.TicketLevel.BRONZE, new Vector3(-221f, -173.7f, 0)},
        {LotteryManager.TicketLevel.SILVER, new Vector3(0, -173.7f, 0)},
        {LotteryManager.TicketLevel.GOLD, new Vector3(221f, -173.7f, 0)},
    };
    private Dictionary<LotteryManager.TicketLevel, string> TitleDict = new Dictionary<LotteryManager.TicketLevel, string>(){
        {LotteryManager.TicketLevel.BRONZE, "BRONZE TICKET SHOP"},
        {LotteryManager.TicketLevel.SILVER, "SILVER TICKET SHOP"},
        {LotteryManager.TicketLevel.GOLD, "GOLD TICKET SHOP"},
    };
    /// <summary>
    /// Filled on the first RefreshItemsView call.
    /// </summary>
    private Dictionary<LotteryManager.TicketLevel, List<Sprite>> TicketIconDict = new Dictionary<LotteryManager.TicketLevel, List<Sprite>>();
    void Start() {
        // Start runs only once the object is first active, so the listener is not registered
        // before then.
        Dispatcher.Register("PurchaseSuccess", OnSvr_StoreBuySucessCollect);
    }

    public void OnDestroy() {
        Dispatcher.Unregister("PurchaseSuccess", OnSvr_StoreBuySucessCollect);
    }

    public void OnShowView (LotteryManager.TicketLevel type) {
        TicketLevel = type;
        gameObject.SetActive(true);
        // The indexer throws for a level missing from the table; only the three levels are listed.
        TitleText.text = TitleDict[type];
        RefreshItemsView(type);
        Arrow.transform.localPosition = ArrowPosDict[type];
    }
    private void RefreshItemsView(LotteryManager.TicketLevel type) {
        // The Count check keeps the lists from being added twice, since Add throws on a duplicate
        // key.
        if (TicketIconDict.Count == 0) {
            TicketIconDict.Add(LotteryManager.TicketLevel.BRONZE, BronzeIconList);
            TicketIconDict.Add(LotteryManager.TicketLevel.SILVER, SilverIconList);
            TicketIconDict.Add(LotteryManager.TicketLevel.GOLD, GoldIconList);
        }
    }
    public void OnCloseView() {
        Dispatcher.Dispatch("LotteryShopViewClosed");
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Any purchase success closes the shop, whichever item was bought.
    /// </summary>
    public IEventData OnSvr_StoreBuySucessCollect(IEventData EventData) {
        OnCloseView();
        return null;
    }
}

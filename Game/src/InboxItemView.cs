/*
 * Renders one inbox entry and carries out its action. InboxView calls Init with a server
 * InboxInfo. Init hides every optional widget, starts a per-second countdown if the entry has time
 * left, then sets up image, text and button according to the entry's type code. Offer entries wait
 * for the market product that matches their iap id and then dispatch InboxInitComplete, which
 * hides the list's loading panel. A click starts a purchase, plays a rewarded ad, opens a URL or
 * marks the entry read; purchase and ad results come back later through Dispatcher events
 * registered in Awake. Completion shrinks the item with a 0.4 s tween, tells the parent list to
 * drop it and destroys the GameObject.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class InboxItemView : MonoBehaviour
{
    #region Field

    /// <summary>
    /// Type codes compared with InboxInfo.type. InboxView repeats the value 2 in its own constant
    /// to filter reward entries, so both must change together.
    /// </summary>
    private const int OfferWindowType = 1;
    private const int RewardWindowType = 2;
    private const int SlotMachineWindowType = 3;
    private const int ClaimBonusWindowType = 4;
    private const int WebWindowType = 5;

    /// <summary>
    /// Root graphic of the row. Its Image receives the banner for offer, reward and web types, and
    /// Init makes its Button interactable for those three types.
    /// </summary>
    [SerializeField] private Transform inboxItemTransform;
    [SerializeField] private Image iconImage;
    [SerializeField] private Text descText;
    [SerializeField] private Text leftTimeText;
    [SerializeField] private Button button;
    [SerializeField] private Text buttonText;

    private InboxView parentInboxView;
    private int inboxId = 0;
    private int inboxType = 0;
    private string imageUrl;
    private string iconUrl;
    private string desc;
    private int reward = 0;
    private string iapId;
    private MarketProduct curMarketProduct;
    /// <summary>
    /// Remaining time, reduced by one second on each LeftTimeShow pass; zero or less hides the
    /// timer.
    /// </summary>
    private TimeSpan leftTime;
    /// <summary>
    /// Handle of the latest countdown step, kept so a repeated Init can stop it before starting
    /// another.
    /// </summary>
    private IEnumerator coroutine;

    #endregion

    #region Property

    public int InboxId
    {
        get
        {
            return inboxId;
        }
    }

    public int InboxType
    {
        get
        {
            return inboxType;
        }
    }

    #endregion

    #region Init

    /// <summary>
    /// Results of a click arrive later as global events rather than return values, so the item
    /// listens for its whole life; each handler filters by this item's type and ids.
    /// </summary>
    private void Awake()
    {
        Dispatcher.Register("RewardAdComplete", OnRewardAdComplete);
        Dispatcher.Register("PurchaseSuccess", OnPurchaseSuccess);
    }

    /// <summary>
    /// Pairs with Awake so each registration is removed when the item is destroyed, including
    /// destruction by the removal tween.
    /// </summary>
    private void OnDestroy()
    {
        Dispatcher.Unregister("RewardAdComplete", OnRewardAdComplete);
        Dispatcher.Unregister("PurchaseSuccess", OnPurchaseSuccess);
    }

    void Start()
    {
    }

    /// <summary>
    /// Shows the remaining time, subtracts one second, waits one second, then starts a fresh
    /// instance of itself. For example, 90061 s left formats as "1D 01:01:01" and 3661 s formats as
    /// "01:01:01". Once leftTime reaches zero the text is hidden and the chain ends.
    /// </summary>
    private IEnumerator LeftTimeShow()
    {
        if (leftTime <= TimeSpan.FromSeconds(0))
        {
            leftTimeText.gameObject.SetActive(false);
            yield break;
        }

        leftTimeText.text = leftTime.Days > 0 ? string.Format("{0}D {1:D2}:{2:D2}:{3:D2}", leftTime.Days, leftTime.Hours, leftTime.Minutes, leftTime.Seconds) : string.Format("{0:D2}:{1:D2}:{2:D2}", leftTime.Hours, leftTime.Minutes, leftTime.Seconds);
        leftTime -= TimeSpan.FromSeconds(1);
        yield return new WaitForSeconds(1.0f);

        // Each step replaces the stored handle, so the handle Init stops is the newest step of the
        // chain.
        coroutine = LeftTimeShow();
        StartCoroutine(coroutine);
    }

    #endregion

    #region Events

    /// <summary>
    /// Handles any completed rewarded ad. It acts only for a reward-type item and only when the ad
    /// was shown for the inbox placement. It then marks the entry read on the server, advances the
    /// user's inbox ad index and removes itself. Every live reward-type item handles the same
    /// event.
    /// </summary>
    public IEventData OnRewardAdComplete(IEventData EventData)
    {
        if (InboxType == RewardWindowType)
        {
            RewardAdEventData rewardAdEventData = EventData as RewardAdEventData;
            RewardAdManager.RewardAdPlace rewardAdPlace = (RewardAdManager.RewardAdPlace)rewardAdEventData.place;
            if (rewardAdPlace == RewardAdManager.RewardAdPlace.rewarded_inbox)
            {
                ClientGameSlot.Instance.ReadInbox(inboxId);
                UserModel.Instance.InboxAdListIndex++;
                // Shrinks to zero over 0.4 s with a back ease. The item leaves the parent list and
                // is destroyed only in the completion callback, so the animation plays fully.
                transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    if (parentInboxView != null)
                    {
                        parentInboxView.RemoveInboxItemView(this);
                    }
                    gameObject.SetActive(false);
                    Destroy(gameObject);
                });
            }
        }
        return null;
    }

    /// <summary>
    /// Handles a completed store purchase. An offer item removes itself when the purchased item id
    /// equals its market product's id. A reward item with a non-empty iap id removes itself when
    /// the purchased id, as text, equals that iap id, and it also marks the entry read.
    /// </summary>
    public IEventData OnPurchaseSuccess(IEventData EventData)
    {
        if (InboxType == OfferWindowType)
        {
            Svr_StoreBuySucessEventData svr_StoreBuySucessEventData = EventData as Svr_StoreBuySucessEventData;
            if (svr_StoreBuySucessEventData != null && svr_StoreBuySucessEventData.OrderResp_N.item_id == curMarketProduct.Id)
            {
                transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    if (parentInboxView != null)
                    {
                        parentInboxView.RemoveInboxItemView(this);
                    }
                    gameObject.SetActive(false);
                    Destroy(gameObject);
                });
            }
        }
        else if (inboxType == RewardWindowType && EventData is Svr_StoreBuySucessEventData buySucessEventData && !string.IsNullOrEmpty(iapId) && buySucessEventData.OrderResp_N.item_id.ToString() == iapId)
        {
            ClientGameSlot.Instance.ReadInbox(inboxId);
            transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
            {
                if (parentInboxView != null)
                {
                    parentInboxView.RemoveInboxItemView(this);
                }
                gameObject.SetActive(false);
                Destroy(gameObject);
            });
        }

        return null;
    }

    #endregion

    /// <summary>
    /// Called right after instantiation by InboxView.BuildInboxItem. Every optional widget is
    /// hidden and the root button disabled first, so each type case only turns on what it uses.
    /// </summary>
    public void Init(InboxView parentInboxView, InboxInfo inboxInfo)
    {
        this.parentInboxView = parentInboxView;
        inboxItemTransform.GetComponent<Button>().interactable = false;
        iconImage.gameObject.SetActive(false);
        descText.gameObject.SetActive(false);
        leftTimeText.gameObject.SetActive(false);
        button.gameObject.SetActive(false);
        buttonText.gameObject.SetActive(false);

        // A left_time of zero or less means no countdown. leftTime is reset so a value from an
        // earlier Init cannot resume.
        if (inboxInfo.left_time > 0)
        {
            leftTime = TimeSpan.FromSeconds(inboxInfo.left_time);
            leftTimeText.gameObject.SetActive(true);
            // Stops a countdown started by an earlier Init on the same item, so two chains don't
            // each subtract a second per tick.
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
                coroutine = null;
            }
            coroutine = LeftTimeShow();
            StartCoroutine(coroutine);
        }
        else
        {
            leftTime = TimeSpan.Zero;
            leftTimeText.gameObject.SetActive(false);
        }

        inboxType = inboxInfo.type;
        inboxId = inboxInfo.inbox_id;
        imageUrl = inboxInfo.url;
        iconUrl = inboxInfo.icon;
        desc = inboxInfo.desc;
        iapId = inboxInfo.iap_id;

        string url = string.Empty;
        string iconName = string.Empty;
        // Image URLs are the server's base url or icon with a suffix and ".png" appended.
        switch (inboxType)
        {
            case OfferWindowType:
                inboxItemTransform.GetComponent<Button>().interactable = true;
                // An iap id matching the remove-ads pattern selects the _rAd_4_99 banner.
                Regex pattern = new Regex(@"privevex\.casino\.grand\.downtown_removeads_499");
                if (pattern.IsMatch(iapId))
                {
                    url = string.Format("{0}{1}.png", imageUrl, "_rAd_4_99");
                }
                else
                {
                    // Other offer ids are matched by the text after "_inboxoffer_", and that key
                    // picks a price-specific banner; for example, key "1999" gives imageUrl +
                    // "_19_99.png". A key outside the five listed leaves url empty, and an id that
                    // matches neither pattern falls back to the remove-ads banner.
                    pattern = new Regex(@"privevex\.casino\.grand\.downtown_inboxoffer_(?<key>.*?)$");
                    Match matcher = pattern.Match(iapId);
                    if (matcher.Success)
                    {
                        switch (matcher.Groups["key"].Value)
                        {
                            case "499":
                                url = string.Format("{0}{1}.png", imageUrl, "_4_99");
                                break;
                            case "999":
                                url = string.Format("{0}{1}.png", imageUrl, "_9_99");
                                break;
                            case "1999":
                                url = string.Format("{0}{1}.png", imageUrl, "_19_99");
                                break;
                            case "4999":
                                url = string.Format("{0}{1}.png", imageUrl, "_49_99");
                                break;
                            case "9999":
                                url = string.Format("{0}{1}.png", imageUrl, "_99_99");
                                break;
                        }
                    }
                    else
                    {
                        url = string.Format("{0}{1}.png", imageUrl, "_rAd_4_99");
                    }
                }
                WebImageManager.Instance.SetAsyncImage(url, inboxItemTransform.GetComponent<Image>(), true);
                // The banner loads at once, but the product lookup waits in DelayGetMarkeyProduct
                // until the market dictionary holds this iap id.
                StartCoroutine(DelayGetMarkeyProduct());
                break;
            case RewardWindowType:
                inboxItemTransform.GetComponent<Button>().interactable = true;
                url = string.Format("{0}.png", imageUrl);
                Debug.LogWarning("### case : " + UserModel.Instance.InboxAdListIndex + " ; " + url);
                WebImageManager.Instance.SetAsyncImage(url, inboxItemTransform.GetComponent<Image>(), true);
                // Hides the row when no rewarded video is available for the inbox placement. This
                // rechecks at build time the same condition InboxView uses to skip reward entries.
                gameObject.SetActive(RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_inbox));
                break;
            case SlotMachineWindowType:
                url = string.Format("{0}.png", iconUrl);
                WebImageManager.Instance.SetAsyncImage(url, iconImage, false);
                iconImage.gameObject.SetActive(true);
                descText.text = desc;
                descText.gameObject.SetActive(true);
                button.gameObject.SetActive(true);
                // Slot-machine entries show the icon, the description and a dismiss button. For
                // this type and claim-bonus, the Button_Press and Button_Release components on
                // this object are destroyed.
                buttonText.text = "Got It !";
                buttonText.gameObject.SetActive(true);
                if (GetComponent<Button_Press>() != null)
                {
                    Destroy(GetComponent<Button_Press>());
                }
                if (GetComponent<Button_Release>() != null)
                {
                    Destroy(GetComponent<Button_Release>());
                }
                break;
            // Claim-bonus entries show the icon and a COLLECT button; the description text stays
            // hidden.
            case ClaimBonusWindowType:
                url = string.Format("{0}.png", iconUrl);
                WebImageManager.Instance.SetAsyncImage(url, iconImage, false);
                iconImage.gameObject.SetActive(true);
                button.gameObject.SetActive(true);
                buttonText.text = "Collect".ToUpper();
                buttonText.gameObject.SetActive(true);
                if (GetComponent<Button_Press>() != null)
                {
                    Destroy(GetComponent<Button_Press>());
                }
                if (GetComponent<Button_Release>() != null)
                {
                    Destroy(GetComponent<Button_Release>());
                }
                break;
            case WebWindowType:
                inboxItemTransform.GetComponent<Button>().interactable = true;
                url = string.Format("{0}.png", imageUrl);
                WebImageManager.Instance.SetAsyncImage(url, inboxItemTransform.GetComponent<Image>(), true);
                break;
        }
    }

    /// <summary>
    /// Checks every frame until the catalogue dictionary exists and contains this item's iap id. It
    /// then caches the product and dispatches InboxInitComplete, which hides the loading panel in
    /// InboxView. If the id never appears, it keeps waiting and curMarketProduct stays unset.
    /// </summary>
    private IEnumerator DelayGetMarkeyProduct()
    {
        yield return new WaitUntil(() => { return MainController.Instance.AllMarketProductIapDictionary != null && MainController.Instance.AllMarketProductIapDictionary.ContainsKey(iapId); });
        curMarketProduct = MainController.Instance.AllMarketProductIapDictionary[iapId];
        Dispatcher.Dispatch("InboxInitComplete");
    }

    /// <summary>
    /// Handler for the visible button, used by slot-machine and claim-bonus entries. It marks the
    /// entry read and removes the item; other types ignore it.
    /// </summary>
    public void OnButtonClicked()
    {
        switch (inboxType)
        {
            case SlotMachineWindowType:
            case ClaimBonusWindowType:
                ClientGameSlot.Instance.ReadInbox(inboxId);
                transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    if (parentInboxView != null)
                    {
                        parentInboxView.RemoveInboxItemView(this);
                    }
                    gameObject.SetActive(false);
                    Destroy(gameObject);
                });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Handler for tapping the row itself. Offer: stops if there is no internet, fills the shared
    /// order request and starts the store purchase; OnPurchaseSuccess removes the item later.
    /// Reward: plays the inbox-placement video; OnRewardAdComplete handles removal. Web: desc holds
    /// the URL to open, after which the entry is marked read and removed.
    /// </summary>
    public void OnSelfClicked()
    {
        switch (inboxType)
        {
            case OfferWindowType:
                if (!ClientGameSlot.Instance.checkInternetIsOpen())
                {
                    return;
                }
                // The order request is shared static state. It is created on first use and its
                // fields are overwritten for each purchase.
                if (ClientBase.OrderReq == null)
                {
                    ClientBase.OrderReq = new OrderReq();
                }
                ClientBase.OrderReq.item_id = curMarketProduct.Id;
                UserModel.Instance.CountryRefresh();
                ClientBase.OrderReq.region = UserModel.Instance.Country;
                // Purchase time from the local clock in yyyy-MM-dd HH:mm:ss form.
                ClientBase.OrderReq.buy_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                UnityUtilities.IAPManager.Instance.Purchase(curMarketProduct.Id.ToString(), string.Empty);
                Dispatcher.Dispatch("PurchaseStart");
                // The shared purchase-result object is marked as a normal purchase, not a restore,
                // before the store responds.
                if (ClientBase.Svr_StoreBuySucessEventData_N == null)
                {
                    ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
                }
                ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;
                AudioManager.PlayOnShoot("btn", 1f);
                break;
            case RewardWindowType:
                RewardAdManager.Instance.PlayVideoAd(RewardAdManager.RewardAdPlace.rewarded_inbox);
                break;
            case WebWindowType:
                if (!string.IsNullOrEmpty(desc))
                {
                    Application.OpenURL(desc);
                    ClientGameSlot.Instance.ReadInbox(inboxId);
                    transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
                    {
                        if (parentInboxView != null)
                        {
                            parentInboxView.RemoveInboxItemView(this);
                        }
                        gameObject.SetActive(false);
                        Destroy(gameObject);
                    });
                }
                break;
            default:
                break;
        }
    }
}

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// This class to control StoreControllers View.
/// </summary>
public class StoreControllers : BaseSceneController
{
    /// <summary>
    /// StoreControllers instance
    /// </summary>
    public static StoreControllers Instance = null;

    /// <summary>
    /// The StoreControllers view type.
    /// </summary>
    public static string ViewType;

    /// <summary>
    /// Set in Intial; it becomes true again on every store open and is only cleared on destroy.
    /// </summary>
    public static bool IsShow;

    /// <summary>
    /// The store bg URL.
    /// </summary>
    private string StoreBgUrl = string.Empty;
    /// <summary>
    /// Whether the one-time setup in Intial has run.
    /// </summary>
    private bool isInitialized;
    /// <summary>
    /// The store image bg.
    /// </summary>
    public Image ImageBg;
    /// <summary>
    /// The default store bg.
    /// </summary>
    public Sprite DefaultStoreBg;

    /// <summary>
    /// The loading panel.
    /// </summary>
    public GameObject LoadingPanel;
    /// <summary>
    /// The loading icon.
    /// </summary>
    public GameObject LoadingIcon;
    /// <summary>
    /// The loading text.
    /// </summary>
    public Text LoadingText;
    /// <summary>
    /// The loading item panel.
    /// </summary>
    public LoadingView LoadingItemPanel;

    /// <summary>
    /// The transform list which need be fit the tall screen.
    /// </summary>
    [SerializeField]
    private List<Transform> fitTallScreenTransformList;
    /// <summary>
    /// The show store au.
    /// </summary>
    public AudioClip ShowStoreAu;
    /// <summary>
    /// The purchase successful view n.
    /// </summary>
    public PurchaseSuccessful PurchaseSuccessfulView_N;
    /// <summary>
    /// The purchase failed view n.
    /// </summary>
    public PurchaseFailedView PurchaseFailedView_N;
    /// <summary>
    /// The re purchase view n.
    /// </summary>
    public RePurchaseView RePurchaseView_N;
    /// <summary>
    /// The re purchase quit view n.
    /// </summary>
    public RePurchaseQuitView RePurchaseQuitView_N;

    /// <summary>
    /// The store view.
    /// </summary>
    public GameObject StoreView;
    /// <summary>
    /// The background go.
    /// </summary>
    public GameObject bgGo;
    /// <summary>
    /// The store item manager n.
    /// </summary>
    public StoreItemManageBe StoreItemManager_N;

    /// <summary>
    /// The view type store.
    /// </summary>
    public const string VIEW_TYPE_STORE = "Store";
    /// <summary>
    /// The view type purchase success.
    /// </summary>
    public const string VIEW_TYPE_PURCHASE_SUCCESS = "PurchaseSuccess";
    /// <summary>
    /// The view type purchase failed.
    /// </summary>
    public const string VIEW_TYPE_PURCHASE_FAILED = "PurchaseFailed";
    /// <summary>
    /// The view type preload.
    /// </summary>
    public const string VIEW_TYPE_PRELOAD = "Preload";
    /// <summary>
    /// The view type re purchase.
    /// </summary>
    public const string VIEW_TYPE_REPURCHASE = "RePurchase";
    /// <summary>
    /// The view type re purchase quit.
    /// </summary>
    public const string VIEW_TYPE_REPURCHASE_QUIT = "RePurchaseQuit";
    /// <summary>
    /// The entrance.
    /// </summary>
    public static DataAnalysisManager.POSITION_TYPE Entrance;

    protected override void Awake()
	{
		base.Awake ();
		Instance = this;
        IsForever = true;
        // Intial runs here and again in OnShowStoreView; the layout shift and handler
        // registration happen only on the first call.
        Intial();
    }

    /// <summary>
    /// initial
    /// </summary>
    public void Intial()
    {
        IsShow = true;
        if (isInitialized)
        {
            return;
        }
        isInitialized = true;
        //If contain Notch, fit the tall screen. 
        if (ConfigSceneModel.IsContainNotch)
        {
            for (int i = 0; i < fitTallScreenTransformList.Count; i++)
            {
                fitTallScreenTransformList[i].transform.localPosition = new Vector3(fitTallScreenTransformList[i].transform.localPosition.x, fitTallScreenTransformList[i].transform.localPosition.y - 88, fitTallScreenTransformList[i].transform.localPosition.z);
            }
        }

        // Each of these four has a matching Unregister in OnDestroy.
        Dispatcher.Register(VIEW_TYPE_PURCHASE_SUCCESS, OnPurchaseSuccess);
        Dispatcher.Register("PurchaseStart", OnPurchaseStart);
        Dispatcher.Register(VIEW_TYPE_PURCHASE_FAILED, OnPurchaseFailed);
        Dispatcher.Register("PurchaseSuccessViewClosed", OnPurchaseSuccessPanelClose);
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void OnView()
    {
        // ViewType is a static that callers set before they navigate; it picks which sub-view this
        // one controller shows.
        switch (ViewType)
        {
            case VIEW_TYPE_STORE:
                OnShowStoreView();
                break;
            case VIEW_TYPE_PURCHASE_SUCCESS:
                OnShowPurchaseSuccessfulView();
                break;
            case VIEW_TYPE_PURCHASE_FAILED:
                OnShowPurchaseFailedView();
                break;
            case VIEW_TYPE_PRELOAD:
                LoadBackground();
                break;
            case VIEW_TYPE_REPURCHASE:
                OnRePurchaseView();
                break;
            case VIEW_TYPE_REPURCHASE_QUIT:
                OnRePurchaseQuitView();
                break;
            // An unknown or null ViewType falls back to the store.
            default:
                OnShowStoreView();
                break;
        }
    }

    private void LoadBackground()
    {
        // The background is reset each time; if no branch sets a URL, no image load is started.
        StoreBgUrl = string.Empty;
        if (PromoteController.IsFullCourtPromotionOpen)
        {
            PromotionInfo promotionInfo = PromoteController.Instance.GetFullCourtPromotionInfo();
            if (promotionInfo != null)
            {
                // The promotion image name is built by adding "_store.png" to the promotion's
                // pic_url.
                StoreBgUrl = promotionInfo.pic_url + "_store.png";
            }
            else
            {
                StoreBgUrl = "Store/Store_Bg_2.png";
            }

        }
        else if (ClientBase.StoreItemsResp_N != null)
        {
            // The default background is only used once the store items response has arrived.
            StoreBgUrl = "Store/Store_Bg_2.png";
        }

        if (StoreBgUrl != string.Empty)
        {
            WebImageManager.Instance.SetAsyncImage(StoreBgUrl, ImageBg, true);
        }

    }


    public void OnShowStoreView()
    {
        StoreView.gameObject.SetActive(true);
        base.OnView();
        ViewEffect();
        Intial();

        // LoadBackground runs after Intial; Intial does not touch the background.
        LoadBackground();
        AudioManager.PlayOnShoot(ShowStoreAu, 1.0f);
        // A response with no items is handled like a missing one: the loading indicator stays
        // until items exist.
        if (ClientBase.StoreItemsResp_N == null || ClientBase.StoreItemsResp_N.items.Count == 0)
        {
            LoadingItemPanel.TipString = "Loading";
            LoadingItemPanel.ShowLoading();
            StartCoroutine(RemoveLoadingProcess());
        }
        else
        {
            LoadingItemPanel.RemoveLoading();
        }
    }

    IEnumerator RemoveLoadingProcess()
    {
        // Polls every 0.5 s of real time; the indicator never goes away if no items ever arrive.
        while (ClientBase.StoreItemsResp_N == null || ClientBase.StoreItemsResp_N.items.Count == 0)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }
        LoadingItemPanel.RemoveLoading();
        yield break;
    }

    /// <summary>
    /// Raises the show purchase successful view event.
    /// </summary>
    public void OnShowPurchaseSuccessfulView()
    {
        base.OnView();
        PurchaseSuccessfulView_N.OnShowView();
    }

    public void OnShowPurchaseFailedView()
    {
        base.OnView();
        PurchaseFailedView_N.onShowView();
    }

    private void OnRePurchaseView()
    {
        base.OnView();
        RePurchaseView_N.onShowView();
    }

    private void OnRePurchaseQuitView()
    {
        base.OnView();
        RePurchaseQuitView_N.onShowView();
    }

    /// <summary>
    /// Views the effect.
    /// </summary>
    public void ViewEffect()
    {
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        // Height/width divided by 16/9, e.g. 1920x1080 gives 1.0 and 1536x2048 gives about 0.75;
        // anything above 0.85 is raised to 1.
        float ratio = Convert.ToSingle(Screen.height) / Screen.width / (16.0f / 9.0f);
        if (ratio > 0.85f)
        {
            ratio = 1;
        }
        bgGo.transform.DOScale(Vector3.one * ratio, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
        // Runs at the same time as the background pop-in, not after it.
        StoreItemManager_N.ShowStoreItemEffect();
    }

    public void UnViewEffect()
    {
        bgGo.transform.DOKill();
        // The completion callback is empty, so bgGo stays active at scale zero.
        bgGo.transform.DOScale(Vector3.zero, 0.45f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(() =>
        {
        });
    }

    /// <summary>
    /// This method is called when the component will be destroyed.
    /// </summary>
    public void OnDestroy()
    {
        Dispatcher.Unregister(VIEW_TYPE_PURCHASE_SUCCESS, OnPurchaseSuccess);
        Dispatcher.Unregister("PurchaseStart", OnPurchaseStart);
        Dispatcher.Unregister(VIEW_TYPE_PURCHASE_FAILED, OnPurchaseFailed);
        Dispatcher.Unregister("PurchaseSuccessViewClosed", OnPurchaseSuccessPanelClose);
        IsShow = false;
    }

    public void OnCloseBtnClick()
    {
        OnBackKeyPressed();

        // Only users who have never paid (pay_times == 0) take the random offer; everyone else
        // always gets the selected offer.
        if (ClientBase.GetUserProfileResp_N != null && ClientBase.GetUserProfileResp_N.pay_times == 0)
        {
            // The 50/50 defaults apply when RewardAdPercent has no entry for a place.
            int sale_close_store_Percent = 50;
            int store_Percent1 = 50;

            if(RewardAdManager.Instance.RewardAdPercent.ContainsKey(RewardAdManager.RewardAdPlace.sale_close_store))
            {
                sale_close_store_Percent = RewardAdManager.Instance.RewardAdPercent[RewardAdManager.RewardAdPlace.sale_close_store];
            }

            if (RewardAdManager.Instance.RewardAdPercent.ContainsKey(RewardAdManager.RewardAdPlace.rewarded_closeshop))
            {
                store_Percent1 = RewardAdManager.Instance.RewardAdPercent[RewardAdManager.RewardAdPlace.rewarded_closeshop];
            }

            // Roll in 0..99: below sale_close_store_Percent opens the special offer; the next
            // store_Percent1 values try the video ad; any other roll does nothing.
            int promotePercent = UnityEngine.Random.Range(0, 100);
            if (promotePercent < sale_close_store_Percent)
            {
                //if pay_times = 0, open the special offer promotion page
                PromoteController.Entrance = DataAnalysisManager.POSITION_TYPE.store;
                PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.SPECIAL_OFFER;

                MainController.Instance.NavigateTo("Promote");
                DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.store_click_close, StoreControllers.Entrance, ClientBase.CurrentRoomId);
            }
            else if (promotePercent < sale_close_store_Percent+ store_Percent1)
            {
                if (RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_closeshop))
                {
                    // A video plays straight away only once the user is past the compulsory day
                    // and has not watched one today; otherwise the ad view opens.
                    if (RewardAdManager.Instance.RegisterDay >= RewardAdManager.Instance.VideoAdCompulsoryDay1 && UserModel.Instance.LastVideoAdPlayTime.Date< DateTime.Now.Date)
                    {
                        RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.rewarded_closeshop, true);
                    }
                    else
                    {
                        RewardAdManager.Instance.ShowRewardAdView(RewardAdManager.RewardAdPlace.rewarded_closeshop);
                    }
                }
            }
        }
        else
        {
            PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.SELECTED_OFFER;
            MainController.Instance.NavigateTo("Promote");
        }
    }

    /// <summary>
    /// Raises the purchase success event.
    /// </summary>
    /// <param name="EventData">Event data.</param>
    private IEventData OnPurchaseSuccess(IEventData EventData)
    {
        RemoveLoading();
        if (ClientBase.Svr_StoreBuySucessEventData_N != null)
        {
            // The indexer throws if the purchased item_id is not in AllMarketProductIdDictionary.
            MarketProduct tempMarketProduct = MainController.Instance.AllMarketProductIdDictionary[ClientBase.Svr_StoreBuySucessEventData_N.OrderResp_N.item_id];
            // For ShowType 6 this handler does not show the success view.
            if (tempMarketProduct.ShowType != 6)
            {
                OnBackKeyPressed();
                ViewType = VIEW_TYPE_PURCHASE_SUCCESS;
                // ViewType is set before navigating because OnView reads it to pick the success
                // view.
                MainController.Instance.NavigateTo(VIEW_TYPE_STORE);
            }
        }
        return null;
    }

    /// <summary>
    /// Raises the purchase start event.
    /// </summary>
    /// <param name="EventData">Event data.</param>
    private IEventData OnPurchaseStart(IEventData EventData)
    {
        ShowLoading();
        return null;
    }

    /// <summary>
    /// Raises the purchase failed event.
    /// </summary>
    /// <param name="EventData">Event data.</param>
    private IEventData OnPurchaseFailed(IEventData EventData)
    {
        RemoveLoading();
        ViewType = VIEW_TYPE_PURCHASE_FAILED;
        MainController.Instance.NavigateTo(VIEW_TYPE_STORE);
        return null;
    }

    /// <summary>
    /// Raises the purchase success panel close event.
    /// </summary>
    /// <param name="EventData">Event data.</param>
    private IEventData OnPurchaseSuccessPanelClose(IEventData EventData)
    {
        int item_id = ClientBase.Svr_StoreBuySucessEventData_N.OrderResp_N.item_id;
        long purchaseChips = ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N.changeChips;
        MarketProduct max0MarketProduct = MainController.Instance.AllMarketProductIdDictionary[ClientBase.Svr_StoreBuySucessEventData_N.OrderResp_N.item_id];
        // ShowTypes 6, 12 and 13 get no repurchase offer.
        if (max0MarketProduct.ShowType != 6 && max0MarketProduct.ShowType != 12 && max0MarketProduct.ShowType != 13)
        {
            double showPrice = MainController.Instance.AllMarketProductIdDictionary[item_id].Price;
            // The offer is looked up by the bought item's price; a price with no entry throws
            // here.
            MarketProduct rePurchaseProduct = MainController.Instance.RePurchaseMarketProductDictionary[showPrice];
            ViewType = VIEW_TYPE_REPURCHASE;
            StoreControllers.Instance.RePurchaseView_N.SetProductData(rePurchaseProduct, purchaseChips, rePurchaseProduct.Price);
            MainController.Instance.NavigateTo(VIEW_TYPE_STORE);
        }
        return null;
    }

    /// <summary>
    /// Shows the loading.
    /// </summary>
    private void ShowLoading()
    {
        // The guard stops a second purchase-start from stacking another spin tween and text
        // coroutine.
        if (!LoadingPanel.gameObject.activeSelf)
        {
            LoadingPanel.gameObject.SetActive(true);
            LoadingIcon.transform.localEulerAngles = Vector3.zero;
            LoadingIcon.transform.DOKill();
            // A -360 degree local add in 2 s with Linear ease and endless loops gives an even
            // clockwise spin.
            LoadingIcon.transform.DORotate(new Vector3(0, 0, -360), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
            StartCoroutine(LoadingTextEffect());
        }
    }

    /// <summary>
    /// Loadings the text effect.
    /// </summary>
    private IEnumerator LoadingTextEffect()
    {
        // The coroutine ends by itself once RemoveLoading hides the panel.
        while (LoadingPanel.gameObject.activeSelf)
        {
            LoadingText.text += ".";
            // Once the text is longer than 23 characters it is reset, so the dots cycle without
            // growing forever.
            if (LoadingText.text.Length > 23)
            {
                LoadingText.text = "Waiting For Purchase";
            }
            yield return new WaitForSecondsRealtime(1.0f);
        }
    }

    /// <summary>
    /// Removes the loading.
    /// </summary>
    private void RemoveLoading()
    {
        LoadingPanel.gameObject.SetActive(false);
    }

    public override void OnBackKeyPressed()
    {
        // Only the store sub-view is hidden; base.OnBackKeyPressed is not called, so the
        // controller stays open.
        StoreView.gameObject.SetActive(false);
    }
}

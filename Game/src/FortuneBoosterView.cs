/*
 * Runs a paid multiplier wheel: the player buys an in-app item, and the wheel spins until the
 * server's multiplier and chip update both arrive. It then stops on a slot showing that
 * multiplier, counts the win up and closes. Control passes through Dispatcher events registered in
 * Start: the purchase-success view closing starts OnSpin, OnFortuneBoosterResult and
 * OnChipsCollect fill in the result, and WheelRotateComplete loops until both are present.
 * OnShowView must be called before each use so Intial resets state. Closing can instead offer a
 * rewarded ad, in which case the close callback waits for the ad's close event.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class FortuneBoosterView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ContentPanel;
    public GameObject TitlePanel;
    public RectTransform WheelPanelRect;
    public GameObject RotateWheel;
    public Button SpinButtonArea;
    public NumberStepWin TotalWinNumberStep;
    public Text MultipleText;
    public Text TextTips;
    public Text TextPrice;
    public GameObject LightEffect;
    public GameObject ScoreEffect;
    public GameObject ScoreEffectWin;
    public GameObject SpinEffect;
    public GameObject StopEffect;
    public AudioClip SpinFastAu;
    public AudioClip SpinEndAu;
    public AudioSource StartAs;
    public AudioClip StartAu;
    public AudioClip WinAu;
    public GameObject LoadingPanel;
    public GameObject LoadingIcon;
    public Text LoadingText;

    /// <summary>
    /// Invoked once the panel has finished hiding, either directly from OnCloseView or, when a
    /// reward ad was offered, from OnRewardAdClosed.
    /// </summary>
    public Action OnCloseFortuneBoosterView;

    /// <summary>
    /// Copied from ClientBase in Intial; supplies the base win_sum and the iap id to sell.
    /// </summary>
    private UpdateFortuneBoosterResp UpdateFortuneBoosterSpinResp_N = null;
    /// <summary>
    /// Null until OnFortuneBoosterResult stores the server result; WheelRotateComplete keeps
    /// spinning while it is null.
    /// </summary>
    private UpdateFortuneBoosterResp UpdateFortuneBoosterResultResp_N = null;
    private Svr_ChipsUpdateEventData ChipsUpdateEventData;
    private bool IsSpinning = false;
    /// <summary>
    /// Set by OnChipsCollect; together with the result, it lets the wheel stop.
    /// </summary>
    private bool IsCollectChips = false;
    private int ItemId = 0;
    private float CurWheelEulerAngle = 0;
    /// <summary>
    /// Speeds in degrees per second, used to turn angles into tween durations.
    /// </summary>
    private const float StartSpinSpeed = 360f;
    private const float StopSpinSpeed = 105f;
    private const float WaitResultSpinSpeed = 540f;
    private const float RecoverSpinSpeed = 10f;

    /// <summary>
    /// Multiplier printed on each of the 20 wheel slots, 18 degrees apart; index i sits at i × 18
    /// degrees.
    /// </summary>
    private int[] multipleList = { 10, 2, 3, 2, 5, 2, 8, 2, 5, 2, 3, 2, 8, 2, 3, 2, 5, 2, 3, 2 };
    /// <summary>
    /// True when the close path offered a rewarded ad, which hands OnCloseFortuneBoosterView over
    /// to OnRewardAdClosed.
    /// </summary>
    private bool IsShowRewardAdView = false;

    private string IapId = string.Empty;

    public void Awake()
    {

    }

    public void Start()
    {
        // Each registration is paired with an Unregister in OnDestroy. The spin starts on
        // PurchaseSuccessViewClosed, while PurchaseSuccess only logs.
        Dispatcher.Register("Svr_UpdateFortuneBoosterResultResp", OnFortuneBoosterResult);
        Dispatcher.Register("Svr_UpdateFortuneBoosterChips", OnChipsCollect);
        Dispatcher.Register("PurchaseSuccessViewClosed", OnSpin);
        Dispatcher.Register("PurchaseFailed", OnPurchaseFailed);
        Dispatcher.Register("PurchaseSuccess", OnBuySucess);

        // Both ad close events go to one handler, which acts only if this view opened the ad.
        Dispatcher.Register("RewardAdCollectClose", OnRewardAdClosed);
        Dispatcher.Register("RewardAdClose", OnRewardAdClosed);
    }

    /// <summary>
    /// Resets every per-use flag and effect, then puts the panels at the start positions
    /// ShowViewAnimation animates from. Requires ClientBase.UpdateFortuneBoosterSpinResp_N and
    /// StoreItemsResp_N to be set.
    /// </summary>
    public void Intial()
    {
        this.IsShowRewardAdView = false;

        IsCollectChips = false;
        ItemId = 0;
        IapId = string.Empty;
        IsSpinning = false;
        ChipsUpdateEventData = null;
        UpdateFortuneBoosterResultResp_N = null;

        UpdateFortuneBoosterSpinResp_N = ClientBase.UpdateFortuneBoosterSpinResp_N;

        SpinButtonArea.interactable = true;
        StopEffect.gameObject.SetActive(false);
        LightEffect.gameObject.SetActive(false);

        ScoreEffect.gameObject.SetActive(false);
        ScoreEffectWin.gameObject.SetActive(false);
        SpinEffect.gameObject.SetActive(false);
        ContentPanel.transform.localPosition = new Vector3(-0f, 0f, 0f);
        // Scales content against a 16:9 height/width reference; Convert.ToSingle avoids integer
        // division. For 1080×2340 the ratio is 2.167/1.778 ≈ 1.22, which is above 1, so the scale
        // becomes 1/1.22 ≈ 0.82; a 1080×1920 screen keeps 1.
        float ScreenScale = Convert.ToSingle(Screen.height) / Screen.width / 1.7777778f;
        ScreenScale = ScreenScale > 1 ? 1 / ScreenScale : ScreenScale;
        ContentPanel.gameObject.transform.localScale = Vector3.one * ScreenScale;
        // DOKill stops tweens left from a previous showing before the positions are reset, so they
        // can't move the panels afterwards.
        WheelPanelRect.DOKill();
        WheelPanelRect.localPosition = new Vector3(-900f, -157f, 0f);
        RotateWheel.transform.DOKill();
        RotateWheel.transform.localEulerAngles = new Vector3(0, 0, -180f);
        TitlePanel.transform.DOKill();
        TitlePanel.transform.localPosition = new Vector3(0f, 843f, 0f);

        MultipleText.gameObject.SetActive(true);
        // Shows "x?" until CollectBonusUpdate writes the multiplier under the pointer during a
        // spin.
        MultipleText.text = "<size=45>x</size>?";
        TotalWinNumberStep.SetToTar(UpdateFortuneBoosterSpinResp_N.win_sum);
        TotalWinNumberStep.gameObject.transform.DOKill();
        TotalWinNumberStep.gameObject.transform.localPosition = new Vector3(-47f, 3f, 0f);

        this.IapId = UpdateFortuneBoosterSpinResp_N.item;
        string StrPrice = string.Empty;
        long Amount = 0;
        // Finds the store item whose iap_id matches the spin response; with no match the price
        // stays empty, Amount 0 and ItemId 0.
        for (int i = 0; i < ClientBase.StoreItemsResp_N.items.Count; i++)
        {
            if (ClientBase.StoreItemsResp_N.items[i].iap_id == IapId)
            {
                StrPrice = ("$" + ClientBase.StoreItemsResp_N.items[i].price);
                Amount = ClientBase.StoreItemsResp_N.items[i].amount;
                ItemId = ClientBase.StoreItemsResp_N.items[i].id;
                break;
            }
        }

        TextPrice.text = StrPrice;
        TextTips.text = string.Format("Multiply your BIG WIN\nPlus <color=\"yellow\">{0}</color> credits", Amount.NormalNumberString(13L));
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_UpdateFortuneBoosterResultResp", OnFortuneBoosterResult);
        Dispatcher.Unregister("Svr_UpdateFortuneBoosterChips", OnChipsCollect);
        Dispatcher.Unregister("PurchaseSuccessViewClosed", OnSpin);
        Dispatcher.Unregister("PurchaseFailed", OnPurchaseFailed);
        Dispatcher.Unregister("PurchaseSuccess", OnBuySucess);

        Dispatcher.Unregister("RewardAdCollectClose", OnRewardAdClosed);
        Dispatcher.Unregister("RewardAdClose", OnRewardAdClosed);
    }

    public void OnShowView()
    {
        MusicManager.Instance.MusicVolumeDown();
        gameObject.SetActive(true);
        Intial();
        StartCoroutine(ShowViewAnimation());
    }

    public IEnumerator ShowViewAnimation()
    {
        // Waits one frame after Intial before animating.
        yield return 1;
        StartAs.clip = StartAu;
        StartAs.loop = true;
        if (UserModel.Instance.IsSound)
        {
            StartAs.Play();
        }
        // The mask fades from transparent to 0.85 alpha. Realtime waits then stagger the wheel
        // sliding in from x −900 while unwinding from −180° to 0°, and the title dropping from y
        // 843 to 399.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(.85f, 0.4f);
        yield return new WaitForSecondsRealtime(0.1f);
        WheelPanelRect.DOLocalMoveX(0f, 0.8f).SetEase(Ease.OutBack);
        RotateWheel.transform.DOLocalRotate(Vector3.zero, 0.8f).SetEase(Ease.OutBack);
        yield return new WaitForSecondsRealtime(0.3f);
        TitlePanel.transform.DOLocalMoveY(399f, 0.4f).SetEase(Ease.OutBack);
        SpinEffect.gameObject.SetActive(true);
    }

    public IEventData OnFortuneBoosterResult(IEventData EventData)
    {
        // Hides the purchase spinner and stores the response that WheelRotateComplete reads.
        removeLoading();
        UpdateFortuneBoosterResultResp_N = ClientBase.UpdateFortuneBoosterResultResp_N;
        return null;
    }

    public IEventData OnSpin(IEventData EventData)
    {
        IsSpinning = true;
        LightEffect.gameObject.SetActive(true);
        ScoreEffect.gameObject.SetActive(true);
        ScoreEffectWin.gameObject.SetActive(false);
        int SpinCount = 3;
        RotateWheel.transform.DOKill();
        // Three turns, −1080° over 1080/360 = 3 s easing in; on completion WheelRotateComplete
        // decides whether to stop or keep spinning.
        RotateWheel.transform.DORotate(new Vector3(0, 0, -360 * SpinCount), 360 * SpinCount / StartSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.InSine).OnComplete(WheelRotateComplete);
        AudioManager.PlayOnShoot(SpinFastAu);
        return null;
    }


    public void OnBuyClick()
    {
        // The spin button stays disabled unless OnPurchaseFailed re-enables it.
        SpinButtonArea.interactable = false;
        SpinEffect.gameObject.SetActive(false);

        Dictionary<string, object> EventParameters = new Dictionary<string, object>
                    {
                        {"iap_id", IapId },
                        {"view", "fortunebooster" }
                    };
        FBEventManager.Instance.LogAppEvent
            (
            "buy_click",
            null,
            EventParameters);

        if (ClientBase.OrderReq == null)
        {
            ClientBase.OrderReq = new OrderReq();
        }

        // Fills the shared OrderReq with this item, region, entrance and local buy time before the
        // purchase starts.
        ClientBase.OrderReq.item_id = ItemId;
        UserModel.Instance.CountryRefresh();
        ClientBase.OrderReq.region = UserModel.Instance.Country;
        ClientBase.OrderReq.entrance = "FortuneBooster";
        ClientBase.OrderReq.buy_time= DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        // Buy type 4:popup store 5:fullcourt promotion
        if (PromoteController.Instance.IsItemInFullCourtPromotion(ItemId))
        {
            ClientBase.OrderReq.type = 5;
        }
        else
        {
            ClientBase.OrderReq.type = 4;
        }

        IAPManager.Instance.Purchase(ItemId.ToString(), string.Empty);
        // The loading panel stays up until the server result or a purchase failure removes it.
        showLoading();

        if (ClientBase.Svr_StoreBuySucessEventData_N == null)
        {
            ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
        }

        // The shared buy-success event data is created on demand and marked as a new purchase, not
        // a restore.
        ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;

        AudioManager.PlayOnShoot("btn");

    }

    public void WheelRotateComplete()
    {
        // Stops only when both the server result and the chip update have arrived. Otherwise the
        // wheel turns two more times (720° in 720/540 ≈ 1.33 s, linear) and this method runs
        // again.
        if (this.UpdateFortuneBoosterResultResp_N != null && IsCollectChips)
        {
            int ResultIndex = 0;
            int ResultMul = this.UpdateFortuneBoosterResultResp_N.mul;
            // Collects every slot showing the server multiplier and picks one at random, so mul
            // must appear in multipleList. For example, mul 8 matches indices 6 and 12.
            List<int> displayIndexList = new List<int>();
            for (int i = 0; i < multipleList.Length; i++)
            {
                if (multipleList[i] == ResultMul)
                {
                    displayIndexList.Add(i);
                }
            }
            int randomIndex = UnityEngine.Random.Range(0, displayIndexList.Count);
            ResultIndex = displayIndexList[randomIndex];

            // Slot 6 gives 108°, so the wheel heads to −720 + 108 = −612°, taking (720 − 108)/105
            // ≈ 5.8 s with a sharp ease-out.
            float EndEulerAngle = ResultIndex * 18;

            RotateWheel.transform.DOKill();
            RotateWheel.transform.DORotate(new Vector3(0, 0, -720 + EndEulerAngle), (720 -
                EndEulerAngle) / StopSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.OutExpo).OnComplete(() =>
            {
                RotateWheel.transform.DOKill();
                RotateWheel.transform.DORotate(new Vector3(0, 0, 0), 0 / RecoverSpinSpeed, RotateMode.LocalAxisAdd).SetEase(Ease.InExpo).OnComplete(() =>
                {
                    // Spin is over: CollectBonusUpdate stops changing the label, the effects
                    // switch to the win state and the count-up sequence starts.
                    IsSpinning = false;
                    StopEffect.gameObject.SetActive(true);
                    ScoreEffect.gameObject.SetActive(false);
                    ScoreEffectWin.gameObject.SetActive(true);
                    StartCoroutine(CollectEffectStart());
                    AudioManager.PlayOnShoot(SpinEndAu);
                });
            });
        }
        else
        {
            RotateWheel.transform.DOKill();
            RotateWheel.transform.DORotate(new Vector3(0, 0, -720), 720 / WaitResultSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(WheelRotateComplete);
        }
    }

    public IEventData OnChipsCollect(IEventData EventData)
    {
        IsCollectChips = true;
        // Keeps the chip update to forward later in CollectEffectStart; the cast assumes the event
        // carries Svr_ChipsUpdateEventData.
        ChipsUpdateEventData = (Svr_ChipsUpdateEventData)EventData;
        return null;
    }

    public IEnumerator CollectEffectStart()
    {
        // Timed reveal in realtime: hides the multiplier, slides the total to the centre, counts
        // it up and then closes.
        yield return new WaitForSecondsRealtime(2f);
        StopEffect.gameObject.SetActive(false);
        AudioManager.PlayOnShoot(WinAu);
        yield return new WaitForSecondsRealtime(0.2f);
        MultipleText.gameObject.SetActive(false);
        yield return new WaitForSecondsRealtime(0.3f);
        TotalWinNumberStep.gameObject.transform.DOKill();
        TotalWinNumberStep.gameObject.transform.DOLocalMoveX(0f, 0.5f);
        yield return new WaitForSecondsRealtime(0.5f);
        // Target is win_sum × mul, and Speed equals the gain win_sum × (mul − 1). For example,
        // win_sum 1000 and mul 3 give target 3000 and speed 2000.
        TotalWinNumberStep.TarNumber = (UpdateFortuneBoosterSpinResp_N.win_sum * UpdateFortuneBoosterResultResp_N.mul);
        TotalWinNumberStep.Speed = (UpdateFortuneBoosterSpinResp_N.win_sum * (UpdateFortuneBoosterResultResp_N.mul - 1)) / 1d;
        // The stored chip update is re-dispatched as Svr_ChipsUpdate only here, as the count-up
        // begins.
        if (ChipsUpdateEventData != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", ChipsUpdateEventData);
        }
        yield return new WaitForSecondsRealtime(1.5f);
        OnCloseView(false);
        yield break;
    }

    public void OnCloseButtonClicked()
    {
        // Resets the daily ad count when the stored show date is not today.
        if (DateTime.Now.ToString("yyyy-MM-dd") != UserModel.Instance.AddWinningAdShowDate)
        {
            RewardAdManager.Instance.AddWinningAdCount = 0;
            Debug.LogWarning("############# RewardAdManager.Instance.AddWinningCountMax = 0;");
        }
        else
        {
            Debug.LogWarning("############# DateTime.Now == UserModel.Instance.AddWinningAdShowDate");
        }
        Debug.LogWarning("############# RewardAdManager.Instance.AddWinningAdCount = " + RewardAdManager.Instance.AddWinningAdCount);
        Debug.LogWarning("############# RewardAdManager.Instance.AddWinningCountMax = " + RewardAdManager.Instance.AddWinningCountMax);
        Debug.LogWarning("############# RewardAdManager.Instance.FortuneBoostAddWinCountdownTime = " + RewardAdManager.Instance.FortuneBoostAddWinCountdownTime);

        // An ad is offered only while today's count is under the max and the cooldown has run out.
        // Among the win bands, only 1500–19999 and 20000–29999 offer it, each with its own
        // percent.
        if (RewardAdManager.Instance.AddWinningAdCount < RewardAdManager.Instance.AddWinningCountMax && RewardAdManager.Instance.FortuneBoostAddWinCountdownTime <= TimeSpan.Zero)
        {
            Debug.LogWarning("############# ClientGameSlot.UpdateFortuneBoosterSpinResp_N.win_sum = " + ClientBase.UpdateFortuneBoosterSpinResp_N.win_sum);
            if (ClientBase.UpdateFortuneBoosterSpinResp_N.win_sum < 750)
            {

            }
            else if (ClientBase.UpdateFortuneBoosterSpinResp_N.win_sum < 1500)
            {
                
            }
            else if (ClientBase.UpdateFortuneBoosterSpinResp_N.win_sum < 20000)
            {
                Debug.LogWarning("############# RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning) ? " + RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning));
                if (RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning))
                {
                    this.IsShowRewardAdView = true;
                    // The bonus is the band's percent of win_sum; for example, 10000 at 20 percent
                    // gives 2000.
                    RewardAdManager.Instance.AddWinningNumber = ClientBase.UpdateFortuneBoosterSpinResp_N.win_sum * RewardAdManager.Instance.AddWinning_Less20000_Percent / 100;
                    RewardAdController.Instance.RewardAdView.SetAddWinningPercent(RewardAdManager.Instance.AddWinning_Less20000_Percent);
                    RewardAdManager.Instance.isForuneBooster = true;
                    RewardAdManager.Instance.ShowRewardAdView(RewardAdManager.RewardAdPlace.rewarded_addwinning);
                }
            }
            else if (ClientBase.UpdateFortuneBoosterSpinResp_N.win_sum < 30000)
            {
                Debug.LogWarning("############# RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning) ? " + RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning));
                if (RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning))
                {
                    this.IsShowRewardAdView = true;
                    RewardAdManager.Instance.AddWinningNumber = ClientBase.UpdateFortuneBoosterSpinResp_N.win_sum * RewardAdManager.Instance.AddWinning_Less30000_Percent / 100;
                    RewardAdController.Instance.RewardAdView.SetAddWinningPercent(RewardAdManager.Instance.AddWinning_Less30000_Percent);
                    RewardAdManager.Instance.isForuneBooster = true;
                    RewardAdManager.Instance.ShowRewardAdView(RewardAdManager.RewardAdPlace.rewarded_addwinning);
                }
            }
            else
            {

            }
        }

        OnCloseView(this.IsShowRewardAdView);
    }

    /// <summary>
    /// The wheel turns back 180° and slides to x 900, ignoring time scale. The content then rises
    /// to y 1000, after which audio stops, music returns and the object is deactivated.
    /// </summary>
    private void OnCloseView(bool isShowRewardAdView)
    {
        LightEffect.gameObject.SetActive(false);
        ScoreEffect.gameObject.SetActive(false);
        ScoreEffectWin.gameObject.SetActive(false);
        RotateWheel.transform.DOKill();
        RotateWheel.transform.DOLocalRotate(new Vector3(0, 0, RotateWheel.transform.localEulerAngles.z - 180), 0.6f).SetEase(Ease.OutSine);        WheelPanelRect.DOKill();
        WheelPanelRect.DOLocalMoveX(900f, 0.6f, false).SetUpdate(true).SetEase(Ease.OutSine).OnComplete(() =>
        {
            ContentPanel.transform.DOKill();
            ContentPanel.transform.DOLocalMoveY(1000f, 0.5f, false).SetEase(Ease.InBack).OnComplete(() =>
            {
                StartAs.Stop();
                MusicManager.Instance.MusicVolumeUp();
                gameObject.SetActive(false);
                // When an ad was offered, the close callback is left to OnRewardAdClosed, so it
                // runs once, after the ad.
                if (!this.IsShowRewardAdView)
                {
                    OnCloseFortuneBoosterView();
                }
            });
        });
    }

    /// <summary>
    /// Finds the slot i whose angle lies just under the pointer by accepting z − i × 18 in [−9, 2).
    /// For example, z 37 matches i 2 (37 − 36 = 1) and shows x3; if no slot matches, the text stays
    /// unchanged.
    /// </summary>
    public void CollectBonusUpdate()
    {
        if (IsSpinning)
        {
            for (int i = 0; i < 20; i++)
            {
                CurWheelEulerAngle = RotateWheel.transform.localEulerAngles.z - i * 18;
                if (CurWheelEulerAngle >= -9 && CurWheelEulerAngle < 2)
                {
                    MultipleText.text = string.Format("<size=45>x</size>{0}",
                        multipleList[i]);
                    break;
                }
            }
        }
    }

    public IEventData OnBuySucess(IEventData EventData)
    {
        Dictionary<string, object> EventParameters = new Dictionary<string, object>
                    {
                        {"iap_id", IapId },
                        {"view", "fortunebooster" }
                    };
        FBEventManager.Instance.LogAppEvent
            (
            "buy_done",
            null,
            EventParameters);

        return null;
    }

    public IEventData OnPurchaseFailed(IEventData EventData)
    {
        // Lets the player retry: the spinner is hidden and the spin button re-enabled.
        removeLoading();
        SpinButtonArea.interactable = true;
        return null;
    }

    public void showLoading()
    {
        // The activeSelf check keeps repeat calls from starting a second spinner tween or text
        // coroutine.
        if (!LoadingPanel.gameObject.activeSelf)
        {
            LoadingPanel.gameObject.SetActive(true);
            LoadingIcon.transform.localEulerAngles = Vector3.zero;
            LoadingIcon.transform.DOKill();
            LoadingIcon.transform.DORotate(new Vector3(0, 0, -360), 2, RotateMode.LocalAxisAdd)
                .SetEase(Ease.Linear).SetLoops(-1);
            StartCoroutine(LoadingTextEffect());
        }
    }

    public IEnumerator LoadingTextEffect()
    {
        // Adds a dot each realtime second until the panel closes. Past 23 characters it resets to
        // the 20-character base text, so the dots cycle from none to three.
        while (LoadingPanel.gameObject.activeSelf)
        {
            LoadingText.text += ".";
            if (LoadingText.text.Length > 23)
            {
                LoadingText.text = "Waiting For Purchase";
            }
            yield return new WaitForSecondsRealtime(1f);
        }
        yield break;
    }

    public void removeLoading()
    {
        if (LoadingPanel.gameObject.activeSelf)
        {
            LoadingPanel.gameObject.SetActive(false);
        }
    }

    public IEventData OnRewardAdClosed(IEventData EventData)
    {
        // Runs for both ad close events; clearing the flag first means only the first event after
        // this view's ad fires the close callback.
        if (!this.IsShowRewardAdView)
        {
            return null;
        }
        this.IsShowRewardAdView = false;
        OnCloseFortuneBoosterView();
        return null;
    }

    public void Update()
    {
        CollectBonusUpdate();
    }
}

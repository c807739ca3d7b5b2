/*
 * Drives the home screen's bottom bar: the hourly and daily bonus countdowns, the settings prompt,
 * the inbox badge and the big-win broadcast ticker. Awake subscribes handlers to named Dispatcher
 * events, and OnDestroy removes the same set. The handlers ignore their event argument, read
 * shared static state on ClientBase and return null. Update refreshes both countdown labels every
 * frame until the time left reaches zero. At that point a complete flag stops further refreshes
 * until a server response or login event clears it. The hourly widget switches between a not-ready
 * panel with an "IN mm:ss" label and a ready panel with a looping pulse tween.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

using ProtoMessage;

public class BottomBarHome : MonoBehaviour
{

    public GameObject BonusHourlyBar;
    /// <summary>
    /// Set when the hourly countdown reaches zero, and while true BonusHourlyUpdate returns at
    /// once. It is cleared only by BonusHourlySet(true), which runs after a collect or dice-game
    /// server response.
    /// </summary>
    public bool IsBonusHourlyTimeComplete = false;

    public GameObject NotReadyBH;
    public Text HourlyCreditsTextNotReady;
    public Text HourlyCreditsTextReady;
    public Text TimeTexBH;

    public GameObject ReadyBH;
    public GameObject ReadyBHEffectPanel;
    public GameObject CoinReadyEffect;
    public GameObject SettingsPromptIcon;

    /// <summary>
    /// Pulse sequence started by BonusHourlySet, while s below is started by
    /// BonusHourlyTimeComplete; both animate ReadyBHEffectPanel.
    /// </summary>
    private Sequence s1;
    private Sequence s;
    /// <summary>
    /// Reused builders: the per-frame countdown text is rebuilt by resetting Length to 0 rather
    /// than allocating a new builder each frame.
    /// </summary>
    private StringBuilder HourlyBonusTimeString = new StringBuilder();
    private StringBuilder DailyBonusTimeString = new StringBuilder();

    public PopRegisterNotificationView PopRegisterNotificationView_N;

    public CoinCollectEffect CoinCollectEffect_HourlyBonus;

    public EmailBonusView EmailBonusView_N;

    public Button BtnBuy;

    public GameObject BtnDailyBonus;
    public Button BtnDailyBonusReady;
    public GameObject DailyReadyEffectPanel;
    public Text DailyBonusLeftTime;
    /// <summary>
    /// True once the daily time left is zero. It stops DailyBonusUpdate and gates OnBonusDaily, and
    /// is reset by OnSvr_BonusDailyCollect or by login completion when time remains.
    /// </summary>
    public bool IsDailyBonusTimeComplete = false;

    public BonusDaily BonusDaily_N;

    public SettingsView settingsView;

    [Header("Inbox")]
    [SerializeField]
    private InboxView inboxViewN;
    [SerializeField]
    private Transform promptIconTransform;
    [SerializeField]
    private Text promptText;

    public BroadcastPanel BroadcastPanel_N;

    public void Awake()
    {
        Intial();
    }

    public void Start()
    {
    }

    public void Intial()
    {
        // Every registration here has a matching Unregister in OnDestroy with the same event name
        // and method, so a handler added here needs its pair added there too.
        Dispatcher.Register("Svr_BonusHourlyCollect", new Dispatcher.DispatchEventHandler(OnSvr_BonusHourlyCollect));
        Dispatcher.Register("Svr_BonusHourlyDiceGame", new Dispatcher.DispatchEventHandler(OnSvr_BonusHourlyDiceGameCollect));
        Dispatcher.Register("Svr_BonusDaily", new Dispatcher.DispatchEventHandler(OnSvr_BonusDaily));
        Dispatcher.Register("Svr_BonusDailyCollect", new Dispatcher.DispatchEventHandler(OnSvr_BonusDailyCollect));
        Dispatcher.Register("Svr_BroadcastMessage", new Dispatcher.DispatchEventHandler(OnBroadcastMessage));
        Dispatcher.Register("LoginLoadingComplete", new Dispatcher.DispatchEventHandler(OnConnectionLoginLoadingComplete));
        Dispatcher.Register("Svr_PlayLotteryResultResp", new Dispatcher.DispatchEventHandler(RefreshLotteryTicketCount));
        Dispatcher.Register("Svr_JoinLotteryResp", new Dispatcher.DispatchEventHandler(RefreshLotteryTicketCount));
        Dispatcher.Register("UpdateInboxNumResp", new Dispatcher.DispatchEventHandler(UpdateInboxNumber));

        // Raised once on wake, and raised again after each hourly collect in
        // OnBonusHourlyCollectEffect.
        Dispatcher.Dispatch("Svr_BonusVideoEnable");

        // The prompt icon shows only when no Facebook user id is stored and IsShowSettings is
        // false; OnShowSettingsView hides it again.
        if (string.IsNullOrEmpty(UserModel.Instance.FacebookUserId) && !UserModel.Instance.IsShowSettings)
        {
            SettingsPromptIcon.SetActive(true);
        }
        else
        {
            SettingsPromptIcon.SetActive(false);
        }

        // Invoked directly with a null argument, since the handler does not read its event data.
        RefreshLotteryTicketCount(null);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_BonusHourlyCollect", new Dispatcher.DispatchEventHandler(OnSvr_BonusHourlyCollect));
        Dispatcher.Unregister("Svr_BonusHourlyDiceGame", new Dispatcher.DispatchEventHandler(OnSvr_BonusHourlyDiceGameCollect));
        Dispatcher.Unregister("Svr_BonusDaily", new Dispatcher.DispatchEventHandler(OnSvr_BonusDaily));
        Dispatcher.Unregister("Svr_BonusDailyCollect", new Dispatcher.DispatchEventHandler(OnSvr_BonusDailyCollect));
        Dispatcher.Unregister("Svr_BroadcastMessage", new Dispatcher.DispatchEventHandler(OnBroadcastMessage));
        Dispatcher.Unregister("LoginLoadingComplete", new Dispatcher.DispatchEventHandler(OnConnectionLoginLoadingComplete));
        Dispatcher.Unregister("Svr_PlayLotteryResultResp", new Dispatcher.DispatchEventHandler(RefreshLotteryTicketCount));
        Dispatcher.Unregister("Svr_JoinLotteryResp", new Dispatcher.DispatchEventHandler(RefreshLotteryTicketCount));
        Dispatcher.Unregister("UpdateInboxNumResp", new Dispatcher.DispatchEventHandler(UpdateInboxNumber));
        BonusDaily_N = null;
    }

    public void onInbox()
    {

    }

    /// <summary>
    /// Redraws the hourly widget from ClientBase.BonusHourlyEventData_N and changes nothing when
    /// that data is null. Positive time left shows the not-ready panel with a countdown and stops
    /// the pulse, while zero or negative time left shows the ready panel. Passing IsData true also
    /// clears IsBonusHourlyTimeComplete, so Update resumes ticking.
    /// </summary>
    public void BonusHourlySet(bool IsData)
    {
        if (ClientBase.BonusHourlyEventData_N == null)
        {
            return;
        }
        HourlyCreditsTextNotReady.text = UIExtension.NormalNumberString(ClientBase.BonusHourlyEventData_N.AmountSet, 7);
        HourlyCreditsTextReady.text = UIExtension.NormalNumberString(ClientBase.BonusHourlyEventData_N.AmountSet, 7);
        CoinReadyEffect.gameObject.SetActive(true);

        if (ClientBase.BonusHourlyEventData_N.TimeLeft > TimeSpan.FromMilliseconds(0))
        {
            NotReadyBH.gameObject.SetActive(true);

            // Setting Length to 0 empties the builder but keeps its buffer.
            HourlyBonusTimeString.Length = 0;

            // Only Minutes and Seconds are formatted, so any hours are dropped: a time left of
            // 1:05:09 reads "IN 05:09", and 0:02:07 reads "IN 02:07".
            HourlyBonusTimeString.AppendFormat("IN {0}:{1}",
                ClientBase.BonusHourlyEventData_N.TimeLeft.Minutes.ToString("D2"),
                ClientBase.BonusHourlyEventData_N.TimeLeft.Seconds.ToString("D2"));

            TimeTexBH.text = HourlyBonusTimeString.ToString();

            ReadyBH.gameObject.SetActive(false);
            // Stops any running pulse and restores scale 1, so the hidden ready effect is not left
            // mid-scale.
            ReadyBHEffectPanel.transform.DOKill();
            ReadyBHEffectPanel.transform.localScale = Vector3.one;
        }
        else
        {
            NotReadyBH.gameObject.SetActive(false);
            // The pulse starts only when the ready panel was inactive, so repeated calls while
            // already ready do not restart the animation.
            if (!ReadyBH.gameObject.activeSelf)
            {
                ReadyBH.gameObject.SetActive(true);

                ReadyBHEffectPanel.transform.DOKill();
                ReadyBHEffectPanel.transform.localScale = Vector3.one;
                if (this.s1 == null)
                {
                    this.s1 = DOTween.Sequence();
                }
                else
                {
                    this.s1.Kill();
                }
                // One cycle scales to 1.2 over 0.15 s with 4 yoyo loops (up, down, up, down: 0.6
                // s). It then waits 4 s and settles to 1 over 0.1 s, about 4.7 s in all, and
                // SetLoops(-1) repeats the cycle indefinitely.
                s1.Append(ReadyBHEffectPanel.transform.DOScale(1.2f, 0.15f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.Flash));
                s1.Append(ReadyBHEffectPanel.transform.DOScale(1f, 0.1f).SetDelay(4f));
                s1.SetLoops(-1);
            }
        }

        if (IsData)
        {
            IsBonusHourlyTimeComplete = false;
        }

    }


    /// <summary>
    /// Runs every frame from Update and rewrites the countdown label until time left reaches zero.
    /// It then sets the complete flag and starts BonusHourlyTimeComplete; the flag makes that
    /// coroutine start only once per countdown.
    /// </summary>
    public void BonusHourlyUpdate()
    {
        if (IsBonusHourlyTimeComplete)
        {
            return;
        }

        if (ClientBase.BonusHourlyEventData_N == null)
        {
            return;
        }

        if (!IsBonusHourlyTimeComplete)
        {
            HourlyBonusTimeString.Length = 0;

            HourlyBonusTimeString.AppendFormat("IN {0}:{1}",
                ClientBase.BonusHourlyEventData_N.TimeLeft.Minutes.ToString("D2"),
                ClientBase.BonusHourlyEventData_N.TimeLeft.Seconds.ToString("D2"));

            TimeTexBH.text = HourlyBonusTimeString.ToString();
        }

        // The zero check follows the label write, so the label is updated on the frame the
        // countdown ends.
        if (ClientBase.BonusHourlyEventData_N.TimeLeft <= TimeSpan.FromMilliseconds(0))
        {
            IsBonusHourlyTimeComplete = true;
            StartCoroutine(BonusHourlyTimeComplete());
        }
    }

    /// <summary>
    /// Waits 0.1 s of real time, then swaps to the ready panel with its own pulse sequence s. After
    /// one more second it calls BonusHourlySet(false), which redraws the amount without clearing
    /// the complete flag. Realtime waits are not affected by Time.timeScale.
    /// </summary>
    public IEnumerator BonusHourlyTimeComplete()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        NotReadyBH.gameObject.SetActive(false);
        if (!ReadyBH.gameObject.activeSelf)
        {
            ReadyBH.gameObject.SetActive(true);

            ReadyBHEffectPanel.transform.DOKill();
            ReadyBHEffectPanel.transform.localScale = Vector3.one;
            if (this.s == null)
            {
                this.s = DOTween.Sequence();
            }
            else
            {
                this.s.Kill();
            }
            s.Append(ReadyBHEffectPanel.transform.DOScale(1.2f, 0.15f).SetLoops(4, LoopType.Yoyo).SetEase(Ease.Flash));
            s.Append(ReadyBHEffectPanel.transform.DOScale(1f, 0.1f).SetDelay(4f));
            s.SetLoops(-1);
        }
        yield return new WaitForSecondsRealtime(1f);
        BonusHourlySet(false);

    }

    /// <summary>
    /// Requests the hourly bonus through ClientGameSlot and clears the new-user hourly guide flag.
    /// The widget itself is redrawn only when OnSvr_BonusHourlyCollect handles the response.
    /// </summary>
    public void OnBonusHourlyCollect()
    {
        ClientGameSlot.Instance.Bonus_Hourly();
        AudioManager.PlayOnShoot("btn");

        UserModel.Instance.NeedNewUserGuideHourlyBonus = false;
    }

    private void PopRegisterNotification()
    {
        PopRegisterNotificationView_N.onShowView();
    }

    public IEventData OnSvr_BonusHourlyCollect(IEventData EventData)
    {

        StartCoroutine(OnBonusHourlyCollectEffect());

        return null;
    }


    /// <summary>
    /// Waits one frame, then redraws with IsData true to restart the countdown and flies 13 coins.
    /// Two seconds later it shows either the email bonus view or an hourly interstitial ad, never
    /// both in one pass.
    /// </summary>
    public IEnumerator OnBonusHourlyCollectEffect()
    {
        // A non-instruction yield value such as 1 makes a Unity coroutine resume on the next
        // frame.
        yield return 1;

        BonusHourlySet(true);

       
        CoinCollectEffect_HourlyBonus.CoinCount = 13;

        // Hands the chips update carried by the hourly collect response to the coin effect.
        CoinCollectEffect_HourlyBonus.ChipsUpdateEventData = ClientBase.Svr_BonusHourlyEventData_N.Svr_ChipsUpdateEventData_N;

        CoinCollectEffect_HourlyBonus.RunEffect(new Vector3(0, 66), new Vector3(0, -386), new Vector3(0,52));

        Dispatcher.Dispatch("Svr_BonusVideoEnable");

        yield return new WaitForSecondsRealtime(2);

        // The email prompt applies only when the account has no email. The counter rises on every
        // such collect, and the view shows when the counter is at least 2, fewer than 3 showings
        // have happened, and the stored date differs from today's yyyy-MM-dd, so at most once per
        // local day. For example, the second collect of a day with a show count of 0 shows it and
        // raises the count to 1, while a later collect that day finds a matching date and skips
        // it.
        bool IsShowEmail = false;
        //收取hourly bonus
        if (string.IsNullOrEmpty(ClientBase.JoinZoneResp_N.email))
        {
            UserModel.Instance.HourlyBonusCollectCount++;
            if (UserModel.Instance.HourlyBonusCollectCount >= 2 && UserModel.Instance.EmailBonusShowAllCount < 3)
            {
                if (DateTime.Now.ToString("yyyy-MM-dd") != UserModel.Instance.EmailBonusShowDate)
                {
                    UserModel.Instance.EmailBonusShowDate = DateTime.Now.ToString("yyyy-MM-dd");
                    EmailBonusView_N.ViewEffect();
                    UserModel.Instance.EmailBonusShowAllCount++;
                    IsShowEmail = true;
                }
            }
        }

        // The interstitial is attempted only when the email view was not shown in this pass and
        // RewardAdManager allows that placement.
        if (!IsShowEmail && RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.intersititial_hourly))
        {
            RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.intersititial_hourly);
        }

        
    }

    public void OnBonusHourlyDiceGame()
    {
       
        StartCoroutine(OnBonusHourlyDiceGameStart());
        AudioManager.PlayOnShoot("btn");
    }


    public IEnumerator OnBonusHourlyDiceGameStart()
    {
        yield return 1;
    }

    public IEventData OnSvr_BonusHourlyDiceGameCollect(IEventData EventData)
    {
        StartCoroutine(OnBonusHourlyDiceGameProcess());

        return null;
    }

    /// <summary>
    /// Handles the dice-game response: after 0.1 s it applies the same reset as a collect, but with
    /// no coin effect, ad or email prompt.
    /// </summary>
    public IEnumerator OnBonusHourlyDiceGameProcess()
    {
        yield return new WaitForSecondsRealtime(0.1f);

        BonusHourlySet(true);
        
    }

    public void OnBuyBtn()
    {
        // The static store entry fields are set before NavigateTo, so the store screen can read
        // the view type and the lobby_bottom entrance when it opens.
        StoreControllers.ViewType = "Store";
        StoreControllers.Entrance = DataAnalysisManager.POSITION_TYPE.lobby_bottom;
        MainController.Instance.NavigateTo("Store");
    }


    #region BonusDaily

    /// <summary>
    /// Taps before the daily countdown completes do nothing.
    /// </summary>
    public void OnBonusDaily()
    {
        if (IsDailyBonusTimeComplete)
        {
            BonusDaily_N.Show();
        }
    }

    /// <summary>
    /// Fresh daily bonus data shows the waiting button and hides the ready button, killing its
    /// effect tweens and resetting scale. It leaves IsDailyBonusTimeComplete unchanged.
    /// </summary>
    public IEventData OnSvr_BonusDaily(IEventData EventData)
    {
        BtnDailyBonus.gameObject.SetActive(true);

        BtnDailyBonusReady.gameObject.SetActive(false);
        DailyReadyEffectPanel.transform.DOKill();
        DailyReadyEffectPanel.transform.localScale = Vector3.one;

        return null;
    }

    public IEventData OnSvr_BonusDailyCollect(IEventData EventData)
    {
        // Lets DailyBonusUpdate draw the countdown again; the buttons are swapped back only by
        // OnSvr_BonusDaily or login completion.
        IsDailyBonusTimeComplete = false;
        return null;
    }

    /// <summary>
    /// Per-frame daily countdown as hh:mm:ss, for example 5 h 3 m 9 s reads "05:03:09". It uses
    /// Hours rather than TotalHours, so whole days are dropped: 1 day 2 h reads "02:00:00". On
    /// reaching zero it sets the flag and shows the ready button once, until the flag is cleared.
    /// </summary>
    public void DailyBonusUpdate()
    {
        if (IsDailyBonusTimeComplete)
        {
            return;
        }

        if (ClientBase.DailyBonusEventData_N == null)
        {
            return;
        }

        if (!IsDailyBonusTimeComplete)
        {
            DailyBonusTimeString.Length = 0;
            DailyBonusTimeString.AppendFormat("{0}:{1}:{2}",
                ClientBase.DailyBonusEventData_N.TimeLeft.Hours.ToString("D2"),
               ClientBase.DailyBonusEventData_N.TimeLeft.Minutes.ToString("D2"),
               ClientBase.DailyBonusEventData_N.TimeLeft.Seconds.ToString("D2"));
            DailyBonusLeftTime.text = DailyBonusTimeString.ToString();
        }

        if (ClientBase.DailyBonusEventData_N.TimeLeft <= TimeSpan.FromMilliseconds(0))
        {
            IsDailyBonusTimeComplete = true;
            BtnDailyBonus.gameObject.SetActive(false);
            BtnDailyBonusReady.gameObject.SetActive(true);
        }
    }
    #endregion

    public void OnShowSettingsView()
    {
        // Hidden for the rest of this bar's life; Intial decides the icon again on the next wake.
        SettingsPromptIcon.SetActive(false);

        settingsView.onShowSettingsView();
    }

    /// <summary>
    /// 消息广播
    /// </summary>
    /// <param name="eventData"></param>
    /// <returns></returns>
    public IEventData OnBroadcastMessage(IEventData eventData)
    {
        // Takes the latest big-win message from ClientBase rather than the event argument and
        // queues it on the ticker panel.
        if (ClientBase.BigWinBroadcastResp_N != null)
        {
            BroadcastPanel_N.AddOneMessage(ClientBase.BigWinBroadcastResp_N);
        }
        return null;
    }

    /// <summary>
    /// Handle user's click on Inbox button or icon
    /// </summary>
    public void OnInboxButtonClicked()
    {
        // Shows the inbox and then asks ClientGameSlot to claim it; the badge is refreshed when
        // "UpdateInboxNumResp" reaches UpdateInboxNumber.
        inboxViewN.OnShowView();
        ClientGameSlot.Instance.ClaimInbox();
    }

    /// <summary>
    /// Update info of inbox button.
    /// </summary>
    /// <param name="EventData"></param>
    /// <returns></returns>
    public IEventData UpdateInboxNumber(IEventData EventData)
    {        
        // The badge count is ShowInboxInfoNumber minus one when the inbox holds an ad item and the
        // rewarded inbox video cannot be shown now. For example, 3 with such an item displays 2,
        // and a count at or above InboxNumberMax displays InboxNumberMax. A count of zero or less,
        // or no inbox info, hides both the icon and the text.
        if (ClientBase.ClaimInboxInfo != null)
        {
            int number = ClientBase.ClaimInboxInfo.ShowInboxInfoNumber;
            Debug.LogWarning("### ClientBase.ClaimInboxInfo.ShowInboxInfoNumber " + ClientBase.ClaimInboxInfo.ShowInboxInfoNumber);
            Debug.LogWarning("### ClientBase.ClaimInboxInfo.IsContainAd && !RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_inbox)" + (ClientBase.ClaimInboxInfo.IsContainAd && !RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_inbox)));
            if (ClientBase.ClaimInboxInfo.IsContainAd && !RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_inbox))
            {
                number--;
            }
            Debug.LogWarning("### number " + number);
            if (number > 0)
            {
                if (number >= InboxView.InboxNumberMax)
                {
                    promptText.text = InboxView.InboxNumberMax.ToString();
                }
                else
                {
                    promptText.text = number.ToString();
                }
                promptIconTransform.gameObject.SetActive(true);
                promptText.gameObject.SetActive(true);
            }
            else
            {
                promptIconTransform.gameObject.SetActive(false);
                promptText.gameObject.SetActive(false);
            }
        }
        else
        {
            promptIconTransform.gameObject.SetActive(false);
            promptText.gameObject.SetActive(false);
        }

        return null;
    }

    /// <summary>
    /// Sets the daily widget from time left once login loading finishes. Unlike DailyBonusUpdate it
    /// also clears the flag and shows the waiting button when time remains.
    /// </summary>
    public IEventData OnConnectionLoginLoadingComplete(IEventData EventData)
    {
        if (ClientBase.DailyBonusEventData_N.TimeLeft <= TimeSpan.FromMilliseconds(0))
        {
            IsDailyBonusTimeComplete = true;
            BtnDailyBonus.gameObject.SetActive(false);
            BtnDailyBonusReady.gameObject.SetActive(true);
        }
        else
        {
            IsDailyBonusTimeComplete = false;
            BtnDailyBonus.gameObject.SetActive(true);
            BtnDailyBonusReady.gameObject.SetActive(false);
        }

        return null;
    }


    #region lottery ticket info

    /// <summary>
    /// refresh lottery ticket
    /// </summary>
    /// <param name="EventData"></param>
    /// <returns></returns>
    public IEventData RefreshLotteryTicketCount(IEventData EventData)
    {
        return null;
    }

    #endregion

    /// <summary>
    /// Both countdowns tick every frame; each returns early while its complete flag is set or its
    /// data is null.
    /// </summary>
    public void Update()
    {
        BonusHourlyUpdate();
        DailyBonusUpdate();
    }

}

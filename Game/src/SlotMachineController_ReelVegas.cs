/*
 * Runs a slot machine whose reels 0 to 4 come from the server's flat symbol list and whose reel 5
 * shows jackpot symbols, on top of the base SlotMachineController hooks. Each spin result appends
 * one EFeatureMode to featureModesList. The current and previous entries then choose reel stop
 * delays, tension effects, stop sounds and the message box text, and the whole round's list
 * decides how the feature ends. Reels named in the server's sticky_list are flagged in
 * isReelStick, stay still during SpinUpdate and SpinStop, and have their result lists rebuilt in
 * AfterSpinStop. A jackpot result locks the won value and shows a coin effect and a win view after
 * delays. FreeSpinDelay and AutoSpinDelay stay at 10000 until the "JackpotWinEffectEnd" event
 * reaches OnCloseJackpotWinView, which puts them back to zero. Bet changes start coroutines that
 * animate the odd and arrow sprites and rescale the shown jackpot values by the bet group's
 * multiplier.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineController_ReelVegas : SlotMachineController
{
    [Header("SlotMachineController_ReelVegas")]
    [SerializeField]
    private Transform messageBoxTransform;
    [SerializeField]
    private ParticleSystem messageFireParticleSystem;
    [SerializeField]
    private Text messageBoxText;

    /// <summary>
    /// Holds one entry per spin result in the current feature round. It stays null until
    /// SlotMachineIntial calls ResetFeatrueList, so SlotMachineIntial must run before
    /// OnSvr_SpinResult appends to it.
    /// </summary>
    private List<EFeatureMode> featureModesList;

    /// <summary>
    /// OnSvr_SpinResult and the rejoin path in SlotMachineIntial choose a mode from the server
    /// data. ReSpin means a sticky result with no further free spins, BothSpin means a sticky
    /// result with free spins beyond that respin, and FreeSpin means free spins with nothing
    /// sticky. Idle is never stored; the getters return it when the list is too short.
    /// </summary>
    public enum EFeatureMode
    {
        Idle = -1,
        Normal = 0,
        ReSpin = 1,
        FreeSpin = 2,
        BothSpin = 3,
    }

    /// <summary>
    /// Returns the mode of the spin before the current one, or Idle when fewer than two modes have
    /// been recorded. Stop-delay and sound decisions depend on whether the previous spin was a
    /// respin.
    /// </summary>
    private EFeatureMode GetLastEFeature()
    {
        if (featureModesList != null && featureModesList.Count > 1)
        {
            return featureModesList[featureModesList.Count - 2];
        }
        return EFeatureMode.Idle;
    }

    /// <summary>
    /// Returns the mode of the most recent spin result, or Idle when the list is null or empty.
    /// Most feature checks in this class, such as the respin audio, the free-spin message and the
    /// start tip, read this value.
    /// </summary>
    private EFeatureMode GetCurEFeature()
    {
        if (featureModesList != null && featureModesList.Count > 0)
        {
            return featureModesList[featureModesList.Count - 1];
        }
        return EFeatureMode.Idle;
    }

    /// <summary>
    /// One mode is appended for each spin result. The list is cleared only when it is reset or a
    /// free-spin round ends, so Contains checks cover the whole feature round.
    /// </summary>
    private void AddFeatrueList(EFeatureMode mode)
    {
        featureModesList.Add(mode);
    }

    /// <summary>
    /// A new list replaces the old one instead of clearing it. It is called from SlotMachineIntial
    /// and from OnFreeSpinEndEndTip, so each feature round starts empty, and GetLastEFeature
    /// returns Idle until two results have been recorded again.
    /// </summary>
    private void ResetFeatrueList()
    {
        featureModesList = new List<EFeatureMode>();
    }

    [Header("WickedJackpot")]
    [SerializeField]
    List<NumberStepReelVegasJackpot> NumberStepReelVegasJackpotValueTextList = null;

    [SerializeField]
    List<NumberStepJackpot> NumberStepJackpotValueTextList = null;

    /// <summary>
    /// Base values are listed per jackpot level from lowest to highest, for level 1 through 6. The
    /// values step up tenfold across the three bet groups, following betMultiDictionary.
    /// </summary>
    Dictionary<int, List<long>> betJackpotBasicValueDictionary = new Dictionary<int, List<long>>()
    {
        { 200, new List<long>(){ 4000, 10000, 40000, 100000, 160000, 300000 } },
        { 500, new List<long>(){ 4000, 10000, 40000, 100000, 160000, 300000 } },
        { 1000, new List<long>(){ 4000, 10000, 40000, 100000, 160000, 300000 } },
        { 5000, new List<long>(){ 40000, 100000, 400000, 1000000, 1600000, 3000000 } },
        { 10000, new List<long>(){ 40000, 100000, 400000, 1000000, 1600000, 3000000 } },
        { 50000, new List<long>(){ 40000, 100000, 400000, 1000000, 1600000, 3000000 } },
        { 100000, new List<long>(){ 400000, 1000000, 4000000, 10000000, 16000000, 30000000 } },
        { 500000, new List<long>(){ 400000, 1000000, 4000000, 10000000, 16000000, 30000000 } },
        { 1000000, new List<long>(){ 400000, 1000000, 4000000, 10000000, 16000000, 30000000 } },
    };
    /// <summary>
    /// Multiplier applied to the shown jackpot values. Bets in the same group share one multiplier:
    /// 1, 10 or 100.
    /// </summary>
    Dictionary<int, int> betMultiDictionary = new Dictionary<int, int>()
    {
        { 200, 1 },
        { 500, 1 },
        { 1000, 1 },
        { 5000, 10 },
        { 10000, 10 },
        { 50000, 10 },
        { 100000, 100 },
        { 500000, 100 },
        { 1000000, 100 },
    };
    /// <summary>
    /// Odd tier from 0 to 2 within each bet group. It indexes the odd and arrow sprite lists.
    /// </summary>
    Dictionary<int, int> betJackpotOddDictionary = new Dictionary<int, int>()
    {
        { 200, 0 },
        { 500, 1 },
        { 1000, 2 },
        { 5000, 0 },
        { 10000, 1 },
        { 50000, 2 },
        { 100000, 0 },
        { 500000, 1 },
        { 1000000, 2 },
    };

    /// <summary>
    /// SetSymbolDataFromSpinResult writes this value for each result and Spin reads it, but only
    /// for reel 5. It adds a vertical shift to the bonus reel's landing position.
    /// </summary>
    float jackPotReelStopOffset;
    public override void Awake()
    {
        base.Awake();
        // Both handlers are removed again in OnDestroy. This class also dispatches
        // "SpinFreeMessageEffect" itself, from SlotMachineIntial, OnFreeSpinStart and
        // OnCloseJackpotWinView, so the message box opens through the dispatcher.
        Dispatcher.Register("SpinFreeMessageEffect", OnSpinFreeShowMessageBox);
        Dispatcher.Register("JackpotWinEffectEnd", OnCloseJackpotWinView);
    }
    public override void Start()
    {
        base.Start();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        Dispatcher.Unregister("SpinFreeMessageEffect", OnSpinFreeShowMessageBox);
        Dispatcher.Unregister("JackpotWinEffectEnd", OnCloseJackpotWinView);
    }
    public override void Intial()
    {
        base.Intial();
    }
    public override IEnumerator IntialSlot()
    {
        yield return StartCoroutine(base.IntialSlot());
    }
    /// <summary>
    /// The feature list, sticky flags, message box, bottom odd badge and fire wall are prepared
    /// before base.SlotMachineIntial runs. InitIsReelStick sizes its list from CurSlotData, so that
    /// data must already be loaded when this method is called.
    /// </summary>
    public override void SlotMachineIntial()
    {
        ResetFeatrueList();
        InitIsReelStick();
        ResetMessageBox();
        InitBottomJackpotOdd();
        InitFireWallEffect();
        // A height-to-width ratio below 1.7 means a wider screen. There the jackpot win tip is
        // scaled by the inverse of SlotScaleValue, so a value of 0.8 gives a scale of 1.25.
        if (Screen.height / (float)Screen.width < 1.7f && tipReelVegasJackpotWin != null)
        {
            float slotScaleValue = 1f / ConfigSceneModel.SlotScaleValue;
            tipReelVegasJackpotWin.transform.localScale = new Vector3(slotScaleValue, slotScaleValue, slotScaleValue);
        }
        base.SlotMachineIntial();
        // The bet must be one of the nine keys in betJackpotOddDictionary, or this lookup throws.
        // The index picks matching sprites from both lists, so each list needs at least three
        // entries.
        int index = betJackpotOddDictionary[BetEventDataN.Bet];
        jackpotArrowImage.sprite = jackpotArrowSpriteList[index];
        jackpotOddImage.sprite = jackpotOddSpriteList[index];
        if (ClientBase.JoinRoomResp_N != null)
        {
            // On rejoin, the sticky reels from the join response are flagged first, so the next
            // spin keeps them still. The list is then rebuilt with a single entry, and
            // GetCurEFeature reports the pending feature for the first spin after rejoining.
            SetIsReelStick(ClientBase.JoinRoomResp_N.sticky_list);
            featureModesList = new List<EFeatureMode>();
            ReelVegasSpinMessageEventData messageData = new ReelVegasSpinMessageEventData();
            // On rejoin, any sticky reel means exactly one respin is pending. The remaining
            // free-spin count also includes that respin, so it is subtracted back out.
            if (ClientBase.JoinRoomResp_N.sticky_list == null || ClientBase.JoinRoomResp_N.sticky_list.Count <= 0)
            { messageData.ReSpinCount = 0; }
            else
            { messageData.ReSpinCount = 1; }
            // Example: left_free_spin_number 4 with a sticky list gives ReSpinCount 1 and
            // FreeSpinLeftCount 3.
            messageData.FreeSpinLeftCount = ClientBase.JoinRoomResp_N.left_free_spin_number - messageData.ReSpinCount;
            // Valid data maps to FreeSpin, ReSpin or BothSpin according to the message data's own
            // checks, and invalid data is recorded as Normal. Because exactly one entry is added
            // here, GetLastEFeature still returns Idle until the next result is added.
            if (messageData.IsValid())
            {
                if (messageData.IsOnlyFreeSpinData())
                {
                    AddFeatrueList(EFeatureMode.FreeSpin);
                }
                else if (messageData.IsOnlyReSpinData())
                {
                    AddFeatrueList(EFeatureMode.ReSpin);
                }
                else
                {
                    AddFeatrueList(EFeatureMode.BothSpin);
                }
            }
            else
            {
                AddFeatrueList(EFeatureMode.Normal);
            }
            // Only a pending feature shows the banner on rejoin. A plain Normal entry dispatches
            // nothing.
            if (messageData.IsValid())
            {
                Dispatcher.Dispatch("SpinFreeMessageEffect", messageData);
            }
        }
    }

    [Header("AudioClip")]
    [SerializeField]
    AudioClip fireAudioClip;
    [SerializeField]
    AudioClip respinAudioClip;
    [SerializeField]
    AudioClip jackPotPanelAudioClip;
    [SerializeField]
    AudioClip respinNervousAudioClip;

    [SerializeField]
    SymbolController_ReelVegas curJackPotSymbolController;
    /// <summary>
    /// Places the fire wall under FrontContainer at the local origin with unit scale and hides it.
    /// ResultLineFreeSpin later activates it and plays its animation once when a free-spin feature
    /// begins.
    /// </summary>
    void InitFireWallEffect()
    {
        if (BottomContainer != null)
        {
            fireWallEffect.gameObject.transform.SetParent(FrontContainer.transform);
            fireWallEffect.gameObject.transform.localPosition = new Vector3(0f, 0f);
            fireWallEffect.gameObject.transform.localScale = Vector3.one;
            fireWallEffect.gameObject.SetActive(false);
        }
    }

    [SerializeField]
    Image jackpotOddImage;
    [SerializeField]
    List<Sprite> jackpotOddSpriteList;
    [SerializeField]
    Image jackpotArrowImage;
    [SerializeField]
    List<Sprite> jackpotArrowSpriteList;

    [Space(5f)]
    [SerializeField]
    Image bottomJackpotOddImage;
    [SerializeField]
    SkeletonGraphic bottomJackpotOddBurningEffect;
    /// <summary>
    /// Moves the bottom odd badge and its burning effect under the bottom bar's WinBar object. The
    /// positions (-178, 78) and (-180, 83) are the rest positions that UpdateBottomJackpotOdd
    /// resets to and returns to. Sibling indices 1 and 2 draw the burning effect after the badge,
    /// so it appears above the badge in the UI.
    /// </summary>
    void InitBottomJackpotOdd()
    {
        GameObject winBarGo = BottomBarSlotContainer.transform.Find("WinBar").gameObject;
        if (winBarGo != null)
        {
            if (bottomJackpotOddImage != null)
            {
                bottomJackpotOddImage.transform.SetParent(winBarGo.transform);
                bottomJackpotOddImage.transform.localPosition = new Vector3(-178f, 78f);
                bottomJackpotOddImage.transform.localScale = Vector3.one * 1.25f;
                bottomJackpotOddImage.transform.SetSiblingIndex(1);
                bottomJackpotOddImage.gameObject.SetActive(true);
            }
            if (bottomJackpotOddBurningEffect != null)
            {
                bottomJackpotOddBurningEffect.transform.SetParent(winBarGo.transform);
                bottomJackpotOddBurningEffect.transform.localPosition = new Vector3(-180f, 83f);
                bottomJackpotOddBurningEffect.transform.localScale = Vector3.one;
                bottomJackpotOddBurningEffect.transform.SetSiblingIndex(2);
                bottomJackpotOddBurningEffect.gameObject.SetActive(false);
            }
        }
    }

    [Header("Effect")]
    [SerializeField]
    private SkeletonGraphic nervousSpinLightEffect_5;
    [SerializeField]
    private SkeletonGraphic nervousSpinLightEffect_4;
    [SerializeField]
    SkeletonGraphic jackpotOddBurningEffect;
    [SerializeField]
    SkeletonGraphic coinBurningEffect;
    [SerializeField]
    SkeletonGraphic jackpotFireEffect;
    [SerializeField]
    SkeletonGraphic fireWallEffect;
    [SerializeField]
    Image jackpotTextEffect;
    [SerializeField]
    Sprite smallerJackpotSprite;
    [SerializeField]
    Sprite biggerJackpotSprite;

    #region Tip
    /// <summary>
    /// Both button handlers call the tip-closing logic with null event data; neither end-tip method
    /// reads its argument apart from passing it to the base method.
    /// </summary>
    public void OnFreeSpinStartEndTipButtonClicked()
    {
        OnFreeSpinStartEndTip(null);
    }
    public void OnFreeSpinEndEndTipButtonClicked()
    {
        OnFreeSpinEndEndTip(null);
    }
    /// <summary>
    /// The start tip is shown only when the latest result carries free spins. A pure respin, or any
    /// other mode, goes straight to OnFreeSpinStartEndTip, so respins begin without waiting for the
    /// player to press the tip.
    /// </summary>
    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        if (GetCurEFeature() == EFeatureMode.FreeSpin || GetCurEFeature() == EFeatureMode.BothSpin)
        {
            SetMessageText("SELECT SPIN TO START FEATURE");
            if (FreeSpinStartStartTip != null)
            {
                FreeSpinStartStartTip.gameObject.SetActive(true);
                TipFreeSpinStartStart script = FreeSpinStartStartTip.GetComponent<TipFreeSpinStartStart>();
                script.Show(SpinEventDataN);
            }
        }
        else
        {
            OnFreeSpinStartEndTip(null);
        }
        return null;
    }
    public override IEventData OnFreeSpinStartEndTip(IEventData EventData)
    {
        Time.timeScale = 1;
        if (FreeSpinStartStartTip != null)
        {
            FreeSpinStartStartTip.gameObject.SetActive(false);
        }
        // FreeSpinType is copied into InFreeSpinType before it is cleared. It is cleared only when
        // IsFreeSpinContinue is set, so a non-continuing start keeps its type for later checks.
        if (SpinEventDataN.FreeSpinType > 0)
        {
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
            if (SpinEventDataN.IsFreeSpinContinue)
            {
                SpinEventDataN.FreeSpinType = 0;
            }
        }
        SpinEventDataN.IsFreeSpinEffectComplete = true;
        SpinEventDataN.IsFreeSpinning = true;
        IsFreeSpinEndStartTip = false;
        if (SpinEventDataN.IsLineBigData)
        {
            SpinEventDataN.IsLineBigData = false;
        }
        if (SpinEventDataN.IsBigWinData)
        {
            SpinEventDataN.IsBigWinData = false;
        }
        // Switches the background, the background frame and the optional Frame to the first
        // free-spin sprites for the duration of the feature.
        SlotBgController.Instance.SetBg(ABSlotSprite.Instance.BgFreeSprite[0]);
        BgFrame.sprite = ABSlotSprite.Instance.FrameFreeBgSprite[0];
        if (Frame != null)
        {
            Frame.sprite = ABSlotSprite.Instance.FrameSprite[0];
        }

        // A jackpot hit during a respin holds free and auto spins with a very long delay until the
        // jackpot view closes and resets them.
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0 && GetCurEFeature() == EFeatureMode.ReSpin)
        {
            FreeSpinDelay = 10000f;
            AutoSpinDelay = 10000f;
        }

        // The message text is refreshed from the latest response. With a sticky list and
        // free_spin_num 3, ReSpinCount is 1 and FreeSpinLeftCount is 2.
        if (ClientBase.Svr_SpinEventData_N != null)
        {
            ReelVegasSpinMessageEventData messageData = new ReelVegasSpinMessageEventData();
            if (ClientBase.Svr_SpinEventData_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count <= 0)
            { messageData.ReSpinCount = 0; }
            else
            { messageData.ReSpinCount = 1; }
            // free_spin_num includes a pending respin, so it is taken off here the same way as on
            // rejoin.
            messageData.FreeSpinLeftCount = ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num - messageData.ReSpinCount;
            SetMessageText(messageData);
        }
        return null;
    }

    /// <summary>
    /// The checks read the whole round's list, so one free-spin entry anywhere in the round makes
    /// it end as a free-spin round. A round made only of respins shows "RESPIN COMPLETED" and
    /// finishes at once. A free-spin round shows "FREE SPINS COMPLETED", then closes the box and
    /// opens the end tip after 2 seconds. Any other round closes the box after 0.5 seconds and
    /// finishes straight away.
    /// </summary>
    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        if (featureModesList.Contains(EFeatureMode.ReSpin) && !featureModesList.Contains(EFeatureMode.BothSpin) && !featureModesList.Contains(EFeatureMode.FreeSpin))
        {
            SetMessageText("RESPIN COMPLETED");
            OnFreeSpinEndEndTip(null);
            return null;
        }
        else
        {
            if (featureModesList.Contains(EFeatureMode.FreeSpin) || featureModesList.Contains(EFeatureMode.BothSpin))
            {
                SetMessageText("FREE SPINS COMPLETED");
                StartCoroutine(DelayResetMessageBox(2f));
                StartCoroutine(DelayShowFreeSpinEndStartTip(2f));
                return null;
            }
            else
            {
                StartCoroutine(DelayResetMessageBox(0.5f));
                OnFreeSpinEndEndTip(null);
                return null;
            }
        }
    }

    /// <summary>
    /// The base method runs first, then the round's feature list is emptied and the end tip is put
    /// back at (0, -105, 0).
    /// </summary>
    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        base.OnFreeSpinEndEndTip(EventData);
        ResetFeatrueList();
        FreeSpinEndStartTip.transform.localPosition = new Vector3(0f, -105f, 0f);
        return null;
    }

    /// <summary>
    /// Opens the free-spin end tip after the given delay, so the "FREE SPINS COMPLETED" text stays
    /// readable first. The tip receives the spin data and a chip value of 0.
    /// </summary>
    IEnumerator DelayShowFreeSpinEndStartTip(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (FreeSpinEndStartTip != null)
        {
            FreeSpinEndStartTip.gameObject.SetActive(true);
            TipFreeSpinEndStart script = FreeSpinEndStartTip.GetComponent<TipFreeSpinEndStart>();
            script.ShowWithEffect(SpinEventDataN, 0L);
        }
    }
    IEnumerator DelayResetMessageBox(float delay)
    {
        yield return new WaitForSeconds(delay);
        ResetMessageBox();
    }
    #endregion
    ///<summary>
    ///旋转
    ///</summary>
    public override void SpinUpdate()
    {
        if (SpinEventDataN == null || SpinEventDataN.IsSpinning == false)
        {
            return;
        }
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; ++reelIndex)
        {
            // A sticky reel does not move. It only advances the three stop indices in order once
            // an earlier reel has finished its stop effect and the stopped count has gone past it,
            // so later reels can still stop in sequence.
            if (isReelStick[reelIndex])
            {
                //悬停图标的卷轴 直接模拟正停止出现弹回效果
                if (CurReelStopEffectCompleteIndex == reelIndex - 1 && stoppedReelCount > reelIndex)
                {
                    CurReelStopEffectCompleteIndex = reelIndex;
                    CurReelStopAgainCompleteIndex = reelIndex;
                    CurReelStopCompleteIndex = reelIndex;
                }
            }
            else
            {
                Spin(reelIndex);
                SymbolRemove(reelIndex);
                SymbolAdd(reelIndex);
            }
        }
    }
    /// <summary>
    /// The IsFreeSpinEffect flag is set before the coroutine starts, so a free-spin result starts
    /// ResultLineFreeSpin only once even though this method can be called repeatedly.
    /// </summary>
    public override void ResultLineFreeSpinEffect()
    {
        if (SpinEventDataN.IsFreeSpinData == true && (SpinEventDataN.IsFreeSpinEffect == false))
        {
            SpinEventDataN.IsFreeSpinEffect = true;
            StartCoroutine(ResultLineFreeSpin());
        }
    }

    /// <summary>
    /// Holds one flag per reel. InitIsReelStick sizes it, SetIsReelStick raises flags from a sticky
    /// list, and ResetIsReelStick lowers them all when a result has no sticky list. SpinUpdate,
    /// SpinStop and AfterSpinStop read the flags.
    /// </summary>
    List<bool> isReelStick;

    void InitIsReelStick()
    {
        isReelStick = new List<bool>();
        for (int i = 0; i < CurSlotData.ReelsData.ReelData.Count; i++)
        {
            isReelStick.Add(false);
        }
    }
    /// <summary>
    /// Lowers every flag but keeps the list size, so the reel indexes used by SetIsReelStick and
    /// SpinStop stay valid.
    /// </summary>
    void ResetIsReelStick()
    {
        for (int i = 0; i < isReelStick.Count; i++)
        {
            isReelStick[i] = false;
        }
    }
    /// <summary>
    /// Marks the listed reels as sticky and ignores any index outside the reel count. Any non-empty
    /// list also always makes the last reel, the bonus reel, sticky.
    /// </summary>
    void SetIsReelStick(List<int> stickyList)
    {
        if (stickyList != null)
        {
            for (int i = 0; i < stickyList.Count; i++)
            {
                if (stickyList[i] < isReelStick.Count)
                {
                    isReelStick[stickyList[i]] = true;
                }
            }
            if (stickyList.Count > 0)
            {
                isReelStick[isReelStick.Count - 1] = true;
            }
        }
    }
    /// <summary>
    /// Reset to 0 in SpinStartIntial and incremented by AfterSpinStop for every stopped reel,
    /// sticky ones included. SpinUpdate uses it to release sticky reels in order, and
    /// GetNormalReelStopDelay uses it to shorten the last stop of a respin.
    /// </summary>
    int stoppedReelCount = 0;
    /// <summary>
    /// SpinStartIntial sets this for the whole spin when the previous result granted a respin,
    /// meaning the current mode is ReSpin or BothSpin.
    /// </summary>
    bool isInRespin = false;
    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1)
    {
        // Sticky reels are never stopped through the base routine because they never started
        // spinning.
        if (reelIndex < isReelStick.Count && isReelStick[reelIndex])
        {
            return;
        }
        base.SpinStop(reelIndex, IsToDone, intialAlpha);
    }
    /// <summary>
    /// A jackpot symbol hidden under the coin effect during the last jackpot is shown again, and
    /// the reference is dropped. The coin effect's tweens are killed and the effect is hidden. The
    /// values after base.SpinStartIntial override whatever the base set. FastReelIndex 5 makes the
    /// bonus reel spin at the fast scale by default, and both spin delays restart at zero.
    /// </summary>
    public override void SpinStartIntial()
    {
        stoppedReelCount = 0;
        if (curJackPotSymbolController != null)
        {
            curJackPotSymbolController.gameObject.SetActive(true);
            curJackPotSymbolController = null;
        }

        coinBurningEffect.transform.DOKill();
        coinBurningEffect.transform.localScale = Vector3.one;
        coinBurningEffect.gameObject.SetActive(false);

        base.SpinStartIntial();
        FastReelIndex = 5;
        FreeSpinDelay = 0f;
        AutoSpinDelay = 0f;
        isInRespin = false;
        // When this spin is a respin, the looping respin tension clip starts at once if sound is
        // enabled.
        if (GetCurEFeature() == EFeatureMode.ReSpin || GetCurEFeature() == EFeatureMode.BothSpin)
        {
            isInRespin = true;
            if (UserModel.Instance.IsSound)
            {
                SpinningAudioAs.clip = respinNervousAudioClip;
                SpinningAudioAs.loop = true;
                SpinningAudioAs.Play();
            }
        }
        // Both reel tension lights and the tension flags are cleared here, so effects from the
        // previous spin do not carry over.
        if (nervousSpinLightEffect_4 != null)
        {
            nervousSpinLightEffect_4.gameObject.SetActive(false);
        }
        if (nervousSpinLightEffect_5 != null)
        {
            nervousSpinLightEffect_5.gameObject.SetActive(false);
        }
        isFirstReelContainFireSymbol = false;
        isNeedNervousSpinLightEffect_4 = false;
        isNeedNervousSpinLightEffect_5 = false;
    }

    bool isFirstReelContainFireSymbol = false;
    bool isNeedNervousSpinLightEffect_4 = false;
    bool isNeedNervousSpinLightEffect_5 = false;
    /// <summary>
    /// Called once for each reel as it stops, with out-of-range indexes ignored. It rebuilds sticky
    /// reels' results, counts the stop, highlights qualifying symbols on reels 0 and 4, decides the
    /// tension effects, and picks the stop sound.
    /// </summary>
    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // A sticky reel keeps its symbols. The result list is rebuilt from the visible symbols,
        // skipping index 0, the buffer symbol above the window.
        if (isReelStick.Count > reelIndex && isReelStick[reelIndex])
        {
            // The result list is refilled from the reel's current symbol objects. With three rows,
            // positions 1 to 3 of CurReelSymbolListDic become result entries 0 to 2, and
            // AddWinnerChallengeItem is then called for the reel just as for a reel that spun.
            CurReelSymbolResultListDic[reelIndex].Clear();
            for (int symbolIndex = 0; symbolIndex < CurReelDataList[reelIndex].Count; symbolIndex++)
            {
                CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + symbolIndex]);
            }
            AddWinnerChallengeItem(reelIndex);
        }
        stoppedReelCount++;
        // Symbol ids 6, 8, 10, 12 and 14 are the ones this class highlights on reels 0 and 4.
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            if (reelIndex == 0)
            {
                for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
                {
                    int symbolId = CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Id;
                    if (symbolId == 6 || symbolId == 8 || symbolId == 10 || symbolId == 12 || symbolId == 14)
                    {
                        CurReelSymbolResultListDic[reelIndex][i].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[reelIndex][i].RewardLineEffectRefresh();
                    }
                }
            }
            if (reelIndex == 4)
            {
                for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
                {
                    int symbolId = CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Id;
                    if (symbolId == 6 || symbolId == 8 || symbolId == 10 || symbolId == 12 || symbolId == 14)
                    {
                        CurReelSymbolResultListDic[reelIndex][i].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[reelIndex][i].RewardLineEffectRefresh();
                    }
                }
            }
            if (reelIndex == 0)
            {
                for (int i = 0; i < CurReelSymbolResultListDic[0].Count; i++)
                {
                    int symbolId = CurReelSymbolResultListDic[0][i].CurSymbolData.Id;
                    if (symbolId == 6 || symbolId == 8 || symbolId == 10 || symbolId == 12 || symbolId == 14)
                    {
                        isNeedNervousSpinLightEffect_4 = true;
                        isFirstReelContainFireSymbol = true;
                        break;
                    }
                }
            }
            // This reset always clears the flag set just above, so the reel-3 tension effect below
            // never runs. isFirstReelContainFireSymbol still records the hit.
            isNeedNervousSpinLightEffect_4 = false;

            // Any jackpot result arms the reel-5 tension. When reel 4 stops, NervousSpin(4) calls
            // SpinFastEffect(4), which sets FastReelIndex to 5, so the bonus reel speeds up before
            // it lands.
            if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
            {
                isNeedNervousSpinLightEffect_5 = true;
            }

            // Tension effects are skipped during respins, and on the spin right after one.
            if (isInRespin == false && GetLastEFeature() != EFeatureMode.ReSpin && GetLastEFeature() != EFeatureMode.BothSpin)
            {
                if (isNeedNervousSpinLightEffect_5)
                {
                    if (reelIndex == 4)
                    {
                        NervousReel = 4;
                        StartCoroutine(NervousSpin(NervousReel));
                    }
                    else if (reelIndex == 5)
                    {
                        // When the bonus reel stops, the reel-5 light is hidden and the spinning
                        // loop is stopped.
                        if (nervousSpinLightEffect_5 != null)
                        {
                            nervousSpinLightEffect_5.gameObject.SetActive(false);
                            SpinningAudioAs.Stop();
                        }
                    }
                }
                if (isNeedNervousSpinLightEffect_4)
                {
                    if (reelIndex == 3)
                    {
                        NervousReel = 3;
                        StartCoroutine(NervousSpin(NervousReel));
                    }
                    else if (reelIndex == 4)
                    {
                        if (nervousSpinLightEffect_4 != null)
                        {
                            nervousSpinLightEffect_4.gameObject.SetActive(false);
                            SpinningAudioAs.Stop();
                        }
                    }
                }
            }

            // During a respin, each stop of a non-sticky reel among 0 to 3 restarts the looping
            // tension clip, and the stop of reel 4 silences it before the bonus reel lands.
            if (isInRespin)
            {
                if (reelIndex >= 0 && reelIndex < 4)
                {
                    if (UserModel.Instance.IsSound && !isReelStick[reelIndex])
                    {
                        SpinningAudioAs.clip = respinNervousAudioClip;
                        SpinningAudioAs.loop = true;
                        SpinningAudioAs.Play();
                    }
                }
                else if (reelIndex == 4)
                {
                    SpinningAudioAs.Stop();
                }
            }

            // The bonus reel's stop during a respin plays no stop sound.
            if (isInRespin && reelIndex == 5)
            {

            }
            else if (ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num - (ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count > 0 ? 1 : 0) > 0 && (reelIndex == 0 || reelIndex == 4))
            {
                if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
                {
                    AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex]);
                }
            }
            else
            {
                if (isNeedNervousSpinLightEffect_4 && reelIndex == 0)
                {
                    if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
                    {
                        AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex]);
                    }
                }
                else if(isFirstReelContainFireSymbol && reelIndex == 0)
                {
                    if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
                    {
                        AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex]);
                    }
                }
                else if(reelIndex == 5)
                {
                    // The bonus reel's ordinary stop sound is delayed by jackPotReelAudioDelay, a
                    // value taken from the console data every frame.
                    AudioManager.Instance.DelayTimePlayOnShoot(jackPotReelAudioDelay, ABSlotSound.Instance.ReelStopAu);
                }
                else
                {
                    AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu);
                }
            }
        }
    }
    /// <summary>
    /// Both branches first set ReelStopDelay to the fast stop delay and start SpinFastEffect on the
    /// triggering reel, then wait 0.4 seconds. For reel 4 they then loop the general tension effect
    /// and the reel-5 light. For reel 3 they loop only the reel-4 light.
    /// </summary>
    public override IEnumerator NervousSpin(int reelIndex)
    {
        if (reelIndex == 4)
        {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));
            yield return new WaitForSeconds(0.4f);
            if (NervousSpinEffect != null)
            {
                NervousSpinEffect.gameObject.SetActive(true);
                NervousSpinEffect.AnimationState.SetAnimation(0, "animation", true);
            }
            if (nervousSpinLightEffect_5 != null)
            {
                nervousSpinLightEffect_5.gameObject.SetActive(true);
                nervousSpinLightEffect_5.AnimationState.SetAnimation(0, "animation", true);
            }
        }
        else if (reelIndex == 3)
        {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));
            yield return new WaitForSeconds(0.4f);
            if (nervousSpinLightEffect_4 != null)
            {
                nervousSpinLightEffect_4.gameObject.SetActive(true);
                nervousSpinLightEffect_4.AnimationState.SetAnimation(0, "animation", true);
            }
        }
    }
    /// <summary>
    /// After 0.4 seconds it speeds up the reel after reelIndex, unless NoScaterReel lists that
    /// reel. NoScaterReel holds 1-based reel numbers as text and is searched as a substring, so a
    /// value containing "6" matches reelIndex 5.
    /// </summary>
    public override IEnumerator SpinFastEffect(int reelIndex)
    {
        yield return new WaitForSeconds(0.4f);
        if (reelIndex < 0)
        {
            yield break;
        }
        // A reel listed in NoScaterReel (1-based) skips fast stop and resets the stop delay.
        if (!String.IsNullOrEmpty(CurSlotData.ReelsData.NoScaterReel))
        {
            if (CurSlotData.ReelsData.NoScaterReel.Contains((reelIndex + 1).ToString()))
            {
                ReelStopDelay = 0;
                yield break;
            }
        }
        //快停效果
        FastReelIndex = reelIndex + 1;
        //提高速度
        ReelSpeedY *= 1.2f;

        if (UserModel.Instance.IsSound)
        {
            SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu;
            SpinningAudioAs.loop = true;
            SpinningAudioAs.Play();
        }
        // The wait ends 0.2 seconds before the fast-stop delay finishes.
        yield return new WaitForSeconds(ReelStopFastDelaySet - 0.2f);
        yield break;
    }
    /// <summary>
    /// 获取旋转停止符号id
    /// </summary>
    public override List<SymbolData> SetSymbolDataFromSpinResult()
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null ||
            ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }
        List<SymbolData> result = new List<SymbolData>();
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count > 0)
        {
            for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count; i++)
            {
                result.Add(CurSlotData.SymbolDataGet_Id(System.Convert.ToInt32(ClientBase.Svr_SpinEventData_N.SpinResp_N.element[i])));
            }
        }
        // Without a jackpot the bonus reel still needs a plausible face, so a random index from 0
        // to 5 is drawn; it only chooses which ids are shown.
        int tmpJackPotValue = UnityEngine.Random.Range(0, 6);

        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            // jackpot_type counts from 1, so it is shifted to a 0-based index. jackpot_type 3
            // gives index 2, putting id 18 above, id 19 in the middle and id 20 below.
            tmpJackPotValue = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type - 1;
            jackPotReelStopOffset = 0f;
        }
        else
        {
            // A half-symbol offset makes the bonus reel stop between two symbols when nothing is
            // won, so no jackpot sits cleanly on the line. When a jackpot is won the offset stays
            // zero and the winner lands aligned.
            jackPotReelStopOffset = CurSlotData.ReelsData.SymbolHeight / 2f;
        }
        // The bonus reel result is spliced into the flat element list at positions 5, 11 and 17,
        // so the server list fills reels 0 to 4 and each inserted entry becomes the last symbol of
        // a row. The middle row gets the awarded jackpot, with its neighbours one step before and
        // after in a ring of six ids starting at 17. Example: tmpJackPotValue 0 gives ids 22, 17
        // and 18.
        result.Insert(5, CurSlotData.SymbolDataGet_Id(17 + (tmpJackPotValue + 5) % 6));
        result.Insert(11, CurSlotData.SymbolDataGet_Id(17 + tmpJackPotValue));
        result.Insert(17, CurSlotData.SymbolDataGet_Id(17 + (tmpJackPotValue + 1) % 6));
        return result;
    }
    /// <summary>
    /// Moves one reel for one frame. Thresholds on the reel stop indexes choose its phase:
    /// full-speed fall, slowing toward the landing spot once result data is set, a rebound above
    /// it, and a final drop onto it. The indexes advance only for the reel right after the last one
    /// completed, so reels finish each phase from left to right. Each per-frame step is capped at
    /// ReelMoveMaxYSet.
    /// </summary>
    public override void Spin(int reelIndex)
    {
        // Only reel 5, the bonus reel, applies the stop offset; every other reel lines up exactly
        // with its reel position.
        float jackpotOffset = reelIndex == 5 ? jackPotReelStopOffset : 0f;
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // This reel has finished every phase and does not move.
        if (reelIndex <= CurReelStopEffectCompleteIndex)
        {
            return;
        }
        // Final drop phase: the reel moves down at the back-again speed for free spin, turbo or
        // normal play, until result symbol 0 reaches the landing position.
        if (reelIndex <= CurReelStopAgainCompleteIndex)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet_FreeSpin * Time.deltaTime;
            }
            else if (UserModel.Instance.IsTurbo)
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet_Turbo * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                // The last step is clamped so result symbol 0 lands exactly on the target. For
                // example, at y 12 with a target of 0 and a step of 30, the step becomes 12 and
                // the symbol ends at 0. SpecialGet starts for the reel at that moment.
                if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y + spinYOffset < CurSlotReelPosList[reelIndex].y + jackpotOffset)
                {
                    spinYOffset = CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y - (CurSlotReelPosList[reelIndex].y + jackpotOffset);
                    if (reelIndex == CurReelStopEffectCompleteIndex + 1)
                    {
                        StartCoroutine(SpecialGet(reelIndex));
                        CurReelStopEffectCompleteIndex += 1;
                    }
                }
            }
            for (int symbolIndex = 0; symbolIndex < CurReelSymbolListDic[reelIndex].Count; ++symbolIndex)
            {
                CurReelSymbolListDic[reelIndex][symbolIndex].transform.localPosition += new Vector3(0, -spinYOffset, 0);
            }
        }
        else if (reelIndex <= CurReelStopCompleteIndex)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                spinYOffset = ReelSpeedBackEffectYSet_FreeSpin * Time.deltaTime;
            }
            else if (UserModel.Instance.IsTurbo)
            {
                spinYOffset = ReelSpeedBackEffectYSet_Turbo * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedBackEffectYSet * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }
            for (int symbolIndex = 0; symbolIndex < CurReelSymbolListDic[reelIndex].Count; ++symbolIndex)
            {
                CurReelSymbolListDic[reelIndex][symbolIndex].transform.localPosition += new Vector3(0, spinYOffset, 0);
            }
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y + spinYOffset > CurSlotReelPosList[reelIndex].y + jackpotOffset + ReelStopDownAgainYRateSet)
                {
                    spinYOffset = CurSlotReelPosList[reelIndex].y + jackpotOffset - CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y;
                    if (reelIndex == CurReelStopAgainCompleteIndex + 1)
                    {
                        CurReelStopAgainCompleteIndex += 1;
                    }
                }
            }
        }
        else if (reelIndex <= CurReelStopDataCompleteIndex)
        {
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                if (CurReelSymbolResultListDic[reelIndex].Count > 0
                && CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y < CurSlotReelPosList[reelIndex].y + jackpotOffset - ReelStopDownYRateSet)
                {
                    if (reelIndex == CurReelStopCompleteIndex + 1)
                    {
                        CurReelStopCompleteIndex += 1;
                    }
                    return;
                }
                if (CurReelSymbolResultListDic[reelIndex].Count > 0
                 && CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y < CurSlotReelPosList[reelIndex].y + jackpotOffset)
                {
                    //减速效果
                    if (SpinEventDataN.IsFreeSpin)
                    {
                        spinYOffset = ReelSpeedDownEffectYSet_FreeSpin * Time.deltaTime;
                    }
                    else if (UserModel.Instance.IsTurbo)
                    {
                        spinYOffset = ReelSpeedDownEffectYSet_Turbo * Time.deltaTime;
                    }
                    else
                    {
                        spinYOffset = ReelSpeedDownEffectYSet * Time.deltaTime;
                    }
                    if (spinYOffset > ReelMoveMaxYSet)
                    {
                        spinYOffset = ReelMoveMaxYSet;
                    }
                    for (int symbolIndex = 0; symbolIndex < CurReelSymbolListDic[reelIndex].Count; ++symbolIndex)
                    {
                        CurReelSymbolListDic[reelIndex][symbolIndex].transform.localPosition -= new Vector3(0, spinYOffset, 0);
                    }
                    return;
                }
                if (reelIndex == FastReelIndex)
                {
                    spinYOffset = ReelSpeedY * ReelSpeedYFastScaleSet * Time.deltaTime;
                }
                else
                {
                    spinYOffset = ReelSpeedY * Time.deltaTime;
                }
                if (spinYOffset > ReelMoveMaxYSet)
                {
                    spinYOffset = ReelMoveMaxYSet;
                }
                for (int symbolIndex = 0; symbolIndex < CurReelSymbolListDic[reelIndex].Count; ++symbolIndex)
                {
                    CurReelSymbolListDic[reelIndex][symbolIndex].transform.localPosition -= new Vector3(0, spinYOffset, 0);
                }
            }
        }
        else
        {
            if (reelIndex == FastReelIndex)
            {
                spinYOffset = ReelSpeedY * ReelSpeedYFastScaleSet * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedY * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }
            for (int symbolIndex = 0; symbolIndex < CurReelSymbolListDic[reelIndex].Count; ++symbolIndex)
            {
                CurReelSymbolListDic[reelIndex][symbolIndex].transform.localPosition -= new Vector3(0, spinYOffset, 0);
            }
        }
    }

    /// <summary>
    /// 返回spin结果
    /// </summary>
    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null ||
            ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }

        IEventData result = base.OnSvr_SpinResult(EventData);
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.feature_mode > 0)
        {
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count <= 0)
            {
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num > 0)
                {
                    AddFeatrueList(EFeatureMode.FreeSpin);
                }
                else
                {
                    AddFeatrueList(EFeatureMode.Normal);
                }
            }
            else
            {
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num - 1 > 0)
                {
                    AddFeatrueList(EFeatureMode.BothSpin);
                }
                else
                {
                    AddFeatrueList(EFeatureMode.ReSpin);
                }
            }
        }
        else
        {
            AddFeatrueList(EFeatureMode.Normal);
        }
        // The won jackpot's display is locked here, so its ticking value stops before the reels
        // land. OnCloseJackpotWinView unlocks every display entry.
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            NumberStepReelVegasJackpotValueTextList[ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type].LockDoTween();
        }
        return result;
    }

    /// <summary>
    /// When a jackpot was won, the base's big win flag is cleared so the jackpot view plays instead
    /// of a big win.
    /// </summary>
    public override void CheckBigWin()
    {
        base.CheckBigWin();
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            SpinEventDataN.IsBigWinData = false;
        }
    }

    /// <summary>
    /// Does nothing without bet data, or when the manager has no wicked jackpot info. Otherwise
    /// each display entry from index 1 up gets its current value and its target value, and the
    /// target is reached over the manager's refresh countdown.
    /// </summary>
    protected override void RefreshJackpot()
    {
        if (BetEventDataN == null)
        {
            return;
        }
        Dictionary<int, SlotJackpotManager.JackpotCurrentInfo> wickJackpotCurInfoDictionary = SlotJackpotManager.Instance.GetWickJackpotCurrentInfoDictionary();
        if (SlotJackpotManager.WickedJackpotCurInfo != null)
        {
            for (int i = 1; i < NumberStepReelVegasJackpotValueTextList.Count; ++i)
            {
                // Display entry i reads manager entry i - 1, the same one-place shift used when a
                // jackpot is reset. The current value is scaled by the bet multiplier (1, 10 or
                // 100), while the target value is passed on without scaling.
                NumberStepReelVegasJackpotValueTextList[i].SetNumberText(wickJackpotCurInfoDictionary[i - 1].curValue * betMultiDictionary[BetEventDataN.Bet], betMultiDictionary[BetEventDataN.Bet]);
                NumberStepReelVegasJackpotValueTextList[i].SetTarNumber(wickJackpotCurInfoDictionary[i - 1].tarValue, (float)SlotJackpotManager.Instance.JackpotRefreshCountdown.TotalSeconds);
            }
        }
    }
    /// <summary>
    /// respinReelStopDelay is used both as the delay before reels start stopping in a respin
    /// (SpinStopIntial) and as the gap between respin reel stops (GetNormalReelStopDelay).
    /// </summary>
    float respinReelStopDelay = 2f;
    /// <summary>
    /// The default for bgFreeSpinAuDelay is overwritten every frame whenever console data is
    /// assigned.
    /// </summary>
    float bgFreeSpinAuDelay = 2.5f;
    public override IEventData OnBet(IEventData EventData)
    {
        IEventData result = base.OnBet(EventData);

        // Both effect coroutines compare the new bet with UserModel's LastBetValue before their
        // first yield, so they still see the previous bet.
        StartCoroutine(UpdateJackpotMulti());
        StartCoroutine(UpdateJackpotOddAndArrow());
        // Any earlier bottom-odd animation is stopped and hidden, so quick bet changes do not
        // stack tweens.
        if (updateBottomJackpotOddCoroutine != null)
        {
            StopCoroutine(updateBottomJackpotOddCoroutine);
            updateBottomJackpotOddCoroutine = null;

            bottomJackpotOddImage.gameObject.SetActive(false);
            bottomJackpotOddBurningEffect.gameObject.SetActive(false);
        }
        updateBottomJackpotOddCoroutine = UpdateBottomJackpotOdd();
        StartCoroutine(updateBottomJackpotOddCoroutine);

        // LastBetValue is updated only after the coroutines are started. Their first check
        // compares against the old bet before any yield.
        ClientBase.SlotMachineData_N.LastBetindex = BetEventDataN.BetIndex;
        UserModel.Instance.LastBetValue = BetEventDataN.Bet;
        return result;
    }
    /// <summary>
    /// Spin requests are ignored while reels are moving. After the base starts a spin, the message
    /// box closes only for spins outside free spins, so the free-spin counter stays visible during
    /// a round.
    /// </summary>
    public override IEventData OnSpin(IEventData EventData)
    {
        if (SpinEventDataN.IsSpinning)
        {
            return null;
        }

        base.OnSpin(EventData);

        if (SpinEventDataN.IsSpinning && !SpinEventDataN.IsFreeSpinning)
        {
            ResetMessageBox();
        }
        return null;
    }
    IEnumerator updateBottomJackpotOddCoroutine;
    /// <summary>
    /// In a running free-spin round it only waits LineEffectDelaySet. When the latest result starts
    /// free spins, it waits bgFreeSpinAuDelay and switches to the free-spin music, waits
    /// fireWallDelay and plays the fire wall with its sound, and after one more second dispatches
    /// "SpinAutoStop". A respin alone waits for nothing. In every case "SpinFreeStart" is
    /// dispatched at the end.
    /// </summary>
    public override IEnumerator ResultLineFreeSpin()
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else if (GetCurEFeature() == EFeatureMode.FreeSpin || GetCurEFeature() == EFeatureMode.BothSpin)
        {
            yield return new WaitForSeconds(bgFreeSpinAuDelay);
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgFreeSpinAu);

            yield return new WaitForSeconds(fireWallDelay);
            AudioManager.PlayOnShoot(fireAudioClip);
            fireWallEffect.gameObject.SetActive(true);
            fireWallEffect.AnimationState.SetAnimation(0, "animation", false);
            yield return new WaitForSeconds(1f);
            Dispatcher.Dispatch("SpinAutoStop");
        }
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }
    float fireWallDelay = 0f;
    /// <summary>
    /// A retrigger during free spins only adds FreeSpinCountAdd to the counters and dispatches the
    /// add effect. A first entry copies the type, sets the counters from FreeSpinCountAdd, clears
    /// that addition, records the current win as the starting sum, and asks for the start tip.
    /// </summary>
    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            Dispatcher.Dispatch("SpinFreeAddEffect", SpinEventDataN);
        }
        else
        {
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.IsFreeSpin = true;
            SpinEventDataN.FreeSpinCount = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountAdd = 0;
            SpinEventDataN.FreeSpinAmountSum = SpinEventDataN.SpinResultWin;
            Dispatcher.Dispatch("SpinFreeStartStartTip", SpinEventDataN);

            // On a jackpot result no message is shown here. OnCloseJackpotWinView shows it after
            // the jackpot view closes.
            if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
            {

            }
            else
            {
                // A respin-only result sends its counts through the "SpinFreeMessageEffect" event.
                // A result with free spins opens the box directly with the start prompt, the same
                // text OnFreeSpinStartStartTip sets.
                ReelVegasSpinMessageEventData messageData = new ReelVegasSpinMessageEventData();
                if (GetCurEFeature() != EFeatureMode.FreeSpin && GetCurEFeature() != EFeatureMode.BothSpin)
                {
                    if (ClientBase.Svr_SpinEventData_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count <= 0)
                    { messageData.ReSpinCount = 0; }
                    else
                    { messageData.ReSpinCount = 1; }
                    messageData.FreeSpinLeftCount = ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num - messageData.ReSpinCount;
                    Dispatcher.Dispatch("SpinFreeMessageEffect", messageData);
                }
                else
                {
                    messageBoxTransform.gameObject.SetActive(true);
                    messageBoxTransform.localScale = new Vector3(0f, 1f, 1f);
                    messageBoxTransform.DOKill();
                    messageBoxTransform.DOScaleX(1f, 0.4f);
                    SetMessageText("SELECT SPIN TO START FEATURE");
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Waits until the reel stop effects are complete and spinning has ended, and until results
    /// exist. While AllLineEffectDelay is above zero and there are winning lines, every line stays
    /// lit and the base's line cycling is held back.
    /// </summary>
    public override void ResultEffectUpdate()
    {
        if (IsReelStopEffectComplete == false || SpinEventDataN.IsSpinningEnd == false)
        {
            return;
        }
        if (CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        // The respin sound plays twice at most once per result, except when a jackpot was won.
        if (needPlayMultiRespinAudio)
        {
            needPlayMultiRespinAudio = false;
            if (GetCurEFeature() == EFeatureMode.ReSpin || GetCurEFeature() == EFeatureMode.BothSpin)
            {
                if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
                {

                }
                else
                {
                    AudioManager.Instance.PlayMultiTimes(respinAudioClip, 0.77f, 2);
                }
            }
        }
        // First all winning lines light up together and hold for AllLineEffectDelay, then the base
        // class cycles through them one at a time.
        if (CurLineKeys != null && CurLineKeys.Length > 0 && AllLineEffectDelay > 0)
        {
            if (needShowAllLine)
            {
                needShowAllLine = false;
                PlayAllLineSymbolAnimation();
            }
            AllLineEffectDelay -= Time.deltaTime;
            return;
        }
        base.ResultEffectUpdate();
    }

    /// <summary>
    /// A countdown in seconds for the all-lines display. ResultEffectClear puts it back to 0.1,
    /// PlayAllLineSymbolAnimation raises it to 1, or to 2 for free-spin data, and
    /// ResultLineNormalEffectStart returns early while it is positive.
    /// </summary>
    public float AllLineEffectDelay = 0.1f;
    /// <summary>
    /// SpinComplete raises this flag when the response has line pays, unless the latest mode is
    /// FreeSpin or BothSpin. ResultEffectUpdate lowers it on its first pass.
    /// </summary>
    bool needShowAllLine = false;
    /// <summary>
    /// Lights every position of every winning line at once, up to the line's paying count. Any lit
    /// symbol of Type 1 makes the respin clip play once afterwards, unless the result is a jackpot.
    /// </summary>
    void PlayAllLineSymbolAnimation()
    {
        if (CurLineKeys != null && CurLineKeys.Length == 0)
        {
            return;
        }
        bool playRespinAudio = false;
        for (int lineIndex = 0; lineIndex < CurLineKeys.Length; lineIndex++)
        {
            List<int> indexList = CurLineRewardDataDic[CurLineKeys[lineIndex]].IndexList;
            int rewardSymbolCountForReel = CurLineRewardDataDic[CurLineKeys[lineIndex]].RewardSymbolId;
            // RewardSymbolId is used here as the number of paying reels, which caps how many
            // positions are lit on each line.
            for (int reelIndex = 0; reelIndex < System.Math.Min(indexList.Count, rewardSymbolCountForReel); reelIndex++) // 每次play 一个symbol的动画, 符合奖励条件的卷轴计算出来
            {
                SymbolController tmpSymbolController = CurReelSymbolResultListDic[reelIndex][indexList[reelIndex]];
                if (tmpSymbolController.CurSymbolData.Type == 1)
                {
                    playRespinAudio = true;
                }
                tmpSymbolController.IsLineRewardEffect = true;
                tmpSymbolController.RewardLineEffectRefresh();
            }
        }
        if (playRespinAudio)
        {
            if(ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
            {

            }
            else
            {
                AudioManager.PlayOnShoot(respinAudioClip);
            }
        }
        AllLineEffectDelay = 1f;
        LineEffectDelay = 1f;
        if (SpinEventDataN.IsFreeSpinData)
        {
            // Free-spin results keep all lines lit for two seconds instead of one.
            AllLineEffectDelay = 2f;
        }
    }
    void PlayAllChipScatterAnimation()
    {
        PlayAllItemAnimationById(15);
    }
    /// <summary>
    /// Lights every visible result symbol with the given id that is not already lit. For id 16 the
    /// respin clip also plays, unless the all-lines display or the double respin audio is already
    /// queued for this result.
    /// </summary>
    void PlayAllItemAnimationById(int id)
    {
        // Chip (16) sound plays only when neither all-line display nor the respin audio has been
        // queued for this result.
        if (id == 16)
        {
            if(!needShowAllLine && !needPlayMultiRespinAudio)
            {
                AudioManager.PlayOnShoot(respinAudioClip);
            }
        }
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            for (int symbolIndex = 0; symbolIndex < CurReelDataList[reelIndex].Count; symbolIndex++)
            {
                int symbolId = CurReelSymbolResultListDic[reelIndex][symbolIndex].CurSymbolData.Id;
                if (symbolId == id)
                {
                    if (CurReelSymbolResultListDic[reelIndex][symbolIndex].IsLineRewardEffect == false)
                    {
                        CurReelSymbolResultListDic[reelIndex][symbolIndex].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[reelIndex][symbolIndex].RewardLineEffectRefresh();
                    }
                }
            }
        }
    }
    /// <summary>
    /// SpinComplete raises this flag whenever the result has sticky reels. ResultEffectUpdate
    /// lowers it on its first pass, after possibly playing the respin clip twice.
    /// </summary>
    bool needPlayMultiRespinAudio = false;
    /// <summary>
    /// After the base sets its start delay, a respin replaces it with respinReelStopDelay, so the
    /// sticky layout stays in view for 2 seconds before reels begin stopping.
    /// </summary>
    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
        if (GetCurEFeature() == EFeatureMode.ReSpin || GetCurEFeature() == EFeatureMode.BothSpin)
        {
            ReelStopStartDelay = respinReelStopDelay;
        }
    }
    /// <summary>
    /// Restores the short all-lines countdown, so the next result with winning lines first shows
    /// every line at once.
    /// </summary>
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
        AllLineEffectDelay = 0.1f;
    }

    /// <summary>
    /// Chooses the wait before the next reel stops. In a respin, or on the spin after one, every
    /// gap is 2 seconds except after the fourth stop. Otherwise a manual stop gives almost no gap,
    /// and normal play waits 0.5 seconds.
    /// </summary>
    protected override float GetNormalReelStopDelay()
    {
        if (GetLastEFeature() == EFeatureMode.ReSpin || GetLastEFeature() == EFeatureMode.BothSpin || isInRespin)
        {
            // During a respin the stop after the fourth stopped reel is near zero, so the
            // remaining reels follow at once. Every other stop waits respinReelStopDelay.
            if (stoppedReelCount == 4)
            {
                // A tiny positive value is returned rather than zero, so the delay still counts as
                // a timed step.
                return 0.00001f;
            }
            else
            {
                return respinReelStopDelay;
            }
        }
        else if (isNeedNervousSpinLightEffect_4 && stoppedReelCount == 4)
        {
            return 1f;
        }
        else if(IsSpinStop)
        {
            return 0.00001f;
        }
        else
        {
            return 0.5f;
        }
    }
    /// <summary>
    /// The base handles the stop request first. Any positive ReelStopDelay left from a tension
    /// effect is then cleared.
    /// </summary>
    public override IEventData OnSpinStop(IEventData EventData)
    {
        base.OnSpinStop(EventData);
        // Stopping manually cancels any leftover tension delay.
        if (ReelStopDelay > 0)
        {
            ReelStopDelay = 0f;
        }
        return null;
    }
    /// <summary>
    /// Runs before line effects start. It does nothing for free-spin data, and otherwise clears the
    /// highlight and special effects from every result symbol except the qualifying ids.
    /// </summary>
    public override void ResultLineEffectIntial()
    {
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData)
        {
            return;
        }
        for (int i = 0; i < CurReelDataListCount; i++)
        {
            for (int j = 0; j < CurReelDataList[i].Count; j++)
            {
                int symbolId = CurReelSymbolResultListDic[i][j].CurSymbolData.Id;
                // Qualifying symbols on the first and last reels keep their highlight across
                // results; all other symbols are reset.
                if (symbolId == 6 || symbolId == 8 || symbolId == 10 || symbolId == 12 || symbolId == 14)
                {

                }
                else
                {
                    CurReelSymbolResultListDic[i][j].SpecialGetEffectReset();
                    CurReelSymbolResultListDic[i][j].IsLineRewardEffect = false;
                    CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh();
                }
            }
        }
    }

    /// <summary>
    /// Hides the tension effects, lets the base finish, then sets up this result's effects: the
    /// all-lines flag, scatter and id 16 highlights, the free-spin counter, the sticky reels for
    /// the next spin, the free-spin trigger highlight, and the jackpot sequence. Several steps
    /// overwrite LineEffectDelay, so the last matching step decides it. For example, a jackpot with
    /// sticky reels ends at 3, or 2.3 inside a free-spin round.
    /// </summary>
    public override void SpinComplete()
    {
        if (NervousSpinEffect != null)
        {
            NervousSpinEffect.gameObject.SetActive(false);
        }
        if (nervousSpinLightEffect_5 != null)
        {
            nervousSpinLightEffect_5.gameObject.SetActive(false);
        }
        base.SpinComplete();

        LineEffectDelay = 1;

        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0)
        {
            needShowAllLine = true;
        }
        if (GetCurEFeature() == EFeatureMode.BothSpin || GetCurEFeature() == EFeatureMode.FreeSpin)
        {
            needShowAllLine = false;
        }
        // 三个及以上scater符号
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum > 0)
        {
            int scatterSymbolCount = 0;
            foreach (int element in ClientBase.Svr_SpinEventData_N.SpinResp_N.element)
            {
                if (element == 15)
                {
                    scatterSymbolCount += 1;
                }
            }
            if (scatterSymbolCount > 0)
            {
                // 检查结果集中是否有chip
                int CurChipCount = 0;
                for (int i = 0; i < CurReelDataListCount; i++)
                {
                    for (int j = 0; j < CurReelDataList[i].Count; j++)
                    {
                        int tmpId = CurReelSymbolResultListDic[i][j].CurSymbolData.Id;
                        if (tmpId == 16)
                        {
                            CurChipCount += 1;
                            break;
                        }
                    }
                }
                // A win needs at least three scatter and chip symbols together. The chip count
                // adds at most one per reel because of the break.
                if (scatterSymbolCount + CurChipCount >= 3)
                {
                    if (CurChipCount == 0)
                    {
                        PlayAllChipScatterAnimation();
                        LineEffectDelay = 2.5f;
                    }
                    else
                    {
                        PlayAllChipScatterAnimation();
                        PlayAllItemAnimationById(16);
                        LineEffectDelay = 2.5f;
                    }
                }
            }

        }
        // Inside free spins the counter uses left_free_spin_num, minus one when a respin is
        // pending.
        if (SpinEventDataN.IsFreeSpin)
        {
            if (SpinEventDataN.FreeSpinCountAdd > 0)
            {
                messageFireParticleSystem.gameObject.SetActive(true);
                messageFireParticleSystem.Stop();
                messageFireParticleSystem.Play();
            }
            ReelVegasSpinMessageEventData messageData = new ReelVegasSpinMessageEventData();
            if (ClientBase.Svr_SpinEventData_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count <= 0)
            { messageData.ReSpinCount = 0; }
            else
            { messageData.ReSpinCount = 1; }
            messageData.FreeSpinLeftCount = ClientBase.Svr_SpinEventData_N.SpinResp_N.left_free_spin_num - messageData.ReSpinCount;
            SetMessageText(messageData);
        }

        // The sticky reels are flagged now, so the next spin keeps them still. When the result
        // also has no line pays, the symbols on those reels are lit as a group.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count > 0)
        {
            SetIsReelStick(ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list);
            needPlayMultiRespinAudio = true;
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count == 0)
            {
                List<SymbolController> resultStickyList = new List<SymbolController>();
                foreach (var stickyIndex in ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list)
                {
                    resultStickyList.AddRange(CurReelSymbolResultListDic[stickyIndex]);
                }
                // Highlighting only runs when the sticky reels add up to a multiple of three
                // symbols, which is three per reel.
                if (resultStickyList.Count % 3 == 0)
                {
                    resultStickyList.ForEach((SymbolController symbolController) =>
                    {
                        if (!symbolController.IsLineRewardEffect)
                        {
                            symbolController.IsLineRewardEffect = true;
                            symbolController.RewardLineEffectRefresh();
                        }
                    });
                }
            }
            LineEffectDelay = 3;
            if (featureModesList.Contains(EFeatureMode.FreeSpin) || featureModesList.Contains(EFeatureMode.BothSpin))
            {
                LineEffectDelay = 2.3f;
            }
            FreeSpinDelay = 3;
        }
        else
        {
            // Without a sticky list every reel spins freely on the next spin.
            ResetIsReelStick();
        }

        // Free spins beyond the respin count start a free round, and the qualifying symbols on
        // reels 0 and 4 are highlighted. Only the last match on each reel is kept.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.feature_mode > 0 && ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num - (ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count > 0 ? 1 : 0) > 0)
        {
            SymbolController tmpSymbolController0 = null;
            SymbolController tmpSymbolController1 = null;
            for (int i = 0; i < CurReelSymbolResultListDic[0].Count; i++)
            {
                int symbolId = CurReelSymbolResultListDic[0][i].CurSymbolData.Id;
                if (symbolId == 6 || symbolId == 8 || symbolId == 10 || symbolId == 12 || symbolId == 14)
                {
                    tmpSymbolController0 = CurReelSymbolResultListDic[0][i];
                }
            }
            for (int i = 0; i < CurReelSymbolResultListDic[4].Count; i++)
            {
                int symbolId = CurReelSymbolResultListDic[4][i].CurSymbolData.Id;
                if (symbolId == 6 || symbolId == 8 || symbolId == 10 || symbolId == 12 || symbolId == 14)
                {
                    tmpSymbolController1 = CurReelSymbolResultListDic[4][i];
                }
            }
            if (tmpSymbolController0 != null)
            {
                tmpSymbolController0.IsLineRewardEffect = true;
                tmpSymbolController0.RewardLineEffectRefresh();
            }
            if (tmpSymbolController1 != null)
            {
                tmpSymbolController1.IsLineRewardEffect = true;
                tmpSymbolController1.RewardLineEffectRefresh();
            }
            AudioManager.Instance.PlayMultiTimes(ABSlotSound.Instance.ScaterAu,1.5f,2);
            LineEffectDelay = 2f;
        }

        // The won value comes from jackpot_value[0] and is shown locked on the matching display
        // entry. PlayMultiTimes returns the total length of the three scatter plays, which sets
        // when the jackpot view opens.
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            long value = 0;
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value.Count > 0)
            {
                value = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value[0];
                NumberStepReelVegasJackpotValueTextList[ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type].LockDoTween();
                NumberStepReelVegasJackpotValueTextList[ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type].SetNumberText(value, betMultiDictionary[BetEventDataN.Bet]);
            }
            float chipAudioLength = AudioManager.Instance.PlayMultiTimes(ABSlotSound.Instance.ScaterAu, 1f, 3);
            // Index 1 of the bonus reel is the middle row, where the won jackpot lands.
            curJackPotSymbolController = CurReelSymbolResultListDic[5][1] as SymbolController_ReelVegas;
            // The jackpot view opens two seconds after the scatter sound has played three times.
            StartCoroutine(DelayShowCoinBurningEffect(chipAudioLength + 2f, ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type, value));
            // Free and auto spin are held until OnCloseJackpotWinView sets the delays back.
            FreeSpinDelay = 10000f;
            AutoSpinDelay = 10000f;

            // The jackpot tip is shown at once. ShowJackpotWinView hides it again just before the
            // win view opens.
            tipReelVegasJackpotWin.gameObject.SetActive(true);
        }
        else
        {

        }
    }
    /// <summary>
    /// Skipped when a jackpot was won. OnCloseJackpotWinView calls the base version itself once the
    /// jackpot view has closed.
    /// </summary>
    protected override void ShowDoubleNextSpinValueView()
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            return;
        }
        base.ShowDoubleNextSpinValueView();
    }

    /// <summary>
    /// After the current frame it hides the real symbol in the bonus reel's middle row and plays
    /// the coin burning animation in its place. SpinStartIntial shows that symbol again on the next
    /// spin. The win view is then scheduled after the given delay, counted from this point.
    /// </summary>
    IEnumerator DelayShowCoinBurningEffect(float delay, int level, long chip)
    {
        yield return new WaitForEndOfFrame();
        string aniName = "animation";
        // Jackpot 1 uses the plain "animation" clip. Higher levels append their number, for
        // example "animation3".
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type == 1)
        {
            aniName = "animation";
        }
        else
        {
            aniName = "animation" + ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type;
        }
        if (coinBurningEffect != null && curJackPotSymbolController != null)
        {
            curJackPotSymbolController.gameObject.SetActive(false);
            coinBurningEffect.gameObject.SetActive(true);
            coinBurningEffect.AnimationState.SetAnimation(0, aniName, true);
            coinBurningEffect.transform.DOKill();
            coinBurningEffect.transform.localScale = Vector3.one;
            // The effect pulses out to 1.5 once, in 0.6 seconds, then settles into an endless 1 to
            // 1.1 breathing loop until it is killed.
            coinBurningEffect.transform.DOScale(1.5f, 0.3f).SetLoops(2, LoopType.Yoyo).OnComplete(() => {
                coinBurningEffect.transform.DOKill();
                coinBurningEffect.transform.localScale = Vector3.one;
                coinBurningEffect.transform.DOScale(1.1f, 0.65f).SetLoops(-1, LoopType.Yoyo);
            });
        }
        StartCoroutine(DelayShowJackpotWinView(delay, level, chip));
    }
    IEnumerator DelayShowJackpotWinView(float delay, int level, long chip)
    {
        yield return new WaitForSeconds(delay);
        ShowJackpotWinView(level, chip);
    }
    /// <summary>
    /// Hides the tip, holds free and auto spins again with the long delay, passes the current spin
    /// and bet data to the jackpot view, and shows the won value and level.
    /// </summary>
    void ShowJackpotWinView(int level,long chip)
    {
        tipReelVegasJackpotWin.gameObject.SetActive(false);
        if (SpinEventDataN.IsFreeSpin || SpinEventDataN.IsFreeSpinData || SpinEventDataN.IsFreeSpinning)
        {
            FreeSpinDelay = 10000f;
            AutoSpinDelay = 10000f;
        }
        else if (SpinEventDataN.IsAutoSpin)
        {
            AutoSpinDelay = 10000f;
        }
        tipReelVegasJackpotWin.SpinEventData_N = SpinEventDataN;
        tipReelVegasJackpotWin.BetEventData_N = BetEventDataN;
        tipReelVegasJackpotWin.Show(chip, level);
    }
    [Space(5f)]
    [SerializeField]
    TipReelVegasJackpotWin tipReelVegasJackpotWin;
    /// <summary>
    /// Ignores event data of any other type and message data that is not valid. Otherwise the box
    /// grows from zero width to full width over 0.4 seconds and its text is set.
    /// </summary>
    public IEventData OnSpinFreeShowMessageBox(IEventData EventData)
    {
        ReelVegasSpinMessageEventData messageData = EventData as ReelVegasSpinMessageEventData;
        if (messageData != null)
        {
            if (!messageData.IsValid())
            {
                return null;
            }
            messageBoxTransform.gameObject.SetActive(true);
            messageBoxTransform.localScale = new Vector3(0f, 1f, 1f);
            messageBoxTransform.DOKill();
            messageBoxTransform.DOScaleX(1f, 0.4f);
            SetMessageText(messageData);
        }
        return null;
    }
    /// <summary>
    /// Compares the multiplier of the new bet with that of the previous bet. For example, 1000 to
    /// 5000 goes from 1 to 10 and shows the bigger effect, while 5000 to 10000 stays at 10 and
    /// shows nothing. After 0.3 seconds every display entry from index 1 gets the new multiplier.
    /// </summary>
    IEnumerator UpdateJackpotMulti()
    {
        try
        {
            // LastBetValue may not be a key here, for instance before any bet has been placed, and
            // the lookup would then throw. The catch swallows that error so the multiplier still
            // gets applied after the wait.
            if (betMultiDictionary[BetEventDataN.Bet] > betMultiDictionary[UserModel.Instance.LastBetValue])
            {
                StartCoroutine(ShowJackpotFireAndTextEffect(true));
            }
            else if (betMultiDictionary[BetEventDataN.Bet] < betMultiDictionary[UserModel.Instance.LastBetValue])
            {
                StartCoroutine(ShowJackpotFireAndTextEffect(false));
            }
        }
        catch (Exception)
        {

        }
        // This wait lets the fire effect start before the new multiplier appears in the values.
        yield return new WaitForSeconds(0.3f);
        for (int i = 1; i < NumberStepReelVegasJackpotValueTextList.Count; ++i)
        {
            NumberStepReelVegasJackpotValueTextList[i].SetJackpotMulti(betMultiDictionary[BetEventDataN.Bet]);
        }
        yield return null;
    }
    /// <summary>
    /// The fire sound and animation play at once. After 0.5 seconds the bigger or smaller text
    /// sprite appears, fades in over 1 second, and starts fading out 2.5 seconds into the sequence,
    /// over 0.3 seconds. jackpotTextEffect needs a CanvasGroup for the fades.
    /// </summary>
    IEnumerator ShowJackpotFireAndTextEffect(bool isBigger)
    {
        jackpotTextEffect.gameObject.SetActive(false);
        jackpotTextEffect.DOKill();
        AudioManager.PlayOnShoot(fireAudioClip);
        jackpotFireEffect.gameObject.SetActive(true);
        jackpotFireEffect.AnimationState.SetAnimation(0, "animation", false);
        yield return new WaitForSeconds(0.5f);
        jackpotTextEffect.sprite = isBigger ? biggerJackpotSprite : smallerJackpotSprite;
        jackpotTextEffect.gameObject.SetActive(true);
        Sequence updateBetSequence = DOTween.Sequence();
        updateBetSequence.Insert(0f, jackpotTextEffect.GetComponent<CanvasGroup>().DOFade(1f, 1f));
        updateBetSequence.Insert(2.5f, jackpotTextEffect.GetComponent<CanvasGroup>().DOFade(0f, 0.3f));
    }
    Sequence updateBetSequence;
    /// <summary>
    /// Does nothing when the bet is unchanged. Otherwise the arrow sprite changes at once, and the
    /// odd sprite changes after the burning effect has played for 0.5 seconds. Both use the bet's
    /// tier from betJackpotOddDictionary.
    /// </summary>
    IEnumerator UpdateJackpotOddAndArrow()
    {
        if (BetEventDataN.Bet != UserModel.Instance.LastBetValue)
        {
            int index = betJackpotOddDictionary[BetEventDataN.Bet];
            jackpotArrowImage.sprite = jackpotArrowSpriteList[index];
            if (jackpotOddBurningEffect != null)
            {
                jackpotOddBurningEffect.gameObject.SetActive(true);
                jackpotOddBurningEffect.AnimationState.SetAnimation(0, "animation", false);
            }
            yield return new WaitForSeconds(0.5f);
            jackpotOddImage.sprite = jackpotOddSpriteList[index];
        }
    }
    /// <summary>
    /// Does nothing when the bet is unchanged. Otherwise the badge shows the new odd sprite, resets
    /// to its rest position and rises to y 118, with the burning effect rising in 0.2 seconds and
    /// the badge in 1.5 seconds. From 3.5 seconds both return over 1 second, and both are hidden
    /// when the sequence completes at 4.5 seconds.
    /// </summary>
    IEnumerator UpdateBottomJackpotOdd()
    {
        if (BetEventDataN.Bet != UserModel.Instance.LastBetValue)
        {
            if (bottomJackpotOddBurningEffect != null && bottomJackpotOddImage != null)
            {
                int index = betJackpotOddDictionary[BetEventDataN.Bet];
                bottomJackpotOddImage.sprite = jackpotOddSpriteList[index];
                bottomJackpotOddImage.gameObject.SetActive(true);
                bottomJackpotOddBurningEffect.gameObject.SetActive(true);
                bottomJackpotOddBurningEffect.AnimationState.SetAnimation(0, "animation", false);
                // updateBetSequence is shared with nothing else that is still running, so killing
                // it cancels the previous bottom-odd motion.
                if (updateBetSequence != null)
                {
                    updateBetSequence.Kill();
                    updateBetSequence = null;
                }
                bottomJackpotOddImage.transform.DOKill();
                bottomJackpotOddBurningEffect.transform.DOKill();
                bottomJackpotOddImage.transform.localPosition = new Vector3(-178f, 78f);
                bottomJackpotOddBurningEffect.transform.localPosition = new Vector3(-180f, 83f);
                // The new sequence is built one frame later, after the positions reset above have
                // taken effect.
                yield return new WaitForEndOfFrame();

                updateBetSequence = DOTween.Sequence();
                updateBetSequence.Insert(0, bottomJackpotOddBurningEffect.transform.DOLocalMoveY(118f, 0.2f));
                updateBetSequence.Insert(0, bottomJackpotOddImage.transform.DOLocalMoveY(118f, 1.5f));
                // The badge rises, holds until 3.5 seconds, then returns to its rest position and
                // hides.
                updateBetSequence.Insert(3.5f, bottomJackpotOddImage.transform.DOLocalMoveY(78f, 1f));
                updateBetSequence.Insert(3.5f, bottomJackpotOddBurningEffect.transform.DOLocalMoveY(83f, 1f));
                updateBetSequence.OnComplete(() =>
                {
                    bottomJackpotOddImage.gameObject.SetActive(false);
                    bottomJackpotOddBurningEffect.gameObject.SetActive(false);
                });
            }
        }
    }
    
    /// <summary>
    /// Handles "JackpotWinEffectEnd". It stops audio, restores the music volume, resets the won
    /// jackpot's display to its base value, and unlocks every display entry. It then reopens the
    /// free-spin message and clears the spin holds.
    /// </summary>
    private IEventData OnCloseJackpotWinView(IEventData EventData)
    {
        AudioManager.Stop();
        MusicManager.Instance.MusicVolumeUp();
        //检查JP情况
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            //重置对应JP的值
            int type = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type;
            // jackpot_type counts from 1 while the base value list counts from 0, hence type - 1.
            // Example: bet 5000 with type 2 resets the shown value to 100000.
            long chip = betJackpotBasicValueDictionary[BetEventDataN.Bet][type - 1];
            // The value list itself is indexed by jackpot_type directly, so entry 0 is never
            // refreshed here and entries 1 and up match types 1 and up.
            NumberStepReelVegasJackpotValueTextList[type].SetNumberText(chip, betMultiDictionary[BetEventDataN.Bet]);
            for (int i = 1; i < NumberStepReelVegasJackpotValueTextList.Count; i++)
            {
                NumberStepReelVegasJackpotValueTextList[i].UnLockDoTween();
            }
        }
        // Clears the free-spin hold and shows the message that OnFreeSpinStart skipped for jackpot
        // results: a respin-only result through the event, and a result with free spins with the
        // start prompt.
        if (SpinEventDataN.IsFreeSpin || SpinEventDataN.IsFreeSpinData || SpinEventDataN.IsFreeSpinning)
        {
            FreeSpinDelay = 0f;

            ReelVegasSpinMessageEventData messageData = new ReelVegasSpinMessageEventData();
            if (GetCurEFeature() != EFeatureMode.FreeSpin && GetCurEFeature() != EFeatureMode.BothSpin)
            {
                if (ClientBase.Svr_SpinEventData_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count <= 0)
                { messageData.ReSpinCount = 0; }
                else
                { messageData.ReSpinCount = 1; }
                messageData.FreeSpinLeftCount = ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num - messageData.ReSpinCount;
                Dispatcher.Dispatch("SpinFreeMessageEffect", messageData);
            }
            else
            {
                messageBoxTransform.gameObject.SetActive(true);
                messageBoxTransform.localScale = new Vector3(0f, 1f, 1f);
                messageBoxTransform.DOKill();
                messageBoxTransform.DOScaleX(1f, 0.4f);
                SetMessageText("SELECT SPIN TO START FEATURE");
            }
        }
        if (SpinEventDataN.IsAutoSpin)
        {
            AutoSpinDelay = 0f;
        }
        // The coin effect's endless breathing tween is killed and its scale reset. The effect
        // itself stays visible until SpinStartIntial hides it.
        coinBurningEffect.transform.DOKill();
        coinBurningEffect.transform.localScale = Vector3.one;
        // A big win is re-flagged after the jackpot, since CheckBigWin cleared it while the
        // jackpot was showing.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.big_win > 0 && !SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.IsBigWinData = true;
        }
        base.ShowDoubleNextSpinValueView();
        return null;
    }
    [Header("机台效果调试数据")]
    [SerializeField]
    SlotMachineConsoleData slotMachineConsoleData;
    float jackPotReelAudioDelay = 0f;
    /// <summary>
    /// Console data is read after the base update each frame, so values changed on the console
    /// object take effect on the next frame.
    /// </summary>
    public override void Update()
    {
        base.Update();
        ReadSlotMachineConsoleData();
    }
    /// <summary>
    /// Console data is read every frame, so its values override the defaults for turbo speed, fire
    /// wall and audio delays.
    /// </summary>
    void ReadSlotMachineConsoleData()
    {
        if (slotMachineConsoleData != null)
        {
            ReelSpeedYSet_Turbo = slotMachineConsoleData.ReelSpeedYSet_Turbo;
            ReelSpeedYFastScaleSet = slotMachineConsoleData.ReelSpeedYFastScaleSet;
            fireWallDelay = slotMachineConsoleData.FireWallDelay;
            jackPotReelAudioDelay = slotMachineConsoleData.JackPotReelAudioDelay;
            bgFreeSpinAuDelay = slotMachineConsoleData.BgFreeSpinAuDelay;
        }
    }
    private void SetMessageText(string text)
    {
        messageBoxText.text = text;
    }
    /// <summary>
    /// Sets nothing for invalid data. Otherwise it shows "RESPIN" for respin-only data, a free-spin
    /// count for free-spin-only data, and both together otherwise; a count of 5 in the combined
    /// form reads "RESPIN / 5 FREE SPINS".
    /// </summary>
    private void SetMessageText(ReelVegasSpinMessageEventData reelVegasSpinMessageEventData)
    {
        if (reelVegasSpinMessageEventData.IsValid())
        {
            if (reelVegasSpinMessageEventData.IsOnlyReSpinData())
            {
                messageBoxText.text = "RESPIN";
            }
            else if (reelVegasSpinMessageEventData.IsOnlyFreeSpinData())
            {
                messageBoxText.text = string.Format("{0} FREE SPINS", reelVegasSpinMessageEventData.FreeSpinLeftCount);
            }
            else
            {
                messageBoxText.text = string.Format("RESPIN / {0} FREE SPINS", reelVegasSpinMessageEventData.FreeSpinLeftCount);
            }
            messageBoxText.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Clears the text as well, so a box reopened by tweening its width starts empty until
    /// SetMessageText runs.
    /// </summary>
    void ResetMessageBox()
    {
        // Scale X 0 hides the box; it is reopened by tweening X back to 1.
        messageBoxTransform.localScale = new Vector3(0f, 1f, 0f);
        messageBoxText.text = string.Empty;
    }

    /// <summary>
    /// Uses the per-reel entry offset from EnterRoomSymbolList to choose where each strip starts
    /// when entering a room. A negative entry leaves symbolIndex as passed in. On rejoin, sticky
    /// reels 1 and 3 use fixed offsets instead. The base method handles reels with no list entry.
    /// </summary>
    public override int getEnterRoomSymbolIndex(int symbolIndex, int reelIndex, Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect)
    {

        if (EnterRoomSymbolList != null && EnterRoomSymbolList.Count > reelIndex)
        {
            int modValue = 0;
            if (EnterRoomSymbolList[reelIndex] >= 0)
            {
                modValue = EnterRoomSymbolList[reelIndex];
                if (ClientBase.JoinRoomResp_N != null)
                {
                    //多回响应数据里面如果sticky 和EnterRoomSymbolList同时存在，且EnterRoomSymbolList大于1 和 3时
                    if (ClientBase.JoinRoomResp_N.sticky_list.Contains(reelIndex))
                    {
                        if(reelIndex == 1)
                        {
                            modValue = 57;
                        }
                        else if(reelIndex == 3)
                        {
                            modValue = 13;
                        }
                        else
                        {
                            // no deal
                        }
                    }
                }

                //计算卷轴位置
                symbolIndex = modValue + 2;
                // 保证每一轴上面有两个图标
                symbolIndex = reelSymbolDataListDicSelect[reelIndex].Count - symbolIndex;
                // Example: a strip of 60 with offset 57 gives 60 - 59 = 1.
                while (symbolIndex < 0)
                {
                    symbolIndex += reelSymbolDataListDicSelect[reelIndex].Count;
                }
            }
            return symbolIndex;
        }

        return base.getEnterRoomSymbolIndex(symbolIndex, reelIndex, reelSymbolDataListDicSelect);
    }
    /// <summary>
    /// An empty override, so the line display does not gray the other symbols when
    /// ResultLineNormalEffectStart begins a line.
    /// </summary>
    public override void SetAllSymbolGray()
    {

    }

    /// <summary>
    /// Highlights one winning line per call, at LineEffectIndex, then moves to the next. It waits
    /// for the all-lines countdown to end first, and it does nothing for free-spin data or when
    /// there are no results or line rewards.
    /// </summary>
    public override void ResultLineNormalEffectStart()
    {
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData)
        {
            return;
        }
        
        if (CurLineRewardDataDic.Count <= 0)
        {
            return;
        }
        if (CurLineKeys != null && CurLineKeys.Length > 0 && AllLineEffectDelay > 0)
        {
            return;
        }

        List<int> indexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int rewardSymbolCountForReel = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

        SymbolData tmpSymbolData = null;
        bool containScatter = false;
        int wildIndex = 0;
        int wildMultiplier = 0;
        List<int> wildMultipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        int lineMultiplier = 1;
        int stopReel = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

        SetAllSymbolGray();
        for (int winIndex = 0; winIndex < WinEffectList.Count; winIndex++)
        {
            SetWinAnimationVisibleForWinItem(winIndex, false);
        }

        // Every position on the line is checked for scatter types, but only positions before
        // stopReel, the paying count, are lit and get their win animation shown.
        for (int i = 0; i < indexList.Count; ++i)
        {
            tmpSymbolData = CurReelSymbolResultDataListDic[i][indexList[i]];

            if (tmpSymbolData.Type == 1 || tmpSymbolData.Type == 12)
            {
                containScatter = true;
            }
            if (i >= stopReel)
            {
                continue;
            }
            if (i < WinEffectList.Count)
            {
                SetWinAnimationVisibleForWinItem(i, true);
            }
            if (!CurSlotData.RewardsData.Sticky)//普通图标
            {
                if (CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect == false)
                {
                    CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect = true;
                    CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh();
                    // When a paying position holds id 16, every unlit id 16 on the same reel is
                    // lit as well.
                    if (tmpSymbolData.Id == 16)
                    {
                        for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++)
                        {
                            if(CurReelSymbolResultListDic[i][j].CurSymbolData.Id == 16 && !CurReelSymbolResultListDic[i][j].IsLineRewardEffect)
                            {
                                CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
                                CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh();
                            }
                        }
                    }
                }
            }
            else if (CurReelSymbolResultStickyListDic[i][indexList[i]] != null)//特殊图标
            {
                if (CurReelSymbolResultStickyListDic[i][indexList[i]].IsLineRewardEffect == false)
                {
                    CurReelSymbolResultStickyListDic[i][indexList[i]].IsLineRewardEffect = true;
                    if (tmpSymbolData.Type == 1 || tmpSymbolData.Type == 12) //wild 图标存在倍数需要单独处理
                    {
                        // Wild multipliers are used in line order, one per wild. With multipliers
                        // [2, 3], the first wild shows 2, the second shows 3, and the line total
                        // becomes 6.
                        if (wildMultipliers != null && wildIndex <= (wildMultipliers.Count - 1))
                        {
                            wildMultiplier = wildMultipliers[wildIndex];
                            lineMultiplier *= wildMultiplier;
                            CurReelSymbolResultStickyListDic[i][indexList[i]].RewardLineEffectRefresh(wildMultiplier);
                            wildIndex++;
                            continue;
                        }
                    }
                    CurReelSymbolResultStickyListDic[i][indexList[i]].RewardLineEffectRefresh();
                    
                }
            }
            else if (CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect == false)//特殊图标为空(实际上这个情况不存在,因为一个图标要么是特殊图标要么不是)
            {
                CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect = true;

                if (tmpSymbolData.Type == 1 || tmpSymbolData.Type == 12)
                {
                    if (wildMultipliers != null && wildIndex <= (wildMultipliers.Count - 1))
                    {
                        wildMultiplier = wildMultipliers[wildIndex];
                        lineMultiplier *= wildMultiplier;
                        CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(wildMultiplier);
                        wildIndex++;
                        continue;
                    }
                }
                CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh();
            }

        }

        // During free spins the middle symbol of reel 2 has its highlight refreshed after each
        // line.
        if (SpinEventDataN.IsFreeSpinning)
        {
            CurReelSymbolResultListDic[2][1].RewardLineEffectRefresh();
        }

        if (!LineEffectCircled && containScatter)
        {
        }

        // After the last line the index wraps to 0 and the lines are marked as having cycled once.
        // If a free spin is waiting on the line effects, IsLineEffectFreeSpin is raised so it can
        // begin.
        LineEffectIndex++;
        if (LineEffectIndex >= CurLineRewardDataDic.Count)
        {
            if (IsLineEffectFreeSpinNeed)
            {
                IsLineEffectFreeSpin = true;
            }
            LineEffectIndex = 0;
            LineEffectCircled = true;
        }
    }
}

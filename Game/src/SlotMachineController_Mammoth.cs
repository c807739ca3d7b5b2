/*
 * Runs a slot machine with a bet-scaled jackpot panel, a scatter-triggered wheel mini game, and
 * free spins that use golden wild multipliers, built on the base SlotMachineController. IntialSlot
 * registers dispatcher handlers, and OnDestroy removes them. SlotMachineIntial sets the jackpot
 * divisor and can restore a wheel left open in the join-room response. Per spin, OnSvr_SpinResult
 * rewrites symbols and flags free-spin triggers, and AfterSpinStop counts scatters to drive
 * nervous-spin particles and stop sounds. SpinComplete then arms NeedShowAllLine, which
 * ResultEffectUpdate uses to play every winning line once before base per-line cycling. The wheel
 * flow chains OnFreeSpinStartStartTip, OnOpenWheelTip, OnWheelCompleted and
 * OnClickFreeSpinStartView, and jackpot chips wait in WinJackpotValueData until the jackpot view
 * closes.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 长毛象
/// </summary>
public class SlotMachineController_Mammoth : SlotMachineController {
    #region 特殊属性
    /// <summary>
    /// Set by SpinComplete when the response has line pays, and cleared by the first
    /// ResultEffectUpdate that plays the all-line animation, so that animation runs once per
    /// result.
    /// </summary>
    private bool NeedShowAllLine = false; //是否需要显示所有线    
    public GameObject JackpotChangeLevelParticle;
    public GameObject JackpotPanel; //jackpot提示节点节点
    public GameObject FreespinTipBg; //free spin提示
    public Text FreespinTipText;
    public ParticleSystem FreespinTipFireWork;
    public GameObject FreeSpinWheelStartTip; //Whhel开始提示节点
    public SkeletonGraphic FreeSpinWheelStartTipAnimaiton;
    public GameObject FreeSpinWithMultTip; //FreeSpins开始提示节点
    public GameObject FreeSpinRetriggerTip; //FreeSpins重触发提示节点
    public Image FreeSpinRetriggerTipBg; //FreeSpins重触发提示节点
    public Text FreeSpinRetriggerTipText; //FreeSpins重触发提示节点
    public TipJackpotWin_Mammoth JackpotWinView;//Jackpot大赢
    public SkeletonGraphic FreeSpinWithMultTipAnimaiton;
    public Text FreeSpinWithMultTipText;  //FreeSpinstext文本
    public List<NumberStepJackpot> JackpotValueTextList;
    public Image JackpotLockShadow;
    public Text JackpotLockShadowText;
    public List<GameObject> NervouseSpinParticleList;
    /// <summary>
    /// Divisor for the jackpot display multipliers. It starts at 200 and is replaced in
    /// SlotMachineIntial by the server min_bet when that is positive; for example, a bet of 1000
    /// against 200 gives a multiplier of 5.
    /// </summary>
    private int JackpotMultMinBet = 200;
    /// <summary>
    /// Filled by OnWinSlotsMachineMammothJackpot. OnWheelCompleted adds it to FreeSpinAmountSum
    /// when no free spins were won, and OnCloseJackpotWinView dispatches it as a chips update and
    /// then nulls it.
    /// </summary>
    public Svr_ChipsUpdateEventData WinJackpotValueData;
    private List<int> JackpotDefaultValueList = new List<int>() { 20, 100, 400, 800, 2000 };
    /// <summary>
    /// Reset in SpinStartIntial and raised by one for each Type 2 symbol as each reel stops in
    /// AfterSpinStop; SpecialGet and the stop-sound choice read it.
    /// </summary>
    private int ScatterCountInStoppedReel;
    #endregion

    #region 重写函数
    public override void Awake() {
        base.Awake();
    }

    public override void Start() {
        base.Start();
    }

    public override void Intial() {
        base.Intial();
    }

    /// <summary>
    /// Every handler registered here is removed in OnDestroy with the same event name and method,
    /// so a name added here must also be added there.
    /// </summary>
    public override IEnumerator IntialSlot() {
        //注册事件
        Dispatcher.Register("Svr_SlotsMachineMammothJackpotList", RefreshMammothJackpot); //Jackpot增长值
        Dispatcher.Register("OnWheelCompleted", OnWheelCompleted);
        Dispatcher.Register("ResetJackpotWinValue", OnResetJackpotWinValue);
        Dispatcher.Register("JackpotWinEffectEnd", OnCloseJackpotWinView);
        Dispatcher.Register("Svr_SlotsMachineWinMammothJackpot", OnWinSlotsMachineMammothJackpot);

        yield return StartCoroutine(base.IntialSlot());
        yield return new WaitForEndOfFrame(); //等待一段时间执行，防止运行过快其余框架没跑完loading就消失了
        yield return new WaitForEndOfFrame(); //等待一段时间执行，防止运行过快其余框架没跑完loading就消失了
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.2f);

        // A non-null mini game response means the player joined with a wheel still pending, so the
        // wheel music replaces the default background music.
        if (ClientBase.JoinRoomResp_N.mammoth_mini_game_resp != null) {
            MusicManager.Instance.ChangeMusic(WheelBgmAu);
        }
    }

    /// <summary>
    /// Unregistration mirrors the registrations in IntialSlot one for one.
    /// </summary>
    public override void OnDestroy() {
        //销毁事件
        Dispatcher.Unregister("Svr_SlotsMachineMammothJackpotList", RefreshMammothJackpot); //Jackpot增长值
        Dispatcher.Unregister("OnWheelCompleted", OnWheelCompleted);
        Dispatcher.Unregister("ResetJackpotWinValue", OnResetJackpotWinValue);
        Dispatcher.Unregister("JackpotWinEffectEnd", OnCloseJackpotWinView);
        Dispatcher.Unregister("Svr_SlotsMachineWinMammothJackpot", OnWinSlotsMachineMammothJackpot);

        base.OnDestroy();
        // These references are cleared only after the base teardown has run.
        FreeSpinWheelStartTipAnimaiton = null;
        FreeSpinWithMultTipAnimaiton = null;
        JackpotLockShadow = null;
    }

    /// <summary>
    /// The base handles the bet change, then the jackpot multipliers are rescaled and the lock
    /// state is checked against the new bet; this override always returns null.
    /// </summary>
    public override IEventData OnBet(IEventData EventData) {
        IEventData returnEventData = base.OnBet(EventData);
        ChangeJackpotMult();
        // The lock shadow object is kept active, and its visibility is controlled only by the
        // alpha that CheckCurJackpotLevel sets or tweens.
        JackpotLockShadow.gameObject.SetActive(true);
        CheckCurJackpotLevel();
        return null;
    }

    /// <summary>
    /// The top jackpot counts as open at a bet of 10000 or more. After the first call, a rising bet
    /// replays the sweep particle, and crossing the threshold in either direction fades the lock
    /// shadow. Example: a bet going from 5000 to 10000 plays the sweep, then fades the shadow out
    /// over 0.3 s after a 1.2 s delay.
    /// </summary>
    private void CheckCurJackpotLevel() {

        bool bigBetLevel = BetEventDataN.Bet >= 10000;
        if (JackpotHasInit && JackpotOldBet < BetEventDataN.Bet) {
            // Turning the particle off and on again restarts it when a sweep is already showing.
            JackpotChangeLevelParticle.SetActive(false);
            JackpotChangeLevelParticle.SetActive(true);
            // Any running sweep tween is killed first, so rapid bet changes do not stack moves;
            // the particle slides to local X 706 over 2.2 s and hides on completion.
            JackpotChangeLevelParticle.transform.DOKill();
            JackpotChangeLevelParticle.transform.DOLocalMoveX(706, 2.2f).SetEase(Ease.Linear).OnComplete(() => {
                JackpotChangeLevelParticle.SetActive(false);
            });

            AudioManager.PlayOnShoot(ChangeJackpotBetAu);
        }

        // Acts on the first call ever, or when the open state differs from the last recorded one,
        // so repeated bets on the same side of 10000 leave the shadow alone.
        if (!JackpotHasInit || IsGrandJackpotOpen != bigBetLevel) {
            if (JackpotHasInit) {
                if (bigBetLevel) { //开启效果
                    JackpotLockShadow.DOFade(0, 0.3f).SetDelay(1.2f);
                    JackpotLockShadowText.DOFade(0, 0.3f).SetDelay(1.2f);
                } else { //关闭效果
                    JackpotLockShadow.DOFade(1, 0.3f);
                    JackpotLockShadowText.DOFade(1, 0.3f);
                }
            } else {
                // On the first call, alpha is set directly without a tween, so the panel opens in
                // its final state.
                if (bigBetLevel) {
                    JackpotLockShadow.color = new Color(1, 1, 1, 0);
                    JackpotLockShadowText.color = new Color(JackpotLockShadowText.color.r, JackpotLockShadowText.color.g, JackpotLockShadowText.color.b, 0);
                } else {
                    JackpotLockShadow.color = new Color(1, 1, 1, 1);
                    JackpotLockShadowText.color = new Color(JackpotLockShadowText.color.r, JackpotLockShadowText.color.g, JackpotLockShadowText.color.b, 1);
                }
            }
        }
        // Recording the state here makes the next call compare against this bet.
        IsGrandJackpotOpen = bigBetLevel;
        JackpotHasInit = true;
        JackpotOldBet = BetEventDataN.Bet;
    }

    private bool JackpotHasInit;
    private bool IsGrandJackpotOpen;
    private int JackpotOldBet;

    /// <summary>
    /// 当机器初始化
    /// </summary>
    public override void SlotMachineIntial() {
        // A missing info record or a min_bet of zero or less keeps the previous divisor, which
        // avoids dividing by zero later.
        if (SlotJackpotManager.MammothJackpotCurInfo != null &&
                SlotJackpotManager.MammothJackpotCurInfo.min_bet > 0) {
            JackpotMultMinBet = SlotJackpotManager.MammothJackpotCurInfo.min_bet;
        }

        //免费游戏
        if (ClientBase.JoinRoomResp_N.mammoth_mini_game_resp != null &&
                ClientBase.SlotMachineData_N.LastBetindex >= 0) {
            UserModel.Instance.SkipLocalBet = true;
        }
        base.SlotMachineIntial();
        // Pushes the current jackpot values into the labels using the divisor chosen above; the
        // null argument is ignored by the handler.
        RefreshMammothJackpot(null);
        UserModel.Instance.SkipLocalBet = false;
        if (ClientBase.JoinRoomResp_N.mammoth_mini_game_resp != null) {

            // The bottom bar is disabled while the restored wheel is on screen.
            BottomOpEventData BottomOpEnableData = new BottomOpEventData();
            BottomOpEnableData.IsEnable = false;
            Dispatcher.Dispatch("BottomOpEnable", BottomOpEnableData);       //是否允许BottomBar


            // Dispatches the bet index from the join response, so BetEventDataN matches the bet
            // the wheel was won at before SpinEventDataN.Bet copies it.
            BetEventData betEventData = new BetEventData();
            betEventData.BetIndex = ClientBase.JoinRoomResp_N.bet_index;
            Dispatcher.Dispatch("BetSet", betEventData);

            // The spin state is set to a finished spin inside free-spin mode, so the restored
            // wheel flows into the free-spin handlers.
            SpinEventDataN.IsSpinning = false;
            SpinEventDataN.IsSpinningEnd = true;
            SpinEventDataN.IsFreeSpinContinue = true;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.IsFreeSpin = true;

            SpinEventDataN.Bet = BetEventDataN.Bet;

            FreeSpinStartStartTip.gameObject.SetActive(true);
            SlotsMiniGame_Mammoth miniGame = FreeSpinStartStartTip.GetComponent<SlotsMiniGame_Mammoth>();
            miniGame.SpinEventDataN = SpinEventDataN;
            miniGame.BetEventDataN = BetEventDataN;
            // Stage 1 is prepared with the saved scatter count. An index of -1 shows stage 1 with
            // zero values; any other index also prepares stage 2 and shows it with the saved index
            // and jackpot.
            miniGame.SpinSintial(1, ClientBase.JoinRoomResp_N.mammoth_mini_game_resp.scatter_num);

            if (ClientBase.JoinRoomResp_N.mammoth_mini_game_resp.index == -1) {
                miniGame.ShowWithOutEnterAnimation(1, 0, 0);
            } else {
                miniGame.SpinSintial(2, ClientBase.JoinRoomResp_N.mammoth_mini_game_resp.scatter_num);
                miniGame.ShowWithOutEnterAnimation(2, ClientBase.JoinRoomResp_N.mammoth_mini_game_resp.index, ClientBase.JoinRoomResp_N.mammoth_mini_game_resp.jackpot);
            }
        }
        //缩放显示
        if (1.0f * Screen.height / Screen.width < 1.7f) {
            //对特殊节点做缩放
            float curScale = 1 / ConfigSceneModel.SlotScaleValue;
            // Runs only when height divided by width is below 1.7 (for example 2048/1536 = 1.33).
            // Each tip node gets the inverse of SlotScaleValue, which cancels the slot scale
            // applied to that screen shape.
            FreeSpinWheelStartTip.transform.localScale = new Vector3(curScale, curScale, 1);
            FreeSpinWithMultTip.transform.localScale = new Vector3(curScale, curScale, 1);
            FreeSpinRetriggerTip.transform.localScale = new Vector3(curScale, curScale, 1);
            JackpotWinView.transform.localScale = new Vector3(curScale, curScale, 1);
            FreeSpinEndStartTip.transform.localScale = new Vector3(curScale, curScale, 1);
        }
    }

    /// <summary>
    /// When a win background sprite and bottom bar image exist, the image is moved to local (0,
    /// -13) before the base applies the background.
    /// </summary>
    protected override void ChangeWinPannelBg() {
        if (WinPannelBgSprite != null && BottomBar.Instance != null && BottomBar.Instance.WinBgImage != null) {
            BottomBar.Instance.WinBgImage.transform.localPosition = new Vector3(0, -13);
        }

        base.ChangeWinPannelBg();
    }

    /// <summary>
    /// Per-spin flags are reset before the base starts the spin. The counter shows the spin about
    /// to run: with a sum of 10 and 7 left, it reads "FREE SPINS 4 OF 10".
    /// </summary>
    public override void SpinStartIntial() {
        needChangeMammoth = false;
        ScatterCountInStoppedReel = 0;
        if (SpinEventDataN.IsFreeSpinning) {
            FreespinTipText.text = "FREE SPINS " + (SpinEventDataN.FreeSpinCountSum - SpinEventDataN.FreeSpinCount + 1) + " OF " + SpinEventDataN.FreeSpinCountSum;
        }
        base.SpinStartIntial();
    }

    /// <summary>
    /// Acts only when a particle exists for the next reel. It switches to the fast stop delay and
    /// starts the fast effect, then after 0.4 s turns on the next reel's particle and hides the
    /// current one; for example, reel 2 stopping lights particle 3.
    /// </summary>
    public override IEnumerator NervousSpin(int reelIndex) {
        if (NervouseSpinParticleList.Count > (reelIndex + 1) &&
          NervouseSpinParticleList[reelIndex + 1] != null) {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));
            yield return new WaitForSeconds(0.4f);
            NervouseSpinParticleList[reelIndex + 1].SetActive(true);
            if (NervouseSpinParticleList[reelIndex] != null) {
                NervouseSpinParticleList[reelIndex].SetActive(false);
            }
        }
    }

    /// <summary>
    /// On reel 3 with at most one scatter so far, IsScaterBreak is set. The base then runs as its
    /// own coroutine, and this one ends at once.
    /// </summary>
    public override IEnumerator SpecialGet(int reelIndex) {
        if (reelIndex == 3 && ScatterCountInStoppedReel <= 1) {
            IsScaterBreak = true;
        }
        StartCoroutine(base.SpecialGet(reelIndex));
        yield break;
    }

    public override IEventData OnSvr_SpinResult(IEventData EventData) {

        // Without a response or element list, the base is never called and the result is ignored.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null ||
           ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null) {
            return null;
        }

        if (SpinEventDataN.IsFreeSpinning) {
            // During free spinning, every id 12 in the server element list is rewritten to 14 in
            // place before the base parses it, matching the scatter swap done by
            // ChangeScatterSymbol.
            for (int index = 0; index < ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count; index++) {
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element[index] == 12) {
                    ClientBase.Svr_SpinEventData_N.SpinResp_N.element[index] = 14;
                }
            }
        }

        IEventData ReturnEventData = base.OnSvr_SpinResult(EventData);

        // Three or more scatter rewards outside free spin mark this result as a free-spin trigger.
        // ResultLineFreeSpinEffect and SpinComplete read this flag.
        if (!SpinEventDataN.IsFreeSpin &&
             RewardScaterDataList.Count >= 3) {
            SpinEventDataN.IsFreeSpinData = true;
            IsLineEffectFreeSpinNeed = true;
            IsLineEffectFreeSpin = true;
        }

        return ReturnEventData;
    }

    /// <summary>
    /// Builds CurLineRewardDataDic keyed by line_pay type without calling the base. A type seen
    /// again overwrites the symbol, amount and multipliers but keeps its IndexList. Convert.ToInt32
    /// throws OverflowException for values outside the int range.
    /// </summary>
    protected override void GetResultLinePay() {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay != null &&
                ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0) {
            for (int linePayIndex = 0; linePayIndex < ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count; linePayIndex++) {
                ProtoMessage.LinePay linePay = ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay[linePayIndex];
                if (!CurLineRewardDataDic.ContainsKey(linePay.type)) {
                    LineRewardData newLinePayData = new LineRewardData();
                    newLinePayData.IndexList = new List<int>();
                    newLinePayData.RewardSymbolId = linePay.type;
                    newLinePayData.RewardBonusAmount = System.Convert.ToInt32(linePay.value);
                    newLinePayData.WildMultipliers = linePay.multipliers;
                    CurLineRewardDataDic.Add(linePay.type, newLinePayData);
                } else {
                    CurLineRewardDataDic[linePay.type].RewardSymbolId = linePay.type;
                    CurLineRewardDataDic[linePay.type].RewardBonusAmount = System.Convert.ToInt32(linePay.value);
                    CurLineRewardDataDic[linePay.type].WildMultipliers = linePay.multipliers;
                }
            }
        }
    }

    /// <summary>
    /// 当Stop开始时
    /// </summary>
    public override void SpinStopIntial() {
        base.SpinStopIntial();
    }

    /// <summary>
    /// 中奖线特效逐帧更新
    /// </summary>
    public override void ResultEffectUpdate() {
        // Nothing runs until the reel stop effects are complete, spinning has ended and results
        // exist.
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd) {
            return;
        }

        if (CurReelSymbolResultListDic.Count <= 0) { return; }

        // While lines exist and AllLineEffectDelay is positive, the all-line animation plays once
        // and the delay counts down by frame time; base per-line cycling starts only after it
        // reaches zero. At 60 fps a delay of 1 lasts about 60 frames.
        if (CurLineKeys != null && CurLineKeys.Length > 0 &&
            AllLineEffectDelay > 0) {
            if (NeedShowAllLine) {
                NeedShowAllLine = false;
                PlayAllLineSymbolAnimation();
            }
            AllLineEffectDelay -= Time.deltaTime;
            return;
        }
        base.ResultEffectUpdate();
    }

    /// <summary>
    /// 播放所有的连线动画
    /// </summary>
    void PlayAllLineSymbolAnimation() {
        // Returns when the result has no line keys.
        if (CurLineKeys != null && CurLineKeys.Length == 0) {
            return;
        }

        bool IsNeedWildSound = false;
        needChangeMammoth = false;
        // In free spinning with golden wild multipliers, every wild (Type 1 or 12) is highlighted.
        // Each one takes the next multiplier in reel-then-row order, and any past the list get 1.
        // Example: multipliers [2,3] and three wilds give 2, 3, 1. The counter also advances for
        // wilds that were already highlighted.
        if (SpinEventDataN.IsFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.golden_wild_multipliers != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.golden_wild_multipliers.Count > 0) {
            //免费游戏
            int goldenWildCount = 0;
            SymbolData curSymbol = null;
            List<int> wildMultipliers = ClientBase.Svr_SpinEventData_N.SpinResp_N.golden_wild_multipliers;
            for (int reelIndex = 0; reelIndex < CurReelSymbolResultDataListDic.Count; reelIndex++) {
                for (int i = 0; i < CurReelSymbolResultDataListDic[reelIndex].Count; i++) {
                    curSymbol = CurReelSymbolResultDataListDic[reelIndex][i];
                    if (curSymbol.Type == 1 || curSymbol.Type == 12) {
                        IsNeedWildSound = true;
                        if (!CurReelSymbolResultListDic[reelIndex][i].IsLineRewardEffect) {
                            CurReelSymbolResultListDic[reelIndex][i].IsLineRewardEffect = true;
                            if (wildMultipliers.Count > goldenWildCount) {
                                CurReelSymbolResultListDic[reelIndex][i].RewardLineEffectRefresh(wildMultipliers[goldenWildCount]);
                            } else {
                                CurReelSymbolResultListDic[reelIndex][i].RewardLineEffectRefresh(1);
                            }
                        }
                        goldenWildCount++;
                    }
                }
            }
        }

        // For each winning line, reels are scanned from left to right. A reel matches if it holds
        // a wild or the line's symbol, and the first reel without one ends the scan. Example: the
        // symbol on reels 0 and 1, a wild on reel 2 and nothing on reel 3 highlight reels 0 to 2,
        // and reel 4 is never checked.
        for (int i = 0; i < CurLineKeys.Length; i++) {
            int symbolId = CurLineRewardDataDic[CurLineKeys[i]].RewardSymbolId;

            SymbolData curSymbol = null;
            bool isNormalSymbol = false;
            for (int reelIndex = 0; reelIndex < CurReelSymbolResultDataListDic.Count; reelIndex++) {
                isNormalSymbol = false;
                for (int symbolIndex = 0; symbolIndex < CurReelSymbolResultDataListDic[reelIndex].Count; symbolIndex++) {
                    curSymbol = CurReelSymbolResultDataListDic[reelIndex][symbolIndex];
                    if (curSymbol.Type == 1 || curSymbol.Type == 12) {
                        IsNeedWildSound = true;
                    }

                    if (curSymbol.Type == 1 || curSymbol.Type == 12 || curSymbol.Id == symbolId) {
                        isNormalSymbol = true;
                        if (!CurReelSymbolResultListDic[reelIndex][symbolIndex].IsLineRewardEffect) {
                            CurReelSymbolResultListDic[reelIndex][symbolIndex].IsLineRewardEffect = true;
                            CurReelSymbolResultListDic[reelIndex][symbolIndex].RewardLineEffectRefresh(1);
                        }

                        // A matched id 1 symbol sets needChangeMammoth. That stretches the
                        // all-line pause to 3 s and later lets ResultLineEffectIntial swap those
                        // symbols to id 15.
                        if (curSymbol.Id == 1) {
                            needChangeMammoth = true;
                        }
                    }
                }

                if (!isNormalSymbol) {
                    break;
                }
            }
        }

        if (IsNeedWildSound) {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
        }

        // LineEffectDelay and AllLineEffectDelay both start at 1 s, which is the pause that
        // ResultEffectUpdate and ResultLineNormalEffectStart wait on.
        AllLineEffectDelay = 1;
        LineEffectDelay = 1;
        if (needChangeMammoth) {
            AllLineEffectDelay = 3;
        }
    }

    /// <summary>
    /// Cleared at spin start and at the start of each all-line pass. It is set only when a winning
    /// line includes symbol id 1, and it is consumed once by ResultLineEffectIntial.
    /// </summary>
    private bool needChangeMammoth;

    /// <summary>
    /// 当停止动效结束后,处理一些额外特效
    /// </summary>
    public override void ResultLineFreeSpinEffect() {

        // Highlights every scatter (Type 2) symbol that is not already highlighted, on every reel.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++) {
            for (int reelSymbolIndex = 0; reelSymbolIndex < CurReelDataList[reelIndex].Count; reelSymbolIndex++) {

                if (CurReelSymbolResultListDic[reelIndex][reelSymbolIndex] != null && CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].CurSymbolData.Type == 2
                    && !CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].IsLineRewardEffect) {
                    CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].IsLineRewardEffect = true;
                    CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].RewardLineEffectRefresh(1);
                }
            }
        }

        // IsFreeSpinEffect lets the scatter sound and the delayed free-spin start fire only once
        // per trigger.
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffect) {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ScaterAu);
            SpinEventDataN.IsFreeSpinEffect = true;
            StartCoroutine(ResultLineFreeSpin());
        }
    }

    /// <summary>
    /// Waits 4 s when already in free spin and 5 s otherwise, so the scatter effects can play
    /// before SpinFreeStart is dispatched.
    /// </summary>
    public override IEnumerator ResultLineFreeSpin() {

        if (SpinEventDataN.IsFreeSpin) {
            yield return new WaitForSeconds(4f);
        } else {
            yield return new WaitForSeconds(5f);
        }

        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }

    /// <summary>
    /// 对停止的Reel,播放对应的中特效
    /// </summary>
    public override void AfterSpinStop(int reelIndex) {
        // Reel indexes outside the current reel count are ignored.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount) {

            return;
        }
        // All nervous particles up to and including this reel are hidden once it stops.
        if (NervouseSpinParticleList.Count > reelIndex) {
            for (int curParticleIndex = 0; curParticleIndex <= reelIndex; curParticleIndex++) {
                if (NervouseSpinParticleList[curParticleIndex] != null) {
                    NervouseSpinParticleList[curParticleIndex].SetActive(false);
                }
            }
        }

        bool IsNeedStopSound = false;
        if (CurReelSymbolResultListDic.Count >= reelIndex &&
            CurReelSymbolResultListDic[reelIndex].Count >= 1) {

            // Scatters on this reel are added to the spin's running total, and any scatter marks
            // the bonus stop sound as a candidate.
            for (int curSymbIndex = 0; curSymbIndex < CurReelSymbolResultListDic[reelIndex].Count; curSymbIndex++) {
                SymbolController curSymbolController = CurReelSymbolResultListDic[reelIndex][curSymbIndex];
                if (curSymbolController.CurSymbolData.Type == 2) {
                    ScatterCountInStoppedReel++;
                    IsNeedStopSound = true;
                }
            }

            // Once two scatters have landed outside free spin, each later reel stop also starts a
            // nervous spin on the next reel.
            if (ScatterCountInStoppedReel >= 2 && !SpinEventDataN.IsFreeSpin) {
                StartCoroutine(NervousSpin(reelIndex));
            }
        }

        // In free spin, only the last reel needs 2 scatters for the bonus sound. Outside free
        // spin, reel 3 needs 2 and reel 4 needs 3. Example: a scatter on reel 4 with a total of 2
        // plays the plain stop sound.
        if (SpinEventDataN.IsFreeSpin) {
            if (reelIndex == 4 && ScatterCountInStoppedReel < 2) {
                IsNeedStopSound = false;
            }
        } else {
            if ((reelIndex == 3 && ScatterCountInStoppedReel < 2)
                || (reelIndex == 4 && ScatterCountInStoppedReel < 3)) {
                IsNeedStopSound = false;
            }
        }

        if (IsNeedStopSound) {
            // The bonus stop list has one clip for free spin and one for normal spin.
            if (SpinEventDataN.IsFreeSpin) {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[1]);
            } else {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[0]);
            }
        } else {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu);
        }
    }

    public override void ResultEffectClear(bool IsStickyIgnore = false) {
        // Resetting to 0.1 s keeps the next result's all-line pause positive until
        // PlayAllLineSymbolAnimation sets its real length.
        base.ResultEffectClear(IsStickyIgnore);
        AllLineEffectDelay = 0.1f;
    }

    protected override float GetNormalReelStopDelay() {
        // A player stop collapses the gap between reel stops to almost nothing; otherwise reels
        // stop 0.5 s apart.
        if (IsSpinStop) {
            return 0.00001f;
        } else {
            return 0.5f;
        }
    }

    public override IEventData OnSpinStop(IEventData EventData) {
        base.OnSpinStop(EventData);

        // Any positive stop delay, such as the fast delay set by NervousSpin, is cleared so a
        // manual stop is not slowed.
        if (ReelStopDelay > 0) {
            ReelStopDelay = 0;
        }
        return null;
    }

    /// <summary>
    ///当Spin或FreeSpin完成
    /// </summary>
    public override void SpinComplete() {
        base.SpinComplete();

        // Any line pay arms the all-line animation for ResultEffectUpdate.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0) {
            NeedShowAllLine = true;
        }

        // A retrigger during free spinning suppresses the all-line animation.
        if (SpinEventDataN.IsFreeSpinning && SpinEventDataN.FreeSpinCountAdd > 0) {
            NeedShowAllLine = false;
        }

        // On a free-spin trigger, any pay table tip is closed and a win sound plays: the retrigger
        // clip when already free spinning, the wheel symbol clip otherwise.
        if (SpinEventDataN.IsFreeSpinData) {
            if (IsPayTableTip) {
                Dispatcher.Dispatch("PayTableEnd");
            }

            if (SpinEventDataN.IsFreeSpinning) {
                AudioManager.Instance.PlayMultiTimes(RetriggerWinAu, 1.5f, 2);
            } else {
                AudioManager.Instance.PlayMultiTimes(WheelSymbolWinAu, 1.5f, 2);
            }
        }
    }



    /// <summary>
    /// Clips assigned in the inspector for jackpot bet changes, retriggers, the wheel and the end
    /// of free spins.
    /// </summary>
    [Header("Audio")]
    public AudioClip ChangeJackpotBetAu;
    public AudioClip FreeSpinEndBgm;
    public AudioClip RetriggerWinAu;
    public AudioClip RetriggerTipAu;

    public AudioClip WheelSymbolWinAu;
    public AudioClip WheelBgmAu;
    public AudioClip WheelStartTipAu1;
    public AudioClip WheelStartTipAu2;
    public AudioClip JackpotWinTipAu;

    /// <summary>
    /// If spins remain, the free-spin banner and title appear at once, and the jackpot panel is
    /// hidden. Otherwise the wheel start tip shows, wheel opening is blocked for 2.2 s, and auto
    /// spin stops. This banner omits the +1, so a sum of 10 with 10 left reads "0 OF 10".
    /// </summary>
    public override IEventData OnFreeSpinStartStartTip(IEventData EventData) {
        if (SpinEventDataN.FreeSpinCount > 0) {
            FreespinTipText.text = "FREE SPINS " + (SpinEventDataN.FreeSpinCountSum - SpinEventDataN.FreeSpinCount) + " OF " + SpinEventDataN.FreeSpinCountSum;
            FreespinTipBg.gameObject.SetActive(true);
            ImgTitle.gameObject.SetActive(true);
            JackpotPanel.gameObject.SetActive(false);
            Dispatcher.Dispatch("SpinFreeStartEndTip");
        } else {
            IsLineEffectFreeSpinNeed = false;
            IsTipAnimationPlaying = true;
            FreeSpinWheelStartTip.gameObject.SetActive(true);
            // OnOpenWheelTip ignores clicks until this coroutine clears IsTipAnimationPlaying.
            StartCoroutine(SetTipPlayingState(2.2f));
            if (FreeSpinWheelStartTipAnimaiton != null) {
                FreeSpinWheelStartTipAnimaiton.gameObject.SetActive(true);
                FreeSpinWheelStartTipAnimaiton.AnimationState.ClearTracks();
                FreeSpinWheelStartTipAnimaiton.Skeleton.SetToSetupPose();
                FreeSpinWheelStartTipAnimaiton.AnimationState.SetAnimation(0, "animation", false);
                // The Spine queue plays the intro once, then loops the second animation after a
                // 6.3333 s delay.
                FreeSpinWheelStartTipAnimaiton.AnimationState.AddAnimation(0, "animation2", true, 6.3333f);
                AudioManager.PlayOnShoot(WheelStartTipAu1);
                // The second tip clip plays one second after the first.
                AudioManager.Instance.DelayTimePlayOnShoot(1, WheelStartTipAu2);
            }
            if (SpinEventDataN.IsAutoSpin) {
                Dispatcher.Dispatch("SpinAutoStop");
            }
        }
        return null;
    }

    /// <summary>
    /// Set true while the wheel start tip is in its blocking window and cleared by
    /// SetTipPlayingState.
    /// </summary>
    private bool IsTipAnimationPlaying = false;
    public IEnumerator SetTipPlayingState(float time) {
        yield return new WaitForSeconds(time);
        IsTipAnimationPlaying = false;
    }

    /// <summary>
    /// Ignored during the tip's blocking window or while the wheel is already shown. Otherwise it
    /// holds per-line effects with a very large delay, clears result effects, and opens wheel stage
    /// 1 with the current scatter count and wheel music.
    /// </summary>
    public void OnOpenWheelTip() {
        if (IsTipAnimationPlaying) {
            return;
        }

        if (FreeSpinStartStartTip.gameObject.activeSelf) {
            return;
        }

        LineEffectDelay = 10000;
        ResultEffectClear();
        FreeSpinWheelStartTip.gameObject.SetActive(false);
        FreeSpinStartStartTip.gameObject.SetActive(true);
        SlotsMiniGame_Mammoth miniGame = FreeSpinStartStartTip.GetComponent<SlotsMiniGame_Mammoth>();
        miniGame.SpinEventDataN = SpinEventDataN;
        miniGame.BetEventDataN = BetEventDataN;
        miniGame.SpinSintial(1, RewardScaterDataList.Count);
        miniGame.ShowEnterAnimation();
        MusicManager.Instance.ChangeMusic(WheelBgmAu);
    }

    public IEventData OnWheelCompleted(IEventData EventData) {
        // Spins won on the wheel start the multiplier tip and free-spin music. Otherwise any
        // stored jackpot chips are added to the free-spin total.
        if (SpinEventDataN.FreeSpinCount > 0) {
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgFreeSpinAu);

            //免费游戏
            FreeSpinWithMultTip.SetActive(true);
            TipFreeSpinStartStart tipComponent = FreeSpinWithMultTip.GetComponent<TipFreeSpinStartStart>();
            tipComponent.Show(SpinEventDataN);

            FreeSpinWithMultTipAnimaiton.gameObject.SetActive(true);
            FreeSpinWithMultTipAnimaiton.AnimationState.ClearTracks();
            FreeSpinWithMultTipAnimaiton.Skeleton.SetToSetupPose();
            FreeSpinWithMultTipAnimaiton.AnimationState.SetAnimation(0, "animation", false);
            FreeSpinWithMultTipAnimaiton.AnimationState.AddAnimation(0, "animation2", true, 6.3333f);

            // The tip text starts transparent and fades in after 2.2 s; OnClickFreeSpinStartView
            // ignores clicks until its alpha passes 0.9.
            FreeSpinWithMultTipText.color = new Color(1, 1, 1, 0);
            FreeSpinWithMultTipText.gameObject.SetActive(true);
            FreeSpinWithMultTipText.DOFade(1, 0.6f).SetDelay(2.2f);
        } else {
            if (WinJackpotValueData != null) {
                SpinEventDataN.FreeSpinAmountSum += WinJackpotValueData.UpdateChipsResp_N.changeChips;
            }
        }

        return null;
    }

    /// <summary>
    /// FreeSpin开启提示按钮点击
    /// </summary>
    public void OnClickFreeSpinStartView() {
        // Blocks the click until the tip text has almost finished fading in.
        if (FreeSpinWithMultTipText.color.a < 0.9) {
            return;
        }
        FreeSpinWithMultTip.SetActive(false);
        // Same banner format as OnFreeSpinStartStartTip; for example, 8 left of 8 reads "0 OF 8".
        FreespinTipText.text = "FREE SPINS " + (SpinEventDataN.FreeSpinCountSum - SpinEventDataN.FreeSpinCount) + " OF " + SpinEventDataN.FreeSpinCountSum;
        FreespinTipBg.gameObject.SetActive(true);
        ImgTitle.gameObject.SetActive(true);
        JackpotPanel.gameObject.SetActive(false);
        Dispatcher.Dispatch("SpinFreeStartEndTip");

        // Swaps the scatter on the reel strips to the free-spin version now that free spins begin.
        ChangeScatterSymbol();
    }

    /// <summary>
    /// 更改Scatter
    /// </summary>
    private void ChangeScatterSymbol() {
        // During free spinning, id 12 on the reel strip data becomes 14, and outside it 14 becomes
        // 12. Every match is replaced by the same SymbolData instance from CurSlotData, so the
        // strips match the ids produced by OnSvr_SpinResult.
        int originSymbolId = 12;
        int changeSymbolId = 14;
        if (!SpinEventDataN.IsFreeSpinning) {
            originSymbolId = 14;
            changeSymbolId = 12;
        }

        if (CurReelSymbolDataListDic != null) {
            SymbolData newSymbolData = CurSlotData.SymbolDataGet_Id(changeSymbolId);
            for (int reelIndex = 0; reelIndex < CurReelSymbolDataListDic.Count; reelIndex++) {
                for (int symbIndex = 0; symbIndex < CurReelSymbolDataListDic[reelIndex].Count; symbIndex++) {
                    if (CurReelSymbolDataListDic[reelIndex][symbIndex].Id == originSymbolId) {
                        CurReelSymbolDataListDic[reelIndex][symbIndex] = newSymbolData;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handler for ResetJackpotWinValue; it changes nothing and returns null.
    /// </summary>
    private IEventData OnResetJackpotWinValue(IEventData EventData) {
      
        return null;
    }

    private IEventData OnCloseJackpotWinView(IEventData EventData) {
        // Pending jackpot chips are sent once as a chips update, then cleared together with the
        // spin response's own chips data, so they are not applied again.
        if (WinJackpotValueData != null) {
            Dispatcher.Dispatch("Svr_ChipsUpdate", WinJackpotValueData);
            WinJackpotValueData = null;

            //领取筹码之后清空筹码
            if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N != null) {
                ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N = null;
            }
        }
        // Closing the jackpot view returns to normal music and dispatches the same end-tip event
        // used when free spins begin.
        JackpotWinView.gameObject.SetActive(false);
        ChangeBGM(false);
        Dispatcher.Dispatch("SpinFreeStartEndTip");
        return null;
    }

    protected override void ChangeBGM(bool isFreespin) {
        // Free-spin music is skipped when no free spins remain.
        if (isFreespin) {
            if (SpinEventDataN.FreeSpinCount == 0) {
                return;
            }
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgFreeSpinAu);
        } else {
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgAu);
        }
    }

    private IEventData OnWinSlotsMachineMammothJackpot(IEventData EventData) {
        // The cast throws InvalidCastException for any other event data type; null is stored as
        // null.
        WinJackpotValueData = (Svr_ChipsUpdateEventData)EventData;
        return null;
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData) {
        // With no free spins at all, the jackpot is refreshed and the end flow finishes at once. A
        // free-spin total of at least 15 times the bet (15000 at a bet of 1000) also skips the
        // base end tip. Smaller totals play the end sound and the base tip.
        if (SpinEventDataN.FreeSpinCountSum == 0) {
            RefreshMammothJackpot(null);
            Dispatcher.Dispatch("SpinFreeEndEndTip");
        } else if (SpinEventDataN.FreeSpinAmountSum >= SpinEventDataN.Bet * 15) {
            Dispatcher.Dispatch("SpinFreeEndEndTip");
        } else {
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgAu);
            AudioManager.PlayOnShoot(FreeSpinEndBgm);
            return base.OnFreeSpinEndStartTip(EventData);
        }
        return null;
    }

    /// <summary>
    /// Skipped on a free-spin trigger, on a retrigger, or with no results.
    /// </summary>
    public override void ResultLineEffectIntial() {
        if (SpinEventDataN.IsFreeSpinData) {
            return;
        }

        if (SpinEventDataN.IsFreeSpinning && SpinEventDataN.FreeSpinCountAdd > 0) {
            return;
        }

        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0) {
            return;
        }

        // Each highlighted id 1 symbol is re-initialised as symbol 15 and its reward effect is
        // cleared; needChangeMammoth is used up.
        if (needChangeMammoth) {
            needChangeMammoth = false;
            SymbolData newSymbolData = CurSlotData.SymbolDataGet_Id(15);
            for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++) {
                for (int reelSymbolIndex = 0; reelSymbolIndex < CurReelSymbolResultListDic[reelIndex].Count; reelSymbolIndex++) {
                    if (CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].CurSymbolData.Id == 1 &&
                         CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].IsLineRewardEffect) {
                        CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].Intial(newSymbolData, null, SpinEventDataN);
                        CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].RewardEffectClear();
                    }
                }
            }
        }
        // Resets special and line highlights on every symbol. While free spinning, wilds (Type 1
        // or 12) are left alone, so their multiplier highlight stays visible.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++) {
            for (int reelSymbolIndex = 0; reelSymbolIndex < CurReelDataList[reelIndex].Count; reelSymbolIndex++) {
                if (!SpinEventDataN.IsFreeSpinning ||
                   (CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].CurSymbolData.Type != 1
                     && CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].CurSymbolData.Type != 12)) {
                    CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].SpecialGetEffectReset();
                    CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].IsLineRewardEffect = false;
                    CurReelSymbolResultListDic[reelIndex][reelSymbolIndex].RewardLineEffectRefresh(1);
                }
            }
        }
    }

    /// <summary>
    /// Seconds left in the all-line pause. ResultEffectUpdate counts it down, and while it is
    /// positive, per-line cycling is held.
    /// </summary>
    public float AllLineEffectDelay = 0.1f;

    public override void ResultLineNormalEffectStart() {
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0) {
            return;
        }

        if (CurLineRewardDataDic.Count <= 0) { return; }
        // Per-line cycling waits until the all-line pause has run out.
        if (CurLineKeys != null && CurLineKeys.Length > 0 &&
            AllLineEffectDelay > 0) { return; }

        if (SpinEventDataN.IsFreeSpinData) {
            return;
        }

        if (SpinEventDataN.IsFreeSpinning && SpinEventDataN.FreeSpinCountAdd > 0) {
            return;
        }

        // Shows the line at LineEffectIndex with the same left-to-right reel match used in
        // PlayAllLineSymbolAnimation.
        int symbolId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

        SymbolData curSymbol = null;
        bool IsNeedWildSound = false;
        bool isNormalSymbol = false;
        for (int reelIndex = 0; reelIndex < CurReelSymbolResultDataListDic.Count; reelIndex++) {
            isNormalSymbol = false;
            for (int symbolIndex = 0; symbolIndex < CurReelSymbolResultDataListDic[reelIndex].Count; symbolIndex++) {
                curSymbol = CurReelSymbolResultDataListDic[reelIndex][symbolIndex];
                if (curSymbol.Type == 1 || curSymbol.Type == 12) {
                    IsNeedWildSound = true;
                }

                if (curSymbol.Type == 1 || curSymbol.Type == 12 || curSymbol.Id == symbolId) {
                    isNormalSymbol = true;
                    if (!CurReelSymbolResultListDic[reelIndex][symbolIndex].IsLineRewardEffect) {

                        CurReelSymbolResultListDic[reelIndex][symbolIndex].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[reelIndex][symbolIndex].RewardLineEffectRefresh(1);
                    }
                }
            }

            if (!isNormalSymbol) {
                break;
            }
        }

        // The wild sound plays only until every line has been shown once.
        if (!LineEffectCircled && IsNeedWildSound) {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
        }

        LineEffectIndex++;

        // The index wraps at the line count and marks the cycle as circled; for example, three
        // lines show 0, 1, 2 and then 0 again. A pending free-spin trigger becomes active on the
        // first wrap.
        if (LineEffectIndex >= CurLineRewardDataDic.Count) {
            if (IsLineEffectFreeSpinNeed) {
                IsLineEffectFreeSpin = true;
            }
            LineEffectIndex = 0;
            LineEffectCircled = true;
        }
    }

    /// <summary>
    /// 刷新JACK POT
    /// </summary>
    /// <param name="eventData">Event data.</param>
    private IEventData RefreshMammothJackpot(IEventData eventData) {
        // Each label takes the info at the same index, so the dictionary must hold a key for every
        // label, or the indexer throws KeyNotFoundException. Below a bet of 10000, the last label
        // uses a fixed bet of 10000. With a divisor of 200 and a bet of 2000, the other labels
        // scale by 10 and the last by 50.
        if (BetEventDataN == null) {
            return eventData;
        }
        Dictionary<int, SlotJackpotManager.JackpotCurrentInfo> JackpotDictionary = SlotJackpotManager.Instance.GetMammothJackpotCurrentInfoDictionary();
        for (int index = 0; index < JackpotValueTextList.Count; index++) {
            SlotJackpotManager.JackpotCurrentInfo curJackpotInfo = JackpotDictionary[index];
            if (curJackpotInfo != null) {
                if (index == (JackpotValueTextList.Count - 1) &&
                       BetEventDataN.Bet < 10000) {
                    JackpotValueTextList[index].SetJackpotFloatMulti(10000.0f / JackpotMultMinBet);
                } else {
                    JackpotValueTextList[index].SetJackpotFloatMulti(1.0f * BetEventDataN.Bet / JackpotMultMinBet);
                }
                JackpotValueTextList[index].SetCurNumber(curJackpotInfo.curValue);
                JackpotValueTextList[index].SetTarNumber(curJackpotInfo.tarValue);
                JackpotValueTextList[index].SetSpeed(curJackpotInfo.speed);
                JackpotValueTextList[index].ShowNumberText();
            }
        }

        return null;
    }

    private void ChangeJackpotMult() {
        // Applies the same multiplier rule as RefreshMammothJackpot without resetting the current
        // or target values, so running counters keep their progress.
        for (int index = 0; index < JackpotValueTextList.Count; index++) {
            if (index == (JackpotValueTextList.Count - 1) &&
               BetEventDataN.Bet < 10000) {
                JackpotValueTextList[index].SetJackpotFloatMulti(10000.0f / JackpotMultMinBet);
            } else {
                JackpotValueTextList[index].SetJackpotFloatMulti(1.0f * BetEventDataN.Bet / JackpotMultMinBet);
            }
            JackpotValueTextList[index].ShowNumberText();
        }
    }

    public override IEventData OnFreeSpinStart(IEventData EventData) {

        // A trigger while already in free spin is a retrigger: the added spins go into both the
        // remaining count and the total, and the retrigger tip shows. A first trigger goes to the
        // base.
        if (SpinEventDataN.IsFreeSpin) {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;

            StartCoroutine(ShowRetriggerView());
        } else {
            base.OnFreeSpinStart(EventData);
        }
        return null;
    }

    private IEnumerator ShowRetriggerView() {
        // The tip shows after 1 s, fades in over 0.2 s, holds for 3.2 s, fades out over 0.3 s and
        // hides, so the whole sequence takes about 4.7 s.
        yield return new WaitForSeconds(1f);
        FreeSpinRetriggerTipText.text = SpinEventDataN.FreeSpinCountAdd.ToString();
        FreeSpinRetriggerTipBg.color = new Color(1, 1, 1, 0);
        FreeSpinRetriggerTipText.color = new Color(1, 1, 1, 0);
        FreeSpinRetriggerTip.SetActive(true);

        FreeSpinRetriggerTipBg.DOFade(1, 0.2f);
        FreeSpinRetriggerTipText.DOFade(1, 0.2f);
        AudioManager.PlayOnShoot(RetriggerTipAu);

        yield return new WaitForSeconds(3.2f);
        FreeSpinRetriggerTipBg.DOFade(0, 0.3f);
        FreeSpinRetriggerTipText.DOFade(0, 0.3f);
        yield return new WaitForSeconds(0.3f);
        FreeSpinRetriggerTip.SetActive(false);

        // After the tip closes, the add effect is dispatched and the banner updates; for example,
        // 3 left of 10 plus 5 becomes 8 left of 15, shown as "7 OF 15".
        Dispatcher.Dispatch("SpinFreeAddEffect", SpinEventDataN);
        FreespinTipFireWork.gameObject.SetActive(true);
        // Stop then Play restarts the fireworks from the beginning.
        FreespinTipFireWork.Stop();
        FreespinTipFireWork.Play();
        FreespinTipText.text = "FREE SPINS " + (SpinEventDataN.FreeSpinCountSum - SpinEventDataN.FreeSpinCount) + " OF " + SpinEventDataN.FreeSpinCountSum;


    }

    public override IEventData OnFreeSpinEndEndTip(IEventData EventData) {
        // Restores the normal layout: the free-spin banner, fireworks and title are hidden, and
        // the jackpot panel is shown.
        FreespinTipBg.gameObject.SetActive(false);
        FreespinTipFireWork.gameObject.SetActive(false);
        ImgTitle.gameObject.SetActive(false);
        JackpotPanel.gameObject.SetActive(true);
        base.OnFreeSpinEndEndTip(EventData);

        // The scatter swap direction comes from IsFreeSpinning as it stands after the base handler
        // has run.
        ChangeScatterSymbol();

        return null;
    }

    #endregion
}

/*
 * Runs the Christmas slot on the shared SlotMachineController, adding a bonus mini game that a
 * spin can trigger or that a room join can resume. A spin result with bonus > 0 sets IsBonusGame
 * and marks the spin as big-win data. The big-win start then highlights matching symbols and plays
 * the enter view, followed by the mini game layer, instead of the normal big-win effect. The mini
 * game reports back through Dispatcher events registered in IntialSlot: the show-end handler adds
 * the bonus payout to the spin win, and the big-win completion handler closes the end layer and
 * re-grades the win. It also overrides line highlighting, double-win handling and the looping
 * bonus background music.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// 圣诞小游戏
/// </summary>
public class SlotMachineController_Christmas : SlotMachineController
{
    /// <summary>
    /// The enter view, the mini game layer and the end layer are shown in that order by the bonus
    /// flow.
    /// </summary>
    public SlotsMiniGame_Christmas_Enter MiniGameEnter;
    public SlotsMiniGame_Christmas MiniGameLayer;
    public SlotsMiniGame_Christmas_End MiniGameEndLayer;
    public AudioClip  BonusAnimationAu;
    public AudioClip DoubleXAnimationAu;
    public AudioClip TripleXAnimationAu;
    public SkeletonGraphic WinEffectFg;
    /// <summary>
    /// Set when a spin result reports a bonus, and cleared when the mini game end layer is closed
    /// after the big win completes.
    /// </summary>
    bool IsBonusGame = false;
    public AudioClip BonusBgmAu;
    public AudioSource BonusBgmAs;
    /// <summary>
    /// Prevents PlayBonusBgm from restarting the clip while it is already looping.
    /// </summary>
    protected bool IsPlayingBonusBgm = false;

    /// <summary>
    /// Awake.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Intial()
    {
        base.Intial();
    }

    public override IEnumerator IntialSlot()
    {
        yield return StartCoroutine(base.IntialSlot());
        // Handlers are registered only after the base slot setup has finished. OnDestroy removes
        // the same three before the base teardown.
        Dispatcher.Register("ChristmasBonusShowEnd", OnChristmasBonusShowEnd);
        Dispatcher.Register("PlayBonusGameBgm", PlayBonusBgm);
        Dispatcher.Register("StopBonusGameBgm", StopBonusBgm);
    }

    public override void OnDestroy()
    {
        Dispatcher.Unregister("ChristmasBonusShowEnd", OnChristmasBonusShowEnd);
        Dispatcher.Unregister("PlayBonusGameBgm", PlayBonusBgm);
        Dispatcher.Unregister("StopBonusGameBgm", StopBonusBgm);
        base.OnDestroy();
        WinEffectFg = null;
    }


    public override void SlotMachineIntial()
    {
        // A non-empty sticky list or a positive surplus at join means a bonus game is still
        // pending. Local bet restoring is then skipped during the base initialisation.
        if (ClientBase.JoinRoomResp_N.sticky_list.Count > 0 || ClientBase.JoinRoomResp_N.surplus > 0)
        {
            UserModel.Instance.SkipLocalBet = true;
        }
        base.SlotMachineIntial();
        if (ClientBase.JoinRoomResp_N.sticky_list.Count > 0 || ClientBase.JoinRoomResp_N.surplus > 0)
        {
            if (ClientBase.JoinRoomResp_N.sticky_list.Count > 0)
            {
                // The bonus response is rebuilt from the join data so that the show-end handler
                // can pay out mul and reward as if the bonus had just been played.
                ClientBase.PlayChristmasBonusResp_N = new PlayChristmasBonusResp();
                ClientBase.PlayChristmasBonusResp_N.mul = ClientBase.JoinRoomResp_N.mul;
                ClientBase.PlayChristmasBonusResp_N.reward = ClientBase.JoinRoomResp_N.reward;
                ClientBase.PlayChristmasBonusResp_N.surplus = ClientBase.JoinRoomResp_N.surplus;
            }
            // The true flag asks the mini game layer to resume the pending session at the current
            // bet.
            StartCoroutine(MiniGameLayer.OnShowView(BetEventDataN.Bet, 0f, true));
        }
        // Reset in every case, so the skip applies only to this initialisation.
        UserModel.Instance.SkipLocalBet = false;
    }

    public override IEventData OnSpin(IEventData EventData)
    {
        // A spin is ignored while a big win, including a pending bonus, has not finished its
        // effect. The event is returned without calling the base spin.
        if (SpinEventDataN.IsBigWinData && !SpinEventDataN.IsBigWinEffectComplete)
        {
            return EventData;
        }
        return base.OnSpin(EventData);
    }

    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        // Returns null before the base handler runs when the response or its element list is
        // missing.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
            return null;
        IEventData eventData_BC = base.OnSvr_SpinResult(EventData);
        // A bonus forces the big-win path, which is where OnBigWinEffectStart starts the mini
        // game.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.bonus > 0)
        {
            SpinEventDataN.IsBigWinData = true;
            IsBonusGame = true;
        }
        return eventData_BC;
    }
    public override void SpinStopIntial()
    {
       
        base.SpinStopIntial();
    }

    public override void ResultEffectUpdate()
    {
        // Result effects wait until the reels have finished stopping and the spin has ended, and
        // they are skipped when no result symbols exist.
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
            return;
        if (CurReelSymbolResultListDic.Count <= 0)
            return;
        base.ResultEffectUpdate();
    }

    /// <summary>
    /// Shows one paying line per call and then advances LineEffectIndex, as the shared flow does.
    /// The first loop records which symbol kinds the line contains, and the second loop uses those
    /// flags to choose what to highlight.
    /// </summary>
    public override void ResultLineNormalEffectStart()
    {

        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
            return;
        if (CurLineRewardDataDic.Count <= 0)
            return;

        List<int> IndexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int RewardSymbolId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;
        SymbolData SDData = null;
        bool IsWild = false;
        bool IsScatter = false;
        bool IsBomb = false;
        bool IsCoin = false;
        bool IsTriggerSymbol = false;
        bool IsDoubleSymbol = false;
        bool IsTripleSymbol = false;
        int MultiplierIndex = 0;
        List<int> Multipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        int totalMul = 1;
        SetAllSymbolGray();
        // Every win-item animation is hidden so that only the reels of this line can reappear
        // below.
        for(int i=0; i<WinEffectList.Count;i++)
        {
            SetWinAnimationVisibleForWinItem(i,false);
        }
        for (int j = 0; j < IndexList.Count; j++)
        {
            SDData = CurReelSymbolResultDataListDic[j][IndexList[j]];
            if (SDData.Type == ConstSymbolType.SCATTER)
            {
                IsScatter = true;
            }
            if(SDData.Type == ConstSymbolType.WILD)
            {
                IsWild = true;
            }
            if(SDData.Id==4)
            {
                IsCoin = true;
            }
            // IsTriggerSymbol is set by any of ids 6, 7 or 8.
            if(SDData.Id==6 || SDData.Id==7 || SDData.Id==8)
            {
                IsTriggerSymbol = true;
            }
            if (SDData.Type == ConstSymbolType.BONUS)
            {
                IsBomb = true;
            }
            if(SDData.Id == 3)
            {
                IsDoubleSymbol = true;
            }
            if (SDData.Id == 2)
            {
                IsTripleSymbol = true;
            }
        }
        for (int j = 0; j < IndexList.Count; j++)
        {
            SDData = CurReelSymbolResultDataListDic[j][IndexList[j]];
            if (SDData.Type == ConstSymbolType.SCATTER)
            {
                continue;
            }
            // In a line containing a scatter or a BONUS-type symbol, only WILD and BONUS symbols
            // are highlighted.
            if ((IsScatter	|| IsBomb) && (SDData.Type != ConstSymbolType.WILD && SDData.Type != ConstSymbolType.BONUS))
            {
                continue;
            }
            // The same restriction applies when the line has both an id-4 symbol and a symbol with
            // id 6, 7 or 8.
            if (IsCoin && IsTriggerSymbol && SDData.Type != ConstSymbolType.WILD && SDData.Type != ConstSymbolType.BONUS)
            {
                continue;
            }
            if (j < WinEffectList.Count)
            {
                SetWinAnimationVisibleForWinItem(j, true);
            }
            // Without sticky rewards the regular symbol is highlighted. Otherwise the sticky
            // symbol at that position is used when present, with the regular one as the fallback,
            // and each symbol is refreshed once per cycle through IsLineRewardEffect.
            if (!CurSlotData.RewardsData.Sticky)
            {
                if (!CurReelSymbolResultListDic[j][IndexList[j]].IsLineRewardEffect)
                {

                    CurReelSymbolResultListDic[j][IndexList[j]].IsLineRewardEffect = true;
                    // Wilds take WildMultipliers in order. A wild that receives one skips the
                    // plain refresh, and wilds beyond the list's length get a plain refresh.
                    if (SDData.Type == ConstSymbolType.WILD || SDData.Type == ConstSymbolType.WILD_BOMB)
                    {
                        if (Multipliers != null && MultiplierIndex <= Multipliers.Count - 1)
                        {
                            int mul = Multipliers[MultiplierIndex];
                            totalMul = totalMul * mul;
                            CurReelSymbolResultListDic[j][IndexList[j]].RewardLineEffectRefresh(mul);
                            MultiplierIndex += 1;
                            continue;
                        }
                    }
                    CurReelSymbolResultListDic[j][IndexList[j]].RewardLineEffectRefresh();
                }

            }
            else
            if ((CurReelSymbolResultStickyListDic[j][IndexList[j]]) != null)
            {
                if (!CurReelSymbolResultStickyListDic[j][IndexList[j]].IsLineRewardEffect)
                {
                    CurReelSymbolResultStickyListDic[j][IndexList[j]].IsLineRewardEffect = true;
                    if (SDData.Type == ConstSymbolType.WILD || SDData.Type == ConstSymbolType.WILD_BOMB)
                    {
                        if (Multipliers != null && MultiplierIndex <= Multipliers.Count - 1)
                        {
                            int mul = Multipliers[MultiplierIndex];
                            totalMul = totalMul * mul;
                            CurReelSymbolResultStickyListDic[j][IndexList[j]].RewardLineEffectRefresh(mul);
                            MultiplierIndex += 1;
                            continue;
                        }
                    }
                    CurReelSymbolResultStickyListDic[j][IndexList[j]].RewardLineEffectRefresh();
                }
            }
            else
            {
                if (!CurReelSymbolResultListDic[j][IndexList[j]].IsLineRewardEffect)
                {
                    CurReelSymbolResultListDic[j][IndexList[j]].IsLineRewardEffect = true;
                    if (SDData.Type == ConstSymbolType.WILD || SDData.Type == ConstSymbolType.WILD_BOMB)
                    {
                        if (Multipliers != null && MultiplierIndex <= Multipliers.Count - 1)
                        {
                            int mul = Multipliers[MultiplierIndex];
                            totalMul = totalMul * mul;
                            CurReelSymbolResultListDic[j][IndexList[j]].RewardLineEffectRefresh(mul);
                            MultiplierIndex += 1;
                            continue;
                        }
                    }
                    CurReelSymbolResultListDic[j][IndexList[j]].RewardLineEffectRefresh();
                }
            }
        }
        // These sounds play only during the first pass through the lines. IsWild here counts only
        // WILD-type symbols, so a WILD_BOMB alone plays no wild sound.
        if (!LineEffectCircled)
        {
            if (IsWild)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
            }
            if (IsDoubleSymbol)
            {
                AudioManager.PlayOnShoot(DoubleXAnimationAu);
            }
            if (IsTripleSymbol)
            {
                AudioManager.PlayOnShoot(TripleXAnimationAu);
            }
        }
        // After the last line the index wraps to 0 and LineEffectCircled is set, which also flags
        // the free-spin line effect when one was requested.
        LineEffectIndex += 1;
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

    /// <summary>
    /// Highlights every result symbol on every reel at once, with no greying or multipliers.
    /// </summary>
    public void AllResultEffectStart()
    {
        for (int j = 0; j < CurReelSymbolResultListDic.Count; j++)
        {
            for(int k=0;k< CurReelSymbolResultListDic[j].Count;k++)
            {
                CurReelSymbolResultListDic[j][k].IsLineRewardEffect = true;
                CurReelSymbolResultListDic[j][k].RewardLineEffectRefresh();
            }
        }
    }


    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
        // The foreground win effect is optional, so it is null-checked here and in
        // PlayBigWinFrameAnimation.
        if(WinEffectFg!=null)
            WinEffectFg.gameObject.SetActive(false);
    }



    public override void UpdateChipsAfterSpinStop()
    {
        base.UpdateChipsAfterSpinStop();
    }

    protected override void ShowDoubleNextSpinValueView()
    {
        // The double-next-spin view is suppressed while the current spin carries a bonus.
        // OnWinBigEffectComplete zeroes that bonus when it needs the view to show.
        if(ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonus>0)
        {
            return;
        }

        base.ShowDoubleNextSpinValueView();
    }
    public override void BigWinEffectUpdate()
    {
        //win108是没有小游戏双赢的
        if (IsBonusGame && isDoubleWinSpinning)
        {
            // The flag is cleared only for the base call and then restored, so the base big-win
            // update runs as if no double-win spin were active, while the double-win state
            // survives for OnWinBigEffectComplete.
            isDoubleWinSpinning = false;
            base.BigWinEffectUpdate();
            isDoubleWinSpinning = true;
        }
        else
        {
            base.BigWinEffectUpdate();
        }
    }


    public override void PlayBigWinFrameAnimation()
    {
        base.PlayBigWinFrameAnimation();
        if (WinEffectFg != null)
            WinEffectFg.gameObject.SetActive(true);
    }


    public override IEnumerator OnBigWinEffectStart()
    {

        // Without a bonus, the base big-win start runs as its own coroutine and this one ends.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.bonus <= 0)
        {
            StartCoroutine(base.OnBigWinEffectStart());
            yield break;
        }
        for (int j = 0; j < CurReelSymbolResultListDic.Count; j++)
        {
            for (int k = 0; k < CurReelSymbolResultListDic[j].Count; k++)
            {
                // Only symbols in row index 1 whose id is 1 are highlighted before the mini game
                // starts.
                if(k==1 && CurReelSymbolResultListDic[j][k].CurSymbolData.Id==1)
                {
                    CurReelSymbolResultListDic[j][k].IsLineRewardEffect = true;
                    CurReelSymbolResultListDic[j][k].RewardLineEffectRefresh();
                }
            }
        }
        AudioManager.PlayOnShoot(BonusAnimationAu, 1);
        // The two waits give the highlight and the enter view time to play before the next step
        // begins.
        yield return new WaitForSeconds(2.5f);
        LineEffectDelay = 10000;
        // Line effects are cleared before the enter view opens. LineEffectDelay is set just before
        // this.
        ResultEffectClear();
        StartCoroutine(MiniGameEnter.OnShowView());
        yield return new WaitForSeconds(5.6f);
        // The mini game layer receives the spin's bet.
        StartCoroutine(MiniGameLayer.OnShowView(SpinEventDataN.Bet));

      
    }

    /// <summary>
    /// Adds the bonus payout to the current spin's win once the mini game view finishes. It does
    /// nothing when no bonus response exists, and it always returns null.
    /// </summary>
    public IEventData OnChristmasBonusShowEnd(IEventData eventData)
    {
        if (ClientBase.PlayChristmasBonusResp_N != null)
        {
            List<int> list= ClientBase.PlayChristmasBonusResp_N.stick_list;
            // Falls back to the join-room sticky list when the bonus response has none, which
            // covers a session resumed at join.
            if (list == null || list.Count == 0)
                list = ClientBase.JoinRoomResp_N.sticky_list;
            int valueCount = 0;
            // The payout is the sum of the list, times mul when mul > 1, times the bet, doubled
            // when is_double_win is set. For example, a list {2,3,5} with mul 3 and bet 100 gives
            // 10 × 3 × 100 = 3000, or 6000 when doubled.
            for (int i = 0; i < list.Count; i++)
            {
                valueCount += list[i];
            }
            if (ClientBase.PlayChristmasBonusResp_N.mul >1)
            {
                valueCount *= ClientBase.PlayChristmasBonusResp_N.mul;
            }
            long value = valueCount * BetEventDataN.Bet;
            if(ClientBase.PlayChristmasBonusResp_N.is_double_win)
                value*=2;
            SpinEventDataN.SpinResultWin += (value);
            SpinEventDataN.Bet = BetEventDataN.Bet;
            // The bonus state is restored with the updated spin data, and then the big-win number
            // display is told to finish.
            Dispatcher.Dispatch("PotBonusGameRestore",SpinEventDataN);
              Dispatcher.Dispatch("BigWinEffectNumberEnd");
        }
        
        return null;
    }

    public override IEnumerator OnWinBigEffectComplete()
    {
        // The self-broadcast is dispatched first. The short real-time wait lets it take effect
        // before the end layer is checked.
        Dispatcher.Dispatch("Svr_BroadcastMessageForSelf");
        yield return new WaitForSecondsRealtime(0.001f);
        // An active end layer means a bonus game has just ended. It is closed, IsBonusGame is
        // cleared, and the spin's total win is graded again.
        if (MiniGameEndLayer.gameObject.activeSelf)
        {
            MiniGameEndLayer.gameObject.SetActive(false);
            IsBonusGame = false;
            Dispatcher.Dispatch("BigWinEffectNumberEnd");
                // Outside free spins, a win of 15 times the bet or more becomes a big win with
                // type 3 from 50×, type 2 from 30× and type 1 from 15×. For example, bet 100 and
                // win 3500 reach 3000 but not 5000, so the type is 2.
                if (!SpinEventDataN.IsFreeSpin && SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 15)
                {
                    SpinEventDataN.IsBigWinData = true;
                    SpinEventDataN.IsBigWinEffectComplete = false;
                    SpinEventDataN.IsBigWinEffect = true;

                    if (SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 50)
                    {
                        SpinEventDataN.BigWinType = 3;
                    }
                    else if (SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 30)
                    {
                        SpinEventDataN.BigWinType = 2;
                    }
                    else if (SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 15)
                    {
                        SpinEventDataN.BigWinType = 1;
                    }
                // During a double-win spin, the bonus is zeroed so that
                // ShowDoubleNextSpinValueView is not suppressed. The big-win effect is switched
                // off, and the coroutine ends without showing the tip or running the base
                // completion.
                if (isDoubleWinSpinning)
                {
                    if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonus > 0)
                    {
                        ClientBase.Svr_SpinEventData_N.SpinResp_N.bonus = 0;
                    }
                    SpinEventDataN.IsBigWinEffect = false;
                    ShowDoubleNextSpinValueView();
                    yield break;
                }
                else
                {
                    // Otherwise the big-win tip is shown with the current bet and spin data, and
                    // the coroutine ends without running the base completion.
                    TipBigWin_N.BetEventData_N = BetEventDataN;
                    TipBigWin_N.SpinEventData_N = SpinEventDataN;
                    TipBigWin_N.gameObject.SetActive(true);
                    TipBigWin_N.Show();
                    yield break;
                }
                }
                else
                {
                //修复第二次小游戏之前数据没有清空 会出现一直无法开始双倍游戏的状态
                if (isDoubleWinSpinning)
                {
                    // When the win is below the big-win threshold or the spin is free, a
                    // double-win spin still gets the bonus zeroed and the next-spin view shown,
                    // and then the base completion runs.
                    if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonus > 0)
                    {
                        ClientBase.Svr_SpinEventData_N.SpinResp_N.bonus = 0;
                    }
                    ShowDoubleNextSpinValueView();
                }
            }
        }
        // The base completion runs only when no big-win tip or double-win exit ended the coroutine
        // above.
        StartCoroutine(base.OnWinBigEffectComplete());
    }


    public IEventData PlayBonusBgm(IEventData eventData)
    {
        // Starts the bonus clip looping on its own source only when it is not already playing. A
        // second event therefore does not restart it.
        if(!IsPlayingBonusBgm)
        {
            IsPlayingBonusBgm = true;
            BonusBgmAs.clip = BonusBgmAu;
            BonusBgmAs.loop = true;
            BonusBgmAs.Play();
        }
        return null;
    }

    public IEventData StopBonusBgm(IEventData eventData)
    {
        // The flag is reset together with stopping, so the next PlayBonusBgm event starts the clip
        // again.
        IsPlayingBonusBgm = false;
        BonusBgmAs.Stop();
        return null;
    }
}

/*
 * Extends the base slot machine controller with an ice bonus: random snow marks on spinning
 * symbols, snow marks on the server's ice positions, an all-lines-then-one-line win display and
 * bonus payout handling. The server response is read twice. OnSvr_SpinResult takes the ice bonus
 * amount out of the spin win. OnBigWinEffectStart adds the same amount back once the bonus effect
 * starts, so both formulas must stay identical. After the bonus, OnWinBigEffectComplete sets the
 * big-win tier, refreshes the double view or shows the big-win tip. The "ShowIceBonusResult" event
 * opens the win view, and that view's active state decides whether the bonus wrap-up runs.
 */
using UnityEngine;
using System.Collections.Generic;
using static ClientBase;

public class SlotMachineController_IceRiches : SlotMachineController
{
    public List<Animator> SmallWinEffectList;
    public List<Animator> BigWinEffectList;
    public Animator NervousEffectAnimator;
    public SlotsIceRichesWin SlotsIceRichesWin_N;
    public SlotsIceRichesPanel SlotsIceRichesPanel_N;
    /// <summary>
    /// Chance per reel index that a newly added spinning symbol gets a snow mark: reel 0 is 10%,
    /// reel 1 is 25%, reel 2 is 15%. Reels 3 and up are never marked, because SymbolAdd checks the
    /// list length.
    /// </summary>
    protected List<float> IceIconProbability = new List<float>() { 0.1f, 0.25f, 0.15f };

    public AudioClip SnowSound;

    /// <summary>
    /// Set when a spin result carries more than two ice multipliers. Cleared when the ice win view
    /// closes in OnWinBigEffectComplete. BigWinEffectUpdate reads it.
    /// </summary>
    private bool IsBonusGame = false;

    /// <summary>
    /// Holds the running snow coroutine so the next spin start can stop it.
    /// </summary>
    private System.Collections.IEnumerator SnowEffectIEnum;

    /// <summary>
    /// Countdown in seconds during which every winning line is shown at once, before single lines
    /// cycle. It starts at 0.1 and is reset to 0.1 by ResultEffectClear.
    /// </summary>
    public float AllLineEffectDelay;

    public SlotMachineController_IceRiches()
        : base()
    {
        AllLineEffectDelay = 0.1f;
    }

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

    public override System.Collections.IEnumerator IntialSlot()
    {
        // The event handler is registered only after the base setup coroutine finishes, and
        // OnDestroy removes it.
        yield return StartCoroutine(base.IntialSlot());

        Dispatcher.Register("ShowIceBonusResult", OnShowIceBonusResult);
    }

    public override void OnDestroy()
    {
        Dispatcher.Unregister("ShowIceBonusResult", OnShowIceBonusResult);
        base.OnDestroy();
    }

    public override void SlotMachineIntial()
    {
        base.SlotMachineIntial();
        LineContainer.Instance.initLinePos();
    }

    public override IEventData OnSpin(IEventData EventData)
    {
        // While a big win's effect is still playing, the spin request is returned unchanged and
        // the base spin is not run.
        if (SpinEventDataN.IsBigWinData)
        {
            if (!SpinEventDataN.IsBigWinEffectComplete)
            {
                return EventData;
            }
        }
        return base.OnSpin(EventData);
    }

    public override void SpinStartIntial()
    {
        base.SpinStartIntial();

        // A snow coroutine left over from the previous spin is stopped before the snow panel is
        // reset to a count of zero.
        if (SnowEffectIEnum != null)
        {
            StopCoroutine(SnowEffectIEnum);
        }

        SlotsIceRichesPanel_N.ShowSnowPanelEnable(0);
    }

    public override System.Collections.IEnumerator NervousSpin(int reelIndex)
    {
        // Only reel 1 triggers the nervous effect. The stop delay switches to the fast setting,
        // and the frame animation appears 0.4 seconds later; AfterSpinStop hides it when reel 2
        // stops.
        if (reelIndex == 1)
        {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));
            yield return new WaitForSeconds(0.4f);

            if (NervousEffectAnimator != null)
            {
                NervousEffectAnimator.gameObject.SetActive(true);
                NervousEffectAnimator.Play("kuang1");
            }
        }
    }

    public override void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1.0f, bool isFirst = false)
    {
        // The symbol count is compared before and after the base call, so only symbols that call
        // added are considered. For example, a count going from 4 to 6 checks indexes 4 and 5.
        int count = CurReelSymbolListDic[reelIndex].Count;
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);
        int afterCount = CurReelSymbolListDic[reelIndex].Count;

        if (afterCount > count)
        {
            for (int i = count; i < afterCount; i++)
            {
                if (IceIconProbability.Count > reelIndex)
                {
                    // Range(0, 100) yields an integer from 0 to 99. On reel 1 the threshold is 25,
                    // so 25 of the 100 outcomes add a snow mark.
                    if (UnityEngine.Random.Range(0, 100) < IceIconProbability[reelIndex] * 100.0f)
                    {
                        CurReelSymbolListDic[reelIndex][i].AddSnowIcon();
                    }
                }
            }
        }
    }

    public override void SymbolRemove(int reelIndex)
    {
        base.SymbolRemove(reelIndex);

        // Snow marks are cleared from this reel's _Free symbol list after the base removal.
        for (int i = 0; i < CurReelSymbolListDic_Free[reelIndex].Count; i++)
        {
            CurReelSymbolListDic_Free[reelIndex][i].RemoveSnowIcon();
        }

    }

    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        // Without a response or its element data, null is returned and the base result handling is
        // skipped entirely.
        if (Svr_SpinEventData_N.SpinResp_N == null ||
            Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }

        IEventData curEventData = base.OnSvr_SpinResult(EventData);

        // Three or more ice multipliers mark the spin as a bonus big win.
        if (Svr_SpinEventData_N.SpinResp_N.iceMultiplier != null && Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count > 2)
        {
            SpinEventDataN.IsBigWinData = true;
            IsBonusGame = true;

            int mul = 0;
            for (int i = 0; i < Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count; i++)
            {
                mul += Svr_SpinEventData_N.SpinResp_N.iceMultiplier[i];
            }


            // Worked through: multipliers 1, 2 and 3 with bet 50 give 300. With six or more ice
            // positions that becomes 3000, and with is_double_win it becomes 6000.
            long win_sum = mul * SpinEventDataN.Bet;
            //特殊图标数量
            if (Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count >= 6)
            {
                // Six or more ice positions multiply the bonus by 10, as the win view shows, so 1000
                // becomes 10000 before any doubling.
                win_sum = win_sum * 10;
            }


            if (Svr_SpinEventData_N.SpinResp_N.is_double_win)
            {
                win_sum = win_sum * 2;
            }

            // The bonus amount is taken out of the spin win, and in free spins out of the free
            // spin total too. OnBigWinEffectStart adds it back with the same formula when the
            // bonus effect starts.
            if (!SpinEventDataN.IsFreeSpin)
            {
                SpinEventDataN.SpinResultWin -= win_sum;
            }
            else
            {
                SpinEventDataN.SpinResultWin -= win_sum;
                SpinEventDataN.FreeSpinAmountSum -= win_sum;
            }
        }

        return curEventData;
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1.0f)
    {
        base.SpinStop(reelIndex, IsToDone, intialAlpha);

        if (Svr_SpinEventData_N != null)
        {
            if (Svr_SpinEventData_N.SpinResp_N != null)
            {
                if (Svr_SpinEventData_N.SpinResp_N.iceIndexes != null)
                {
                    for (int i = 0; i < Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count; i++)
                    {
                        int pos = Svr_SpinEventData_N.SpinResp_N.iceIndexes[i];

                        // The reel is the position modulo the reel count; with 3 reels, position 7
                        // falls on reel 1. Snow marks are added only for positions on the reel
                        // that just stopped.
                        int reel_index = pos % CurSlotData.ReelsData.ReelData.Count;

                        if (reel_index == reelIndex)
                        {
                            int row_index = pos / 3;

                            // The row index is checked against the result list length before use,
                            // so an out-of-range row is skipped.
                            if (CurReelSymbolResultListDic[reelIndex].Count > row_index)
                            {
                                CurReelSymbolResultListDic[reelIndex][row_index].AddSnowIcon();
                            }
                        }
                    }
                }
            }
        }
    }

    public override void AfterSpinStop(int reelIndex)
    {
        // Reel indexes outside the current reel range return before the base call.
        if(reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }

        if (reelIndex == 2)
        {
            if (NervousEffectAnimator != null)
            {
                NervousEffectAnimator.gameObject.SetActive(false);
            }
        }
        base.AfterSpinStop(reelIndex);
    }

    public override void SpinComplete()
    {
        base.SpinComplete();

        if (Svr_SpinEventData_N != null)
        {
            if (Svr_SpinEventData_N.SpinResp_N != null)
            {
                if (Svr_SpinEventData_N.SpinResp_N.iceIndexes != null)
                {
                    // The coroutine is stored so that SpinStartIntial can stop it at the next
                    // spin.
                    SnowEffectIEnum = PlayItemSnowEffect();
                    StartCoroutine(SnowEffectIEnum);
                }
            }
        }
    }

    /// <summary>
    /// Plays the snow animation on each ice position's result symbol. It then sets the snow panel
    /// to the number of ice positions and plays the snow sound if that number is above zero. It
    /// yields nothing before ending, so all of this runs in the call that starts it.
    /// </summary>
    public System.Collections.IEnumerator PlayItemSnowEffect()
    {
        if (Svr_SpinEventData_N != null)
        {
            if (Svr_SpinEventData_N.SpinResp_N != null)
            {
                if (Svr_SpinEventData_N.SpinResp_N.iceIndexes != null)
                {
                    for (int i = 0; i < Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count; i++)
                    {
                        int pos = Svr_SpinEventData_N.SpinResp_N.iceIndexes[i];

                        int reel_index = pos % CurSlotData.ReelsData.ReelData.Count;
                        // The row is found by dividing the position by ReelData[0].Count. SpinStop
                        // divides by 3 instead.
                        int row_index = pos / CurSlotData.ReelsData.ReelData[0].Count;

                        if (CurReelSymbolResultListDic.Count > reel_index)
                        {
                            if (CurReelSymbolResultListDic[reel_index].Count > row_index)
                            {
                                CurReelSymbolResultListDic[reel_index][row_index].SnowIconAnimation();
                            }
                        }
                    }
                }
            }
        }

        SlotsIceRichesPanel_N.ShowSnowPanelEnable(Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count);

        if(Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count > 0)
        {
            AudioManager.PlayOnShoot(SnowSound);
        }


        yield break;
    }

    public override void ResultEffectUpdate()
    {
        // Nothing runs until the reels' stop effects are complete and the spin has ended.
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
        {
            return;
        }

        if (CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }

        // With more than one winning line, all lines are drawn once, on the first frame, while the
        // delay still equals the 0.1 it was assigned. That exact equality holds because the value
        // is always set from the same literal. Each frame then subtracts deltaTime, and the base
        // effect takes over only once the delay reaches zero or below.
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0.0f)
        {
            if (AllLineEffectDelay == 0.1f)
            {
                LineContainer.Instance.CleanLines();
                LineContainer.Instance.showLines(CurLineKeys);
            }
            AllLineEffectDelay = AllLineEffectDelay - Time.deltaTime;
            return;
        }

        base.ResultEffectUpdate();
    }

    public override void ResultLineNormalEffectStart()
    {
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }

        if (CurLineRewardDataDic.Count <= 0)
        {
            return;
        }

        // Single-line display waits until the all-lines countdown has run out. It then shows only
        // the line at LineEffectIndex.
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0.0f)
        {
            return;
        }
        LineContainer.Instance.CleanLines();
        LineContainer.Instance.showOneLine(CurLineKeys[LineEffectIndex]);


        base.ResultLineNormalEffectStart();
    }

    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        // Lines are cleared and the countdown is reset, so the next win starts again with the
        // all-lines display.
        LineContainer.Instance.CleanLines();

        base.ResultEffectClear(IsStickyIgnore);

        AllLineEffectDelay = 0.1f;

        for (int i = 0; i < SmallWinEffectList.Count; i++)
        {
            SmallWinEffectList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < BigWinEffectList.Count; i++)
        {
            BigWinEffectList[i].gameObject.SetActive(false);
        }
    }

    public override void PlaySmallWinAnimation()
    {
        // Small-win frames play only when the spin win is at least 5 times the bet.
        if (SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 5)
        {
            for (int i = 0; i < SmallWinEffectList.Count; i++)
            {
                SmallWinEffectList[i].gameObject.SetActive(true);
                SmallWinEffectList[i].Play("kuang3");
            }
        }
    }

    public override void PlayBigWinFrameAnimation()
    {
        if (SpinEventDataN.BigWinType >= 0)
        {
            for (int i = 0; i < BigWinEffectList.Count; i++)
            {
                BigWinEffectList[i].gameObject.SetActive(true);
                BigWinEffectList[i].Play("kuang2");
            }
        }
    }

    /// <summary>
    /// Left empty, so per-reel win animation visibility is never changed by this controller.
    /// </summary>
    public override void SetWinAnimationVisibleForWinItem(int reelIndx, bool visible)
    {
    }


    protected override void ShowDoubleNextSpinValueView()
    {
        if (Svr_SpinEventData_N != null)
        {
            if (Svr_SpinEventData_N.SpinResp_N != null)
            {
                // The double-next-spin view is held back while the response still carries more
                // than two ice multipliers. OnWinBigEffectComplete clears that list first when it
                // needs the view shown.
                if (Svr_SpinEventData_N.SpinResp_N.iceMultiplier != null && Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count > 2)
                {
                    return;
                }
            }
        }

        base.ShowDoubleNextSpinValueView();
    }

    public override void BigWinEffectUpdate()
    {
        // During a bonus spin with the double-win flag set, the flag is lowered only for the base
        // update and then restored.
        if (IsBonusGame && isDoubleWinSpinning)
        {
            isDoubleWinSpinning = false;
            base.BigWinEffectUpdate();
            isDoubleWinSpinning = true;
        }
        else
        {
            base.BigWinEffectUpdate();
        }
    }

    public override System.Collections.IEnumerator OnBigWinEffectStart()
    {
        // Two or fewer multipliers run the base big-win effect. Otherwise, after 0.5 seconds, the
        // panel's bonus effect starts and the bonus amount removed in OnSvr_SpinResult is added
        // back.
        if (Svr_SpinEventData_N.SpinResp_N.iceMultiplier == null || Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count <= 2)
        {
            StartCoroutine(base.OnBigWinEffectStart());
        }
        else
        {
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(SlotsIceRichesPanel_N.OnBonusEffectStart());


            int mul = 0;
            for (int i = 0; i < Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count; i++)
            {
                mul += Svr_SpinEventData_N.SpinResp_N.iceMultiplier[i];
            }


            long win_sum = mul * SpinEventDataN.Bet;
            //特殊图标数量
            if (Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count >= 6)
            {
                win_sum = win_sum * 10;
            }

            if (Svr_SpinEventData_N.SpinResp_N.is_double_win)
            {
                win_sum = win_sum * 2;
            }

            if(!SpinEventDataN.IsFreeSpin)
            {
                SpinEventDataN.SpinResultWin += win_sum;
            }
            else
            {
                SpinEventDataN.SpinResultWin += win_sum;
                SpinEventDataN.FreeSpinAmountSum += win_sum;
            }
        }
    }

    public override System.Collections.IEnumerator OnWinBigEffectComplete()
    {
        // The short realtime wait lets the broadcast dispatch settle before the win view's state
        // is checked.
        Dispatcher.Dispatch("Svr_BroadcastMessageForSelf");
        yield return new WaitForSecondsRealtime(0.001f);

        // The bonus wrap-up runs only while the ice win view is open. Otherwise control goes
        // straight to the base completion.
        if (SlotsIceRichesWin_N.gameObject.activeSelf)
        {
            SlotsIceRichesWin_N.gameObject.SetActive(false);
            IsBonusGame = false;
            // Outside free spins, a total win of 15 times the bet or more becomes a big win. For
            // example, bet 100 with win 3200 is 32 times the bet and gives tier 2; 50 times or
            // more gives 3.
            if (!SpinEventDataN.IsFreeSpin && SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 15)
            {
                SpinEventDataN.IsBigWinData = true;
                SpinEventDataN.IsBigWinEffectComplete = false;
                SpinEventDataN.IsBigWinEffect = true;

                // 设定大赢类型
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

                // 点击过倍率选择界面，刷新倍率
                if (isDoubleWinSpinning)
                {
                    if (Svr_SpinEventData_N != null)
                    {
                        if (Svr_SpinEventData_N.SpinResp_N != null)
                        {
                            if (Svr_SpinEventData_N.SpinResp_N.iceMultiplier != null && Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count > 2)
                            {
                                // Clearing the multipliers lifts the guard in
                                // ShowDoubleNextSpinValueView, so the view is shown right after.
                                Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Clear();
                            }
                        }
                    }
                    SpinEventDataN.IsBigWinEffect = false;
                    ShowDoubleNextSpinValueView();
                    // This branch, like the big-win tip branch, ends without running the base
                    // completion.
                    yield break;
                }
                else
                {
                    TipBigWin_N.BetEventData_N = BetEventDataN;
                    TipBigWin_N.SpinEventData_N = SpinEventDataN;
                    TipBigWin_N.gameObject.SetActive(true);
                    TipBigWin_N.Show();
                    yield break;
                }
            }
            else
            {
                // 点击过倍率选择界面，刷新倍率
                if (isDoubleWinSpinning)
                {
                    if (Svr_SpinEventData_N != null)
                    {
                        if (Svr_SpinEventData_N.SpinResp_N != null)
                        {
                            if (Svr_SpinEventData_N.SpinResp_N.iceMultiplier != null && Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count > 2)
                            {
                                Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Clear();
                            }
                        }
                    }

                    // Below the big-win threshold, or in free spins, the double view is refreshed
                    // and execution continues to the base completion.
                    ShowDoubleNextSpinValueView();
                }
            }
        }

        StartCoroutine(base.OnWinBigEffectComplete());
    }

    public virtual IEventData OnShowIceBonusResult(IEventData EventData)
    {
        // The win view is opened only if it is not already active, so a repeated event does not
        // restart it. Its active state is what OnWinBigEffectComplete checks.
        if (!SlotsIceRichesWin_N.gameObject.activeSelf)
        {
            SlotsIceRichesWin_N.BetEventData_N = BetEventDataN;
            SlotsIceRichesWin_N.SpinEventData_N = SpinEventDataN;
            SlotsIceRichesWin_N.gameObject.SetActive(true);
            SlotsIceRichesWin_N.Show();
        }

        return null;
    }

}

/*
 * Extends the base slot machine with a progressive jackpot counter, a tip shown when the bet is
 * below the jackpot minimum, a reel-stop tension sequence and per-line win highlighting with wild
 * multipliers. A spin result that pays with no pay lines is handled as a jackpot win.
 * OnSvr_SpinResult sets IsJackpotRollWatingForWin, which freezes the counter, and adds an empty
 * LinePay before the base handles the result. If the bet also qualifies, OnBigWinEffectStart shows
 * JackpotWinTip in place of the base big-win effect. Whichever of SpinStartIntial or
 * OnWinBigEffectEnd runs first clears the flag and rolls the counter to the server's new value.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineController_HundredPay : SlotMachineController
{
    public NumberStepWin JackpotText;
    /// <summary>
    /// Set by OnSvr_SpinResult when a win has no pay lines. While true, SetJackpotValue ignores
    /// every update. It is cleared by SpinStartIntial or OnWinBigEffectEnd.
    /// </summary>
    protected bool IsJackpotRollWatingForWin = false;

    public Image Image_JackpotShadow;
    public Image Image_JackpotTip;
    public Image Image_JackpotTipArrow;
    public Text Text_JackpotTip;
    /// <summary>
    /// True while the current bet meets jackpot_info.minBet. It starts true, so the tip only
    /// animates when qualification changes. It also gates the jackpot big-win path in
    /// OnBigWinEffectStart.
    /// </summary>
    protected bool IsJackpotEnable = true;

    public SlotsJackpotWin JackpotWinTip;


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
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// 验证信息 结果
    /// </summary>
    /// <param name="EventData"></param>
    /// <returns></returns>
    public override IEventData OnBet(IEventData EventData)
    {
        // The base call runs first, so BetEventDataN already holds the new bet when the jackpot
        // target and minimum-bet check below read it.
        IEventData MEventData = base.OnBet(EventData);

        //设置Jackpot初始值
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value != null)
        {
            // If the spin response has an empty jackpot list, the counter jumps to the target for
            // a value of 0, which is the bet-based amount alone.
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value.Count > 0)
            {
                SetJackpotValue(ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value[0], true);
            }
            else
            {
                SetJackpotValue(0, false);
            }
        }
        else if (ClientBase.JoinRoomResp_N.jackpot_info != null)
        {
            SetJackpotValue(ClientBase.JoinRoomResp_N.jackpot_info.value, false);
        }

        //是否允许参与Jackpot游戏提示
        if (ClientBase.JoinRoomResp_N.jackpot_info != null)
        {
            // Crossing the minimum in either direction changes IsJackpotEnable. The fade tweens
            // run only on that change, so repeated bets on the same side do not restart them.
            if (BetEventDataN.Bet >= ClientBase.JoinRoomResp_N.jackpot_info.minBet)
            {
                //隐藏
                if (!IsJackpotEnable)
                {
                    Image_JackpotShadow.gameObject.SetActive(false);

                    // DOKill stops any pending fade from the previous change, such as a delayed
                    // fade-out, so it cannot override this one.
                    Image_JackpotTip.DOKill();
                    Image_JackpotTip.DOFade(0, 0.5f);

                    Image_JackpotTipArrow.DOKill();
                    Image_JackpotTipArrow.DOFade(0, 0.5f);

                    Text_JackpotTip.DOKill();
                    Text_JackpotTip.DOFade(0, 0.5f);
                }

                IsJackpotEnable = true;
            }
            else
            {
                //提示
                if (IsJackpotEnable)
                {
                    Image_JackpotShadow.gameObject.SetActive(true);

                    Image_JackpotTip.DOKill();
                    Image_JackpotTip.DOFade(1, 0.5f);
                    // This is a second tween on the same Image: it fades the tip out over 0.5 s
                    // after a 4 s delay, once the fade-in from the line above has finished.
                    Image_JackpotTip.DOFade(0, 0.5f).SetDelay(4);

                    Image_JackpotTipArrow.DOKill();
                    Image_JackpotTipArrow.DOFade(1, 0.5f);
                    Image_JackpotTipArrow.DOFade(0, 0.5f).SetDelay(4);

                    Text_JackpotTip.DOKill();
                    Text_JackpotTip.DOFade(1, 0.5f);
                    Text_JackpotTip.DOFade(0, 0.5f).SetDelay(4);
                }

                IsJackpotEnable = false;
            }
        }

        // Returns the event data from the base call.
        return MEventData;
    }

    /// <summary>
    /// Slot机台，按照Svr_GameInfo数据，做出相应调整
    /// </summary>
    public override void SlotMachineIntial()
    {
        base.SlotMachineIntial();

        //不服参与jackpot的最小赌注提示
        if (ClientBase.JoinRoomResp_N.jackpot_info != null)
        {
            // This text is only set when jackpot_info exists, and it is not refreshed here after
            // initialisation.
            Text_JackpotTip.text = string.Format("Bet {0} to qualify for JACKPOT", ClientBase.JoinRoomResp_N.jackpot_info.minBet);
        }

    }

    /// <summary>
    /// 设置Jackpot值
    /// </summary>
    protected void SetJackpotValue(long value, bool isRoll = false)
    {
        // It does nothing while a jackpot win is pending, so the displayed value stays put until
        // the win has been shown.
        if (ClientBase.JoinRoomResp_N.jackpot_info != null && !IsJackpotRollWatingForWin)
        {
            long mBetValue = BetEventDataN.Bet;

            // The bet is raised to the jackpot minimum, so the base amount never drops below what
            // the minimum bet gives.
            if (mBetValue < ClientBase.JoinRoomResp_N.jackpot_info.minBet)
            {
                mBetValue = ClientBase.JoinRoomResp_N.jackpot_info.minBet;
            }

            // Example: value 5000, bet 100, minBet 200, init 50. The bet is raised to 200, so the
            // target is 5000 + 200 × 50 = 15000.
            long mTarget = value + mBetValue * ClientBase.JoinRoomResp_N.jackpot_info.init;

            // The counter only rolls upward. A lower target, for example after lowering the bet,
            // is set directly.
            if(mTarget < JackpotText.CurNumber)
            {
                isRoll = false;
            }

            if (isRoll)
            {
                JackpotText.SetTar(mTarget, BetEventDataN, SpinEventDataN);

                // Speed is half the remaining gap. Going from 14000 to 15000 gives a speed of 500.
                JackpotText.Speed = (mTarget - JackpotText.CurNumber) / 2;
            }
            else
            {
                JackpotText.SetToTar(mTarget);
            }

        }
    }

    /// <summary>
    ///  server data 刷新之后，即刻刷新需要用到的数据，在此开始转动之前
    /// </summary>
    public override void SpinStartIntial()
    {
        //roll流程控制
        base.SpinStartIntial();

        //jackpot
        if (IsJackpotRollWatingForWin)
        {
            // The flag must be cleared before SetJackpotValue, which returns without effect while
            // it is set.
            IsJackpotRollWatingForWin = false;

            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value.Count > 0)
            {
                SetJackpotValue(ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value[0], true);
            }
            else
            {
                SetJackpotValue(0, false);
            }
        }
    }

    /// <summary>
    /// 获取服务器端点击结果
    /// </summary>
    /// <param name="EventData"></param>
    /// <returns></returns>
    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        // A positive win_sum with an empty line_pay list is read as a jackpot win. A null list
        // skips this check.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay != null
            && ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count == 0
            && ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum > 0)
        {
            //等待jackpot刷新
            IsJackpotRollWatingForWin = true;

            //判断走大奖
            ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Add(new LinePay());
        }

        return base.OnSvr_SpinResult(EventData);
    }

    /// <summary>
    /// server data 刷新之后，即刻刷新需要用到的数据，在此开始转动停止之后，其他显示处理之前
    /// </summary>
    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    /// <summary>
    /// 根据转动列Index确定是否紧张音效， 可重写，如BGAFANT的触发特定列，play粒子
    /// </summary>
    /// <param name="reelIndex"></param>
    public override void AfterSpinStop(int reelIndex)
    {
        // Indexes outside the current reel count are ignored: no tension check and no stop sound.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }

        //reset effect
        if (reelIndex == 2)
        {
            // When the third reel stops, the last entry of WinEffectList is hidden and its Spine
            // tracks are cleared, along with the tension effect.
            WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false);

            if(WinEffectList[WinEffectList.Count-1].AnimationState != null)
            {
                WinEffectList[WinEffectList.Count - 1].AnimationState.ClearTracks();
            }
            
            if (NervousSpinEffect != null)
            {
                NervousSpinEffect.gameObject.SetActive(false);
            }
        }


        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            // Only the symbol at row 1 of each reel is checked for tension.
            SymbolController mSymbolController = CurReelSymbolResultListDic[reelIndex][1];

            switch (reelIndex)
            {
                case 0:
                    // Tension starts when reel 0 shows any id listed in NervousSpinItemList1.
                    // NervousReel then records the reel that triggered it.
                    for (int i = 0; i < NervousSpinItemList1.Count; i++)
                    {
                        if (mSymbolController.CurSymbolData.Id == NervousSpinItemList1[i])
                        {
                            NervousReel = 0;

                            StartCoroutine(NervousSpin(NervousReel));
                            break;
                        }
                    }
                    break;

                case 1:
                    // A non-negative NervousReel is treated as reel 0 having triggered tension.
                    if (NervousReel >= 0)
                    {
                        for (int i = 0; i < NervousSpinItemList2.Count; i++)
                        {
                            //wild symbol 固定数值
                            if (CurReelSymbolResultListDic[0][1].CurSymbolData.Id == 1)
                            {
                                if (mSymbolController.CurSymbolData.Id == 1)
                                {
                                    NervousReel = 1;

                                    StartCoroutine(NervousSpin(NervousReel));
                                    break;
                                }
                            }
                            else
                            {
                                if (mSymbolController.CurSymbolData.Id == NervousSpinItemList2[i])
                                {
                                    NervousReel = 1;

                                    StartCoroutine(NervousSpin(NervousReel));
                                    break;
                                }
                            }
                        }
                    }
                    break;

                case 2:
                    // Reel 2 only moves NervousReel forward when the spin has a win. No coroutine
                    // is started here.
                    if (NervousReel >= 0 && SpinEventDataN.SpinResultWin > 0)
                    {
                        NervousReel = 2;
                    }
                    break;

                default:
                    break;
            }
        }

        //停止音效
        if (NervousReel == reelIndex)
        {
            //bonus
            if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex]);
            }
        }
        else
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu);
        }


    }

    /// <summary>
    /// 游戏控制类中的逻辑
    /// </summary>
    public override void PlayWildDropEffect(int reelIndex)
    {
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            SymbolController mSymbolController = CurReelSymbolResultListDic[reelIndex][1];

            // The drop animation plays only for a Type 1 symbol at row 1, and only if this reel
            // has a wild effect. "animation2" plays once on track 0 after earlier tracks are
            // cleared.
            if (mSymbolController.CurSymbolData.Type == 1 && reelIndex < WildEffectList.Count)
            {
                WildEffectList[reelIndex].gameObject.SetActive(true);
                WildEffectList[reelIndex].AnimationState.ClearTracks();
                WildEffectList[reelIndex].AnimationState.SetAnimation(0, "animation2", false);
            }
        }
    }


    /// <summary>
    /// result 特效开始之前，数据更新
    /// </summary>
    public override void ResultEffectUpdate()
    {
        base.ResultEffectUpdate();
    }
    /// <summary>
    /// 每一线特效的开始，一般被AddPerWin循环调用，一些数据更新操作，每一个列表对应特效，特效仅仅由数据表示，数据有更新
    /// </summary>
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

        // IndexList holds one row index per reel for the line at LineEffectIndex in CurLineKeys.
        List<int> mIndexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int RewardSymbolId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

        SymbolData mSymbolData = null;

        bool isEffectClear = false;
        bool isWildInLine = false;
        int mWildMultiplierIndex = 0;
        List<int> mWildMultipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;

        // Every symbol is greyed first, so only the current line's symbols stand out.
        SetAllSymbolGray();

        //首先判断是否是从左到右
        for (int i = 0; i < mIndexList.Count; i++)
        {
            mSymbolData = CurReelSymbolResultDataListDic[i][mIndexList[i]];

            // If any symbol on the line is Type 5, only the Type 5 symbols are highlighted in the
            // second pass.
            if (mSymbolData.Type == 5)
            {
                //scatter是从左向右获奖的
                isEffectClear = true;
                break;
            }
        }

        //clear iconcoin
        for (int i = 0; i < WinEffectList.Count; i++)
        {
            SetWinAnimationVisibleForWinItem(i, false);
        }

        for (int i = 0; i < mIndexList.Count; i++)
        {
            mSymbolData = CurReelSymbolResultDataListDic[i][mIndexList[i]];

            // A symbol counts as wild before the skip checks below, so a skipped wild still
            // triggers the wild sound.
            bool isWild = mSymbolData.Type == 1 || mSymbolData.Type == 12;

            if (isWild)
            {
                isWildInLine = true;
            }

            // The condition reduces to Type == -1, and such positions are skipped.
            if (mSymbolData.Type == -1 && mSymbolData.Type != 1 && mSymbolData.Type != 12)
            {
                continue;
            }

            if (isEffectClear && mSymbolData.Type != 5)
            {
                continue;
            }

            if (i < WinEffectList.Count)
            {
                SetWinAnimationVisibleForWinItem(i, true);
            }

            //屏幕特效一闪而过，线条持续出现，每个ICON表现的时间短一点。1-2秒
            if (!CurSlotData.RewardsData.Sticky)
            {
                // IsLineRewardEffect makes each symbol refresh at most once, even if several lines
                // share it.
                if (!CurReelSymbolResultListDic[i][mIndexList[i]].IsLineRewardEffect)
                {
                    CurReelSymbolResultListDic[i][mIndexList[i]].IsLineRewardEffect = true;

                    // Wilds take multipliers in order from left to right. With [2, 3], the first
                    // wild gets 2, the second gets 3, and any further wild or any non-wild gets 1.
                    if (isWild && mWildMultipliers != null && mWildMultiplierIndex <= mWildMultipliers.Count - 1)
                    {
                        CurReelSymbolResultListDic[i][mIndexList[i]].RewardLineEffectRefresh(mWildMultipliers[mWildMultiplierIndex]);
                        mWildMultiplierIndex++;
                    }
                    else
                    {
                        CurReelSymbolResultListDic[i][mIndexList[i]].RewardLineEffectRefresh(1);
                    }
                }
            }
            else
            {
                //粘性

                //基础牌面图案
                if (CurReelSymbolResultStickyListDic[i][mIndexList[i]] != null)
                {
                    if (!CurReelSymbolResultStickyListDic[i][mIndexList[i]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultStickyListDic[i][mIndexList[i]].IsLineRewardEffect = true;

                        if (isWild && mWildMultipliers != null && mWildMultiplierIndex <= mWildMultipliers.Count - 1)
                        {
                            CurReelSymbolResultStickyListDic[i][mIndexList[i]].RewardLineEffectRefresh(mWildMultipliers[mWildMultiplierIndex]);
                            mWildMultiplierIndex++;
                        }
                        else
                        {
                            CurReelSymbolResultStickyListDic[i][mIndexList[i]].RewardLineEffectRefresh(1);
                        }
                    }
                }
                else //基础空白牌面
                {
                    if (!CurReelSymbolResultListDic[i][mIndexList[i]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultListDic[i][mIndexList[i]].IsLineRewardEffect = true;

                        if (isWild && mWildMultipliers != null && mWildMultiplierIndex <= mWildMultipliers.Count - 1)
                        {
                            CurReelSymbolResultListDic[i][mIndexList[i]].RewardLineEffectRefresh(mWildMultipliers[mWildMultiplierIndex]);
                            mWildMultiplierIndex++;
                        }
                        else
                        {
                            CurReelSymbolResultListDic[i][mIndexList[i]].RewardLineEffectRefresh(1);
                        }
                    }
                }
            }
        }

        // The wild sound plays only on the first pass through the winning lines.
        if (!LineEffectCircled && isWildInLine)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
        }

        LineEffectIndex++;

        // After the last line the index wraps to 0 and LineEffectCircled is set.
        // IsLineEffectFreeSpin is raised at that point if a free spin is pending.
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
    /// 粘性特效，未表现或已表现不是由RewardLineEffectRefresh方法做
    /// </summary>
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
    }

    public override IEnumerator OnBigWinEffectStart()
    {
        // The base coroutine is started but not awaited, so this coroutine ends at once. The
        // jackpot tip is used only when the bet qualified and a jackpot win is pending.
        if (!IsJackpotEnable || !IsJackpotRollWatingForWin)
        {
            StartCoroutine(base.OnBigWinEffectStart());
        }
        else
        {
            //音效表现
            PlayBigWinFrameAnimation();

            //等待表现
            yield return new WaitForSeconds(LineEffectDelaySet);

            // The tip is given the current bet and spin data before Show is called.
            JackpotWinTip.BetEventData_N = BetEventDataN;
            JackpotWinTip.SpinEventData_N = SpinEventDataN;

            JackpotWinTip.gameObject.SetActive(true);

            JackpotWinTip.Show();
            
        }
    }

    /// <summary>
    /// 金额增长完毕过后，Slot清空之前
    /// </summary>
    /// <returns></returns>
    public override IEnumerator OnWinBigEffectComplete()
    {
        // The jackpot tip is hidden before the base completion runs. The base coroutine is started
        // without being awaited.
        if(JackpotWinTip.gameObject.activeSelf)
        {
            JackpotWinTip.gameObject.SetActive(false);
        }

        StartCoroutine(base.OnWinBigEffectComplete());
        yield break;
    }
    /// <summary>
    /// 大奖表现结束，下一步清除全部，进入座位状态
    /// </summary>
    /// <param name="EventData"></param>
    public override IEventData OnWinBigEffectEnd(IEventData EventData)
    {
        //jackpot
        if (IsJackpotRollWatingForWin)
        {
            IsJackpotRollWatingForWin = false;

            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value.Count > 0)
            {
                SetJackpotValue(ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value[0], true);
            }
            else
            {
                SetJackpotValue(0, false);
            }
        }

        return base.OnWinBigEffectEnd(EventData);
    }
}

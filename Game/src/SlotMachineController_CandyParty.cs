/*
 * Shows the CandyParty slot's spin results and win effects on top of the shared
 * SlotMachineController flow. It builds the ordered symbol list from the server spin response, and
 * when a bonus is reported it splices three extra symbols into that list. For each paying line, it
 * highlights the symbols and hands out wild multipliers in order. It also drives three Spine or
 * GameObject frame effects: the small-win and big-win animations switch them on and hide
 * FrameFgShadow, and ResultEffectClear switches them off and restores the shadow before the base
 * clearing runs.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class SlotMachineController_CandyParty : SlotMachineController
{
    //全转盘
    public SkeletonGraphic AllReelWinEffect;
    /// <summary>
    /// Only PlayBigWinFrameAnimation turns this on, and ResultEffectClear turns it off.
    /// </summary>
    public GameObject BigWinFrameEffect;
    /// <summary>
    /// The small-win and big-win animations share this skeleton, and each one restarts it with a
    /// different looping animation.
    /// </summary>
    public SkeletonGraphic LastReelWinEffect; 
    /// <summary>
    /// Hidden while a win frame effect plays and shown again by ResultEffectClear.
    /// </summary>
    public Image FrameFgShadow;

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
        // Clears the Spine references after the base teardown. BigWinFrameEffect and FrameFgShadow
        // are left as they are.
        AllReelWinEffect = null;
        LastReelWinEffect = null;
    }

    public override void SlotMachineIntial()
    {
        base.SlotMachineIntial();
    }

   
    /// <summary>
    /// Turns the current server spin response into the list of SymbolData the reels display, in the
    /// order the server sends. Returns null when there is no response or element list, so callers
    /// must handle a null result.
    /// </summary>
    public override List<SymbolData> SetSymbolDataFromSpinResult()
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
            return null;
        List<SymbolData> SymbolDataList = new List<SymbolData>();
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count > 0)
        {
            
            for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count; i++)
            {
                // Each element is converted with Convert.ToInt32 and then looked up by id in the
                // current slot data.
                SymbolDataList.Add(CurSlotData.SymbolDataGet_Id(Convert.ToInt32(ClientBase.Svr_SpinEventData_N.SpinResp_N.element[i])));

            }
        }
        // Only the first bonusInfo entry is read, and its index decides which of four consecutive
        // ids from 8 upward go into the three inserted slots.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0)
        {
            int index = ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo[0].index;
            // The inserts run in this order, so positions 7 and 11 count the symbols already
            // inserted. The element list therefore needs at least nine entries, or Insert throws.
            // For example, index 0 puts ids 11, 8 and 9 at positions 3, 7 and 11, and index 2 puts
            // ids 9, 10 and 11 there.
            SymbolDataList.Insert(3, CurSlotData.SymbolDataGet_Id(8 + (index + 3) % 4));
            SymbolDataList.Insert(7, CurSlotData.SymbolDataGet_Id(8 + index));
            SymbolDataList.Insert(11, CurSlotData.SymbolDataGet_Id(8 + (index + 1) % 4));
        }
        return SymbolDataList;
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }
    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1)
    {
        base.SpinStop(reelIndex, IsToDone, intialAlpha);
    }


    public override void AfterSpinStop(int reelIndex)
    {
        base.AfterSpinStop(reelIndex);
    }

    /// <summary>
    /// Left empty so that stopping a reel plays no per-reel stop sound in this slot.
    /// </summary>
    public override void PlaySpinStopAudio(int ReelIndex)
    {
      
    }

    /// <summary>
    /// Shows one paying line per call, the one at LineEffectIndex. It greys every symbol,
    /// highlights that line's symbols and applies wild multipliers, then moves to the next line.
    /// Once the index passes the last line it wraps to 0.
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
        int SymbolWildCount = 0;
        bool IsWild = false;
        int MultiplierIndex = 0;
        List<int> Multipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        int totalMul = 1;
        SetAllSymbolGray();
        // Counts the line's symbols with id 1 first, because the highlight loop below needs the
        // total before it decides which symbols to skip.
        for (int j = 0; j < IndexList.Count; j++)
        {
            SDData = CurReelSymbolResultDataListDic[j][IndexList[j]];
            if (SDData.Id == 1)
            {
                SymbolWildCount += 1;
            }
        }
        // Hides every win-item animation so that only the reels of the current line are shown
        // again below.
        for (int k = 0; k < WinEffectList.Count; k++)
        {
            SetWinAnimationVisibleForWinItem(k, false);
        }
        for (int j = 0; j < IndexList.Count; j++)
        {
            SDData = CurReelSymbolResultDataListDic[j][IndexList[j]];
            if (SDData.Type == ConstSymbolType.WILD || SDData.Type == ConstSymbolType.WILD_BOMB)
            {
                IsWild = true;
            }
            // Scatter symbols are never highlighted as part of a line.
            if (SDData.Type == ConstSymbolType.SCATTER)
            {
                continue;
            }
            // When the line holds two or more id-1 symbols, only WILD-type or id-1 symbols are
            // highlighted, and the others are skipped before their win item is shown.
            if (SymbolWildCount >= 2 && SDData.Type != ConstSymbolType.WILD && SDData.Id != 1)
            {
                continue;
            }
            // Guards against lines that span more reels than there are win items.
            if (j < WinEffectList.Count)
            {
                SetWinAnimationVisibleForWinItem(j, true);
            }
            // Without sticky rewards the regular result symbol is highlighted. With sticky rewards
            // the sticky symbol at that position is used when one exists, and otherwise the code
            // falls back to the regular one.
            if (!CurSlotData.RewardsData.Sticky)
            {
                // IsLineRewardEffect marks a symbol that is already highlighted, so a symbol
                // shared by several lines is refreshed only once per cycle.
                if (!CurReelSymbolResultListDic[j][IndexList[j]].IsLineRewardEffect)
                {

                    CurReelSymbolResultListDic[j][IndexList[j]].IsLineRewardEffect = true;
                    // Wilds take the line's WildMultipliers in order. For example, multipliers
                    // {2,3} across three wilds give 2, then 3, and the third gets a plain refresh.
                    // The continue skips that plain refresh for a wild that received a multiplier.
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
        // LineEffectCircled stays false until every line has been shown once, so the wild sound
        // plays only on the first pass through the lines.
        if (!LineEffectCircled && IsWild)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
        }
        // With 3 lines the index goes 0, 1, 2 and then back to 0. At the wrap, the free-spin line
        // effect is flagged if it was requested.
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


    public override void PlaySmallWinAnimation()
    {
        base.PlaySmallWinAnimation();
        // The effect is activated before its tracks are cleared and reset to the setup pose, so
        // the loop always starts from a clean pose.
        LastReelWinEffect.gameObject.SetActive(true);
        if (LastReelWinEffect.AnimationState != null)
        {
            LastReelWinEffect.AnimationState.ClearTracks();
        }
        LastReelWinEffect.Skeleton.SetToSetupPose();
        LastReelWinEffect.AnimationState.SetAnimation(0, "animation4", true);
        FrameFgShadow.gameObject.SetActive(false);
    }

    public override void PlayBigWinFrameAnimation()
    {
        base.PlayBigWinFrameAnimation();
        // Reuses the last-reel skeleton with the big-win loop, so it replaces any small-win loop
        // that is running.
        LastReelWinEffect.gameObject.SetActive(true);
        if (LastReelWinEffect.AnimationState != null)
        {
            LastReelWinEffect.AnimationState.ClearTracks();
        }
        LastReelWinEffect.Skeleton.SetToSetupPose();
        LastReelWinEffect.AnimationState.SetAnimation(0, "animation3", true);
        FrameFgShadow.gameObject.SetActive(false);
        // Restarts the whole-reel effect from its setup pose with its own looping animation.
        AllReelWinEffect.gameObject.SetActive(true);
        if (AllReelWinEffect.AnimationState != null)
        {
            AllReelWinEffect.AnimationState.ClearTracks();
        }
        AllReelWinEffect.Skeleton.SetToSetupPose();
        AllReelWinEffect.AnimationState.SetAnimation(0, "animation6", true);

        BigWinFrameEffect.SetActive(true);
    }

    /// <summary>
    /// Undoes both win animations by hiding every effect, clearing their tracks and showing
    /// FrameFgShadow again. The shared base clearing runs after that.
    /// </summary>
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        LastReelWinEffect.gameObject.SetActive(false);
        BigWinFrameEffect.SetActive(false);
        if (LastReelWinEffect.AnimationState != null)
            LastReelWinEffect.AnimationState.ClearTracks();
        AllReelWinEffect.gameObject.SetActive(false);
        if (AllReelWinEffect.AnimationState != null)
            AllReelWinEffect.AnimationState.ClearTracks();
        FrameFgShadow.gameObject.SetActive(true);
        base.ResultEffectClear(IsStickyIgnore);
    }

}

/*
 * Drives a three-reel slot variant by overriding the shared SlotMachineController hooks for the
 * spin result, reel stops and win effects. When a server spin result holds the full 1-2-3
 * repeating element pattern, its line payouts are cleared, and every result symbol is highlighted
 * together instead of line by line. As reels 0 to 2 stop, matching columns raise a suspense spin.
 * After a win with several lines, every winning line is drawn at once for a short delay before the
 * base one-line-at-a-time cycle runs. The FrameShadow image is hidden for small and big wins and
 * shown again when effects are cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ProtoBuf;
using UnityEngine.UI;
using Spine.Unity;
using System.Linq;

public class SlotMachineController_American : SlotMachineController
{
    /// <summary>
    /// Set by OnSvr_SpinResult and read and cleared by ResultLineNormalEffectStart, so it carries
    /// the full-pattern result from the server message to the effect stage.
    /// </summary>
    private bool IsNineSeven;//=777+777+777

    public Image FrameShadow;
    /// <summary>
    /// Per-spin countdown in seconds for showing all winning lines together; ResultEffectClear
    /// resets it to 0.1f after every spin.
    /// </summary>
    public float AllLineEffectDelay = 0.1f;

    //-------------Override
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

    public override void SlotMachineIntial()
    {
        base.SlotMachineIntial();

        LineContainer.Instance.initLinePos();
    }

    /// <summary>
    /// Returns the index of the first pair of adjacent strip entries on this reel that both carry
    /// the reel's entry symbol id; if there is no such pair, the incoming symbolIndex comes back
    /// unchanged.
    /// </summary>
    public override int getEnterRoomSymbolIndex(int symbolIndex, int reelIndex, Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect)
    {
        int symbolId = EnterRoomSymbolList[reelIndex];
        // The bound stops one short of Count so that i + 1 always stays on the strip.
        for (int i = 0; i < reelSymbolDataListDicSelect[reelIndex].Count - 1; i++)
        {
            if (reelSymbolDataListDicSelect[reelIndex][i].Id == symbolId && reelSymbolDataListDicSelect[reelIndex][i + 1].Id == symbolId)
            {
                symbolIndex = i;
                break;
            }
        }
        return symbolIndex;
    }

    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }

        // 777_777_777 only show full as win
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count >= 9)
        {
            // The pattern is element[i] == i % 3 + 1, so nine elements must read
            // 1,2,3,1,2,3,1,2,3; one mismatch clears the flag and ends the scan.
            IsNineSeven = true;
            for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count; i++)
            {
                int id = i % 3 + 1;
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element[i] != id)
                {
                    IsNineSeven = false;
                    break;
                }
            }
            if (IsNineSeven)
            {
                // Clearing line_pay before the base handler runs means no per-line payout is
                // processed for this result.
                ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Clear();
            }
        }
        return base.OnSvr_SpinResult(EventData);
    }


    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }


    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }

        // Stopping the third reel ends the spin, so the last win frame effect and the suspense
        // effect are turned off here.
        if (reelIndex == 2)
        {
            WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false); if (WinEffectList[WinEffectList.Count - 1].AnimationState != null) { WinEffectList[WinEffectList.Count - 1].AnimationState.ClearTracks(); }

            if (NervousSpinEffect != null) { NervousSpinEffect.gameObject.SetActive(false); }
        }


        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            SymbolController _SymbolController0 = CurReelSymbolResultListDic[reelIndex][0];
            SymbolController _SymbolController1 = CurReelSymbolResultListDic[reelIndex][1];
            SymbolController _SymbolController2 = CurReelSymbolResultListDic[reelIndex][2];
            // SymbolId keeps the top symbol's id only if all three visible symbols share it;
            // otherwise it becomes -1.
            int SymbolId = _SymbolController0.CurSymbolData.Id;
            if (SymbolId != _SymbolController1.CurSymbolData.Id) { SymbolId = -1; }
            if (SymbolId != _SymbolController2.CurSymbolData.Id) { SymbolId = -1; }

            switch (reelIndex)
            {
                // A uniform first reel whose id is in NervousSpinItemList1 starts the suspense
                // spin for reel 0.
                case 0:
                    for (int i = 0; i < NervousSpinItemList1.Count; i++)
                    {
                        if (SymbolId == NervousSpinItemList1[i])
                        {
                            NervousReel = 0;
                            StartCoroutine(NervousSpin(NervousReel));
                            break;
                        }
                    }
                    break;
                case 1:
                    // Reel 1 is checked only while NervousReel is non-negative, so the chain
                    // continues from an earlier match.
                    if (NervousReel >= 0)
                    {
                        for (int i = 0; i < NervousSpinItemList2.Count; i++)
                        {
                            if (SymbolId == NervousSpinItemList2[i])
                            {
                                NervousReel = 1;
                                StartCoroutine(NervousSpin(NervousReel));
                                break;
                            }
                        }
                    }
                    break;
                case 2:
                    // The third reel keeps the chain only when the spin actually won something.
                    if (NervousReel >= 0 && SpinEventDataN.SpinResultWin > 0)
                    {
                        NervousReel = 2;
                    }
                    break;
            }

        }

        // A reel that stays in the chain gets the bonus stop sound and the wild drop animation;
        // every other reel gets the plain stop sound.
        if (NervousReel == reelIndex)
        {
            if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex]);
            }
            if (WildEffectList.Count > reelIndex)
            {
                WildEffectList[reelIndex].gameObject.SetActive(true);
                WildEffectList[reelIndex].AnimationState.ClearTracks();
                WildEffectList[reelIndex].AnimationState.SetAnimation(0, WildDropAnimationName, false);
            }
        }
        else
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu);
        }
    }


    public override void PlayWildDropEffect(int reelIndex)
    {

    }


    public override void ResultEffectUpdate()
    {
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
        {
            return;
        }
        if (CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0)
        {
            // Exact equality holds only on the first frame after a reset to 0.1f, so all lines are
            // drawn once; after the first subtraction the check fails.
            if (AllLineEffectDelay == 0.1f)
            {
                LineContainer.Instance.CleanLines();
                LineContainer.Instance.showLines(CurLineKeys);
            }
            // Counting down by frame time means about six frames at 60 fps before
            // base.ResultEffectUpdate is reached.
            AllLineEffectDelay -= Time.deltaTime;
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

        // The full-pattern flag highlights every result symbol at once, and the 20000 line delay
        // keeps that display up; the flag is cleared so the next spin starts fresh.
        if (IsNineSeven)
        {
            AllResultEffectStart();
            LineEffectDelay = 20000;
            IsNineSeven = false;
        }

        //Show Line
        if (CurLineRewardDataDic.Count <= 0)
        {
            return;
        }
        // While the all-lines display is still counting down, the single-line cycle is held back.
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0)
        {
            return;
        }
        LineContainer.Instance.CleanLines();
        LineContainer.Instance.showOneLine(CurLineKeys[LineEffectIndex]);


        base.ResultLineNormalEffectStart();
    }
    /// <summary>
    /// Marks every result symbol in every reel as part of a winning line and refreshes its effect
    /// with argument 1.
    /// </summary>
    public void AllResultEffectStart()
    {

        for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
        {

            for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++)
            {
                CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
                CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh(1);
            }
        }
    }

    public override void ResultSymbolEffectStart()
    {
        // The shadow is hidden only for a positive win below ten times the bet, for example bet
        // 100 with win 500; a win of 1000 leaves it shown.
        if (CurLineKeys.Length > 0 && SpinEventDataN.SpinResultWin > 0 && SpinEventDataN.SpinResultWin < SpinEventDataN.Bet * 10)
        {
            FrameShadow.gameObject.SetActive(false);
        }

        base.ResultSymbolEffectStart();
    }
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        LineContainer.Instance.CleanLines();

        base.ResultEffectClear(IsStickyIgnore);

        // Restoring 0.1f re-arms the all-lines display, which only fires when the value equals
        // 0.1f exactly.
        AllLineEffectDelay = 0.1f;
        FrameShadow.gameObject.SetActive(true);
    }

    public override IEventData OnWinBigEffect(IEventData EventData)
    {
        // A BigWinType of zero or more counts as a big win here and hides the frame shadow.
        if (SpinEventDataN.BigWinType >= 0)
        {
            FrameShadow.gameObject.SetActive(false);
        }
        return base.OnWinBigEffect(EventData);
    }
    public override void PlayBigWinFrameAnimation()
    {
        if (SpinEventDataN.BigWinType >= 0)
        {
            for (int i = 0; i < WinEffectList.Count; i++)
            {
                WinEffectList[i].gameObject.SetActive(true);
                if (WinEffectList[i].AnimationState != null) { WinEffectList[i].AnimationState.ClearTracks(); }
                WinEffectList[i].Skeleton.SetToSetupPose();
                // Every win frame is shown and reset to its setup pose, but only the effect at
                // index 1 loops the big-win animation.
                if (i == 1)
                {
                    WinEffectList[i].AnimationState.SetAnimation(0, BigWinAnimationName, true);
                }
            }
        }
    }
}

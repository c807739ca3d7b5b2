/*
 * Extends the base slot controller with a mine-car panel, a rule for when reels 0 and 1 start a
 * nervous spin, and a short phase that shows every winning line at once before the per-line cycle.
 * Each spin response passes its first golden wild multiplier, if there is one, to the car panel as
 * a new car. Once all reels have stopped, ResultEffectUpdate starts the car-win animations once
 * per result, guarded by isCarWin. When more than one line won, it then shows all lines until
 * AllLineEffectDelay runs out, and only after that calls the base loop. ResultEffectClear resets
 * the lines, the car animation, isCarWin and the delay, so the next result starts again from the
 * beginning.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

/// 老虎机控制器goldrush
public class SlotMachineController_GoldRush : SlotMachineController
{
    /// <summary>
    /// Only SlotMachineIntial checks this panel for null; the spin-result, clear and car-win paths
    /// all expect it to be assigned.
    /// </summary>
    public SlotsGoldRushMineCarPanel SlotsGoldRushMineCarPanel_N;

    /// <summary>
    /// Set the first time PlayCarWinAnimation finds winning lines and cleared in ResultEffectClear.
    /// ResultEffectUpdate calls PlayCarWinAnimation every frame, so this flag keeps the line scan
    /// to once per result.
    /// </summary>
    protected bool isCarWin;

    // 0.1为List第一次执行标记
    public float AllLineEffectDelay = 0.1f;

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

        // Line positions are set up after the base init, so the reels they depend on already
        // exist.
        LineContainer.Instance.initLinePos();

        // Height over width below 1.7 moves the panel. For example, a 1536x2048 screen gives 1.33
        // and is moved, while 1080x1920 gives 1.78 and keeps the default position.
        if ((float) Screen.height / (float) Screen.width < 1.7f && SlotsGoldRushMineCarPanel_N != null)
        {
            SlotsGoldRushMineCarPanel_N.transform.localPosition = new Vector3(0f, 203f, 0f);
        }
    }

    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        IEventData data = base.OnSvr_SpinResult(EventData);

        // With no response or no element list, this returns null and drops the base result, so no
        // car is added.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }


        // 收集车逻辑
        if(ClientBase.Svr_SpinEventData_N.SpinResp_N.golden_wild_multipliers != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.golden_wild_multipliers.Count > 0)
        {
            // Only the first multiplier in the list becomes a car; any later entries are ignored.
            SlotsGoldRushMineCarPanel_N.AddNewCar(ClientBase.Svr_SpinEventData_N.SpinResp_N.golden_wild_multipliers[0]);
        }

        return data;
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    /// 滚轮停止后续
    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }

        // 隐藏第三轴WinEffect
        if (reelIndex == 2)
        {
            // When the third reel stops, the last WinEffectList entry is hidden and its Spine
            // tracks are cleared.
            WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false);

            if (WinEffectList[WinEffectList.Count - 1].AnimationState != null)
            {
                WinEffectList[WinEffectList.Count - 1].AnimationState.ClearTracks();
            }
        }

        // 隐藏前一个回合的spin特效
        if (NervousSpinEffect != null)
        {
            NervousSpinEffect.gameObject.SetActive(false);
        }

        // 判断是否有紧张Spin，并生成相应的紧张Spin
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            switch (reelIndex)
            {
                case 0:
                    // A coroutine is started for every result symbol whose id is in
                    // NervousSpinItemList1. The break only leaves the inner loop, so two matching
                    // symbols start two coroutines.
                    for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
                    {
                        SymbolController curController = CurReelSymbolResultListDic[reelIndex][i];

                        for (int j = 0; j < NervousSpinItemList1.Count; j++)
                        {
                            if (curController.CurSymbolData.Id == NervousSpinItemList1[j])
                            {
                                NervousReel = 0;

                                StartCoroutine(NervousSpin(NervousReel));

                                break;
                            }

                        }
                    } 
                    break;

                case 1:
                    if (NervousReel >= 0)
                    {
                        for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
                        {
                            SymbolController curController = CurReelSymbolResultListDic[reelIndex][i];

                            for (int j = 0; j < NervousSpinItemList2.Count; j++)
                            {
                                if (curController.CurSymbolData.Id == NervousSpinItemList2[j])
                                {
                                    bool IsPass = false;

                                    // This break only leaves the id loop, so a reel 0 with fewer
                                    // than three results blocks every row of this reel.
                                    if (CurReelSymbolResultListDic[reelIndex-1].Count < 3)
                                    {
                                        break;
                                    }

                                    // A match in row 1 always passes. A match in row 0 or 2 passes
                                    // only when reel 0 has id 1 or 7 in the same row. For example,
                                    // a match in row 2 with id 7 at reel 0 row 2 sets NervousReel
                                    // to 1.
                                    if (i == 1)
                                    {
                                        IsPass = true;
                                    }
                                    else
                                    {
                                        if (i == 0)
                                        {
                                            if (CurReelSymbolResultListDic[reelIndex-1][0].CurSymbolData.Id == 1 || CurReelSymbolResultListDic[reelIndex-1][0].CurSymbolData.Id == 7)
                                            {
                                                IsPass = true;
                                            }
                                        }

                                        if (i == 2)
                                        {
                                            if (CurReelSymbolResultListDic[reelIndex-1][2].CurSymbolData.Id == 1 || CurReelSymbolResultListDic[reelIndex-1][2].CurSymbolData.Id == 7)
                                            {
                                                IsPass = true;
                                            }
                                        }
                                    }

                                    if (IsPass)
                                    {
                                        NervousReel = 1;

                                        StartCoroutine(NervousSpin(NervousReel));

                                        break;
                                    }

                                }
                            }

                        }

                    }
                    break;

                case 2:
                    if (NervousReel >= 0)
                    {
                        // Reel 2 only records itself as the nervous reel when the spin won
                        // anything; it starts no coroutine.
                        if (SpinEventDataN.SpinResultWin > 0)
                        {
                            NervousReel = 2;
                        }
                    }
                    break;
            }
        }

        // 播放滚轮停止音效
        if (NervousReel == reelIndex)
        {
            if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex], 1f);
            }
        }
        else
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu, 1f);
        }
    }

    // spin结束后的表现特效逻辑
    public override void ResultEffectUpdate()
    {
        // 先检查所有滚轮是否停止
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
        {
            return;
        }

        if (CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }

        // Car animations start before any line effect and are guarded inside the method, so
        // calling it every frame is harmless.
        PlayCarWinAnimation();

        // 现显示所有线
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0)
        {
            if (AllLineEffectDelay == 0.1f)
            {
                // 不加这句初始播放会有BUG
                LineContainer.Instance.CleanLines();

                // 一开始先表演所有赢线
                LineContainer.Instance.showLines(CurLineKeys);
            }

            // Returning here holds back the base effects until the delay drops to zero or below.
            AllLineEffectDelay -= Time.deltaTime;
            return;
        }

        base.ResultEffectUpdate();
    }

    /// 得奖线逻辑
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

        // 显示所有赢线时，不开始循环播放单条线特效
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0)
        {
            // This matches the check in ResultEffectUpdate, so single-line cycling cannot start
            // during the all-lines phase.
            return;
        }

        // Clearing first leaves only the line at LineEffectIndex on screen before the base logic
        // runs.
        LineContainer.Instance.CleanLines();
        LineContainer.Instance.showOneLine(CurLineKeys[LineEffectIndex]);

        base.ResultLineNormalEffectStart();
    }

    /// 清空结果表演
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        // 清除所有赢线
        LineContainer.Instance.CleanLines();

        // 停止收集车动画
        SlotsGoldRushMineCarPanel_N.StopCarWinAnimation();
        isCarWin = false;

        base.ResultEffectClear(IsStickyIgnore);

        // Reset after the base clear so the next result replays the all-lines phase, including its
        // first-frame redraw.
        AllLineEffectDelay = 0.1f;
    }

    /// 获取到结果后播放收集车动画
    public void PlayCarWinAnimation()
    {
        if (isCarWin)
        {
            return;
        }

        if(CurLineKeys != null && CurLineKeys.Length > 0)
        {
            isCarWin = true;
            SymbolData tempSymbolData = null;

            // Each line's IndexList holds one row per reel, with the reel as j and the row as
            // tempArr[j]. Every Type 1 symbol on a line animates its car cell, so a cell shared by
            // two lines is triggered twice.
            for (int i = 0; i < CurLineKeys.Length; i++)
            {
                List<int> tempArr = CurLineRewardDataDic[CurLineKeys[i]].IndexList;
                for (int j = 0; j < tempArr.Count; j++)
                {
                    tempSymbolData = CurReelSymbolResultDataListDic[j][tempArr[j]];

                    if (tempSymbolData.Type == 1)
                    {
                        SlotsGoldRushMineCarPanel_N.PlayCarWinAnimation(j, tempArr[j]);
                    }
                }
            }
        }
    }
}

/*
 * Extends the base controller with sticky reels. After a spin, a reel whose result at index 1 has
 * Type 1 is locked: later spins neither scroll nor stop it, and its WildStickyEffectList entry
 * plays an animation. On joining a room, a positive entry in wild_indexes rebuilds the previous
 * board from strip_start_indexes and relocks reels showing id 6 or 7, and betting is enabled
 * without bet changes. During a spin, SpinUpdate moves the stop-complete indices past locked reels
 * once StoppedReelCount has passed them, and AfterSpinStop refills their results from the visible
 * symbols. OnSpinEnd unlocks every reel when three or more are locked or none was newly locked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;

/// 老虎机控制器Halloween
public class SlotMachineController_Halloween : SlotMachineController
{
    /// 滚轮是否固定列表
    protected List<bool> IsReelStick;

    /// 是否需要恢复牌面  
    protected bool needRestoreTable;

    /// 已经Stop的轮的数量
    private int StoppedReelCount;

    public List<SkeletonGraphic> WildStickyEffectList;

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

    /// 初始化老虎机
    public override void SlotMachineIntial()
    {
        IsReelStick = new List<bool>();
        for (int i = 0; i < CurSlotData.ReelsData.ReelData.Count; i++)
        {
            IsReelStick.Add(false);
        }

        if (ClientBase.JoinRoomResp_N.wild_indexes != null && ClientBase.JoinRoomResp_N.wild_indexes.Count > 0)
        {
            for (int i = 0; i < ClientBase.JoinRoomResp_N.wild_indexes.Count; i++)
            {
                if (ClientBase.JoinRoomResp_N.wild_indexes[i] > 0)
                {
                    needRestoreTable = true;

                    break;
                }
            }
        }

        // SkipLocalBet is set only for the base init and cleared right after it, whether or not a
        // restore happened.
        if (needRestoreTable && ClientBase.SlotMachineData_N.LastBetindex >= 0)
        {
            UserModel.Instance.SkipLocalBet = true;
        }

        base.SlotMachineIntial();

        if (needRestoreTable)
        {
            // A restored board allows operations but blocks bet changes, in the same way as
            // SpinComplete.
            BottomOpEventData EventData = new BottomOpEventData();
            EventData.IsEnable = true;
            EventData.CanChangeBet = false;
            Dispatcher.Dispatch("BottomOpEnable", EventData);
        }

        UserModel.Instance.SkipLocalBet = false;
    }

    /// 第一次逻辑
    protected override void SymbolAddFirstTime()
    {
        base.SymbolAddFirstTime();
    }

    /// 快速进入游戏需要的图标下标（需要绿色滚轮处理）
    public override int getEnterRoomSymbolIndex(int symbolIndex, int reelIndex, Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect)
    {
        // 牌面恢复填充
        if (needRestoreTable && ClientBase.JoinRoomResp_N.strip_start_indexes != null && ClientBase.JoinRoomResp_N.strip_start_indexes.Count > reelIndex
            && ClientBase.JoinRoomResp_N.strip_start_indexes[reelIndex] >= 0)
        {
            // The index is mirrored from the end of the strip. For example, a start of 5 on a
            // strip of 30 gives 30-7=23. A start of 40 gives -12, which the loop wraps to 18.
            symbolIndex = ClientBase.JoinRoomResp_N.strip_start_indexes[reelIndex] + 2;

            symbolIndex = reelSymbolDataListDicSelect[reelIndex].Count - symbolIndex;

            while (symbolIndex < 0)
            {
                symbolIndex += reelSymbolDataListDicSelect[reelIndex].Count;
            }

            // 判断是否需要设为固定
            int symbolId = reelSymbolDataListDicSelect[reelIndex][((symbolIndex + 1) % reelSymbolDataListDicSelect[reelIndex].Count)].Id;

            if (symbolId == 6 || symbolId == 7)
            {
                IsReelStick[reelIndex] = true;

                if (WildStickyEffectList.Count > reelIndex)
                {
                    WildStickyEffectList[reelIndex].gameObject.SetActive(true);

                    if (WildStickyEffectList[reelIndex].AnimationState != null)
                    {
                        WildStickyEffectList[reelIndex].AnimationState.ClearTracks();
                    }

                    WildStickyEffectList[reelIndex].Skeleton.SetToSetupPose();

                    WildStickyEffectList[reelIndex].AnimationState.SetAnimation(0, "animation4", false);
                }
            }

            return symbolIndex;
        }

        // Without restore data, the base choice is used unchanged.
        return base.getEnterRoomSymbolIndex(symbolIndex, reelIndex, reelSymbolDataListDicSelect);
    }

    /// 开始spin生成
    public override void SpinStartIntial()
    {
        StoppedReelCount = 0;

        base.SpinStartIntial();
    }

    /// 开始spin循环
    public override void SpinUpdate()
    {
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }

        for (int i = 0; i < CurReelDataListCount; i++)
        {
            if(IsReelStick[i])
            {
                // A locked reel counts as finished once the previous reel's stop effect is done
                // and StoppedReelCount exceeds i. For reel 1 this means index 0 and a count of at
                // least 2.
                if(CurReelStopEffectCompleteIndex == i-1 && StoppedReelCount > i)
                {
                    CurReelStopEffectCompleteIndex = i;
                    CurReelStopAgainCompleteIndex = i;
                    CurReelStopCompleteIndex = i;
                }
            }
            else
            {
                // Only unlocked reels scroll and recycle their symbols.
                Spin(i);

                SymbolRemove(i);
                SymbolAdd(i, false, 1f, false);
            }
        }
    }

    /// spin结果矫正，转轮停止
    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    /// 转轮停止得奖表演
    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1f)
    {
        // A locked reel skips the base stop, so its symbols stay in place.
        if (IsReelStick.Count > reelIndex && IsReelStick[reelIndex])
        {
            return;
        }

        base.SpinStop(reelIndex, IsToDone, intialAlpha);
    }

    /// 滚轮停止后续
    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }

        if (IsReelStick.Count > reelIndex && IsReelStick[reelIndex])
        {
            // 把图标设置成固定长度
            CurReelSymbolResultListDic[reelIndex].Clear();

            for (int i = 0; i < CurReelDataList[reelIndex].Count; i++)
            {
                CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + i]);
            }

            // 添加挑战游戏数据
            AddWinnerChallengeItem(reelIndex);
        }

        base.AfterSpinStop(reelIndex);

        // Counted after the base handling, so SpinUpdate only sees a reel as stopped once its stop
        // logic has run.
        StoppedReelCount++;
    }

    /// 滚轮停止特效（紧张Spin）
    public override IEnumerator NervousSpin(int reelIndex)
    {
        // No nervous spin follows reel 1 when reel 2 is already locked; otherwise the base
        // coroutine starts on its own.
        if (reelIndex == 1 && IsReelStick[2])
        {
            yield break;
        }

        StartCoroutine(base.NervousSpin(reelIndex));
    }

    // 滚轮停止音效
    public override void PlaySpinStopAudio(int ReelIndex)
    {
        // Stop audio is silenced for every reel here.
        return;
    }

    /// spin结束后的逻辑，判断固定哪几个轮
    public override IEventData OnSpinEnd(IEventData EventData)
    {
        int count = 0;
        bool flag = false;
        for (int i = 0; i < CurReelDataListCount; i++)
        {
            // Only the result at index 1 decides locking, and it counts reels that were already
            // locked as well as new ones.
            if (CurReelSymbolResultListDic.Count >= i && CurReelSymbolResultListDic[i].Count >= 1)
            {
                SymbolController curController = CurReelSymbolResultListDic[i][1];

                if (curController.CurSymbolData.Type == 1)
                {
                    // 设置固定
                    if (!IsReelStick[i])
                    {
                        flag = true;
                        if (WildStickyEffectList.Count > i)
                        {
                            WildStickyEffectList[i].gameObject.SetActive(true);

                            if (WildStickyEffectList[i].AnimationState != null)
                            {
                                WildStickyEffectList[i].AnimationState.ClearTracks();
                            }

                            WildStickyEffectList[i].Skeleton.SetToSetupPose();

                            WildStickyEffectList[i].AnimationState.SetAnimation(0, "animation3", false);
                        }
                    }

                    IsReelStick[i] = true;

                    count++;
                }
            }
        }

        // 3轮变绿的纪录清零
        if(count >= 3 || !flag)
        {
            for (int i = 0; i < IsReelStick.Count; i++)
            {
                if (IsReelStick[i] && WildStickyEffectList.Count > i && WildStickyEffectList[i].gameObject.activeSelf
                    && WildStickyEffectList[i].AnimationState != null)
                {
                    WildStickyEffectList[i].Skeleton.SetToSetupPose();

                    WildStickyEffectList[i].AnimationState.SetAnimation(0, "animation5", false);
                }

                IsReelStick[i] = false;
            }
        }

        return base.OnSpinEnd(EventData);
    }

    /// 转动结束后续
    public override void SpinComplete()
    {
        // Bet changes are allowed again unless the spin response has a positive entry in
        // wild_indexes.
        SpinEventDataN.CanChangeBet = true;

        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_indexes != null)
        {
            for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_indexes.Count; i++)
            {
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_indexes[i] > 0)
                {
                    SpinEventDataN.CanChangeBet = false;
                    break;
                }
            }
        }

        base.SpinComplete();
    }
}

/*
 * Drives a three-reel, nine-position slot machine whose sticky-wild overlay shows a per-reel
 * multiplier during free spins. Server responses supply the sticky positions (StickyWildList) and
 * per-reel multipliers (NextWildMultipleList). SpinComplete, FreeSpinUpdate and the free-spin
 * entry effect read both lists to hide covered symbols and set each overlay item. The reel-stop
 * hook decides whether to play the tension spin from the first two reels, and the result-effect
 * hooks first show all winning lines at once and then cycle through them one at a time. Free-spin
 * start and end are coroutines that wait a fixed time and then call the next tip handler.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

public class SlotMachineController_Buffalo : SlotMachineController
{
    /// <summary>
    /// Overlay that holds one BuffaloFreeSpinWildItem per grid position. Whether it is active
    /// decides whether the spin, result and free-spin code hide covered symbols and play effects on
    /// the overlay items.
    /// </summary>
    public GameObject FreeSpinWildPanel;

    /// <summary>
    /// One start animation per reel, indexed like the outer list of StickyWildWinPosList. Only
    /// reels whose three positions are all sticky play theirs.
    /// </summary>
    public List<SkeletonGraphic> FreespinStartAnimation;

    /// <summary>
    /// Indexed by grid position 0..8. Each access is guarded by a check against Count, so a shorter
    /// list just leaves positions without an overlay item.
    /// </summary>
    public List<BuffaloFreeSpinWildItem> FreeSpinWildList;

    public AudioClip ScatterSoundEffect;

    /// <summary>
    /// Grid positions currently holding a sticky wild, replaced from the join-room or spin
    /// response. Assignment shares the response's list object rather than copying it.
    /// </summary>
    private List<int> StickyWildList = new List<int>();

    /// <summary>
    /// One multiplier per reel, indexed like the outer list of StickyWildWinPosList and shown on
    /// every sticky overlay item in that reel.
    /// </summary>
    private List<int> NextWildMultipleList = new List<int>() {0, 0, 0};

    /// <summary>
    /// Maps reel index (outer) and row index (inner) to a grid position, so reel 1, row 2 is
    /// position 1. Every loop that goes from symbol controllers to overlay items or sticky checks
    /// relies on this table.
    /// </summary>
    private List<List<int>> StickyWildWinPosList = new List<List<int>>() {
        new List<int>() {6, 3, 0},
        new List<int>() {7, 4, 1},
        new List<int>() {8, 5, 2},
    };

    /// <summary>
    /// Each entry lists grid positions along one line, one per reel in reel order. CheckNervousSpin
    /// reads only the first two entries of each line.
    /// </summary>
    private List<List<int>> PayLinePosList = new List<List<int>>() {
        new List<int>() {0, 1, 2},
        new List<int>() {3, 4, 5},
        new List<int>() {6, 7, 8},
        new List<int>() {0, 4, 8},
        new List<int>() {6, 4, 2}
    };

    /// <summary>
    /// Countdown before single-line cycling starts. It must be reset to exactly 0.1f
    /// (ResultEffectClear does this), because ResultEffectUpdate compares against that literal to
    /// draw all lines only on the first frame.
    /// </summary>
    protected float AllLineEffectDelay = 0.1f;

    public GameObject RespinTip;

    // 初始化函数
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
    /// Restores overlay state from the join-room response, then lets the base class build the reels
    /// and positions the line container.
    /// </summary>
    public override void SlotMachineIntial()
    {
        foreach (SkeletonGraphic Temp in FreespinStartAnimation)
        {
            Temp.gameObject.SetActive(false);
        }

        // Both lists come straight from the join response, so a reconnect mid free spin resumes
        // with the server's sticky positions and multipliers.
        StickyWildList = ClientBase.JoinRoomResp_N.sticky_list;
        NextWildMultipleList = ClientBase.JoinRoomResp_N.wild_times;

        // 免费次数为 0 打开 免费旋转 wild panel
        if (ClientBase.JoinRoomResp_N.left_free_spin_number == 0)
        {
            // With no free spins left, the panel is still shown, and every item displays
            // multiplier 1.
            FreeSpinWildPanel.SetActive(true);
            for (int j = 0; j < FreeSpinWildList.Count; j++)
            {
                FreeSpinWildList[j].ShowItemEffect(1);
            }
        }
        else
        {
            // Otherwise each position is set from the restored data: sticky positions show their
            // reel's multiplier, and the rest are reset with Init. For example, sticky_list {0,3}
            // with wild_times {2,1,1} shows 2 at both positions, since both belong to reel 2.
            int wildPos = 0;
            for (int i = 0; i < StickyWildWinPosList.Count; i++)
            {
                for (int j = 0; j < StickyWildWinPosList[i].Count; j++)
                {
                    wildPos = StickyWildWinPosList[i][j];
                    if (wildPos < FreeSpinWildList.Count)
                    {
                        if (StickyWildList.Contains(wildPos) && NextWildMultipleList.Count > 0)
                        {
                            FreeSpinWildList[wildPos].ShowItemEffect(NextWildMultipleList[i]);
                        }
                        else
                        {
                            FreeSpinWildList[wildPos].Init();
                        }
                    }
                }
            }
        }

        base.SlotMachineIntial();
        LineContainer.Instance.initLinePos();
    }

    /// <summary>
    /// Returns null in both paths; a spin already in progress is ignored.
    /// </summary>
    public override IEventData OnSpin(IEventData EventData)
    {
        if (SpinEventDataN.IsSpinning)
        {
            return null;
        }

        // Symbols hidden under sticky overlay items are made visible again before the base spin
        // starts, so the reels animate with every symbol showing.
        foreach (KeyValuePair<int, List<SymbolController>> curReelSymbolResult in CurReelSymbolResultListDic)
        {
            for (int i = 0; i < curReelSymbolResult.Value.Count; i++)
            {
                curReelSymbolResult.Value[i].gameObject.SetActive(true);
            }
        }

        base.OnSpin(EventData);

        for (int i = 0; i < FreeSpinWildList.Count; i++)
        {
            // Any overlay win effect left from the last result is stopped.
            FreeSpinWildList[i].StopWinEffect();
        }

        if (SpinEventDataN.IsFreeSpin)
        {
        }
        else if (FreeSpinWildPanel.activeSelf)
        {
            FreeSpinWildPanel.SetActive(false);
        }

        return null;
    }

    /// <summary>
    /// Runs as each reel stops, for indexes within CurReelDataListCount. Reel 0 can start the
    /// tension spin, reel 1 continues it only when CheckNervousSpin passes, and reel 2 marks it
    /// only on a winning spin. The stop sound then depends on whether NervousReel equals this reel.
    /// </summary>
    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        
        // When the last reel stops, the last WinEffectList entry and the tension effect are
        // switched off and its Spine tracks cleared.
        if (reelIndex == 2)
        {
            WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false);
            if (WinEffectList[WinEffectList.Count - 1].AnimationState != null)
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
            switch (reelIndex)
            {
                case 0:
                    // If any symbol on reel 0 has an id listed in NervousSpinItemList1,
                    // NervousReel becomes 0 and the NervousSpin coroutine starts for that reel.
                    for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
                    {
                        var temp = CurReelSymbolResultListDic[reelIndex][i];
                        for (int j = 0; j < NervousSpinItemList1.Count; j++)
                        {
                            if (temp.CurSymbolData.Id == NervousSpinItemList1[j])
                            {
                                NervousReel = 0;
                                StartCoroutine(NervousSpin(NervousReel));
                                break;
                            }
                        }
                    }

                    break;

                case 1:
                    // A non-negative NervousReel, as set on reel 0, plus a passing
                    // CheckNervousSpin moves the tension spin on to reel 1.
                    if (NervousReel >= 0 && CheckNervousSpin())
                    {
                        NervousReel = 1;
                        StartCoroutine(NervousSpin(NervousReel));
                    }
                    else
                    {
                        break;
                    }

                    break;

                case 2:
                    if (NervousReel >= 0 && SpinEventDataN.SpinResultWin > 0)
                    {
                        NervousReel = 2;
                    }

                    break;

                default:
                    break;
            }
        }
        
        // The reel marked by NervousReel gets the bonus stop clip at its own index, if that many
        // clips exist. Any other reel gets the ordinary stop clip.
        if (NervousReel == reelIndex)
        {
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
    /// Returns true when, outside free spins, any line in PayLinePosList has value 1 or 7 at both
    /// of its first two positions in the spin response's element array. For example, element[3] = 7
    /// and element[4] = 1 match line {3,4,5}. The loop stops at the first match.
    /// </summary>
    public bool CheckNervousSpin()
    {
        bool IsNervousSpin = false;
        List<int> postList = new List<int>();
        int firstReelResult = 0;
        int secondReelResult = 0;

        for (int i = 0; i < PayLinePosList.Count; i++)
        {
            postList = PayLinePosList[i];
            firstReelResult = ClientBase.Svr_SpinEventData_N.SpinResp_N.element[postList[0]];
            secondReelResult = ClientBase.Svr_SpinEventData_N.SpinResp_N.element[postList[1]];

            if (firstReelResult == 1 || firstReelResult == 7)
            {
                if (secondReelResult == 1 || secondReelResult == 7)
                {
                    if (!SpinEventDataN.IsFreeSpin)
                        IsNervousSpin = true;
                }
            }

            if (IsNervousSpin)
            {
                break;
            }
        }

        return IsNervousSpin;
    }

    /// <summary>
    /// Empty override, so no wild-drop effect plays for this machine.
    /// </summary>
    public override void PlayWildDropEffect(int reelIndex)
    {
    }

    /// <summary>
    /// Runs every frame once the reels and their stop effects are done. With more than one winning
    /// line, it draws all lines once on the first frame after a reset, then counts
    /// AllLineEffectDelay down by frame time before handing over to the base update. At 60 fps that
    /// is about six frames.
    /// </summary>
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

        // A single winning line skips the all-lines pass and goes straight to the base logic.
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0)
        {
            if (AllLineEffectDelay == 0.1f)
            {
                LineContainer.Instance.CleanLines();
                LineContainer.Instance.showLines(CurLineKeys);
            }
            AllLineEffectDelay -= Time.deltaTime;

            return;
        }

        base.ResultEffectUpdate();
    }

    /// <summary>
    /// Shows one winning line per call: it greys all symbols, clears overlay and win-item effects,
    /// then highlights the symbols on line CurLineKeys[LineEffectIndex] and advances the index. It
    /// waits while the all-lines countdown from ResultEffectUpdate is still positive.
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

        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0)
        {
            return;
        }

        LineContainer.Instance.CleanLines();

        LineContainer.Instance.showOneLine(CurLineKeys[LineEffectIndex]);

        // IndexList holds one row index per reel, so entry i is the row of the line's symbol on
        // reel i.
        List<int> indexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int Id = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;
        SymbolData sdata = null;
        bool IsWild = false;
        bool IsWildSp = false;
        int WildIndex = 0;
        int LevelMutiply = 0;

        // Multipliers for the symbols on this line that have type 1 or 12, used in reel order. For
        // example, {2,3} with such symbols on reels 0 and 2 refreshes reel 0 with 2 and reel 2
        // with 3, while other symbols refresh with 1.
        List<int> RewardEffectList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        int RewardEffectAll = 1;
        SetAllSymbolGray();
        for (int i = 0; i < FreeSpinWildList.Count; i++)
        {
            FreeSpinWildList[i].StopWinEffect();
        }
        for (int i = 0; i < WinEffectList.Count; i++)
        {
            SetWinAnimationVisibleForWinItem(i, false);
        }
        
        for (int i = 0; i < indexList.Count; i++)
        {
            sdata = CurReelSymbolResultDataListDic[i][indexList[i]];

            if (sdata.Type == 1 || sdata.Type == 12)
                IsWildSp = true;

            if (sdata.Type == -1 && sdata.Type != 1 && sdata.Type != 12)
                continue;
                
            if (IsWild && sdata.Type != 1)
                continue;
            if (i < WinEffectList.Count)
                SetWinAnimationVisibleForWinItem(i, true);

            // Without the sticky reward setting, the regular symbol at that slot is highlighted.
            // With it, the sticky symbol is preferred if one exists, and the regular one is used
            // otherwise. A symbol already flagged IsLineRewardEffect is skipped entirely and
            // consumes no multiplier.
            if (!CurSlotData.RewardsData.Sticky)
            {
                if (!CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect)
                {
                    CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect = true;
                    if (sdata.Type == 1 || sdata.Type == 12)
                    {
                        if (RewardEffectList != null && WildIndex <= RewardEffectList.Count - 1)
                        {
                            LevelMutiply = RewardEffectList[WildIndex];
                            RewardEffectAll *= LevelMutiply;
                            CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(LevelMutiply);
                            WildIndex++;
                            continue;
                        }
                    }

                    CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                }
            }
            else
            {
                if (CurReelSymbolResultStickyListDic[i][indexList[i]] != null)
                {

                    if (!CurReelSymbolResultStickyListDic[i][indexList[i]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultStickyListDic[i][indexList[i]].IsLineRewardEffect = true;
                        if (sdata.Type == 1 || sdata.Type == 12)
                        {
                            if (RewardEffectList != null && WildIndex <= RewardEffectList.Count - 1)
                            {
                                LevelMutiply = RewardEffectList[WildIndex];
                                RewardEffectAll *= LevelMutiply;
                                CurReelSymbolResultStickyListDic[i][indexList[i]].RewardLineEffectRefresh(LevelMutiply);
                                WildIndex++;
                                continue;
                            }
                        }

                        CurReelSymbolResultStickyListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                    }
                }
                else
                {
                    if (!CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect = true;
                        if (sdata.Type == 1 || sdata.Type == 12)
                        {
                            if (RewardEffectList != null && WildIndex <= RewardEffectList.Count - 1)
                            {
                                LevelMutiply = RewardEffectList[WildIndex];
                                RewardEffectAll *= LevelMutiply;
                                CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(LevelMutiply);
                                WildIndex++;
                                continue;
                            }
                        }
                        CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                    }
                }
            }
        }

        // The wild sound plays only on the first pass through the lines, and only if the line held
        // a type 1 or 12 symbol.
        if (!LineEffectCircled && IsWildSp)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
        }

        // After the last line, the index wraps to 0 and LineEffectCircled is set. If a free spin
        // is pending, IsLineEffectFreeSpin is raised at that point.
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

        // With the overlay up, the overlay items at the line's grid positions also play their win
        // effect. Positions are found through StickyWildWinPosList with the reel index and row.
        if (FreeSpinWildPanel.activeSelf)
        {
            int wildPos = -1;
            for (int i = 0; i < indexList.Count; i++)
            {
                wildPos = StickyWildWinPosList[i][indexList[i]];
                if (wildPos >= 0 && wildPos < FreeSpinWildList.Count)
                {
                    FreeSpinWildList[wildPos].RunWinEffect();
                }
            }
        }
    }

    /// <summary>
    /// Clears drawn lines and base effects. It then re-arms the all-lines countdown so the next
    /// result shows every line again before cycling.
    /// </summary>
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        LineContainer.Instance.CleanLines();
        base.ResultEffectClear(IsStickyIgnore);

        AllLineEffectDelay = 0.1f;
    }

    /// <summary>
    /// Starts the free-spin entry sequence as a coroutine and returns null.
    /// </summary>
    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        StartCoroutine(ShowEnterFreeSpinEffect(EventData));
        return null;
    }

    public IEnumerator ShowEnterFreeSpinEffect(IEventData EventData)
    {
        // On a fresh trigger, the multipliers are taken as sent and the full entry effect runs
        // alongside this coroutine. When free spins continue, the start animations are hidden and
        // the overlay is simply shown.
        if (!SpinEventDataN.IsFreeSpinContinue)
        {
            NextWildMultipleList = ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_times;
            StartCoroutine(EnterFreeSpinEffect());
        }
        else
        {
            foreach (SkeletonGraphic Temp in FreespinStartAnimation)
            {
                Temp.gameObject.SetActive(false);
            }

            FreeSpinWildPanel.SetActive(true);
        }


        // The tip is placed at x = 800 and slides to 0 over 0.5 s. After 1 s the start-end tip
        // handler runs, while EnterFreeSpinEffect may still be running: its waits total 2.2 s.
        RespinTip.transform.localPosition = new Vector3(800, RespinTip.transform.localPosition.y);
        RespinTip.gameObject.SetActive(true);
        RespinTip.transform.DOLocalMoveX(0, 0.5f);
        yield return new WaitForSeconds(1.0f);
        //继续执行后面的内容OnFreeSpinStartEndTip
        OnFreeSpinStartEndTip(EventData);
    }

    /// <summary>
    /// Plays the free-spin entry or retrigger sequence over about 2.2 s: it highlights triggering
    /// symbols, shows the overlay, plays per-reel animations, hides covered symbols, sets the
    /// overlay items and then hides the animations again.
    /// </summary>
    public IEnumerator EnterFreeSpinEffect()
    {
        for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
        {
            for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++)
            {
                // Only row 1 symbols with id 7 are highlighted, with multiplier 1.
                if (j == 1 && CurReelSymbolResultListDic[i][j].CurSymbolData.Id == 7)
                {
                    CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
                    CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh(1);

                }
            }
        }

        AudioManager.PlayOnShoot(ScatterSoundEffect);

        yield return new WaitForSeconds(0.8f);
        // The overlay items are reset only when the overlay is first shown, so a retrigger keeps
        // the items already displayed.
        if (!FreeSpinWildPanel.activeSelf)
        {
            FreeSpinWildPanel.SetActive(true);
            for (int i = 0; i < FreeSpinWildList.Count; i++)
            {
                FreeSpinWildList[i].Init();
            }
        }
        
        // A reel plays its start animation only when all three of its positions are in
        // StickyWildList. One missing position clears isAllSticky and stops the check for that
        // reel.
        for (int i = 0; i < StickyWildWinPosList.Count; i++)
        {
            bool isAllSticky = true;
            for (int j = 0; j < StickyWildWinPosList[i].Count; j++)
            {
                if (!StickyWildList.Contains(StickyWildWinPosList[i][j]))
                {
                    isAllSticky = false;
                    break;
                }
            }

            if (isAllSticky)
            {
                FreespinStartAnimation[i].gameObject.SetActive(true);
                if (FreespinStartAnimation[i].AnimationState != null)
                {
                    FreespinStartAnimation[i].AnimationState.ClearTracks();
                    FreespinStartAnimation[i].Skeleton.SetToSetupPose();
                    FreespinStartAnimation[i].AnimationState.SetAnimation(0, "animation", false);
                }
            }
        }

        yield return new WaitForSeconds(0.9f);
        // During free spins, symbols under sticky positions are hidden so only the overlay item
        // shows there.
        if (SpinEventDataN.IsFreeSpin)
        {
            int stickyPos = -1;
            foreach (var curReelSymbolResult in CurReelSymbolResultListDic)
            {
                for (int i = 0; i < curReelSymbolResult.Value.Count; i++)
                {
                    stickyPos = StickyWildWinPosList[curReelSymbolResult.Key][i];
                    if (StickyWildList.Contains(stickyPos))
                    {
                        curReelSymbolResult.Value[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        curReelSymbolResult.Value[i].gameObject.SetActive(true);
                    }
                }
            }
        }
        
        // Same per-position rule as at startup: sticky positions show their reel's multiplier, and
        // other positions are reset with Init.
        int wildPos = 0;
        for (int i = 0; i < StickyWildWinPosList.Count; i++)
        {
            for (int j = 0; j < StickyWildWinPosList[i].Count; j++)
            {
                wildPos = StickyWildWinPosList[i][j];
                if (wildPos < FreeSpinWildList.Count)
                {
                    if (StickyWildList.Contains(wildPos) && NextWildMultipleList.Count > 0)
                    {
                        FreeSpinWildList[wildPos].ShowItemEffect(NextWildMultipleList[i]);
                            
                    }
                    else
                    {
                        FreeSpinWildList[wildPos].Init();
                    }
                }
            }
        }

        yield return new WaitForSeconds(0.5f);
        foreach (SkeletonGraphic Temp in FreespinStartAnimation)
        {
            Temp.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Slides the tip off to x = -1000, clears result effects and empties the sticky list before
    /// the base handler ends free spins. The list is the one shared with the last response.
    /// </summary>
    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        RespinTip.transform.DOLocalMoveX(-1000, 0.5f);
        ResultEffectClear();
        StickyWildList.Clear();
        return base.OnFreeSpinEndEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        StartCoroutine(StartFreeSpinEnd(EventData));
        return null;
    }

    /// <summary>
    /// Waits 2.0 s after a winning final spin and 0.6 s otherwise, then runs the end-tip handler.
    /// </summary>
    protected IEnumerator StartFreeSpinEnd(IEventData EventData)
    {
        if (SpinEventDataN.SpinResultWin > 0)
        {
            yield return new WaitForSeconds(2.0f);
        }
        else
        {
            yield return new WaitForSeconds(0.6f);
        }

        OnFreeSpinEndEndTip(EventData);
    }

    public override void PlayBigWinFrameAnimation()
    {
        base.PlayBigWinFrameAnimation();
        if (SpinEventDataN.BigWinType >= 0)
        {
        }
    }

    /// <summary>
    /// A call while already in free spins is a retrigger: FreeSpinCountAdd is added to both counts
    /// (3 left plus 5 added gives 8), and the retrigger effect plays. Otherwise free spins begin:
    /// counts start at FreeSpinCountAdd, which is then zeroed, the win total starts from this
    /// spin's win, and the start tip is dispatched.
    /// </summary>
    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;

            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            StartCoroutine(ShowRetriggerEffect());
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
        }

        return null;
    }

    /// <summary>
    /// Runs the entry effect and reports the retrigger effect finished after 1.8 s, before that
    /// effect's final 0.5 s wait ends.
    /// </summary>
    public IEnumerator ShowRetriggerEffect()
    {
        StartCoroutine(EnterFreeSpinEffect());
        yield return new WaitForSeconds(1.8f);
        Dispatcher.Dispatch("SpinFreeAddEffectEnd");
    }
    
    /// <summary>
    /// Before the new sticky list is adopted, symbols covered under the previous list are hidden if
    /// the overlay is up. The list is then replaced from the spin response.
    /// </summary>
    public override void SpinComplete()
    {
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
        {
            if (FreeSpinWildPanel.activeSelf)
            {
                int wildPos = -1;
                foreach (var curReelSymbolResult in CurReelSymbolResultListDic)
                {
                    for (int i = 0; i < curReelSymbolResult.Value.Count; i++)
                    {
                        wildPos = StickyWildWinPosList[curReelSymbolResult.Key][i];
                        if (StickyWildList.Contains(wildPos))
                        {
                            curReelSymbolResult.Value[i].gameObject.SetActive(false);
                        }
                        else
                        {
                            curReelSymbolResult.Value[i].gameObject.SetActive(true);
                        }
                    }
                }
            }

            StickyWildList = ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list;
            if (SpinEventDataN.IsFreeSpin)
            {
                // Each reel's next multiplier is the server's wild_times value plus 1, so {1,0,2}
                // becomes {2,1,3}. The copy happens only when both lists have the same length;
                // otherwise the old values stay.
                if (NextWildMultipleList.Count == ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_times.Count)
                {
                    for (int i = 0; i < NextWildMultipleList.Count; i++)
                    {
                        NextWildMultipleList[i] = ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_times[i] + 1;
                    }
                }

                // The remaining free-spin count is taken from the server instead of being counted
                // locally.
                SpinEventDataN.FreeSpinCount = ClientBase.Svr_SpinEventData_N.SpinResp_N.left_free_spin_num;
            }
            else
            {
                // Outside free spins, the multipliers go back to zero for every reel.
                NextWildMultipleList = new List<int>() {0, 0, 0};
            }
        }

        base.SpinComplete();
    }

    /// <summary>
    /// Runs each frame to start the next free spin automatically. It returns early while a spin
    /// runs, while free spinning is off, while any pending effect (gift, free-spin, big line, big
    /// win, level-up) is unfinished, while the bottom-bar win is still animating, or while
    /// FreeSpinDelay is counting down.
    /// </summary>
    public override void FreeSpinUpdate()
    {
        if (SpinEventDataN == null || SpinEventDataN.IsSpinning)
        {
            return;
        }

        if (!SpinEventDataN.IsFreeSpinning)
        {
            return;
        }

        if (!SpinEventDataN.IsFreeSpin)
        {
            return;
        }

        if (SpinEventDataN.IsGiftSymbolData && !SpinEventDataN.IsGiftSymbolEffectComplete)
        {
            return;
        }

        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffectComplete)
        {
            return;
        }

        if (SpinEventDataN.IsLineBigEffect && !SpinEventDataN.IsLineBigEffectComplete)
        {
            return;
        }

        if (SpinEventDataN.IsBigWinData && !SpinEventDataN.IsBigWinEffectComplete)
        {
            return;
        }

        if (SpinEventDataN.IsLevelUpData && !SpinEventDataN.IsLevelUpEffectComplete)
        {
            return;
        }
        // When no free spins remain, the end tip is dispatched once, guarded by
        // IsFreeSpinEndStartTip, and no further spin starts.
        if (SpinEventDataN.FreeSpinCount <= 0)
        {
            if (!IsFreeSpinEndStartTip)
            {
                IsFreeSpinEndStartTip = true;
                Dispatcher.Dispatch("SpinFreeEndStartTip", SpinEventDataN);
            }

            return;
        }
        if (SpinEventDataN.SpinResultWin > 0
            && BottomBar.Instance != null
            && !BottomBar.Instance.IsWinEffectComplete())
        {
            return;
        }

        // Unscaled time keeps the delay independent of Time.timeScale.
        if (FreeSpinDelay > 0)
        {
            FreeSpinDelay -= Time.unscaledDeltaTime;
            return;
        }

        int wildPos = -1;
        
        // Before the next spin, symbols under sticky positions are hidden and the overlay items
        // are set, so the new spin starts with the persisting wilds showing.
        foreach (var curReelSymbolResult in CurReelSymbolResultListDic)
        {
            for (int i = 0; i < curReelSymbolResult.Value.Count; i++)
            {
                wildPos = StickyWildWinPosList[curReelSymbolResult.Key][i];
                if (StickyWildList.Contains(wildPos))
                {
                    curReelSymbolResult.Value[i].gameObject.SetActive(false);
                }
                else
                {
                    curReelSymbolResult.Value[i].gameObject.SetActive(true);
                }
            }
        }

        int wildPos2 = 0;

        for (int i = 0; i < StickyWildWinPosList.Count; i++)
        {
            for (int j = 0; j < StickyWildWinPosList[i].Count; j++)
            {
                wildPos2 = StickyWildWinPosList[i][j];
                if (wildPos2 < FreeSpinWildList.Count)
                {
                    if (StickyWildList.Contains(wildPos2) && NextWildMultipleList.Count > 0)
                    {
                        FreeSpinWildList[wildPos2].ShowItemEffect(NextWildMultipleList[i]);
                    }
                    else
                    {
                        FreeSpinWildList[wildPos2].Init();
                    }
                }
            }
        }

        Dispatcher.Dispatch("Spin", BetEventDataN);

        // The delay before the following auto-spin is zero if the count has reached zero, and
        // LineEffectDelaySet otherwise.
        if (SpinEventDataN.FreeSpinCount <= 0)
        {
           
            FreeSpinDelay = LineEffectDelaySet * 0;
        }
        else
        {
            FreeSpinDelay = LineEffectDelaySet;
        }
    }
}

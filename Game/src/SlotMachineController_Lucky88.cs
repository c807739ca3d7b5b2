/*
 * Extends the base slot machine controller with lantern, fire, respin-tip and big-win Spine
 * effects, and with its own reel-stop sounds and line highlighting. While a spin runs, SpinUpdate
 * moves every reel each frame. As each reel stops, AfterSpinStop uses the shared NervousReel field
 * to decide whether to start NervousSpin and which stop sound to play. Results are shown one
 * reward line per ResultLineNormalEffectStart call, cycling through CurLineKeys with
 * LineEffectIndex. Free spin entry and exit run as coroutines that slide RespinTip, switch the
 * lantern animations and then call the matching end-tip handler.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using DG.Tweening;

public class SlotMachineController_Lucky88 : SlotMachineController
{
    /// <summary>
    /// Spine lanterns that the three lantern methods below switch between a looping "animation5"
    /// and "animation6".
    /// </summary>
    public List<SkeletonGraphic> LanternEffectList;
    /// <summary>
    /// Shown once the free spin entry sequence finishes and hidden again in OnFreeSpinEndEndTip.
    /// </summary>
    public GameObject FireEffect;
    /// <summary>
    /// Slides in from x 800 to x 0 on free spin entry and out to x -1000 at free spin end; moved
    /// and stretched for wider screens in SlotMachineIntial.
    /// </summary>
    public GameObject RespinTip;
    /// <summary>
    /// Shows the free spin count, including any newly added spins where the code adds
    /// FreeSpinCountAdd.
    /// </summary>
    public Text RespinCountTip;
    /// <summary>
    /// Looped while a free spin reel spin runs; turned off when a free spin completes and in
    /// ResultEffectClear.
    /// </summary>
    public List<SkeletonGraphic> RespinEffectList;
    //Big win显示嘎己
    public SkeletonGraphic BigWinSpineAnimation;
    /// <summary>
    /// Optional clip that PlayScatterAnimation plays once when at least one scatter is highlighted.
    /// </summary>
    public AudioClip CoinAudio;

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
        BigWinSpineAnimation = null;
    }

    public override void SlotMachineIntial()
    {
        //转盘会被刘海遮挡，所以要根据刘海遮挡的底部距离顶部本地距离来进行上移动，然后再网上下面上移动
        if (((float)Screen.height / (float)Screen.width) < 1.7f && RespinTip != null)
        {
            //因为N1的UI做过了整体上移动，但是下面的图片没做，所以只能用缩放值进行区别
            if (ConfigSceneModel.SlotScaleValue > 0.8f)
            {
                RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -458);
            }
            else
            {
                RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -432);
            }
            // Non-uniform stretch: 1.25 wide and 1.1 tall, with x and z kept equal.
            RespinTip.transform.localScale =new Vector3(1.25f, 1.1f, 1.25f);
        }
        base.SlotMachineIntial();

        // Lanterns start their staggered idle loop only after the base setup has run.
        PlayNormalLanternEffect();
    }

    public override void SymbolAdd(int reelIndex,bool force = false, float intialAlpha = 1.0f, bool isFirst = false)
    {
        base.SymbolAdd(reelIndex,force, intialAlpha, isFirst);
    }

    
    public override void SpinStartIntial()
    {
        base.SpinStartIntial();
        // In free spin every respin effect is activated and restarted from setup pose; outside it
        // the lanterns play one flash instead.
        if (SpinEventDataN.IsFreeSpin)
        {
            for (int i = 0; i < RespinEffectList.Count; i++)
            {
                RespinEffectList[i].gameObject.SetActive(true);
                // A graphic without an AnimationState is still activated but gets no animation.
                if (RespinEffectList[i].AnimationState != null)
                {
                    RespinEffectList[i].AnimationState.ClearTracks();
                    RespinEffectList[i].Skeleton.SetToSetupPose();
                    RespinEffectList[i].AnimationState.SetAnimation(0, "animation5", true);
                }
            }
            
        }
        else
        {
            PlayOnceLanternLightEffect();
        }
    }

    public override void SpinUpdate()
    {
        // Nothing moves unless a spin is in progress, and a null SpinEventDataN is treated the
        // same way.
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }

        // Each reel is moved, then loses symbols and then gains new ones, in that order, for every
        // reel index below CurReelDataListCount.
        for (int i = 0; i < CurReelDataListCount; i++)
        {
            Spin(i);
            SymbolRemove(i);
            SymbolAdd(i);
        }
    }

    public override IEventData OnSpin(IEventData EventData)
    {
        // A spin request while reels are still spinning is dropped, so it cannot restart the
        // running spin.
        if (SpinEventDataN.IsSpinning)
        {
            return null;
        }

        base.OnSpin(EventData);

        // The count is read after base.OnSpin has run, so it shows FreeSpinCount as the base left
        // it; a missing text component is skipped.
        if (SpinEventDataN.IsFreeSpin && RespinCountTip)
        {
            RespinCountTip.text = SpinEventDataN.FreeSpinCount.ToString();
        }
        // Null is returned on every path.
        return null;
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    /// <summary>
    /// Empty body: no wild drop effect plays here, and the base version is not called.
    /// </summary>
    public override void PlayWildDropEffect(int reelIndex)
    {
            
    }

    //这个地方使用抖动来改变拉霸机位置，看着奇怪，不如不使用
    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1.0f)
    {
            
        base.SpinStop(reelIndex, IsToDone, intialAlpha);
    }

    public override void AfterSpinStop(int reelIndex)
    {
        // Indexes outside the current reel range are ignored with no sound.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
            
        // When reel 2 stops, only the last entry of WinEffectList is hidden, and only if the list
        // has more than two entries.
        if (reelIndex == 2)
        {
            //前面两次是播放的是动画2，就关掉他
            if (WinEffectList.Count > reelIndex)
            {
                WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false);
                if (WinEffectList[WinEffectList.Count-1].AnimationState != null)
                {
                    WinEffectList[WinEffectList.Count - 1].AnimationState.ClearTracks();
                }
            }
        }
        // The nervous spin effect is switched off at every reel stop.
        if (NervousSpinEffect != null)
        {
            NervousSpinEffect.gameObject.SetActive(false);
        }

        bool hasScat = false;
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            // The symbol at position 1 of the stopped reel is the one matched against the nervous
            // item id lists.
            SymbolController symbolTemp = CurReelSymbolResultListDic[reelIndex][1];
            switch (reelIndex)
            {
                //共停止3次
                case 0:
                    // Reel 0 starts a nervous spin when its position 1 symbol id appears in
                    // NervousSpinItemList1.
                    for (int i = 0; i < NervousSpinItemList1.Count; i++)
                    {
                        if (symbolTemp.CurSymbolData.Id == NervousSpinItemList1[i])
                        {
                            NervousReel = 0;
                            StartCoroutine(NervousSpin(NervousReel));
                            break;
                        }
                    }
                        
                    // A scatter anywhere on reel 0 sets hasScat, which forces the bonus stop sound
                    // for this stop.
                    for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
                    {
                        if (CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Type == (int)SlotSymbol.SpinSymbolType.SCATTER)
                        {
                            hasScat = true;
                            break;
                        }
                    }
                    break;
                //停止1次或者2次
                case 1:
                    // The id check on reel 1 runs only while NervousReel is zero or above.
                    if (NervousReel >= 0)
                    {
                        for (int i = 0; i < NervousSpinItemList2.Count; i++)
                        {
                            if (symbolTemp.CurSymbolData.Id == NervousSpinItemList2[i])
                            {
                                NervousReel = 1;
                                StartCoroutine(NervousSpin(NervousReel));
                                break;
                            }
                        }
                    }
                    //如果1之前有两个scatter
                    int num1 = 0;
                    // Scatters are counted over reels 0 and 1 together; one scatter on each reel
                    // gives num1 = 2 and starts a nervous spin on reel 1.
                    for (int i = 0; i <= reelIndex; i++)
                    {
                        for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++)
                        {
                            if (CurReelSymbolResultListDic[i][j].CurSymbolData.Type == (int)SlotSymbol.SpinSymbolType.SCATTER)
                            {
                                num1++;
                            }
                        }
                    }
                    if (num1 >= 2)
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
                    // Reel 2 only marks NervousReel for sound and starts no coroutine. With a bet
                    // of 100, a win of 600 passes the 5 times bet test (500), and so does any
                    // added free spin.
                    if (NervousReel>=0)
                    {
                        if (SpinEventDataN.SpinResultWin > SpinEventDataN.Bet * 5 || SpinEventDataN.FreeSpinCountAdd > 0)
                        {
                            NervousReel = 2;
                        }
                    }
                    break;
            }
        }
        // The bonus stop clip for this reel plays when NervousReel points at it or a scatter was
        // seen. If BonusStopAuList is too short, no clip plays at all.
        if (NervousReel == reelIndex || hasScat)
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
    /// Empty body: stop sounds are played from AfterSpinStop instead.
    /// </summary>
    public override void PlaySpinStopAudio(int ReelIndex)
    {
        
    }

    //failed的时候必须关闭。
    public override void SpinComplete()
    {
        // Respin effects are hidden before the base completion runs.
        if (SpinEventDataN.IsFreeSpinning)
        {
            for (int i = 0; i < RespinEffectList.Count; i++)
            {
                RespinEffectList[i].gameObject.SetActive(false);
                if (RespinEffectList[i].AnimationState != null)
                {
                    RespinEffectList[i].AnimationState.ClearTracks();
                }
            }
        }
        
        base.SpinComplete();
    }

    public override void ResultLineEffectIntial()
    {
        base.ResultLineEffectIntial();
        // A positive win_sum with no paying lines means no line cycle would show the win, so
        // scatters are highlighted directly.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum > 0 && ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count == 0)
        {
            PlayScatterAnimation();
        }
    }

    public override void ResultLineNormalEffectStart()
    {
        // Each call highlights one reward line and then advances LineEffectIndex; it returns early
        // on empty symbol or reward data.
        if (null == CurReelSymbolResultListDic || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }

        if (CurLineRewardDataDic.Count <= 0)
        {
            return;
        }
        // Entry i of indexList is the row of the winning symbol on reel i.
        List<int> indexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int rewardSymId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;
        SymbolData temp = null;
        bool hasScat = false;
        bool hasBonus = false;
        bool hasMutiOne = false;
        bool hasWild = false;
        int multiNum = 0;
        int onceMulti = 0;
        List<int> multisList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;

        //替身倍数
        int multiple = 1;

        // Every symbol is greyed first, so only the symbols picked below stand out.
        SetAllSymbolGray();
        
        // The first pass only classifies the line: scatter, type 11 or SPECIAL7 present.
        for (int i = 0; i < indexList.Count; i++)
        {
            temp = CurReelSymbolResultDataListDic[i][indexList[i]];
            if (temp.Type == (int)SlotSymbol.SpinSymbolType.SCATTER)
            {
                hasScat = true;
            }
            else if (temp.Type == 11)
            {
                hasBonus = true;
            }
            else if (temp.Type == (int)SlotSymbol.SpinSymbolType.SPECIAL7)
            {
                hasMutiOne = true;
            }
        }
            
        // All win frames are hidden; the second pass turns back on only the ones for highlighted
        // reels.
        for (int i = 0; i < WinEffectList.Count; i++)
        {
            SetWinAnimationVisibleForWinItem(i, false);
        }

        for (int i = 0; i < indexList.Count; i++)
        {
            temp = CurReelSymbolResultDataListDic[i][indexList[i]];
                
            if (temp.Type == 1 || temp.Type == (int)SlotSymbol.SpinSymbolType.SPECIAL7)
            {
                hasWild = true;
            }

            // Positions whose symbol type is -1 are skipped.
            if (temp.Type == -1 && temp.Type != 1 && temp.Type != (int)SlotSymbol.SpinSymbolType.SPECIAL7)
            {
                continue;
            }
            
            // On a scatter line only type 1 and scatter symbols are highlighted; the next two
            // checks apply the same rule to type 11 and SPECIAL7 lines.
            if (hasScat == true && temp.Type != 1 && temp.Type != (int)SlotSymbol.SpinSymbolType.SCATTER)
            {
                continue;
            }
            
            if (hasBonus == true && temp.Type != 1 && temp.Type != 11)
            {
                continue;
            }
            
            if (hasMutiOne == true && temp.Type != 1 && temp.Type != (int)SlotSymbol.SpinSymbolType.SPECIAL7)
            {
                continue;
            }

            // Win frames are indexed by reel and shown only when a frame exists for that reel.
            if (i < WinEffectList.Count)
            {
                SetWinAnimationVisibleForWinItem(i, true);
            }

            // Sticky is nullable, and null counts as off.
            if (CurSlotData.RewardsData.Sticky == null || CurSlotData.RewardsData.Sticky == false)
            {
                // A symbol already highlighted by an earlier line is left as it is and uses up no
                // multiplier entry.
                if (!CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect)
                {
                    CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect = true;
                    if (temp.Type == 1 || temp.Type == (int)SlotSymbol.SpinSymbolType.SPECIAL7)
                    {
                        // Type 1 and SPECIAL7 symbols take the next unused entry of multisList in
                        // reel order. With [2, 3] and three such symbols, they show 2, 3 and then
                        // 1.
                        if (multisList != null && multiNum <= multisList.Count - 1)
                        {
                            onceMulti = multisList[multiNum];
                            multiple *= onceMulti;
                            CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(onceMulti);
                            multiNum++;
                        }
                        else
                        {
                            CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                        }
                    }
                    else
                    {
                        CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                    }
                }
            }
            else
            {
                // With sticky rewards on, the sticky symbol at this position is refreshed when one
                // exists; otherwise the normal symbol is used.
                if (CurReelSymbolResultStickyListDic[i][indexList[i]] != null)
                {
                    if (!CurReelSymbolResultStickyListDic[i][indexList[i]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultStickyListDic[i][indexList[i]].IsLineRewardEffect = true;
                        if (temp.Type == 1 || temp.Type == (int)SlotSymbol.SpinSymbolType.SPECIAL7)
                        {
                            if (multisList != null && multiNum <= multisList.Count - 1)
                            {
                                onceMulti = multisList[multiNum];
                                multiple *= onceMulti;
                                CurReelSymbolResultStickyListDic[i][indexList[i]].RewardLineEffectRefresh(onceMulti);
                                multiNum++;
                            }
                            else
                            {
                                CurReelSymbolResultStickyListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                            }
                        }
                        else
                        {
                            CurReelSymbolResultStickyListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                        }
                    }
                }
                else
                {
                    if (!CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultListDic[i][indexList[i]].IsLineRewardEffect = true;
                        if (temp.Type == 1 || temp.Type == (int)SlotSymbol.SpinSymbolType.SPECIAL7)
                        {
                            if (multisList != null && multiNum <= multisList.Count - 1)
                            {
                                onceMulti = multisList[multiNum];
                                multiple *= onceMulti;
                                CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(onceMulti);
                                multiNum++;
                                // Skips the refresh with 1 below, which would replace the
                                // multiplier just applied.
                                continue;
                            }
                        }
                        CurReelSymbolResultListDic[i][indexList[i]].RewardLineEffectRefresh(1);
                    }
                }
            }
        }

        // The wild sound plays only on the first pass through all lines.
        if (!LineEffectCircled)
        {
            if (hasWild)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
            }
        }

        LineEffectIndex++;
        if (LineEffectIndex >= CurLineRewardDataDic.Count)
        {
            // Free spin follow-up is flagged only once every line has been shown.
            if (IsLineEffectFreeSpinNeed)
            {
                IsLineEffectFreeSpin = true;
            }

            LineEffectIndex = 0;
            LineEffectCircled = true;
        }
    }


    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        // The big win graphic and every respin effect are hidden before the base clears the rest.
        if (BigWinSpineAnimation)
        {
            BigWinSpineAnimation.gameObject.SetActive(false);
        }
        for (int i = 0; i < RespinEffectList.Count; i++)
        {
            RespinEffectList[i].gameObject.SetActive(false);
            if (RespinEffectList[i].AnimationState != null)
            {
                RespinEffectList[i].AnimationState.ClearTracks();
            }
        }
        base.ResultEffectClear(IsStickyIgnore);
    }


    public override void ResultSymbolEffectStart()
    {
        base.ResultSymbolEffectStart();
    }

    public override void ResultEffectUpdate()
    {
        base.ResultEffectUpdate();
    }

    public override IEnumerator ResultLineFreeSpin()
    {
        // In free spin, 3 spins left plus 5 added shows 8, and the scatter highlight is held for
        // LineEffectDelaySet seconds.
        if (SpinEventDataN.IsFreeSpin)
        {
            PlayScatterAnimation();
            RespinCountTip.text = (SpinEventDataN.FreeSpinCountAdd + SpinEventDataN.FreeSpinCount).ToString();
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            yield return new WaitForSeconds(0.1f);
        }
        // SpinFreeStart is dispatched on both paths after the wait.
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }

    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        // Returns at once; the coroutine calls OnFreeSpinStartEndTip when its sequence ends.
        StartCoroutine(ShowEnterFreeSpinEffect(EventData));
        return null;
    }

    public IEnumerator ShowEnterFreeSpinEffect(IEventData EventData)
    {
        PlayScatterAnimation();
        
        // The two waits together hold the scatter highlight for 1.25 seconds before the tip
        // appears.
        yield return new WaitForSeconds(0.25f);
        yield return new WaitForSeconds(1f);
        // The tip is placed off to the right at x 800 before activation, so it slides to x 0 over
        // 0.5 seconds.
        RespinTip.transform.localPosition = new Vector3(800, RespinTip.transform.localPosition.y);
        RespinTip.gameObject.SetActive(true);
        RespinTip.transform.DOLocalMoveX(0, 0.5f);
        RespinCountTip.text = (SpinEventDataN.FreeSpinCountAdd + SpinEventDataN.FreeSpinCount).ToString();
        // One more second passes before the fire and the free spin lantern loop start.
        yield return new WaitForSeconds(1f);
        if (FireEffect != null)
        {
            FireEffect.gameObject.SetActive(true);
        }
        PlayFreespinLanternEffect();
        OnFreeSpinStartEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        // Undoes the entry sequence: the fire goes off, the lanterns return to idle and the tip
        // slides off to x -1000.
        if (FireEffect != null)
        {
            FireEffect.gameObject.SetActive(false);
        }
        PlayNormalLanternEffect();
        RespinTip.transform.DOLocalMoveX(-1000, 0.5f);
        ResultEffectClear();
        // The base handler finishes the exit, and its return value is passed on.
        return base.OnFreeSpinEndEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        StartCoroutine(StartFreeSpinEnd(EventData));
        return null;
    }

    protected IEnumerator StartFreeSpinEnd(IEventData EventData)
    {
        // A free spin session that ended on a win waits 2 seconds so the win stays visible;
        // otherwise 0.6 seconds.
        if (SpinEventDataN.SpinResultWin > 0)
        {
            yield return new WaitForSeconds(2f);
        }
        else
        {
            yield return new WaitForSeconds(0.6f);
        }
        
        OnFreeSpinEndEndTip(EventData);
    }
    
    //中心特效激活
    protected void PlayNormalLanternEffect()
    {
        // Each lantern restarts "animation5" from setup pose and is then advanced by i times 0.5
        // seconds, so lantern 0 starts at 0 and lantern 2 at 1 second, staggering the loops.
        if (LanternEffectList.Count>0)
        {
            for (int i = 0; i < LanternEffectList.Count; i++)
            {
                if (LanternEffectList[i].AnimationState != null)
                {
                    LanternEffectList[i].AnimationState.ClearTracks();
                    LanternEffectList[i].Skeleton.SetToSetupPose();
                    LanternEffectList[i].AnimationState.SetAnimation(0, "animation5", true);
                    LanternEffectList[i].AnimationState.Update(i * 0.5f);
                }
            }
        }
    }
    
    //中心特效激活
    protected void PlayOnceLanternLightEffect()
    {
        // Track 0 plays "animation6" once and then loops "animation5" with no gap; the tracks are
        // not cleared first.
        if (LanternEffectList.Count>0)
        {
            for (int i = 0; i < LanternEffectList.Count; i++)
            {
                if (LanternEffectList[i].AnimationState != null)
                {
                    LanternEffectList[i].AnimationState.SetAnimation(0, "animation6", false);
                    LanternEffectList[i].AnimationState.AddAnimation(0, "animation5", true, 0f);
                }
            }
        }
    }
    
    //假free spin
    protected void PlayFreespinLanternEffect()
    {
        // "animation6" loops until PlayNormalLanternEffect replaces it.
        if (LanternEffectList.Count>0)
        {
            for (int i = 0; i < LanternEffectList.Count; i++)
            {
                if (LanternEffectList[i].AnimationState != null)
                {
                    LanternEffectList[i].AnimationState.SetAnimation(0,"animation6", true);
                }
            }
        }
    }

    public override void PlayBigWinFrameAnimation()
    {
        // The big win graphic is shown in every mode when it is assigned.
        if (BigWinSpineAnimation)
        {
            BigWinSpineAnimation.gameObject.SetActive(true);
        }
        //free spin这个地方替换成新的框
        if (SpinEventDataN.IsFreeSpin)
        {
            // In free spin, a BigWinType of 0 or more puts the looping BigWinAnimationName on
            // every win frame; below 0 only the big win graphic is shown.
            if (SpinEventDataN.BigWinType >= 0)
            {
                for (int i = 0; i < WinEffectList.Count; i++)
                {
                    WinEffectList[i].gameObject.SetActive(true);
                    if (WinEffectList[i].AnimationState != null)
                    {
                        WinEffectList[i].AnimationState.ClearTracks();
                    }
                    WinEffectList[i].Skeleton.SetToSetupPose();
                    WinEffectList[i].AnimationState.SetAnimation(0, BigWinAnimationName, true);
                }
            }
        }
        else
        {
            base.PlayBigWinFrameAnimation();
        }
    }
    

    /// <summary>
    /// 播放lineEffect之前执行，避免lineEffect晚瑞才出现然后动画部分才显示舔
    /// </summary>
    public void PlayScatterAnimation()
    {
        // Every symbol on every result reel is scanned. Scatters are marked as highlighted with
        // multiplier 1, so the line loop later leaves them as they are.
        bool hasScatter = false;
        for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
        {
            for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++)
            {
                if (CurReelSymbolResultListDic[i][j].CurSymbolData.Type == (int)SlotSymbol.SpinSymbolType.SCATTER)
                {
                    CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
                    CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh(1);
                    hasScatter = true;
                }
            }
        }
        // The coin clip plays once per call, however many scatters were found.
        if (hasScatter && CoinAudio)
        {
            AudioManager.PlayOnShoot(CoinAudio);
        }
    }
    
    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        // A retrigger during free spin adds to both counters: 4 spins left plus 5 added gives 9.
        // The add effect ends at once.
        if (SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            

            //free spin后继续增加的free spin delay效果更弱，直接播放。
            Dispatcher.Dispatch("SpinFreeAddEffectEnd");
        }
        else
        {
            // On first entry the current FreeSpinType is kept in InFreeSpinType before it is
            // zeroed.
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
            SpinEventDataN.FreeSpinType = 0;

            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.IsFreeSpin = true;
            // Both counters start at the awarded amount, the pending addition is cleared, and the
            // session total starts from the triggering spin's win.
            SpinEventDataN.FreeSpinCount = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountAdd = 0;
            SpinEventDataN.FreeSpinAmountSum = SpinEventDataN.SpinResultWin;
            Dispatcher.Dispatch("SpinFreeStartStartTip", SpinEventDataN);
        }
        return null;
    }
}

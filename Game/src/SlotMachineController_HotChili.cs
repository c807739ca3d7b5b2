/*
 * Drives a three-reel, nine-position slot with a free-spin phase in which sticky positions from
 * the server light wild items and raise side reels. Each reel stop passes through AfterSpinStop,
 * which advances the nervous-spin chain, refreshes StickyWildList and, in free spins, counts
 * positive even-Id symbols. ShowEffectBeforeFreeSpinDelay later uses that count to pick a tip,
 * shake those symbols' SnowIcon objects and move the side reels. Wins are shown in two stages: all
 * lines at once for AllLineEffectDelay seconds, then one line per call, each line mapped onto the
 * wild items. Free-spin entry and exit run as coroutines that finish by calling
 * OnFreeSpinStartEndTip and OnFreeSpinEndEndTip.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable CS0108 // 成员隐藏继承的成员；缺少关键字 new

/// <summary>
/// Overrides the base controller's spin, reel-stop, result-display and free-spin hooks; many
/// overrides call the base version and then update this game's extra objects.
/// </summary>
public class SlotMachineController_HotChili : SlotMachineController {
    /// <summary>
    /// Values index FeatureTipList directly through ShowFeatureTip, so this order must match the
    /// order of the tip objects in that list.
    /// </summary>
    private enum FeatureTipType {
        ThreeChili = 0,
        TwoChili,
        OneMoreChili,
        OneChili,
    }

    /// <summary>
    /// OnSpin hides both of these outside free spins and ShowEnterFreeSpinEffect shows both; on
    /// free-spin end only the frame is hidden again.
    /// </summary>
    public GameObject FreeSpinWildPanel;
    public GameObject FreeSpinFrameEffect;

    /// <summary>
    /// PlayBigWinFrameAnimation shows this when BigWinType is non-negative; OnSpin hides it on
    /// every spin that gets past its IsSpinning guard.
    /// </summary>
    public GameObject WinFrameEffect;

    //提示菜单
    public List<GameObject> FeatureTipList;
    //sticky wild列表(每个reel多余的元素图标)
    public List<GameObject> StickyWildReelList;
    //当前中sticky wild的列表信息
    private List<int> StickyWildList = new List<int>();
    //Free中的wild列表
    public List<HotChiliFreeSpinWildItem> FreeSpinWildList;

    //一次free spin 中吃到的chili数量
    private int ChiliCountInOneFreeSpin = 0;
    //chili播放动画次数
    private int ChiliAnimationCount = 0;

    //赢取线中sticky wild的位置
    private List<List<int>> StickyWildWinPosList = new List<List<int>>() {
            new List<int>() {6, 3, 0},
            new List<int>() {7, 4, 1},
            new List<int>() {8, 5,2 }
        };
    //payline位置列表
    private List<List<int>> PayLinePosList = new List<List<int>>() {
            new List<int>() {0, 1, 2},
            new List<int>() {3, 4, 5},
            new List<int>() {6, 7, 8},
            new List<int>() {0, 4, 8},
            new List<int>() {6, 4, 2}
        };
    // sticky wild reel位置列表
    private float[] StickyWildReelPosList = new float[] { 501.4f, 332.4f, 161.4f, -7.4f };

    /// <summary>
    /// Seconds during which all winning lines show together before one-line display starts.
    /// ResultEffectUpdate counts it down each frame, and ResultEffectClear puts it back to 0.1, the
    /// exact value ResultEffectUpdate compares against.
    /// </summary>
    public float AllLineEffectDelay = 0.1f;

    //阶段通知按钮对象
    public GameObject RespinTip;

    //阶段通知顶部次数
    public Text RespinCountTip;

    //阶段游戏中切换通知的特效
    public List<SkeletonGraphic> RespinEffectList;

    public override void Awake() {
        base.Awake();
    }

    public override void Start() {
        base.Start();
    }

    public override void Intial() {
        base.Intial();
    }

    public override IEnumerator IntialSlot() {
        yield return StartCoroutine(base.IntialSlot());
    }

    public override void OnDestroy() {
        base.OnDestroy();
    }

    public override void SlotMachineIntial() {
        // Restores sticky positions from the join response so a resumed free spin shows the same
        // lit wild items; each list value is a FreeSpinWildList index, and every other item is
        // reset with Init.
        StickyWildList = ClientBase.JoinRoomResp_N.sticky_list;
        for (int i = 0; i < FreeSpinWildList.Count; i++) {
            if (StickyWildList.Count > 0 && StickyWildList.Contains(i)) {
                FreeSpinWildList[i].ShowItemEffect();
            } else {
                FreeSpinWildList[i].Init();
            }
        }
        ShowFeatureTip(FeatureTipType.ThreeChili);
        // Screens with a height-to-width ratio below 1.7 get the tip moved to y -458 when the slot
        // scale exceeds 0.8, otherwise -432, and stretched. Example: 1536x2048 gives 1.33 and is
        // adjusted; 1080x1920 gives 1.78 and is left alone.
        if ((float)Screen.height / (float)Screen.width < 1.7f && RespinTip != null) {
            if (ConfigSceneModel.SlotScaleValue > 0.8f) {
                RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -458);
            } else {
                RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -432);
            }
            RespinTip.transform.localScale = new Vector3(1.25f, 1.1f, 1.25f);
        }
        // The base setup runs after the sticky state and tip are set, and line positions are
        // initialised last.
        base.SlotMachineIntial();
        LineContainer.Instance.initLinePos();
    }

    /// <summary>
    /// 显示提示菜单
    /// </summary>
    /// <param name="type"></param>
    private void ShowFeatureTip(FeatureTipType type) {
        // Activates only the entry whose index equals the enum value and hides the rest; if the
        // list is shorter than that value, every tip ends up hidden.
        for (int i = 0; i < FeatureTipList.Count; i++) {
            FeatureTipList[i].SetActive(i == (int)type);
        }
    }

    public override void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1, bool isFirst = false) {
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);
        // After the base fills the reel, symbols with a positive even Id get the SnowIcon and all
        // others have it removed. The same positive-even test picks the symbols that are counted
        // and shaken in free spins.
        for (int symbolIndex = 0; symbolIndex < CurReelSymbolListDic[reelIndex].Count; symbolIndex++) {
            if (CurReelSymbolListDic[reelIndex][symbolIndex].CurSymbolData.Id > 0
                && CurReelSymbolListDic[reelIndex][symbolIndex].CurSymbolData.Id % 2 == 0) {
                CurReelSymbolListDic[reelIndex][symbolIndex].AddSnowIcon();
            } else {
                CurReelSymbolListDic[reelIndex][symbolIndex].RemoveSnowIcon();
            }
        }
    }

    public override IEventData OnSpin(IEventData EventData) {
        // Returns without calling the base while a spin is running, so a second request leaves
        // reels and effects as they are.
        if (SpinEventDataN.IsSpinning) {
            return null;
        }

        base.OnSpin(EventData);
        // Clears win highlights left on wild items by the previous result.
        for (int i = 0; i < FreeSpinWildList.Count; i++) {
            FreeSpinWildList[i].StopWinEffect();
        }
        // In free spins only the remaining-count text is refreshed; outside them the free-spin
        // panel and frame are hidden.
        if (SpinEventDataN.IsFreeSpin) {
            if (RespinCountTip) {
                RespinCountTip.text = SpinEventDataN.FreeSpinCount.ToString();
            }
        }
        else {
            FreeSpinWildPanel.SetActive(false);
            FreeSpinFrameEffect.SetActive(false);
        }
        WinFrameEffect.SetActive(false);
        return null;
    }

    public override IEventData OnSvr_SpinResult(IEventData EventData) {
        return base.OnSvr_SpinResult(EventData);
    }

    public override void SpinStopIntial() {
        base.SpinStopIntial();
    }

    public override void AfterSpinStop(int reelIndex) {
        // Ignores indexes outside the current reel data.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount) {
            return;
        }

        // When the third reel stops, the last win effect is hidden with its Spine tracks cleared,
        // and the nervous-spin effect is hidden.
        if (reelIndex == 2) {
            WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false);
            if (WinEffectList[WinEffectList.Count - 1].AnimationState != null) {
                WinEffectList[WinEffectList.Count - 1].AnimationState.ClearTracks();
            }

            if (NervousSpinEffect != null) {
                NervousSpinEffect.gameObject.SetActive(false);
            }
        }

        if (CurReelSymbolResultListDic.Count >= reelIndex
            && CurReelSymbolResultListDic[reelIndex].Count >= 1) {
            // Reel 0: a result symbol whose Id is in NervousSpinItemList1 sets NervousReel to 0
            // and starts NervousSpin. Reel 1 continues only while NervousReel is non-negative and
            // CheckNervousSpin finds a line. Reel 2 only records itself when the spin has a win
            // and starts no coroutine.
            switch (reelIndex) {
                case 0:
                    for (int symbolIndex = 0; symbolIndex < CurReelSymbolResultListDic[reelIndex].Count; symbolIndex++) {
                        var symbol = CurReelSymbolResultListDic[reelIndex][symbolIndex];
                        for (int i = 0; i < NervousSpinItemList1.Count; i++) {
                            if (symbol.CurSymbolData.Id == NervousSpinItemList1[i]) {
                                NervousReel = 0;
                                StartCoroutine(NervousSpin(NervousReel));
                                break;
                            }
                        }
                    }
                    break;
                case 1:
                    if (NervousReel >= 0
                        && CheckNervousSpin()) {
                        NervousReel = 1;
                        StartCoroutine(NervousSpin(NervousReel));
                    }
                    break;
                case 2:
                    if (NervousReel >= 0
                        && SpinEventDataN.SpinResultWin > 0) {

                        NervousReel = 2;
                    }
                    break;
                default:
                    break;
            }
        }

        // The reel equal to NervousReel plays its bonus stop sound if one exists at that index,
        // and nothing otherwise; other reels play the normal stop sound.
        if (NervousReel == reelIndex) {
            if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex) {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex]);
            }
        }
        else {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu);
        }

        //更新StickyWildList
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null) {
            // Keeps sticky positions in step with the latest server response for
            // MoveStickyWildReel and ShowEffectBeforeFreeSpinDelay.
            StickyWildList = ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list;
        }

        //FreeSpin的话，统计chili数量
        if (SpinEventDataN.IsFreeSpin) {
            // Recounted from zero over all result symbols on each reel stop, so the value left
            // after the final stop is the one ShowEffectBeforeFreeSpinDelay reads. Example: two
            // positive even Ids anywhere in the result give 2.
            ChiliCountInOneFreeSpin = 0;
            for (int i = 0; i < CurReelSymbolResultListDic.Count; i++) {
                for (int symbolIndex = 0; symbolIndex < CurReelSymbolResultListDic[i].Count; symbolIndex++) {
                    if (CurReelSymbolResultListDic[i][symbolIndex] != null
                        && CurReelSymbolResultListDic[i][symbolIndex].CurSymbolData.Id > 0
                        && CurReelSymbolResultListDic[i][symbolIndex].CurSymbolData.Id % 2 == 0) {
                        ChiliCountInOneFreeSpin++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reports whether any of the five triples in PayLinePosList starts with a matching pair in the
    /// server's element array. Only the first two positions of each triple are compared; the third
    /// only cancels the triple when it is a sticky position during free spins.
    /// </summary>
    public bool CheckNervousSpin() {
        bool isNervousSpin = false;
        List<int> tempPosPayLine = new List<int>();
        int element1 = 0, element2 = 0;
        for (int i = 0; i < PayLinePosList.Count; i++) {
            tempPosPayLine = PayLinePosList[i];
            element1 = ClientBase.Svr_SpinEventData_N.SpinResp_N.element[tempPosPayLine[0]];
            element2 = ClientBase.Svr_SpinEventData_N.SpinResp_N.element[tempPosPayLine[1]];
            // Pairing: Id 13 matches 13 or 1 to 4; ids 1 and 2 match 13, 1 or 2; ids 3 and 4 match
            // 13, 3 or 4; any other first Id never matches. Example: triple {0, 4, 8} with
            // element[0] = 3 and element[4] = 13 matches.
            switch (element1) {
                //wild
                case 13:
                    if (element2 == 13 || element2 == 1 || element2 == 2 || element2 == 3 || element2 == 4) {
                        isNervousSpin = true;
                    }
                    break;
                //scatter
                case 1:
                case 2:
                    if (element2 == 13 || element2 == 1 || element2 == 2) {
                        isNervousSpin = true;
                    }
                    break;
                //一般
                case 3:
                case 4:
                    if (element2 == 13 || element2 == 3 || element2 == 4) {
                        isNervousSpin = true;
                    }
                    break;
                default:
                    break;
            }

            //判断上面3个位置是否包含stick wild
            //上面从三个位置从左侧开始判断
            //上面计算出结果后，还要判断是否存在SW，因为存在SW，这条线会根本不走
            if (isNervousSpin
                && SpinEventDataN.IsFreeSpin
                && ClientBase.Svr_SpinEventData_N != null
                && ClientBase.Svr_SpinEventData_N.SpinResp_N != null
                && ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count > 0
                && ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Contains(tempPosPayLine[2])) {
                // A matching triple whose third position is sticky in a free spin is dropped, and
                // the loop tries the next triple.
                isNervousSpin = false;
            }

            // Stops at the first triple that still matches; a dropped triple has already reset the
            // flag, so nothing carries over to the next one.
            if (isNervousSpin) {
                break;
            }
        }
        return isNervousSpin;
    }

    /// <summary>
    /// Empty override, so no wild drop effect runs in this game.
    /// </summary>
    public override void PlayWildDropEffect(int reelIndex) {
    }

    /// <summary>
    /// 晃动chili动画
    /// </summary>
    public void RunChiliAnimation(GameObject ChiliIcon) {
        // Kills earlier tweens and restores rotation and scale first, so repeated calls start from
        // rest. Null or inactive icons are skipped, and ChiliAnimationCount is not lowered for
        // them.
        StopChiliAnimation(ChiliIcon);
        if (ChiliIcon != null && ChiliIcon.activeSelf) {
            // Needs an Image component on the icon; its colour is reset to opaque white.
            ChiliIcon.GetComponent<Image>().color = Vector4.one;
            // Scale to 1.3 and rotation towards (1, 1, -15) each run 0.5 s and yoyo back once, so
            // a shake lasts about 1 s; the rotation's completion lowers ChiliAnimationCount, never
            // below zero.
            ChiliIcon.transform.DOScale(1.3f, 0.5f).SetLoops(2, LoopType.Yoyo);
            ChiliIcon.transform.DORotate(new Vector3(1, 1, -15f), 0.5f).SetLoops(2, LoopType.Yoyo).OnComplete(delegate {
                if (ChiliAnimationCount > 0) {
                    ChiliAnimationCount--;
                }
            });
        }
    }

    public void StopChiliAnimation(GameObject ChiliIcon) {
        if (ChiliIcon != null && ChiliIcon.activeSelf) {
            // DOKill stops the rotation tween without its OnComplete, so a stopped shake does not
            // lower ChiliAnimationCount.
            ChiliIcon.transform.DOKill();
            ChiliIcon.transform.localEulerAngles = Vector3.zero;
            ChiliIcon.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// 中奖结果显示
    /// </summary>
    public override void ResultEffectUpdate() {
        // Nothing is shown until the reel stop effects are complete and the spin has ended.
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd) {
            return;
        }

        if (CurReelSymbolResultListDic.Count <= 0) {
            return;
        }

        //循环 播放所有赢取线的连线特效并显示
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0) {
            // With two or more winning lines, all lines are drawn once on the first frame, while
            // the timer still equals its reset 0.1. They stay on screen until the timer runs out,
            // and each frame returns early so the base update waits.
            if (AllLineEffectDelay == 0.1f) {
                LineContainer.Instance.CleanLines();
                LineContainer.Instance.showLines(CurLineKeys);
            }
            AllLineEffectDelay -= Time.deltaTime;
            return;
        }

        // Runs only after the timer reaches zero or below, or with fewer than two lines.
        base.ResultEffectUpdate();
    }

    public override void ResultLineNormalEffectStart() {
        // Shows the winning line at LineEffectIndex and advances the index for the next call.
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0) {
            return;
        }

        if (CurLineRewardDataDic.Count <= 0) {
            return;
        }

        //循环 播放所有赢取线的连线特效并显示
        if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0) {
            // Waits while the all-lines stage in ResultEffectUpdate is still running.
            return;
        }

        LineContainer.Instance.CleanLines();
        LineContainer.Instance.showOneLine(CurLineKeys[LineEffectIndex]);
        List<int> IndexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int rewardSymbolId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

        SymbolData curSymbolReward = null;
        bool IsScatterExcludeOne = false;
        bool isWild = false;

        var WildMultipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        int multiplierIndex = 0;
        int tempMultipliers = 0;
        int multiplier = 1;

        // Greys everything, stops the wild item effects and hides all win animations before the
        // current line's symbols are highlighted.
        SetAllSymbolGray();
        for (int i = 0; i < FreeSpinWildList.Count; i++) {
            FreeSpinWildList[i].StopWinEffect();
        }

        for (int j = 0; j < WinEffectList.Count; j++) {
            SetWinAnimationVisibleForWinItem(j, false);
        }

        // IndexList holds one row per reel, so entry i is the row of the winning symbol on reel i.
        for (int i = 0; i < IndexList.Count; i++) {
            curSymbolReward = CurReelSymbolResultDataListDic[i][IndexList[i]];
            // Types 1 and 12 count as wild here, both for the wild sound and for taking
            // multipliers.
            if (curSymbolReward.Type == 1 || curSymbolReward.Type == 12) {
                isWild = true;
            }

            //去除一个scatter图
            if (curSymbolReward.Type == -1 && curSymbolReward.Type != 1 && curSymbolReward.Type != 12) {
                continue;
            }

            if (IsScatterExcludeOne && curSymbolReward.Type != 1) {
                continue;
            }

            // Win animations exist per reel index, only up to WinEffectList.Count.
            if (i < WinEffectList.Count) {
                SetWinAnimationVisibleForWinItem(i, true);
            }

            // IsLineRewardEffect lets each symbol refresh only once, even when it lies on several
            // lines. Wild types take the next WildMultipliers value in order: with {2, 3} and two
            // wilds, the first gets 2, the second 3, and other symbols 1. Sticky rewards use the
            // sticky symbol at that spot when one exists, otherwise the normal one.
            if (CurSlotData.RewardsData.Sticky == false) {
                if (CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect == false) {
                    CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect = true;
                    if ((curSymbolReward.Type == 1 || curSymbolReward.Type == 12) && WildMultipliers != null && multiplierIndex <= (WildMultipliers.Count - 1)) {
                        tempMultipliers = WildMultipliers[multiplierIndex];
                        multiplier *= tempMultipliers;
                        CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(tempMultipliers);
                        multiplierIndex++;
                    } else {
                        CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
                    }
                }
            } else {
                if (CurReelSymbolResultStickyListDic[i][IndexList[i]] != null) {
                    if (CurReelSymbolResultStickyListDic[i][IndexList[i]].IsLineRewardEffect == false) {
                        CurReelSymbolResultStickyListDic[i][IndexList[i]].IsLineRewardEffect = true;
                        if ((curSymbolReward.Type == 1 || curSymbolReward.Type == 12) && WildMultipliers != null && multiplierIndex <= (WildMultipliers.Count - 1)) {
                            tempMultipliers = WildMultipliers[multiplierIndex];
                            multiplier *= tempMultipliers;
                            CurReelSymbolResultStickyListDic[i][IndexList[i]].RewardLineEffectRefresh(tempMultipliers);
                            multiplierIndex++;
                        } else {
                            CurReelSymbolResultStickyListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
                        }
                    }
                } else {
                    if (CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect == false) {
                        CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect = true;
                        if ((curSymbolReward.Type == 1 || curSymbolReward.Type == 12) && WildMultipliers != null && multiplierIndex <= (WildMultipliers.Count - 1)) {
                            tempMultipliers = WildMultipliers[multiplierIndex];
                            multiplier *= tempMultipliers;
                            CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(tempMultipliers);
                            multiplierIndex++;
                        } else {
                            CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
                        }
                    }
                }
            }
        }

        // The wild sound plays only in the first pass through the lines.
        if (LineEffectCircled == false && isWild) {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
        }

        // After the last line the index wraps to 0, the cycle is marked complete and, if needed,
        // the free-spin transition is flagged.
        LineEffectIndex++;
        if (LineEffectIndex >= CurLineRewardDataDic.Count) {
            if (IsLineEffectFreeSpinNeed) {
                IsLineEffectFreeSpin = true;
            }
            LineEffectIndex = 0;
            LineEffectCircled = true;
        }

        //chili的位置结果显示
        int index = -1;
        for (int i = 0; i < IndexList.Count; i++) {
            // StickyWildWinPosList maps reel and row to a FreeSpinWildList index: reel 0 rows 0,
            // 1, 2 give 6, 3, 0; reel 1 gives 7, 4, 1; reel 2 gives 8, 5, 2. Example: rows {0, 1,
            // 2} on reels 0 to 2 light items 6, 4 and 2.
            index = StickyWildWinPosList[i][IndexList[i]];
            if (index >= 0 && index < FreeSpinWildList.Count) {
                FreeSpinWildList[index].RunWinEffect();
            }
        }
    }

    /// <summary>
    /// 结果 清理数据
    /// </summary>
    public override void ResultEffectClear(bool IsStickyIgnore = false) {
        // Lines are removed before the base clears results, and the timer is reset so the next
        // multi-line win again shows all lines first.
        LineContainer.Instance.CleanLines();
        base.ResultEffectClear(IsStickyIgnore);
        AllLineEffectDelay = 0.1f;
    }

    public override IEventData OnFreeSpinStartStartTip(IEventData EventData) {
        // Runs the entry sequence as a coroutine and returns null; the coroutine ends by calling
        // OnFreeSpinStartEndTip.
        StartCoroutine(ShowEnterFreeSpinEffect(EventData));
        return null;
    }

    //播放进入phase game的特效
    public IEnumerator ShowEnterFreeSpinEffect(IEventData EventData) {
        // A fresh entry resets the side reels, waits 1 s, shakes the SnowIcon of every positive
        // even-Id symbol, waits 1 s more, resets all wild items and shows the TwoChili tip.
        if (SpinEventDataN.IsFreeSpinContinue == false) {
            ResetStickyWildReel();
            yield return new WaitForSeconds(1.0f);
            //播放所有chili魔幻动画
            for (int i = 0; i < CurReelSymbolResultListDic.Count; i++) {
                for (int symbolIndex = 0; symbolIndex < CurReelSymbolResultListDic[i].Count; symbolIndex++) {
                    if (CurReelSymbolResultListDic[i][symbolIndex] != null
                        && CurReelSymbolResultListDic[i][symbolIndex].CurSymbolData.Id > 0
                        && CurReelSymbolResultListDic[i][symbolIndex].CurSymbolData.Id % 2 == 0) {
                        RunChiliAnimation(CurReelSymbolResultListDic[i][symbolIndex].SnowIcon);
                    }
                }
            }

            //播放饰品动画
            yield return new WaitForSeconds(1.0f);
            for (int i = 0; i < FreeSpinWildList.Count; i++) {
                FreeSpinWildList[i].Init();
            }
            ShowFeatureTip(FeatureTipType.TwoChili);
        } else {
            // A continued free spin picks its tip from the join response: any sticky positions
            // give OneChili, el_count 0 gives TwoChili, anything else OneMoreChili. The side reels
            // then jump into place with zero duration after their 1 s delay.
            if (ClientBase.JoinRoomResp_N.sticky_list.Count > 0) {
                ShowFeatureTip(FeatureTipType.OneChili);
            } else if (ClientBase.JoinRoomResp_N.el_count == 0) {
                ShowFeatureTip(FeatureTipType.TwoChili);
            } else {
                ShowFeatureTip(FeatureTipType.OneMoreChili);
            }
            MoveStickyWildReel(true);
        }

        FreeSpinFrameEffect.SetActive(true);
        FreeSpinWildPanel.SetActive(true);
        // The tip slides from x 800 to 0 over 0.5 s and shows FreeSpinCountAdd plus FreeSpinCount,
        // for example 0 and 5 reads 5; after 1 s the start tip ends.
        RespinTip.transform.localPosition = new Vector3(800.0f, RespinTip.transform.localPosition.y);
        RespinTip.gameObject.SetActive(true);
        RespinTip.transform.DOLocalMoveX(0.0f, 0.5f);
        RespinCountTip.text = (SpinEventDataN.FreeSpinCountAdd + SpinEventDataN.FreeSpinCount).ToString();
        yield return new WaitForSeconds(1.0f);
        OnFreeSpinStartEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndEndTip(IEventData EventData) {
        // Slides the tip off to x -1000, clears results and sticky positions, hides the frame and
        // restores the ThreeChili tip before the base handler runs.
        RespinTip.transform.DOLocalMoveX(-1000.0f, 0.5f);
        ResultEffectClear();
        StickyWildList.Clear();
        FreeSpinFrameEffect.SetActive(false);
        ShowFeatureTip(FeatureTipType.ThreeChili);
        return base.OnFreeSpinEndEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData) {
        StartCoroutine(StartFreeSpinEnd(EventData));
        return null;
    }

    protected IEnumerator StartFreeSpinEnd(IEventData EventData) {
        // Waits 2 s when the last spin won, otherwise 0.6 s, then ends the exit tip.
        if (SpinEventDataN.SpinResultWin > 0) {
            yield return new WaitForSeconds(2.0f);
        } else {
            yield return new WaitForSeconds(0.6f);
        }
        OnFreeSpinEndEndTip(EventData);
    }

    public void MoveStickyWildReel(bool isContinue = false) {
        // Raises side reels by the number of sticky positions, three per reel;
        // StickyWildReelPosList holds the Y targets for 0 to 3 shown.
        int stickWildCount = StickyWildList.Count;
        int showCount = 0;
        float ChangeTime = isContinue ? 0 : 0.5f;
        for (int reelIndex = 0; reelIndex < StickyWildReelList.Count; reelIndex++) {
            // Integer division picks the reels that move. Example: 4 sticky positions move reels 0
            // and 1, reel 0 showing 3 (y -7.4) and reel 1 showing 1 (y 332.4), and later reels
            // stay where they are. With 0 positions, reel 0 moves to y 501.4.
            if (reelIndex <= Mathf.FloorToInt(stickWildCount / 3)) {
                showCount = stickWildCount - reelIndex * 3;
                if (showCount >= 3) {
                    showCount = 3;
                }
                // Earlier tweens are killed so moves do not stack; each move starts after 1 s and
                // takes 0.5 s, or has zero duration when continuing.
                StickyWildReelList[reelIndex].transform.DOKill();
                StickyWildReelList[reelIndex].transform
                    .DOLocalMoveY(StickyWildReelPosList[showCount], ChangeTime)
                    .SetDelay(1.0f);
            }
        }
    }

    /// <summary>
    /// 重置sticky wild的reel位置为0
    /// </summary>
    public void ResetStickyWildReel() {
        // Kills pending moves and sends every side reel to the first Y target with zero duration.
        for (int i = 0; i < StickyWildReelList.Count; i++) {
            StickyWildReelList[i].transform.DOKill();
            StickyWildReelList[i].transform.DOLocalMoveY(StickyWildReelPosList[0], 0);
        }
    }

    public override void PlayBigWinFrameAnimation() {
        base.PlayBigWinFrameAnimation();
        // The frame appears only for a non-negative big win type.
        if (SpinEventDataN.BigWinType >= 0) {
            WinFrameEffect.SetActive(true);
        }
    }

    public override IEventData OnFreeSpinStart(IEventData EventData) {
        // Spins won during free spins add FreeSpinCountAdd to the remaining and total counts, so 3
        // remaining plus 5 added gives 8. On entry both counts are set to the award, the award is
        // cleared and the amount sum starts from the triggering win.
        if (SpinEventDataN.IsFreeSpin) {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            Dispatcher.Dispatch("SpinFreeAddEffectEnd");
        }
        else {
            // The previous FreeSpinType is kept in InFreeSpinType before it is zeroed.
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

    public override void ShowEffectBeforeFreeSpinDelay() {
        // Runs only when AfterSpinStop counted positive even-Id symbols in a free spin; the count
        // is reset at the end, so a repeat call does nothing.
        if (ChiliCountInOneFreeSpin > 0) {
            //根据sticky wild的个数和chili的个数 来显示具象化进入phase game的提示语言
            if (StickyWildList.Count > 0) {
                ShowFeatureTip(FeatureTipType.OneChili);
            } else {
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.el_count == 0) {
                    ShowFeatureTip(FeatureTipType.TwoChili);
                } else if (ClientBase.Svr_SpinEventData_N.SpinResp_N.el_count == 1) {
                    ShowFeatureTip(FeatureTipType.OneMoreChili);
                } else {
                    ShowFeatureTip(FeatureTipType.OneChili);
                }
            }

            //开始播放Chili动画效果
            ChiliAnimationCount = ChiliCountInOneFreeSpin;
            // ChiliAnimationCount is set to the counted number before the shakes start, and each
            // finished rotation tween lowers it.
            for (int i = 0; i < CurReelSymbolResultListDic.Count; i++) {
                for (int symbolIndex = 0; symbolIndex < CurReelSymbolResultListDic[i].Count; symbolIndex++) {
                    if (CurReelSymbolResultListDic[i][symbolIndex] != null
                        && CurReelSymbolResultListDic[i][symbolIndex].CurSymbolData.Id > 0
                        && CurReelSymbolResultListDic[i][symbolIndex].CurSymbolData.Id % 2 == 0) {
                        RunChiliAnimation(CurReelSymbolResultListDic[i][symbolIndex].SnowIcon);
                    }
                }
            }

            //显示sticky wild reel
            MoveStickyWildReel();

            //播放饰品动画
            for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count; i++) {
                // Sticky positions beyond FreeSpinWildList are skipped.
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list[i] < FreeSpinWildList.Count) {
                    FreeSpinWildList[ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list[i]].ShowItemEffect();
                }
            }
            ChiliCountInOneFreeSpin = 0;
        }

        if (ChiliAnimationCount > 0) {
            return;
        }
    }
}

/*
 * Extends the base slot controller with special handling for the middle reel, which the code
 * always addresses as reel index 1. When a server result grants free spins outside free spinning,
 * a bonus id is taken from the result elements. Once reel 1 stops, a coroutine bounces the middle
 * result symbol, shows the respin tip and count sprites, and swaps that symbol for an entry from a
 * fake strip. That strip is built at init by interleaving the configured fake symbol ids with id
 * 0. A separate set of fake counters and methods spins, refills and stops reel 1 from that strip
 * in phases: spin, overshoot down, bounce up, settle. SpinStopUpdateForFake waits out a delay
 * before placing the fake stop data, and during free spinning reel 1 is left in place and its
 * result list is rebuilt from the symbols already on screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class SlotMachineController_Diamond : SlotMachineController
{
    /// <summary>
    /// Bonus id read from the server result when free spins are granted. It is used as a position
    /// in the fake strips, so id 1 maps to the first configured fake symbol. Example: curBonusId 2
    /// picks entry (2-1)*2 = 2 of the interleaved strip, which is the second configured fake id.
    /// </summary>
    protected int curBonusId = 1;
    /// <summary>
    /// Symbol id for the middle entry of the opening screen, taken from the join-room sticky list.
    /// Zero leaves the base entry untouched.
    /// </summary>
    protected int enterRoomMiddleItemId;
    /// <summary>
    /// Symbol ids for the fake middle-reel strip, looked up by id in SlotMachineIntial.
    /// </summary>
    public List<int> SymbolNumberForFake;


    /// <summary>
    /// One SymbolData per SymbolNumberForFake entry, in the same order. SpinStopForFake uses it for
    /// the rows above the fake stop.
    /// </summary>
    protected List<SymbolData> reelSymbolDataListForFake;
    /// <summary>
    /// The same symbols with an id 0 entry after each, so even indices hold configured symbols and
    /// odd indices hold the id 0 symbol. Example: ids [a, b, c] give [a, 0, b, 0, c, 0].
    /// </summary>
    protected List<SymbolData> reelSymbolDataListForFake_All;
    /// <summary>
    /// Running position in the fake strip. It advances once per symbol placed and is taken modulo
    /// the strip length whenever it is read.
    /// </summary>
    protected int FakeReelIndex;
    /// <summary>
    /// Phase counters for the fake stop of reel 1, reset to 0 in OnSvr_SpinResult when a fake spin
    /// is armed. Each increment is guarded by a test that the counter equals 0, and they are
    /// compared against reel index 1, so they only move between 0 and 1.
    /// </summary>
    protected int FakeReelStopEffectCompleteIndex;
    protected int FakeReelStopAgainCompleteIndex;
    protected int FakeReelStopDataCompleteIndex;
    protected int FakeReelStopCompleteIndex;

    /// <summary>
    /// NeedFakeSpin is set when a result grants free spins outside free spinning, and cleared when
    /// reel 1's AfterSpinStop starts the wild effect. While it is set, SpinStopUpdateForFake holds
    /// the stop sequence at the last reel.
    /// </summary>
    protected bool NeedFakeSpin, IsFakeSpinning;
    protected float FakeSpinStartDelay;
    /// <summary>
    /// Seconds SpinStopUpdateForFake waits on the last reel before placing the fake stop data. It
    /// is set to 1.5 each time a fake spin is armed.
    /// </summary>
    protected float FakeSpinDelay;

    /// <summary>
    /// RespinTip slides in from x 800 during the wild effect and out to x -1000 at free spin end.
    /// </summary>
    public Image RespinTip, RespinCountTip;
    /// <summary>
    /// Sprites indexed by free spin counts. Each use is bounds-checked, so a count at or beyond the
    /// list length keeps the previous sprite.
    /// </summary>
    public List<Sprite> RespinCountList;
    public Image RespinShadow;
    public Image FeatureWinCountTip, FeatureWinCountTipCount;
    public List<Sprite> FeatureWinCountImgList;
    /// <summary>
    /// Frame overlay images, shown or hidden together by SetFrameFgVisible.
    /// </summary>
    public List<Image> FrameFgList;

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
        yield break;
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// The reel 1 strip and the tip layout are changed before base.SlotMachineIntial runs, so the
    /// base init sees those changes. The two fake strips are built afterwards from
    /// SymbolNumberForFake through lookup by symbol id.
    /// </summary>
    public override void SlotMachineIntial()
    {
        if (CurSlotData.ReelsData.ReelData.Count > 1)
        {
            // Appends seven entries to reel 1's dot-separated strip string. The novice string uses
            // commas and is extended only when it exists and is longer than five characters.
            CurSlotData.ReelsData.ReelData[1].Value += ".0.5.0.10.0.5.0";
            if (CurSlotData.ReelsData.ReelData[1].ValueForNovice != null && CurSlotData.ReelsData.ReelData[1].ValueForNovice.Length > 5)
            {
                CurSlotData.ReelsData.ReelData[1].ValueForNovice += ",0,5,0,10,0,5,0";
            }
        }
        // The list must have more than two sticky entries before index 1 is read. A missing or
        // short list leaves enterRoomMiddleItemId at 0, which SymbolAdd treats as no override.
        if (ClientBase.JoinRoomResp_N.sticky_list != null && ClientBase.JoinRoomResp_N.sticky_list.Count > 2)
        {
            enterRoomMiddleItemId = ClientBase.JoinRoomResp_N.sticky_list[1];
        }

        // 机器搬到ipad上，Respin按键下移。
        if ((float)Screen.height / (float)Screen.width < 1.7f && RespinTip != null)
        {
            // This block runs when height over width is below 1.7; for example 2048/1536 ≈ 1.33
            // qualifies. The y position then depends on whether the slot scale is above 0.8, and
            // the tip is also enlarged.
            if (ConfigSceneModel.SlotScaleValue > 0.8f)
            {
                RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -458);
            }
            else
            {
                RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -432);
            }
            RespinTip.transform.localScale = new Vector3(1.25f, 1.1f, 1.25f);
        }

        base.SlotMachineIntial();

        reelSymbolDataListForFake = new List<SymbolData>();
        for (int i = 0; i < SymbolNumberForFake.Count; i++)
        {
            SymbolData symbolData = CurSlotData.SymbolDataGet_Id(SymbolNumberForFake[i]);
            reelSymbolDataListForFake.Add(symbolData);
        }

        // The loop runs twice the id count. Example with three ids: even i = 0, 2, 4 map through
        // i/2 to ids 0, 1, 2, and each odd i adds symbol id 0.
        reelSymbolDataListForFake_All = new List<SymbolData>();
        for (int i = 0; i < SymbolNumberForFake.Count * 2; i++)
        {
            if (i % 2 == 0)
            {
                SymbolData symbolData = CurSlotData.SymbolDataGet_Id(SymbolNumberForFake[i / 2]);
                reelSymbolDataListForFake_All.Add(symbolData);
            }
            else
            {
                SymbolData symbolData = CurSlotData.SymbolDataGet_Id(0);
                reelSymbolDataListForFake_All.Add(symbolData);
            }
        }
    }

    /// <summary>
    /// Entry 1 is replaced only on the first fill, only when a stored middle id exists and only
    /// when there are more than two entry symbols. This puts the join-room middle symbol on the
    /// opening screen before the base fill runs.
    /// </summary>
    public override void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1.0f, bool isFirst = false)
    {
        if (isFirst && enterRoomMiddleItemId > 0 && EnterRoomSymbolList.Count > 2)
        {
            EnterRoomSymbolList[1] = enterRoomMiddleItemId;
        }
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);
    }

    /// <summary>
    /// Appends one group of GroupSymbolCount symbols to reel 1 from the interleaved fake strip.
    /// Each symbol is placed one SymbolHeight above the current last symbol, or at the reel origin
    /// if the reel is empty, and is moved from the free list to the active list. The
    /// ReelSymbolCount capacity check is made once before the group, not per symbol.
    /// </summary>
    public void SymbolAddForFake()
    {
        int reelIndex = 1;
        if (CurReelSymbolListDic[reelIndex].Count >= CurSlotData.Config.ReelSymbolCount)
        {
            return;
        }

        int sreelstripIndex = FakeReelIndex;
        sreelstripIndex %= reelSymbolDataListForFake_All.Count;
        int symbolcount_pergroup = CurSlotData.Config.GroupSymbolCount;
        while (symbolcount_pergroup > 0)
        {
            var symbol = SymbolGetFree(reelIndex);
            symbol.Intial(reelSymbolDataListForFake_All[sreelstripIndex], null, SpinEventDataN);

            symbol.SetSymbolIconAlpha(1);

            if (CurReelSymbolListDic[reelIndex].Count <= 0)
            {
                symbol.transform.localPosition = CurSlotReelPosList[reelIndex];
            }
            else
            {
                symbol.transform.localPosition = CurReelSymbolListDic[reelIndex][CurReelSymbolListDic[reelIndex].Count - 1].transform.localPosition + new Vector3(0, CurSlotData.ReelsData.SymbolHeight);
            }

            CurReelSymbolListDic_Free[reelIndex].Remove(symbol);
            CurReelSymbolListDic[reelIndex].Add(symbol);
            // SetAsFirstSibling draws each new symbol behind the ones already placed.
            symbol.transform.SetAsFirstSibling();
            symbolcount_pergroup--;
            sreelstripIndex++;
            // FakeReelIndex advances with every symbol so the next group continues the strip.
            // Example: with a six-entry strip, FakeReelIndex 5 and a group of 2, entries 5 then 0
            // are used and FakeReelIndex ends at 7.
            FakeReelIndex++;
            if (sreelstripIndex >= reelSymbolDataListForFake_All.Count)
            {
                sreelstripIndex = 0;
            }
        }
    }

    /// <summary>
    /// Recycles symbols from the front of reel 1's list whose y is more than two symbol heights
    /// below the reel origin, stopping at the first one that is not. This relies on the list being
    /// ordered bottom to top. Example: with origin y 0, height 100 and symbols at -250, -150, -50,
    /// only the first is counted, returned to the free list and parked at ReelSymbolMaxYSet.
    /// </summary>
    public void SymbolRemoveForFake()
    {

        int reelIndex = 1;
        int activePos = 0;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            if (CurReelSymbolListDic[reelIndex][i].transform.localPosition.y <
                CurSlotReelPosList[reelIndex].y - 2 * CurSlotData.ReelsData.SymbolHeight)
            {
                activePos++;
            }
            else
            {
                break;
            }
        }
        if (activePos > 0)
        {
            while (activePos > 0 && CurReelSymbolListDic[reelIndex].Count > 0)
            {
                CurReelSymbolListDic_Free[reelIndex].Add(CurReelSymbolListDic[reelIndex][0]);
                CurReelSymbolListDic[reelIndex][0].transform.localPosition = new Vector3(CurSlotReelPosList[reelIndex].x, ReelSymbolMaxYSet);
                CurReelSymbolListDic[reelIndex].RemoveAt(0);
                activePos--;
            }
        }

    }

    /// <summary>
    /// Re-seeds reel 1 symbol data without moving any symbol. With toResult it reads the real
    /// strip, switching to the novice strip when the player's novice level exceeds the game level
    /// and that dictionary has more than two reels. Otherwise it reads the fake strip from entry 0,
    /// resetting FakeReelIndex.
    /// </summary>
    public void revertReelData(bool toResult = false)
    {
        int reelIndex = 1;
        int activePos = 0;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            //如果  位置在下一组的第一个滚东，则全部从下面开始刷新数据。
            if (CurReelSymbolListDic[reelIndex][i].transform.localPosition.y >=
                CurSlotReelPosList[reelIndex].y + CurSlotData.ReelsData.SymbolHeight * CurReelDataList[reelIndex].Count)
            {
                activePos = i;
                break;
            }
        }
        // Re-seeding starts one window of rows past the first symbol at or above the window top,
        // or at the row count if none is found. Example: with three rows and the first such symbol
        // at index 4, symbols from index 7 on are rewritten.
        activePos += CurReelDataList[reelIndex].Count;
        if (toResult)
        {
            Dictionary<int, List<SymbolData>> reelSymbolDataListForResult = CurReelSymbolDataListDic;
            if (ClientBase.JoinRoomResp_N.novice_level > ClientBase.JoinZoneResp_N.game_level && CurReelSymbolDataListDic_Novice.Count > 2)
            {
                reelSymbolDataListForResult = CurReelSymbolDataListDic_Novice;
            }
            else if (ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes.Count > reelIndex)
            {
                // Maps the server strip start into a counter that is then incremented per symbol.
                // Adding ten strip lengths keeps it non-negative for start indexes up to that
                // size. Example: strip length 30 and start 7 give 300 - 7 + 1 = 294, and 294 % 30
                // = 24. In the novice case the counter keeps its current value.
                SpinReelIndex[reelIndex] = reelSymbolDataListForResult[reelIndex].Count * 10 - ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes[reelIndex] + 1;
            }
            else
            {
                SpinReelIndex[reelIndex] = 0;
            }
            for (int i = activePos; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                int sreelstripIndex = SpinReelIndex[reelIndex];
                sreelstripIndex %= reelSymbolDataListForResult[reelIndex].Count;
                SymbolData curSymbolData = reelSymbolDataListForResult[reelIndex][sreelstripIndex];
                CurReelSymbolListDic[reelIndex][i].Intial(curSymbolData, null, SpinEventDataN);
                CurReelSymbolListDic[reelIndex][i].SetSymbolIconAlpha(1);
                SpinReelIndex[reelIndex]++;
            }
        }
        else
        {
            // The fake fill restarts at strip entry 0 each time.
            FakeReelIndex = 0;
            for (int i = activePos; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                int sreelstripIndex = FakeReelIndex;
                sreelstripIndex %= reelSymbolDataListForFake_All.Count;
                SymbolData curSymbolData = reelSymbolDataListForFake_All[sreelstripIndex];
                CurReelSymbolListDic[reelIndex][i].Intial(curSymbolData, null, SpinEventDataN);
                CurReelSymbolListDic[reelIndex][i].SetSymbolIconAlpha(1);
                FakeReelIndex++;
            }
        }
    }

    // 收到Spin请求消息 
    public override IEventData OnSpin(IEventData EventData)
    {
        //Restripped Reel->FreeSpin , an error may occur with the time-control
        if (SpinEventDataN.IsSpinning)
        {
            // A spin request arriving while already spinning is dropped before it reaches the base
            // handler.
            return null;
        }
        base.OnSpin(EventData);
        //放这有时序问题
        if (SpinEventDataN.IsFreeSpin && RespinCountList.Count > SpinEventDataN.FreeSpinCount)
        {
            // The sprite is chosen by the current FreeSpinCount, and only when that index lies
            // inside RespinCountList.
            RespinCountTip.sprite = RespinCountList[SpinEventDataN.FreeSpinCount];
        }

        return null;
    }

    public override void SpinStartIntial()
    {
        base.SpinStartIntial();

        // At the start of each free spin, when there are at least three win effects, effects 0 and
        // 2 play "animation6" once from their setup pose and the frame overlays are shown.
        if (SpinEventDataN.IsFreeSpin && WinEffectList.Count > 2)
        {
            WinEffectList[0].gameObject.SetActive(true);
            if (WinEffectList[0].AnimationState != null)
            {
                WinEffectList[0].AnimationState.ClearTracks();
                WinEffectList[0].Skeleton.SetToSetupPose();
                WinEffectList[0].AnimationState.SetAnimation(0, "animation6", false);
            }

            WinEffectList[2].gameObject.SetActive(true);
            if (WinEffectList[2].AnimationState != null)
            {
                WinEffectList[2].AnimationState.ClearTracks();
                WinEffectList[2].Skeleton.SetToSetupPose();
                WinEffectList[2].AnimationState.SetAnimation(0, "animation6", false);
            }

            SetFrameFgVisible(true);
        }
    }

    /// <summary>
    /// Per-frame spin. Every reel except reel 1 during free spinning is moved, trimmed and refilled
    /// through the base methods. For reel 1 in that case, the effect, again and complete stop
    /// indices are set to 1 once, so later stop logic treats it as already stopped while its
    /// symbols stay where they are.
    /// </summary>
    public override void SpinUpdate()
    {
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }
        for (int k = 0; k < CurReelDataListCount; k++)
        {
            if (SpinEventDataN.IsFreeSpinning && k == 1)
            {
                if (CurReelStopEffectCompleteIndex == 0)
                {
                    CurReelStopEffectCompleteIndex = 1;
                    CurReelStopAgainCompleteIndex = 1;
                    CurReelStopCompleteIndex = 1;
                }
            }
            else
            {
                Spin(k);
                SymbolRemove(k);
                SymbolAdd(k);
            }
        }
    }

    /// <summary>
    /// Per-frame motion of reel 1 during the fake stop, driven by the fake counters. Since
    /// reelIndex is 1, each test reelIndex &lt;= X means X has reached 1. The tests run from the
    /// last phase back: settle done returns at once, bounce done settles down onto the origin,
    /// overshoot done moves up, data placed drops past the origin, and otherwise the reel
    /// free-spins downward. Each speed picks the free spin, turbo or normal setting, is scaled by
    /// Time.deltaTime and is capped at ReelMoveMaxYSet.
    /// </summary>
    public void SpinForFake()
    {
        int reelIndex = 1;
        if (reelIndex <= FakeReelStopEffectCompleteIndex)
        {
            return;
        }

        if (reelIndex <= FakeReelStopAgainCompleteIndex)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet_FreeSpin * Time.deltaTime;
            }
            else if (UserModel.Instance.IsTurbo)
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet_Turbo * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }
            // Settle step: when the top result symbol passes the origin test, the offset becomes
            // its distance from the origin, so the downward move places it exactly on the origin.
            // The effect counter is then set to 1, which ends all further fake motion.
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y + spinYOffset < CurSlotReelPosList[reelIndex].y)
                {
                    spinYOffset = CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y - CurSlotReelPosList[reelIndex].y;
                    if (reelIndex == FakeReelStopEffectCompleteIndex + 1)
                    {
                        FakeReelStopEffectCompleteIndex++;
                    }
                }
            }
            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].transform.localPosition += new Vector3(0, -spinYOffset);
            }
        }
        else if (reelIndex <= FakeReelStopCompleteIndex)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                spinYOffset = ReelSpeedBackEffectYSet_FreeSpin * Time.deltaTime;
            }
            else if (UserModel.Instance.IsTurbo)
            {
                spinYOffset = ReelSpeedBackEffectYSet_Turbo * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedBackEffectYSet * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }

            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].transform.localPosition += new Vector3(0, spinYOffset);
            }
            // Bounce step: symbols move up, and once the top result symbol would go above origin
            // plus ReelStopDownAgainYRateSet, the again counter is set to 1. The next frame then
            // switches to settling.
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y + spinYOffset >
                    CurSlotReelPosList[reelIndex].y +
                    ReelStopDownAgainYRateSet)
                {
                    spinYOffset = CurSlotReelPosList[reelIndex].y - CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y;
                    if (reelIndex == FakeReelStopAgainCompleteIndex + 1)
                    {
                        FakeReelStopAgainCompleteIndex++;
                    }
                }
            }
        }
        else if (reelIndex <= FakeReelStopDataCompleteIndex)
        {
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                if (CurReelSymbolResultListDic[reelIndex].Count > 0)
                {
                    // Overshoot step: if the top result symbol has dropped more than
                    // ReelStopDownYRateSet below the origin, the stop counter is set to 1 to start
                    // the bounce. While it is still at or above the origin, the reel keeps full
                    // speed and returns. Between those two cases it moves at the slower
                    // down-effect speed.
                    if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y < CurSlotReelPosList[reelIndex].y - ReelStopDownYRateSet)
                    {
                        if (reelIndex == FakeReelStopCompleteIndex + 1)
                        {
                            FakeReelStopCompleteIndex++;
                        }
                    }
                    else if (CurReelSymbolResultListDic[reelIndex].Count > 0)
                    {
                        if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y < CurSlotReelPosList[reelIndex].y)
                        {
                            if (SpinEventDataN.IsFreeSpin)
                            {
                                spinYOffset = ReelSpeedDownEffectYSet_FreeSpin * Time.deltaTime;
                            }
                            else if (UserModel.Instance.IsTurbo)
                            {
                                spinYOffset = ReelSpeedDownEffectYSet_Turbo * Time.deltaTime;
                            }
                            else
                            {
                                spinYOffset = ReelSpeedDownEffectYSet * Time.deltaTime;
                            }

                            if (spinYOffset > ReelMoveMaxYSet)
                            {
                                spinYOffset = ReelMoveMaxYSet;
                            }

                            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
                            {
                                CurReelSymbolListDic[reelIndex][i].transform.localPosition -= new Vector3(0, spinYOffset);
                            }
                        }
                        else
                        {
                            if (reelIndex == FastReelIndex)
                            {
                                // FastReelIndex gets the base speed multiplied by
                                // ReelSpeedYFastScaleSet.
                                spinYOffset = ReelSpeedY * ReelSpeedYFastScaleSet * Time.deltaTime;
                            }
                            else
                            {
                                spinYOffset = ReelSpeedY * Time.deltaTime;
                            }

                            if (spinYOffset > ReelMoveMaxYSet)
                            {
                                spinYOffset = ReelMoveMaxYSet;
                            }

                            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
                            {
                                CurReelSymbolListDic[reelIndex][i].transform.localPosition -= new Vector3(0, spinYOffset);
                            }
                            return;
                        }

                    }
                }
            }
        }
        else
        {
            if (reelIndex == FastReelIndex)
            {
                spinYOffset = ReelSpeedY * ReelSpeedYFastScaleSet * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedY * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }

            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].transform.localPosition -= new Vector3(0, spinYOffset);
            }
        }

    }


    /// <summary>
    /// Wild-select show for the middle result symbol, started once per armed fake spin from
    /// AfterSpinStop. It polls every 0.02 s until reel 1's stop effect index reaches 1, then starts
    /// the looping spin sound and bounces the second result symbol ±90 units around its row in a
    /// pattern set by curBonusId. After that it shows the shadow, effect 1 and the respin tip,
    /// snaps the symbol back and replaces it with the bonus symbol. Finally it sets ReelStopDelay
    /// back to 0.001 from the 10 that AfterSpinStop set.
    /// </summary>
    public IEnumerator SeleceWildEffect()
    {
        //判断是否停止
        while (CurReelStopEffectCompleteIndex < 1)
        {
            yield return new WaitForSeconds(0.02f);
        }

        SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu;
        SpinningAudioAs.loop = true;
        SpinningAudioAs.Play();

        //滚轴移动
        CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight + 90), 0.3f).SetEase(Ease.Flash);
        yield return new WaitForSeconds(0.3f);

        // Example timings: bonus 1 runs 0.3 + 0.6 + 0.6 + 0.3 = 1.8 s and ends on the row. Bonus 2
        // adds another 0.3 s move and ends 90 units above the row, and bonus 3 ends 90 units below
        // it. Any other id keeps only the first lift. Every end position is overwritten by the
        // snap further down.
        switch (curBonusId)
        {
            case 1:
                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight - 90), 0.6f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.6f);
                
                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight + 90), 0.6f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.6f);
                
                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight), 0.3f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.3f);
                break;
            case 2:
                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight - 90), 0.6f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.6f);

                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight + 90), 0.6f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.6f);

                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight), 0.3f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.3f);
                
                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight + 90), 0.3f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.3f);
                break;
            case 3:
                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight - 90), 0.6f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.6f);

                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight + 90), 0.6f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.6f);
                
                CurReelSymbolResultListDic[1][1].transform.DOLocalMove(CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight - 90), 0.6f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(0.6f);
                break;
        }

        RespinShadow.gameObject.SetActive(true);
        if (WinEffectList.Count > 1)
        {
            WinEffectList[1].gameObject.SetActive(true);
            if (WinEffectList[1].AnimationState != null)
            {
                WinEffectList[1].AnimationState.ClearTracks();
                WinEffectList[1].Skeleton.SetToSetupPose();
                WinEffectList[1].AnimationState.SetAnimation(0, StickyReelAnimationName, false);
            }
            SetFrameFgVisible(true);
        }

        // The tip enters from x 800 and reaches 0 over 0.5 s.
        RespinTip.transform.localPosition = new Vector3(800, RespinTip.transform.localPosition.y);
        RespinTip.gameObject.SetActive(true);
        RespinTip.transform.DOLocalMoveX(0, 0.5f);

        // Both count sprites use FreeSpinCountAdd, the number granted by this result, and each is
        // bounds-checked against its own list.
        if (RespinCountList.Count > SpinEventDataN.FreeSpinCountAdd)
        {
            RespinCountTip.sprite = RespinCountList[SpinEventDataN.FreeSpinCountAdd];
        }

        yield return new WaitForSeconds(0.5f);

        FeatureWinCountTip.gameObject.SetActive(true);
        if (FeatureWinCountImgList.Count > SpinEventDataN.FreeSpinCountAdd)
        {
            FeatureWinCountTipCount.sprite = FeatureWinCountImgList[SpinEventDataN.FreeSpinCountAdd];
        }

        // DOKill stops any running tween before the symbol is placed back on its row, so a late
        // tween cannot move it afterwards.
        CurReelSymbolResultListDic[1][1].transform.DOKill();
        CurReelSymbolResultListDic[1][1].transform.localPosition = CurSlotReelPosList[1] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight);
        // Adding the strip length before the modulo keeps the index non-negative for small bonus
        // ids. Example: curBonusId 2 with a six-entry strip gives (2 + 6) % 6 = 2, the second
        // configured fake symbol. The strip length is even, so the index is always even and never
        // lands on an id 0 filler.
        int sreelstripIndex = (curBonusId - 1) * 2;
        sreelstripIndex += reelSymbolDataListForFake_All.Count;
        sreelstripIndex %= reelSymbolDataListForFake_All.Count;

        SymbolData curSymbolData = reelSymbolDataListForFake_All[sreelstripIndex];
        CurReelSymbolResultListDic[1][1].Intial(curSymbolData, null, SpinEventDataN);
        CurReelSymbolResultListDic[1][1].SetSymbolIconAlpha(1);
        yield return new WaitForSeconds(0.2f);

        RespinShadow.gameObject.SetActive(false);
        if (WinEffectList.Count > 1)
        {
            WinEffectList[1].gameObject.SetActive(false);
            if (WinEffectList[1].AnimationState != null)
            {
                WinEffectList[1].AnimationState.ClearTracks();
            }
        }

        // The feature count tip then stays visible for another 2 s.
        ReelStopDelay = 0.001f;

        yield return new WaitForSeconds(2.0f);
        FeatureWinCountTip.gameObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Results without a response or an element list are ignored before reaching the base handler.
    /// A free spin grant outside free spinning arms the fake spin and resets the fake counters and
    /// delay. With more than five elements, element 4 is saved as curBonusId and overwritten with
    /// 10 before the base result handling reads the elements.
    /// </summary>
    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }

        if (!SpinEventDataN.IsFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num > 0)
        {
            NeedFakeSpin = true;
            FakeSpinStartDelay = 0.001f;
            FakeSpinDelay = 1.5f;
            FakeReelStopEffectCompleteIndex = 0;
            FakeReelStopAgainCompleteIndex = 0;
            FakeReelStopDataCompleteIndex = 0;
            FakeReelStopCompleteIndex = 0;

            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count > 5)
            {
                curBonusId = ClientBase.Svr_SpinEventData_N.SpinResp_N.element[4];
                ClientBase.Svr_SpinEventData_N.SpinResp_N.element[4] = 10;
            }
        }

        IEventData returnV = base.OnSvr_SpinResult(EventData);

        return returnV;
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    public override IEnumerator SpecialGet(int reelIndex)
    {
        yield return StartCoroutine(base.SpecialGet(reelIndex));
        yield break;
    }

    /// <summary>
    /// During free spinning, reel 1 is never handed to the base stop, which matches SpinUpdate
    /// leaving it still.
    /// </summary>
    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1f)
    {
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 1)
        {
            return;
        }

        base.SpinStop(reelIndex, IsToDone, intialAlpha);
    }

    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }

        // During free spinning, reel 1's result list is rebuilt from the on-screen symbols at
        // indices 1 through the row count, skipping index 0. It is then registered with
        // AddWinnerChallengeItem before the base after-stop logic runs.
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 1)
        {
            CurReelSymbolResultListDic[reelIndex].Clear();

            for (int i = 0; i < CurReelDataList[reelIndex].Count; i++)
            {
                CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + i]);
            }

            AddWinnerChallengeItem(reelIndex);
        }

        base.AfterSpinStop(reelIndex);

        // 触发fake停轮
        if (NeedFakeSpin && reelIndex == 1)
        {
            // The flag is cleared first so the effect starts only once per armed spin.
            // ReelStopDelay is raised to 10 here and lowered again inside SeleceWildEffect.
            NeedFakeSpin = false;
            ReelStopDelay = 10;
            StartCoroutine(SeleceWildEffect());
        }
    }

    /// <summary>
    /// Places the fake stop data on reel 1. It finds the first symbol at or above the visible
    /// window top and adds fake groups until at least a window of rows lies beyond it. It then
    /// writes the result rows from the interleaved strip and the rows above from the plain fake
    /// strip, raises wild, stars and scatter results to draw on top, plays the stop sound and
    /// shortens ReelStopDelay.
    /// </summary>
    public void SpinStopForFake()
    {
        int reelIndex = 1;
        int activePos = 0;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            //如果  位置在下一组的第一个滚东，则全部从下面开始刷新数据。
            if (CurReelSymbolListDic[reelIndex][i].transform.localPosition.y >=
                CurSlotReelPosList[reelIndex].y + CurSlotData.ReelsData.SymbolHeight * CurReelDataList[reelIndex].Count)
            {
                activePos = i;
                break;
            }
        }

        // Example: with activePos 4 and three rows, groups are added until the list holds at least
        // 8 symbols.
        while (activePos + CurReelDataList[reelIndex].Count > CurReelSymbolListDic[reelIndex].Count - 1)
        {
            SymbolAddForFake();
        }

        //停止块的active pos刷成data数据
        FakeReelIndex = (curBonusId - 1) * 2 - 1;
        // Starting one entry before the bonus symbol puts it on the second result row. Example:
        // curBonusId 2, a six-entry strip and three rows give 1 + 6 = 7, so entries 1, 2, 3 are
        // used. The bonus symbol at entry 2 sits between two id 0 fillers and matches the symbol
        // SeleceWildEffect sets.
        FakeReelIndex += reelSymbolDataListForFake_All.Count;
        CurReelSymbolResultListDic[reelIndex].Clear();
        for (int i = 0; i < CurReelDataList[reelIndex].Count; i++)
        {
            int sreelstripIndex = FakeReelIndex;
            sreelstripIndex %= reelSymbolDataListForFake_All.Count;
            SymbolData curSymbolData = reelSymbolDataListForFake_All[sreelstripIndex];
            CurReelSymbolListDic[reelIndex][activePos + i].Intial(curSymbolData, null, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][activePos + i].SetSymbolIconAlpha(1);
            CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][activePos + i]);
            FakeReelIndex++;
        }

        activePos += CurReelDataList[reelIndex].Count;
        // Rows above continue in the plain strip from curBonusId - 2 plus the row count. Example:
        // curBonusId 2 with three rows starts at entry 3 modulo its length.
        FakeReelIndex = (curBonusId - 2) + CurReelDataList[reelIndex].Count;
        for (int i = activePos; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            int sreelstripIndex = FakeReelIndex;
            sreelstripIndex %= this.reelSymbolDataListForFake.Count;
            SymbolData curSymbolData = this.reelSymbolDataListForFake[sreelstripIndex];
            CurReelSymbolListDic[reelIndex][i].Intial(curSymbolData, null, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][i].SetSymbolIconAlpha(1);
            FakeReelIndex++;
        }

        // Walking from the last result to the first, each wild, stars or scatter symbol is moved
        // to last sibling, so the lowest such symbol ends up drawn on top.
        for (int i = CurReelSymbolResultListDic[reelIndex].Count - 1; i >= 0; i--)
        {
            if (CurReelSymbolResultListDic[reelIndex][i].CurSymbolData != null)
            {
                if (CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Type == SymbolType.Wild ||
                    CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Type == SymbolType.Stars)
                {
                    CurReelSymbolResultListDic[reelIndex][i].transform.SetAsLastSibling();
                }
                else if (CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Type == SymbolType.Scater)
                {
                    CurReelSymbolResultListDic[reelIndex][i].transform.SetAsLastSibling();
                }
            }
        }

        PlaySpinStopAudio(reelIndex);
        // The stop delay is scaled by ReelStopFastDelaySet.
        ReelStopDelay = 0.001f * ReelStopFastDelaySet;
    }

    public override void SpinStopUpdate()
    {
        base.SpinStopUpdate();
    }

    /// <summary>
    /// Stop sequencing that includes the fake reel 1 stop. Once the stop index reaches the last
    /// reel, FakeSpinDelay counts down by Time.deltaTime, and then SpinStopForFake runs once,
    /// guarded by the data counter. While NeedFakeSpin is set on the last reel, the rest is
    /// skipped. Otherwise each reel is stopped once, when the index moves past the last stopped
    /// one.
    /// </summary>
    public void SpinStopUpdateForFake()
    {
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }

        if (CurReelStopIndex == CurReelDataListCount - 1 && FakeReelStopDataCompleteIndex < 1)
        {
            if (FakeSpinDelay > 0)
            {
                FakeSpinDelay -= Time.deltaTime;
            }
            else
            {
                SpinStopForFake();
                FakeReelStopDataCompleteIndex = 1;
            }
        }
        if (NeedFakeSpin && CurReelStopIndex == CurReelDataListCount - 1)
        {
            return;
        }

        if (CurReelStopIndex > CurReelStopDataCompleteIndex)
        {
            SpinStop(CurReelStopIndex, false);
            AfterSpinStop(CurReelStopIndex);
            CurReelStopDataCompleteIndex = CurReelStopIndex;
        }

        // Normal stops advance after the current reel's again index catches up, and on the last
        // reel that ends the spin. Index 1 is replaced by 2 and reel 1's stop indices are set to
        // 1, so reel 1 is passed over here.
        if (!IsSpinStop)
        {
            //防止下一个再次更新
            if (CurReelStopIndex == CurReelStopAgainCompleteIndex)
            {
                if (CurReelStopIndex < CurReelDataListCount - 1)
                {
                    CurReelStopIndex += 1;
                }
                else
                {
                    SpinEventDataN.IsSpinningEnd = true;
                }
            }
            //FreeSpin
            if (CurReelStopIndex == 1)
            {
                CurReelStopIndex = 2;
                CurReelStopEffectCompleteIndex = 1;
                CurReelStopAgainCompleteIndex = 1;
                CurReelStopCompleteIndex = 1;
            }
        }
        else
        {
            // During a scatter suspense effect that is neither broken nor short, the index waits
            // for the current reel's again index before advancing; otherwise it advances every
            // frame. On the last reel, the spin ends only after its again index catches up.
            if (CurReelStopIndex < CurReelDataListCount - 1)
            {
                if (IsScaterReelEffectEver && !IsScaterBreak && !IsScaterNotEnough)
                {
                    if (CurReelStopIndex == CurReelStopAgainCompleteIndex)
                    {
                        CurReelStopIndex += 1;
                    }
                }
                else
                {
                    CurReelStopIndex += 1;
                }
            }
            else
            {
                if (CurReelStopIndex == CurReelStopAgainCompleteIndex)
                {
                    SpinEventDataN.IsSpinningEnd = true;
                }
            }
        }
    }

    /// <summary>
    /// Frame overlays are hidden before the base end handling runs.
    /// </summary>
    public override IEventData OnSpinEnd(IEventData EventData)
    {
        SetFrameFgVisible(false);

        return base.OnSpinEnd(EventData);
    }

    /// <summary>
    /// After the base effect, the frames are shown if the second result symbol on this reel is a
    /// wild and reelIndex is within WildEffectList's count.
    /// </summary>
    public override void PlayWildDropEffect(int reelIndex)
    {
        base.PlayWildDropEffect(reelIndex);
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            SymbolController curSymbol = CurReelSymbolResultListDic[reelIndex][1];
            if (curSymbol.CurSymbolData.Type == SymbolType.Wild && reelIndex <= WildEffectList.Count)
            {
                SetFrameFgVisible(true);
            }
        }
    }

    /// <summary>
    /// The base coroutine is started without waiting, so the frames appear at once and this
    /// coroutine ends immediately.
    /// </summary>
    public override IEnumerator NervousSpin(int reelIndex)
    {
        StartCoroutine(base.NervousSpin(reelIndex));

        SetFrameFgVisible(true);
        yield break;
    }

    /// <summary>
    /// Applies the same visibility to every overlay image.
    /// </summary>
    protected void SetFrameFgVisible(bool visible)
    {
        for (int i = 0; i < FrameFgList.Count; i++)
        {
            FrameFgList[i].gameObject.SetActive(visible);
        }
    }

    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
    }

    public override void ResultSymbolEffectStart()
    {
        base.ResultSymbolEffectStart();
    }

    /// <summary>
    /// Every win effect restarts from its setup pose and loops; effect 1 plays "animation7" and the
    /// others play "animation".
    /// </summary>
    public override void PlaySmallWinAnimation()
    {
        for (int i = 0; i < WinEffectList.Count; i++)
        {
            WinEffectList[i].gameObject.SetActive(true);
            if (WinEffectList[i].AnimationState != null)
            {
                WinEffectList[i].AnimationState.ClearTracks();
            }
            WinEffectList[i].Skeleton.SetToSetupPose();
            if (i == 1)
            {
                WinEffectList[i].AnimationState.SetAnimation(0, "animation7", true);
            }
            else
            {
                WinEffectList[i].AnimationState.SetAnimation(0, "animation", true);
            }
        }
    }

    public override void ResultEffectUpdate()
    {
        base.ResultEffectUpdate();
    }

    public override void ResultLineNormalEffectStart()
    {
        base.ResultLineNormalEffectStart();
    }

    /// <summary>
    /// Free spins wait LineEffectDelaySet and other spins wait 2.6 s before "SpinFreeStart" is
    /// dispatched.
    /// </summary>
    public override IEnumerator ResultLineFreeSpin()
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            yield return new WaitForSeconds(2.6f);
        }
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }

    /// <summary>
    /// Shows the respin tip and goes straight to the end-tip handler in the same call.
    /// </summary>
    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        RespinTip.gameObject.SetActive(true);
        OnFreeSpinStartEndTip(EventData);
        return null;
    }

    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        // The tip slides to x -1000 over 0.5 s while the base end tip runs.
        RespinTip.transform.DOLocalMoveX(-1000, 0.5f);
        return base.OnFreeSpinEndEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        StartCoroutine(StartFreeSpinEnd(EventData));

        return null;
    }

    /// <summary>
    /// Waits 2 s after a winning final spin and 0.6 s otherwise before the end tip.
    /// </summary>
    protected IEnumerator StartFreeSpinEnd(IEventData EventData)
    {
        if (SpinEventDataN.SpinResultWin > 0)
        {
            yield return new WaitForSeconds(2);
        }
        else
        {
            yield return new WaitForSeconds(0.6f);
        }

        OnFreeSpinEndEndTip(EventData);
        yield break;
    }

    /// <summary>
    /// Runs only when BigWinType is 0 or more; effect 1 then loops "animation2" and the others loop
    /// "animation8".
    /// </summary>
    public override void PlayBigWinFrameAnimation()
    {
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
                if (i == 1)
                {
                    WinEffectList[i].AnimationState.SetAnimation(0, "animation2", true);
                }
                else
                {
                    WinEffectList[i].AnimationState.SetAnimation(0, "animation8", true);
                }
            }
        }
    }

    /// <summary>
    /// When already in free spins, the granted count is added to the current and total counts and
    /// "SpinFreeAddEffectEnd" is dispatched. Otherwise free spins begin: the previous type is saved
    /// in InFreeSpinType, both counts are set to the grant, the grant is cleared, the win sum
    /// starts at this spin's win, and "SpinFreeStartStartTip" is dispatched.
    /// </summary>
    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            Dispatcher.Dispatch("SpinFreeAddEffectEnd");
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
}

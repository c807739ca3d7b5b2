/*
 * Specializes the shared slot controller so that reel index 1 acts as a held wild reel during free
 * spins. While free spinning, SpinUpdate skips that reel, SpinStop ignores it, and AfterSpinStop
 * rebuilds its result list from the symbols already on screen. The wild multiplier comes from the
 * join-room response at init and from each spin response in SpinComplete, and
 * FreeSpinWildItem_Wolf_N displays it. That item is turned on when free spins start and turned off
 * on the next spin outside free spins. Entering and leaving free spins run as coroutines that play
 * frame animations, slide RespinTip with DOTween, and then call the matching EndTip handler.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class SlotMachineController_Wolf : SlotMachineController
{
    [SerializeField] public List<Animator> SmallWinEffectList;
    [SerializeField] public List<Animator> BigWinEffectList;
    [SerializeField] public Animator NervousEffectAnimator;
    [SerializeField] public GameObject RespinFrameEffect;
    [SerializeField] public AudioClip WildAu;
    [SerializeField] public FreeSpinWildItem_Wolf FreeSpinWildItem_Wolf_N;
    /// <summary>
    /// Set from wild_times[0] when a room is joined with free spins left, and from every spin
    /// response in SpinComplete (0 when that response lists no wild_times); it is the value passed
    /// to ShowItem.
    /// </summary>
    int CurWildMultiple;
    [SerializeField] public GameObject RespinTip;
    [SerializeField] public List<Animator> RespinEffectList;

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
    /// RespinTip is moved and stretched only when height/width is below 1.7. For example, 1920/1080
    /// = 1.78 keeps the default layout, while 2048/1536 = 1.33 moves the tip to y -458 (slot scale
    /// above 0.8) or y -432.
    /// </summary>
    public override void SlotMachineIntial()
    {
        if ((float)Screen.height / (float)Screen.width < 1.7f && RespinTip != null)
        {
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

        // When the game resumes with free spins left, the wild item is shown before base init
        // runs, so the check after base init finds it active.
        if (ClientBase.JoinRoomResp_N.left_free_spin_number != 0)
        {
            FreeSpinWildItem_Wolf_N.gameObject.SetActive(true);
            CurWildMultiple = ClientBase.JoinRoomResp_N.wild_times[0];
            FreeSpinWildItem_Wolf_N.ShowItem(CurWildMultiple);
        }

        base.SlotMachineIntial();

        // Runs after base init has filled the reels. Index 2 of reel 1's symbol list is the same
        // symbol that AfterSpinStop later places at result index 1, which ShowEnterFreeSpinEffect
        // also hides. Count > 3 guards that index.
        if (ClientBase.JoinRoomResp_N.left_free_spin_number > 0 && FreeSpinWildItem_Wolf_N.gameObject.activeSelf && CurReelSymbolListDic != null && CurReelSymbolListDic.Count > 1 && CurReelSymbolListDic[1].Count > 3)
        {
            CurReelSymbolListDic[1][2].gameObject.SetActive(false);
        }
    }

    public override void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1, bool isFirst = false)
    {
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);
    }

    /// <summary>
    /// A spin request made while a spin is already running is dropped. The method returns null in
    /// every case.
    /// </summary>
    public override IEventData OnSpin(IEventData EventData)
    {
        if (SpinEventDataN.IsSpinning)
        {
            return null;
        }

        // Only outside free spins are the symbols that were hidden under the wild item made
        // visible again and the item itself removed.
        if (SpinEventDataN.IsFreeSpin == false)
        {
            foreach (KeyValuePair<int, List<SymbolController>> item in CurReelSymbolResultListDic)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    item.Value[i].gameObject.SetActive(true);
                }
            }

            if (FreeSpinWildItem_Wolf_N.gameObject.activeSelf)
            {
                FreeSpinWildItem_Wolf_N.StopItemEffect();
                FreeSpinWildItem_Wolf_N.gameObject.SetActive(false);
            }
        }

        base.OnSpin(EventData);

        return null;
    }

    public override void SpinUpdate()
    {
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }

        for (int i = 0; i < CurReelDataListCount; i++)
        {
            // During free spins reel 1 never moves. The first time it is reached with
            // CurReelStopEffectCompleteIndex still 0, that index and the two other stop indices
            // are set to 1. The reel is then skipped for Spin, SymbolRemove and SymbolAdd.
            if (SpinEventDataN.IsFreeSpinning && i == 1)
            {
                if (CurReelStopEffectCompleteIndex == 0)
                {
                    CurReelStopEffectCompleteIndex = 1;
                    CurReelStopAgainCompleteIndex = 1;
                    CurReelStopCompleteIndex = 1;
                }
                continue;
            }
            Spin(i);
            SymbolRemove(i);
            SymbolAdd(i);
        }
    }

    /// <summary>
    /// Only reel 1 gets the nervous treatment. It switches to the fast stop delay, starts the
    /// fast-spin effect, and after 0.4 s shows the "kuang1" frame, which AfterSpinStop hides when
    /// reel 2 stops. Other reel indices do nothing.
    /// </summary>
    public override IEnumerator NervousSpin(int reelIndex)
    {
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

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    /// <summary>
    /// Looks only at the symbol at index 1 of the reel. The drop animation plays only when that
    /// symbol's Type is 1 and the reel is 0 or 1. Tracks are cleared first so the non-looping Spine
    /// animation restarts from its beginning on track 0.
    /// </summary>
    public override void PlayWildDropEffect(int reelIndex)
    {
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            SymbolController OneSymbol = CurReelSymbolResultListDic[reelIndex][1];
            if (OneSymbol.CurSymbolData.Type == 1 && reelIndex < WildEffectList.Count && reelIndex < 2)
            {
                WildEffectList[reelIndex].gameObject.SetActive(true);
                WildEffectList[reelIndex].AnimationState.ClearTracks();
                WildEffectList[reelIndex].AnimationState.SetAnimation(0, WildDropAnimationName, false);
            }
        }
    }

    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1)
    {
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 1)
        {
            //添加处理从初始进入FreeSpin状态开始Reel1将一直为FreeSpin的滚轴
            return;
        }

        base.SpinStop(reelIndex, IsToDone, intialAlpha);
    }

    /// <summary>
    /// Reel indices outside the reel data range are ignored.
    /// </summary>
    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // The frozen reel keeps its symbols, so the results are rebuilt from the symbol list
        // shifted by one. With 3 rows, result[0..2] becomes list[1..3], and then winner items are
        // added for that reel.
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 1)
        {
            CurReelSymbolResultListDic[reelIndex].Clear();
            for (int i = 0; i < CurReelDataList[reelIndex].Count; i++)
            {
                CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + i]);
            }
            AddWinnerChallengeItem(reelIndex);
        }

        if (reelIndex == 2 && NervousEffectAnimator != null)
        {
            NervousEffectAnimator.gameObject.SetActive(false);
        }

        base.AfterSpinStop(reelIndex);
    }

    /// <summary>
    /// Left empty so that reels stop without a per-reel stop sound.
    /// </summary>
    public override void PlaySpinStopAudio(int ReelIndex)
    {

    }

    /// <summary>
    /// The multiplier is refreshed before base.SpinComplete runs, so anything called from the base
    /// step sees the value from this spin.
    /// </summary>
    public override void SpinComplete()
    {
        if(ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
        {
            if(ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_times.Count > 0) { 
                CurWildMultiple = ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_times[0];
            }
            else
            {
                CurWildMultiple = 0;
            }
        }
        base.SpinComplete();
    }

    public override void ResultLineNormalEffectStart()
    {
        base.ResultLineNormalEffectStart();

        // Within free spins the second win effect shown by the base step is turned back off; the
        // Count > 1 check guards the index.
        if (SpinEventDataN.IsFreeSpin)
        {
            if(WinEffectList.Count > 1)
            {
                WinEffectList[1].gameObject.SetActive(false);
            }
        }
    }

    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
        for (int i = 0; i < SmallWinEffectList.Count; i++)
        {
            SmallWinEffectList[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < BigWinEffectList.Count; i++)
        {
            BigWinEffectList[i].gameObject.SetActive(false);
        }
    }

    public override void ResultSymbolEffectStart()
    {
        base.ResultSymbolEffectStart();

        if (SpinEventDataN.IsFreeSpin)
        {
            if (WinEffectList.Count > 1)
            {
                WinEffectList[1].gameObject.SetActive(false);
            }
        }

        // The wild item plays its effect only while it is visible and the spin both has winning
        // lines and a positive win.
        if (FreeSpinWildItem_Wolf_N.gameObject.activeSelf && CurLineKeys.Length > 0 && SpinEventDataN.SpinResultWin > 0)
        {
            FreeSpinWildItem_Wolf_N.RunItemEffect();
        }
    }

    public override void PlaySmallWinAnimation()
    {
        for (int i = 0; i < SmallWinEffectList.Count; i++)
        {
            SmallWinEffectList[i].gameObject.SetActive(true);
            SmallWinEffectList[i].Play("kuang3");
        }
    }

    public override void PlayBigWinFrameAnimation()
    {
        // The big-win frame plays for any BigWinType of 0 or more.
        if (SpinEventDataN.BigWinType >= 0)
        {
            for (int i = 0; i < BigWinEffectList.Count; i++)
            {
                BigWinEffectList[i].gameObject.SetActive(true);
                BigWinEffectList[i].Play("kuang2");
            }
        }
    }

    public override void ResultEffectUpdate()
    {
        base.ResultEffectUpdate();
    }



    /// <summary>
    /// When entering from the base game, the wild sound plays and every middle-row symbol (index 1)
    /// with Id 1 is marked as a line reward. The method then waits 1.6 s before starting free
    /// spins. When already in free spins it dispatches at once.
    /// </summary>
    public override IEnumerator ResultLineFreeSpin()
    {
        if (!SpinEventDataN.IsFreeSpin)
        {
            AudioManager.PlayOnShoot(WildAu);
            for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
            {
                for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++)
                {
                    if (j == 1 && CurReelSymbolResultListDic[i][j].CurSymbolData.Id == 1)
                    {
                        CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh(1);
                    }
                }
            }
            yield return new WaitForSeconds(1.6f);
        }
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }
    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        StartCoroutine(ShowEnterFreeSpinEffect(EventData));
        return null;
    }

    /// <summary>
    /// Timeline: at 0 s the respin frames play "kuang1"; at 1 s the tip slides from x 800 to 0 over
    /// 0.5 s; at 2 s the wild item appears with the current multiplier and reel 1's middle result
    /// symbol is hidden; finally the start-tip flow is closed.
    /// </summary>
    public IEnumerator ShowEnterFreeSpinEffect(IEventData EventData)
    {
        for (int i = 0; i < RespinEffectList.Count; i++)
        {
            RespinEffectList[i].gameObject.SetActive(true);
            RespinEffectList[i].Play("kuang1");
        }
        if (RespinFrameEffect != null)
        {
            RespinFrameEffect.gameObject.SetActive(true);
        }

        yield return new WaitForSeconds(1f);
        RespinTip.transform.localPosition = new Vector3(800, RespinTip.transform.localPosition.y);
        RespinTip.gameObject.SetActive(true);
        RespinTip.transform.DOLocalMoveX(0, 0.5f);

        yield return new WaitForSeconds(1f);

        FreeSpinWildItem_Wolf_N.gameObject.SetActive(true);
        FreeSpinWildItem_Wolf_N.ShowItem(CurWildMultiple);

        if (FreeSpinWildItem_Wolf_N.gameObject.activeSelf && CurReelSymbolResultListDic.Count > 1 && CurReelSymbolResultListDic[1].Count > 1)
        {
            CurReelSymbolResultListDic[1][1].gameObject.SetActive(false);
        }

        OnFreeSpinStartEndTip(EventData);
    }

    /// <summary>
    /// The tip is slid off to x -1000 and not deactivated; the next free-spin entry puts it back at
    /// x 800 before sliding it in.
    /// </summary>
    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        if (RespinFrameEffect != null)
        {
            RespinFrameEffect.gameObject.SetActive(false);
        }

        RespinTip.transform.DOLocalMoveX(-1000, 0.5f);

        for (int i = 0; i < RespinEffectList.Count; i++)
        {
            RespinEffectList[i].gameObject.SetActive(false);
        }

        return base.OnFreeSpinEndEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        StartCoroutine(StartFreeSpinEnd(EventData));
        return null;
    }

    /// <summary>
    /// The exit waits 2 s when the free-spin session won anything and 0.6 s otherwise, then runs
    /// the end tip.
    /// </summary>
    protected IEnumerator StartFreeSpinEnd(IEventData EventData)
    {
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
    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        // A retrigger during free spins adds the award to both counters and does not clear
        // FreeSpinCountAdd here. For example, 3 left of 10 with a new award of 5 gives 8 left and
        // a sum of 15.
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
            // On first entry the pending type is saved, both counters are set to the award, the
            // award is cleared, and the running amount starts with the win of the triggering spin.
            // For example, an award of 10 gives a count of 10, a sum of 10 and an award of 0.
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
    /// Refreshes the wild item display with the multiplier stored by SpinComplete.
    /// </summary>
    public override void ShowEffectAfterFreeSpinDelay()
    {
        FreeSpinWildItem_Wolf_N.ShowItem(CurWildMultiple);
    }
}

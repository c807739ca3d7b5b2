/*
 * Specializes the shared slot controller for a two-reel layout in which reel index 1 is held still
 * during free spinning while the other reels keep spinning. SpinUpdate, SpinStop and AfterSpinStop
 * coordinate this: they skip the held reel and then rebuild its results from the symbols already
 * on it. Entering free spins runs a timed coroutine that starts looping Spine animations, slides
 * in the tip panel and enables the fire effect before calling OnFreeSpinStartEndTip. Leaving free
 * spins waits, then reverses those visuals before handing off to the base class.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineController_Fire777 : SlotMachineController
{

    /// <summary>
    /// Enabled once the entry sequence finishes and disabled in OnFreeSpinEndEndTip.
    /// </summary>
    public GameObject FireEffect;

    //rep入口特效
    public GameObject RespinTip;
    /// <summary>
    /// Each entry gets a queued animation chain on entry and is hidden with cleared tracks on exit.
    /// </summary>
    public List<SkeletonGraphic> RespinEffectList;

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

        // The tip is repositioned only when height/width is below 1.7, such as 1600/1000 = 1.6. A
        // taller screen such as 2000/1000 keeps its scene layout. This runs before
        // base.SlotMachineIntial.
        if (((float)UnityEngine.Screen.height / (float)UnityEngine.Screen.width) < 1.7f)
        {

            if (RespinTip != null)
            {
                // The y offset depends on the configured slot scale: -458 above 0.8, otherwise
                // -432.
                if (ConfigSceneModel.SlotScaleValue > 0.8f)
                    RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -458);
                else
                    RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -432);

                RespinTip.transform.localScale = new Vector3(1.25f, 1.1f, 1.25f);
            }

        }

        base.SlotMachineIntial();
    }

    /// <summary>
    /// 添加新的symbol独立转轴
    /// </summary>
    /// <param name="reelIndex">轴index</param>
    public override void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1, bool isFirst = false)
    {
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);
    }
    /// <summary>
    /// 转轴更新
    /// </summary>
    public override void SpinUpdate()
    {


        if (SpinEventDataN == null || SpinEventDataN.IsSpinning == false)
            return;

        for (int i = 0; i < CurReelDataListCount; i++)
        {
            // While free spinning, reel 1 never moves, so no symbols are added to or removed from
            // it.
            if (SpinEventDataN.IsFreeSpinning)
            {
                if (i == 1)
                {
                    // Reel 1 will never report stopping, so each of the three completion counters
                    // is moved from 0 to 1 for it. The check on 0 keeps this to the first frame of
                    // the spin.
                    if (CurReelStopEffectCompleteIndex == 0)
                    {
                        CurReelStopEffectCompleteIndex = 1;
                        CurReelStopAgainCompleteIndex = 1;
                        CurReelStopCompleteIndex = 1;
                    }
                    continue;
                }
            }

            // The order matters: move the reel first, then drop symbols that left the view, then
            // add new ones.
            Spin(i);
            SymbolRemove(i);
            SymbolAdd(i);
        }


    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    /// <summary>
    /// 播放WILD掉落特效
    /// </summary>
    /// <param name="reelIndex"></param>
    public override void PlayWildDropEffect(int reelIndex)
    {
        //为了防止意外掉落wild后不会返回正确的轴格子index，仅对格子内容为wild进行处理

        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {

            // Only the entry at position 1 of the reel's result list is inspected, and the effect
            // plays only when its symbol type is 1.
            SymbolController ctrl = CurReelSymbolResultListDic[reelIndex][1];

            if (ctrl.CurSymbolData.Type != 1)
                return;
        }
        else
            return;


        if (reelIndex >= WildEffectList.Count) return;

        if (reelIndex >= 2) return;//fire777 only have 2 reel

        WildEffectList[reelIndex].gameObject.SetActive(true);
        WildEffectList[reelIndex].AnimationState.ClearTracks();
        WildEffectList[reelIndex].AnimationState.SetAnimation(0, this.WildDropAnimationName, false);
    }

    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1)
    {
        // Pairs with SpinUpdate: reel 1 is not stopped during free spinning because it was never
        // started.
        if (SpinEventDataN.IsFreeSpinning)
        {
            if (reelIndex == 1)
                return;
        }
        base.SpinStop(reelIndex, IsToDone, intialAlpha);
    }

    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
            return;

        if (SpinEventDataN.IsFreeSpinning)
        {
            if (reelIndex == 1)
            {
                // Reel 1 did not spin, so its results are rebuilt from the symbols still on it.
                // The copy starts at offset 1 and takes as many symbols as the reel has data
                // entries. For example, 3 entries copy symbols 1, 2 and 3.
                CurReelSymbolResultListDic[reelIndex].Clear();

                for (int i = 0; i < CurReelDataList[reelIndex].Count; i++)
                {
                    CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + i]);
                }
                // The held reel is registered here because it skips the normal stop path. The base
                // AfterSpinStop still runs afterwards.
                AddWinnerChallengeItem(reelIndex);
            }
        }

        base.AfterSpinStop(reelIndex);
    }


    public override void PlaySpinStopAudio(int ReelIndex)
    {

    }

    #region 结果展示过程

    public override void ResultLineNormalEffectStart()
    {
        base.ResultLineNormalEffectStart();
        // During free spins, the second win effect is hidden after the base class has shown the
        // effects.
        if (SpinEventDataN.IsFreeSpin && WinEffectList.Count > 1) WinEffectList[1].gameObject.SetActive(false);
    }
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
    }

    public override void ResultSymbolEffectStart()
    {
        base.ResultSymbolEffectStart();
        if (SpinEventDataN.IsFreeSpin && WinEffectList.Count > 1) WinEffectList[1].gameObject.SetActive(false);
    }

    public override void ResultEffectUpdate()
    {

        base.ResultEffectUpdate();

    }

    /// <summary>
    /// 免费游戏结果展示
    /// </summary>
    /// <returns></returns>
    public override IEnumerator ResultLineFreeSpin()
    {
        if (SpinEventDataN.IsFreeSpin)
        {//首次免费游戏延长用于出现rrespin
            // Every path dispatches SpinFreeStart after the delay. Only the wait length differs:
            // the configured line delay during free spins, and a fixed 1.6 s otherwise.
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            yield return new WaitForSeconds(1.6f);
        }

        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }
    #endregion

    #region 免费游戏开局

    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {

        // The coroutine runs on its own and calls OnFreeSpinStartEndTip when done, so this returns
        // null at once.
        StartCoroutine(ShowEnterFreeSpinEffect(EventData));

        return null;
    }

    public IEnumerator ShowEnterFreeSpinEffect(IEventData EventData)
    {

        for (int i = 0; i < RespinEffectList.Count; i++)
        {
            RespinEffectList[i].gameObject.SetActive(true);

            if (RespinEffectList[i].AnimationState != null)
                RespinEffectList[i].AnimationState.ClearTracks();

            // Each graphic plays the same clip twice, then the sticky-reel clip, then loops the
            // first clip. AddAnimation with delay 0 queues each clip after the previous one.
            RespinEffectList[i].AnimationState.SetAnimation(0, "animation6", false);
            RespinEffectList[i].AnimationState.AddAnimation(0, "animation6", false, 0);
            RespinEffectList[i].AnimationState.AddAnimation(0, StickyReelAnimationName, false, 0);
            RespinEffectList[i].AnimationState.AddAnimation(0, "animation6", true, 0);
        }


        yield return new WaitForSeconds(1.0f);

        // The tip starts off to the right at x = 800 and slides to x = 0 over 0.5 s. The fire
        // effect appears about 1 s later, roughly 2 s after entry began.
        RespinTip.transform.localPosition = new Vector3(800, RespinTip.transform.localPosition.y);
        RespinTip.gameObject.SetActive(true);
        RespinTip.transform.DOLocalMoveX(0, 0.5f);

        yield return new WaitForSeconds(1.0f);

        if (FireEffect != null)
        {
            FireEffect.gameObject.SetActive(true);
        }

        OnFreeSpinStartEndTip(EventData);
    }
    #endregion

    #region 免费游戏结束

    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {

        if (FireEffect != null)
        {
            FireEffect.gameObject.SetActive(false);
        }

        // Mirrors the entry slide: the panel moves out to x = -1000 rather than being deactivated.
        RespinTip.transform.DOLocalMoveX(-1000, 0.5f);

        for (int i = 0; i < RespinEffectList.Count; i++)
        {
            RespinEffectList[i].gameObject.SetActive(false);

            if (RespinEffectList[i].AnimationState != null)
                RespinEffectList[i].AnimationState.ClearTracks();
        }

        return base.OnFreeSpinEndEndTip(EventData);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        // The coroutine calls OnFreeSpinEndEndTip after its delay, so this returns null
        // immediately.
        StartCoroutine(StartFreeSpinEnd(EventData));

        return null;
    }
    /// <summary>
    /// 免费游戏结束弹出信息序列
    /// </summary>
    /// <param name="EventData"></param>
    /// <returns></returns>
    protected IEnumerator StartFreeSpinEnd(IEventData EventData)
    {

        //中了只等待2s
        if (SpinEventDataN.SpinResultWin > 0)
            yield return new WaitForSeconds(2.0f);
        else
            yield return new WaitForSeconds(0.6f);

        // Cleanup always runs after the wait, whether or not the free spins won anything.
        OnFreeSpinEndEndTip(EventData);
    }

    #endregion


    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        // A retrigger during free spins adds the awarded spins to both the remaining count and the
        // total. For example, 3 left plus 5 awarded gives 8.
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
            //首次免费游戏
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
            // On first entry the counters are reset from the award: an award of 10 sets both the
            // remaining count and the total to 10 and clears the pending award. The running win
            // total starts from the triggering spin's win.
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.IsFreeSpin = true;
            SpinEventDataN.FreeSpinCount = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountAdd = 0;
            SpinEventDataN.FreeSpinAmountSum = SpinEventDataN.SpinResultWin;

            // Only first entry dispatches the start tip, which leads to OnFreeSpinStartStartTip
            // and its entry animation. A retrigger dispatches SpinFreeAddEffectEnd instead.
            Dispatcher.Dispatch("SpinFreeStartStartTip", SpinEventDataN);
        }


        return null;
    }



}

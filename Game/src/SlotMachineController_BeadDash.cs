/*
 * Runs a slot variant that has a list of reel parents and a row of suspense effects, and adds a
 * free-spin counter tip. Symbols are created under per-reel parent transforms and kept in a free
 * pool for each reel. As each reel stops, top symbols with id 6 or 7 are counted, and from the
 * fourth such reel onward each stopping reel starts a fast suspense spin with an effect over the
 * next reel. Free-spin starts either add to a running count or open a new round, and the start tip
 * closes itself after one second. The remaining free-spin count from the server is shown after
 * each spin.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using Spine.Unity;
using System.Collections;

public class SlotMachineController_BeadDash : SlotMachineController
{
    [Header("SlotMachineController_BeadDash")]
    [SerializeField] List<Transform> curSlotReelParentList;
    [SerializeField] List<SkeletonGraphic> nervousSpinEffectList;

    [Header("FreeSpinTip")]
    [SerializeField] Transform freeSpinTipTransform;
    [SerializeField] Text freeSpinTipText;


    // nervous effect attr
    private int scaterNumber;

    /// <summary>
    /// One sticky flag per reel, sized from the reel data in SlotMachineIntial.
    /// </summary>
    private List<bool> isReelStick;

    private void InitIsReelStick()
    {
        isReelStick = new List<bool>();
        for (int i = 0; i < CurSlotData.ReelsData.ReelData.Count; i++)
        {
            isReelStick.Add(false);
        }
    }

    private void ResetIsReelStick()
    {
        for (int i = 0; i < isReelStick.Count; i++)
        {
            isReelStick[i] = false;
        }
    }

    /// <summary>
    /// Each listed reel index below the flag count is marked sticky, and any non-empty list also
    /// marks the last reel.
    /// </summary>
    private void SetIsReelStick(List<int> stickyList)
    {
        if (stickyList != null)
        {
            for (int i = 0; i < stickyList.Count; i++)
            {
                if (stickyList[i] < isReelStick.Count)
                {
                    isReelStick[stickyList[i]] = true;
                }
            }
            if (stickyList.Count > 0)
            {
                isReelStick[isReelStick.Count - 1] = true;
            }
        }
    }


    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void SlotMachineIntial()
    {
        // The flag list is built before the base initialization runs.
        this.InitIsReelStick();
        base.SlotMachineIntial();
    }

    public override void SpinStartIntial()
    {
        base.SpinStartIntial();

        scaterNumber = 0;
        // Reset for every spin: the scatter count starts again at zero, and the free-spin and
        // auto-spin delays are removed.
        FastReelIndex = 9;

        FreeSpinDelay = 0;
        AutoSpinDelay = 0;
    }

    public override void SpinComplete()
    {
        // All suspense effects are hidden before the base completion runs, so none stay visible
        // into the next spin.
        nervousSpinEffectList.ForEach(effect => effect.gameObject.SetActive(false));

        base.SpinComplete();

        if (ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
        {
            // After each spin the tip shows the server's remaining free-spin count; zero or less
            // hides it.
            SetFreeSpinText(ClientBase.Svr_SpinEventData_N.SpinResp_N.left_free_spin_num);
        }
    }

    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // check nervous effect
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            SymbolController controller = CurReelSymbolResultListDic[reelIndex][0];
            // The count only grows during a spin, so once it reaches 4, every reel that stops
            // later also triggers NervousSpin.
            if (controller.CurSymbolData.Id == 6 || controller.CurSymbolData.Id == 7)
            {
                scaterNumber++;
            }
            // Example: if reels 0, 2, 3 and 5 show id 6 or 7, the fourth hit comes at reel 5,
            // which starts NervousSpin(5).
            if (scaterNumber >= 4)
            {
                NervousReel = reelIndex;
                StartCoroutine(NervousSpin(NervousReel));
            }

            // Effect k is shown when reel k + 3 triggers and hidden here when reel k + 4 stops, so
            // it covers the reel that is still spinning.
            if (reelIndex >= 4 && reelIndex <= 8)
            {
                this.nervousSpinEffectList[reelIndex - 4].gameObject.SetActive(false);
            }
        }

        PlayReelStopAu(reelIndex);

    }

    #region -------------FreeSpin
    public override IEnumerator ResultLineFreeSpin()
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            // Outside free spins, auto spin is stopped after a one-second pause; in both cases
            // SpinFreeStart is dispatched next.
            yield return new WaitForSeconds(1f);
            Dispatcher.Dispatch("SpinAutoStop");
        }
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);

    }

    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        if (SpinEventDataN.IsFreeSpin)
        {//FreeSpinContinue
            // A trigger during free spins adds FreeSpinCountAdd to both the remaining count and
            // the round total.
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            Dispatcher.Dispatch("SpinFreeAddEffect", SpinEventDataN);
        }
        else
        {
            // A new round keeps the trigger type, starts both counts from the award, clears the
            // award and seeds the round's win total with this spin's win.
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.IsFreeSpin = true;
            SpinEventDataN.FreeSpinCount = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum = SpinEventDataN.FreeSpinCountAdd;//is for FreeSpinAmount
            SpinEventDataN.FreeSpinCountAdd = 0;
            SpinEventDataN.FreeSpinAmountSum = SpinEventDataN.SpinResultWin;
            Dispatcher.Dispatch("SpinFreeStartStartTip", SpinEventDataN);
        }
        return null;
    }

    public void OnFreeSpinStartEndTipButtonClicked()
    {
        OnFreeSpinStartEndTip(null);
    }

    public void OnFreeSpinEndEndTipButtonClicked()
    {
        OnFreeSpinEndEndTip(null);
    }

    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        SetFreeSpinText(SpinEventDataN.FreeSpinCount);
        // The start tip shows the count and then closes itself after one second; the button
        // handler can also close it.
        StartCoroutine(DelayOnFreeSpinStartEndTip());
        return null;
    }

    IEnumerator DelayOnFreeSpinStartEndTip()
    {
        yield return new WaitForSeconds(1.0f);
        OnFreeSpinStartEndTip(null);
    }

    public override IEventData OnFreeSpinStartEndTip(IEventData EventData)
    {
        // Restores normal time speed and hides the start tip after putting it back under
        // TipContainer.
        UnityEngine.Time.timeScale = 1;
        if (FreeSpinStartStartTip != null)
        {
            FreeSpinStartStartTip.transform.SetParent(TipContainer.transform, true);
            FreeSpinStartStartTip.gameObject.SetActive(false);
        }

        if (SpinEventDataN.FreeSpinType > 0)
        {
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType; if (SpinEventDataN.IsFreeSpinContinue) { SpinEventDataN.FreeSpinType = 0; }
        }

        SpinEventDataN.IsFreeSpinEffectComplete = true;
        SpinEventDataN.IsFreeSpinning = true;
        IsFreeSpinEndStartTip = false;
        if (SpinEventDataN.IsLineBigData)
        {
            SpinEventDataN.IsLineBigData = false;
        }
        if (SpinEventDataN.IsBigWinData)
        {
            SpinEventDataN.IsBigWinData = false;
        }
        FreeSpinDelay = 0;


        if (ClientBase.Svr_SpinEventData_N != null)
        {
            ReelVegasSpinMessageEventData Data = new ReelVegasSpinMessageEventData();
            // A non-empty sticky list counts as one respin, which is subtracted from the server's
            // free spin count; for example 5 free spins with stickies give 4 left.
            if (ClientBase.Svr_SpinEventData_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count <= 0)
            {
                Data.ReSpinCount = 0;
            }
            else
            {
                Data.ReSpinCount = 1;
            }
            Data.FreeSpinLeftCount = ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num - Data.ReSpinCount;
        }

        return null;
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        return base.OnFreeSpinEndStartTip(EventData);
    }

    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        base.OnFreeSpinEndEndTip(EventData);
        // After the base handler, the end tip is put back at local position (0, -105, 0).
        FreeSpinEndStartTip.transform.localPosition = new Vector3(0, -105, 0);
        return null;
    }

    #endregion-------------FreeSpin
    public override void PlayWildDropEffect(int reelIndex)
    {
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            SymbolController _SymbolController = CurReelSymbolResultListDic[reelIndex][0];
            // The drop animation plays only when the reel's top result symbol has Type 1 and that
            // reel has a wild effect.
            if (_SymbolController.CurSymbolData.Type == 1 && reelIndex < WildEffectList.Count)
            {
                WildEffectList[reelIndex].gameObject.SetActive(true);
                WildEffectList[reelIndex].AnimationState.ClearTracks();
                WildEffectList[reelIndex].AnimationState.SetAnimation(0, WildDropAnimationName, false);
            }
        }
    }

    public override IEnumerator NervousSpin(int reelIndex)
    {
        // Only reels 3 to 7 get the fast stop and effect; any other index does nothing.
        if (reelIndex >= 3 && reelIndex < 8)
        {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));
            yield return new WaitForSeconds(0.4f);

            // The looping effect shown is the one at reelIndex - 3, which belongs to the reel
            // after the one that triggered.
            if (reelIndex - 3 >= 0 && reelIndex - 3 < nervousSpinEffectList.Count)
            {
                nervousSpinEffectList[reelIndex - 3].gameObject.SetActive(true);
                nervousSpinEffectList[reelIndex - 3].AnimationState.SetAnimation(0, "animation", true);
            }
        }
    }

    private void SetFreeSpinText(int number)
    {
        // Zero or a negative count hides the free-spin tip.
        if (number > 0)
        {
            freeSpinTipTransform.gameObject.SetActive(true);
            freeSpinTipText.text = number.ToString();
        }
        else
        {
            freeSpinTipTransform.gameObject.SetActive(false);
        }
    }


    #region -----------------SlotSymbol
    public override void SymbolCreate(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        GameObject symbolObject = ABSlotSymbolPrefab.Instance.Symbol;
        // Fills the reel's free pool with ReelSymbolCount new symbols under that reel's parent
        // transform.
        for (int i = 0; i < CurSlotData.Config.ReelSymbolCount; i++)
        {
            GameObject _symbolObject = GameObject.Instantiate(symbolObject);
            _symbolObject.name = "Symbol";
            _symbolObject.transform.SetParent(curSlotReelParentList[reelIndex]);
            _symbolObject.transform.localScale = UnityEngine.Vector3.one;
            _symbolObject.transform.localEulerAngles = UnityEngine.Vector3.zero;
            _symbolObject.transform.localPosition = (Vector3)(CurSlotReelPosList[reelIndex] - new Vector2(0, ReelSymbolMaxYSet));
            // Each symbol starts ReelSymbolMaxYSet below the reel position and is placed first
            // among its siblings, so later siblings draw over it.
            _symbolObject.transform.SetAsFirstSibling();
            SymbolController symbolController = _symbolObject.GetComponent<SymbolController>();
            CurReelSymbolListDic_Free[reelIndex].Add(symbolController);
        }
    }

    public override SymbolController SymbolGetFree(int reelIndex)
    {
        SymbolController controller = null;
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return controller;
        }
        GameObject symbolObject = ABSlotSymbolPrefab.Instance.Symbol;
        // An empty pool gets one new symbol, built the same way as in SymbolCreate.
        if (CurReelSymbolListDic_Free[reelIndex].Count <= 0)
        {
            GameObject _symbolObject = GameObject.Instantiate(symbolObject);
            _symbolObject.name = "Symbol";
            _symbolObject.transform.SetParent(curSlotReelParentList[reelIndex]);
            _symbolObject.transform.localScale = UnityEngine.Vector3.one;
            _symbolObject.transform.localEulerAngles = UnityEngine.Vector3.zero;
            _symbolObject.transform.localPosition = (Vector3)(CurSlotReelPosList[reelIndex] - new Vector2(0, ReelSymbolMaxYSet));
            _symbolObject.transform.SetAsFirstSibling();
            SymbolController symbolController = _symbolObject.GetComponent<SymbolController>();
            CurReelSymbolListDic_Free[reelIndex].Add(symbolController);
        }

        // Returns the first pooled controller; this method does not take it out of the pool. An
        // out-of-range reel index returns null.
        controller = CurReelSymbolListDic_Free[reelIndex][0];
        return controller;
    }
    #endregion-----------------SlotSymbol
}

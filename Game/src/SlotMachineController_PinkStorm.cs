/*
 * Drives one slot machine variant: it tracks special symbols as each reel stops and picks stop
 * sounds and fast-stop effects from them. It keeps a row of bet-scaled jackpot counters in step
 * with server pushes and bet changes, and plays a timed jackpot sequence that the
 * "JackpotWinEffectEnd" event closes. It stages winning-line highlights through its own delay
 * fields before handing control to the base result loop. It also runs free-spin entry, retrigger
 * and end animations, and holds the next spin result back while the diamond intro plays. Per-spin
 * counters are reset in SpinStartIntial and filled by AfterSpinStop, then read by SpinComplete and
 * the helpers it calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class SlotMachineController_PinkStorm : SlotMachineController {
    protected bool IsJackpotEnable = true;

    /// <summary>
    /// Only read in OnBigWinEffectStart; while false (its default) the base big-win effect always
    /// runs.
    /// </summary>
    protected bool IsJackpotRollWatingForWin;
    public List<GameObject> NervouseSpinEffectList;

    public GameObject BottombarMask;

    [Header ("Audio")]
    public AudioClip DiamondDropAu;
    public AudioClip ScatterDropAu;
    public AudioClip JackpotAddBetAu;
    public AudioClip HitJackpotBetAu;
    public AudioClip HitScatterAu;

    [Header ("Jackpot")]
    public List<NumberStepDiamondJackpot> JackpotValueTextList;
    public TipJackpotWin JackpotWinView;
    public List<GameObject> JackpotAddBetEffectList;
    public List<GameObject> JackpotHighLightEffectList;

    [Header ("Freespin")]
    public List<GameObject> AddDiamondColumnEffectList;
    public GameObject FreespinTip;
    public Text FreespinTipText;

    public Text FreespinMultiText;

    /// <summary>
    /// Total free spins shown in the tip; the value set on entering free spins replaces this
    /// default, and retriggers add to it.
    /// </summary>
    private int FreespinTotalCount = 10;
    public GameObject FreespinEffectPanel;
    public GameObject FreespinMultiplePanel;
    public GameObject ExtraDiamondItem;
    public GameObject AddDiamondText;
    /// <summary>
    /// Local end positions for the 25 diamonds in the free-spin intro, a 5x5 grid built in Awake;
    /// the list order is row-major, so index % 5 gives the column.
    /// </summary>
    List<Vector2> ExtraDiamondEndPosList = new List<Vector2> ();
    public GameObject AddFreespinEffect;
    /// <summary>
    /// Running totals over the reels stopped so far in the current spin; SpinStartIntial zeroes
    /// them and AfterSpinStop adds to them.
    /// </summary>
    private int ScatterCountInStoppedReel;
    private int DiamondCountInStoppedReel;
    private int StoppedReelCount;
    /// <summary>
    /// Set when the free-spin start button is clicked; the next server spin result is then delayed
    /// by OnDelaySpinResult and the flag is cleared.
    /// </summary>
    private bool IsShowFreespinStartEffect;
    /// <summary>
    /// Set by SpinComplete when lines pay and no free spins were added; ResultEffectUpdate consumes
    /// it once to flash all winning lines together.
    /// </summary>
    private bool NeedCheckWinWilds;
    /// <summary>
    /// Handle to the running bet-increase sweep so a new bet change can stop it before starting
    /// another.
    /// </summary>
    private IEnumerator RunChangeJackpotMultCoroutine;
    /// <summary>
    /// Last bet the jackpot multiplier was computed for; zero until the first ChangeJackpotMult, so
    /// the first call sets a baseline without playing the sweep.
    /// </summary>
    private int OldBetValue;
    /// <summary>
    /// Countdown gating the per-line display; 0.1 is the reset value (also set by
    /// ResultEffectClear) and ResultEffectUpdate treats exactly 0.1 as "not yet flashed".
    /// </summary>
    private float AllLineEffectDelay = 0.1f;

    private float ChangeJackpotMultEffectInterval = 0.2f;
    private float ChangeJackpotMultEffectSpeed = 0.8f;

    public override void Awake () {
        base.Awake ();
        // Builds the grid once. x = (i % 5 - 2) * 136 gives -272, -136, 0, 136, 272; y = (i / 5 -
        // 1) * 40 - 60 gives -100, -60, -20, 20, 60 by row. For i = 7: x = 0, y = -60.
        if (ExtraDiamondEndPosList.Count == 0) {
            var x = 0;
            var y = 0;
            for (int i = 0; i < 25; i++) {
                x = (i % 5 - 2) * 136;
                y = (Mathf.FloorToInt (i / 5) - 1) * 40 - 60;
                ExtraDiamondEndPosList.Add (new Vector2 (x, y));
            }
        }
    }

    public override void Start () {
        base.Start ();
    }

    public override void Intial () {
        base.Intial ();
    }

    public override IEnumerator IntialSlot () {
        // Handlers are registered before base initialisation so a jackpot list pushed during it is
        // not missed; OnDestroy removes the same pair.
        Dispatcher.Register ("JackpotWinEffectEnd", OnCloseJackpotWinView);
        Dispatcher.Register ("Svr_SlotsMachineDiamondJackpotList", RefreshDiamondJackpot);
        BottombarMask.SetActive (false);
        yield return StartCoroutine (base.IntialSlot ());
    }

    public override void OnDestroy () {
        Dispatcher.Unregister ("JackpotWinEffectEnd", OnCloseJackpotWinView);
        Dispatcher.Unregister ("Svr_SlotsMachineDiamondJackpotList", RefreshDiamondJackpot);
        base.OnDestroy ();
    }

    public override int getEnterRoomSymbolIndex (
        int symbolIndex,
        int reelIndex,
        Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect) {
        // When a fixed entry symbol exists for this reel it is returned whatever symbolIndex asks
        // for; otherwise the base choice applies.
        if (EnterRoomSymbolList != null && EnterRoomSymbolList.Count > reelIndex) {
            return EnterRoomSymbolList[reelIndex];
        }
        return base.getEnterRoomSymbolIndex (symbolIndex, reelIndex, reelSymbolDataListDicSelect);
    }

    public override IEventData OnBet (IEventData EventData) {
        var result = base.OnBet (EventData);
        // Recomputes jackpot multipliers after the base has applied the new bet.
        ChangeJackpotMult ();
        return null;
    }

    public override void SlotMachineIntial () {
        IsShowFreespinStartEffect = false;
        FreespinEffectPanel.gameObject.SetActive (false);
        base.SlotMachineIntial ();
        // Passing null is allowed because RefreshDiamondJackpot ignores its argument apart from
        // returning it.
        RefreshDiamondJackpot (null);
    }

    public override void SpinStartIntial () {
        // Clears the per-spin tallies and jackpot highlights so AfterSpinStop starts counting from
        // zero for this spin.
        StoppedReelCount = 0;
        ScatterCountInStoppedReel = 0;
        DiamondCountInStoppedReel = 0;
        foreach (var effect in JackpotHighLightEffectList) {
            effect.SetActive (false);
        }
        base.SpinStartIntial ();
    }

    public override IEventData OnSpin (IEventData EventData) {
        base.OnSpin (EventData);
        if (SpinEventDataN.IsFreeSpin) {
            // During free spins the tip text is refreshed with the new count; outside them the tip
            // is hidden. The multiplier panel is hidden either way until SpinComplete decides.
            RefreshRespinTip ();
        } else {
            FreespinTip.gameObject.SetActive (false);
        }
        FreespinMultiplePanel.gameObject.SetActive (false);
        return null;
    }

    public override IEventData OnSvr_SpinResult (IEventData EventData) {
        // Just after the free-spin intro starts, the result is held back so the diamond animation
        // can finish before the reels react.
        if (IsShowFreespinStartEffect) {
            IsShowFreespinStartEffect = false;
            StartCoroutine (OnDelaySpinResult (EventData));
        } else {
            base.OnSvr_SpinResult (EventData);
        }
        return null;
    }

    public override void CheckBigWin () {
        base.CheckBigWin ();
        // A jackpot hit cancels the base big-win flag so the jackpot view shows instead;
        // OnCloseJackpotWinView restores it afterwards when big_win is set outside free spins.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0) {
            SpinEventDataN.IsBigWinData = false;
        }
    }

    IEnumerator OnDelaySpinResult (IEventData EventData) {
        // Waits 8.2 s for the intro; the last of the 25 diamonds starts moving at 24 * 0.3 = 7.2
        // s.
        yield return new WaitForSeconds (8.2f);
        FreespinEffectPanel.gameObject.SetActive (false);
        FreespinTip.gameObject.SetActive (true);
        AddFreespinEffect.SetActive (false);
        FreespinTip.transform.DOKill ();
        // Starts the tip at zero width and grows it horizontally to full size over 0.5 s.
        FreespinTip.transform.localScale = new Vector3 (0, 1, 1);
        FreespinTip.transform.DOScaleX (1, 0.5f);
        base.OnSvr_SpinResult (EventData);
    }

    public override void SpinStopIntial () {
        base.SpinStopIntial ();
    }

    public override void AfterSpinStop (int reelIndex) {
        // Ignores out-of-range reels, so StoppedReelCount counts only valid stops.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount) {
            return;
        }
        // The fast-spin marker on a reel is turned off once that reel itself stops.
        if (NervouseSpinEffectList.Count > reelIndex && NervouseSpinEffectList[reelIndex] != null) {
            NervouseSpinEffectList[reelIndex].SetActive (false);
        }
        bool isSideOff = false;
        bool isBallsOff = false;
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1) {
            for (int j = 0; j < CurReelSymbolResultListDic[reelIndex].Count; j++) {
                var item = CurReelSymbolResultListDic[reelIndex][j];
                // Type 2 symbols add to the scatter tally and Type 3 to the diamond tally; the
                // tallies keep growing across reels, so later reels see earlier counts.
                if (item.CurSymbolData.Type == 2) {
                    ScatterCountInStoppedReel++;
                    isSideOff = true;
                } else if (item.CurSymbolData.Type == 3) {
                    DiamondCountInStoppedReel++;
                    isBallsOff = true;
                }
            }
            // Starts the fast-stop effect for the next reel when four or more diamonds have landed
            // so far, except on reel 2 once two scatters have landed.
            if (!(reelIndex == 2 && ScatterCountInStoppedReel >= 2) && DiamondCountInStoppedReel >= 4) {
                StartCoroutine (NervousSpin (reelIndex));
            }
        }
        // Scatter sound is dropped on reel 2 with at most one scatter so far and on reel 3 with at
        // most two; for example one scatter on each of reels 0 and 3 gives a total of 2 at reel 3,
        // so no scatter sound.
        if (reelIndex == 2 && ScatterCountInStoppedReel <= 1 || reelIndex == 3 && ScatterCountInStoppedReel <= 2) {
            isSideOff = false;
        }
        if (reelIndex == 4 && DiamondCountInStoppedReel <= 3) {
            isBallsOff = false;
        }
        // Sound priority is scatter, then diamond, then the ordinary reel-stop sound.
        if (isSideOff) {
            AudioManager.PlayOnShoot (ScatterDropAu, 1);
        } else if (isBallsOff) {
            AudioManager.PlayOnShoot (DiamondDropAu, 1);
        } else {
            AudioManager.PlayOnShoot (ABSlotSound.Instance.ReelStopAu, 1);
        }
        StoppedReelCount++;
    }

    public override IEnumerator NervousSpin (int reelIndex) {
        // Needs an effect for the following reel; it switches reel stopping to the fast delay,
        // which OnSpinStop resets to zero, and shows the marker 0.4 s later.
        if (NervouseSpinEffectList.Count > reelIndex + 1 && NervouseSpinEffectList[reelIndex + 1] != null) {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine (SpinFastEffect (reelIndex));
            yield return new WaitForSeconds (0.4f);
            NervouseSpinEffectList[reelIndex + 1].SetActive (true);
        }
    }

    public override void PlayWildDropEffect (int reelIndex) {
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1) {
            // Only row 1 of the reel is checked, so a Type 1 symbol in another row does not play
            // this effect.
            var item = CurReelSymbolResultListDic[reelIndex][1];
            if (item.CurSymbolData.Type == 1 && reelIndex < WildEffectList.Count) {
                WildEffectList[reelIndex].gameObject.SetActive (true);
                WildEffectList[reelIndex].AnimationState.ClearTracks ();
                // Tracks are cleared first so "animation2" restarts from its beginning on track 0
                // without looping.
                WildEffectList[reelIndex].AnimationState.SetAnimation (0, "animation2", false);
            }
        }
    }

    public override void SpinComplete () {
        base.SpinComplete ();
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum > 0) {
            // After a win the next free spin waits 3 s, otherwise 1 s; CheckNormalJackpotWin and
            // OnCloseJackpotWinView override this later.
            FreeSpinDelay = 3;
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0) {
                if (SpinEventDataN.IsFreeSpin && ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_multiplier > 0) {
                    FreespinMultiplePanel.gameObject.SetActive (true);
                    // Shows e.g. "x3", scaling from 0 to 1.6 and back to 1, 0.4 s each way.
                    FreespinMultiText.text = "x" + ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_multiplier;
                    FreespinMultiText.transform.DOKill ();
                    FreespinMultiText.transform.localScale = Vector3.zero;
                    FreespinMultiText.transform.DOScale (1.6f, 0.4f).OnComplete (() =>
                        FreespinMultiText.transform.DOScale (1f, 0.4f));
                } else {
                    FreespinMultiplePanel.gameObject.SetActive (false);
                }
                // The all-lines flash is requested only when no free spins were added this spin.
                if (SpinEventDataN.FreeSpinCountAdd <= 0) {
                    NeedCheckWinWilds = true;
                }
            } else {
                FreespinMultiplePanel.gameObject.SetActive (false);
            }
        } else {
            FreespinMultiplePanel.gameObject.SetActive (false);
            FreeSpinDelay = 1;
        }
        PlayDiamondItemAnimation ();
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0) {
            StartCoroutine (CheckNormalJackpotWin ());
        }
        // A level-up may change the bet, so the jackpot multiplier is rechecked.
        if (SpinEventDataN.IsLevelUpData) {
            ChangeJackpotMult ();
        }
    }

    void ClearItemSpecialAnimation (bool clearCoin = true) {
        for (int i = 0; i < CurReelSymbolListDic.Count; i++) {
            for (int j = 0; j < CurReelSymbolListDic[i].Count; j++) {
                // Explicit cast, so every symbol in the dictionary must be a
                // SymbolController_PinkStorm; only Id 10 symbols have their reward effect cleared.
                var item = (SymbolController_PinkStorm) CurReelSymbolListDic[i][j];
                if (item != null && item.CurSymbolData.Id == 10) {
                    item.RewardEffectClear (false);
                }
            }
        }

    }

    void PlayDiamondItemAnimation () {
        // With at least three diamonds across the spin, every Id 10 symbol is lit and
        // LineEffectDelay is pushed to 10000 to hold off the normal line cycling.
        if (DiamondCountInStoppedReel >= 3) {
            for (int i = 0; i < CurReelSymbolResultListDic.Count; i++) {
                for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++) {
                    if (CurReelSymbolResultListDic[i][j].CurSymbolData.Id == 10) {
                        CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh (1);
                    }
                }
            }
            LineEffectDelay = 10000;
        }
    }

    void PlayBonusItemAnimation () {
        // Same pattern as the diamond version but for Id 9 symbols, gated on three or more
        // scatters.
        if (ScatterCountInStoppedReel >= 3) {
            for (int i = 0; i < CurReelSymbolResultListDic.Count; i++) {
                for (int j = 0; j < CurReelSymbolResultListDic[i].Count; j++) {
                    if (CurReelSymbolResultListDic[i][j].CurSymbolData.Id == 9) {
                        CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh (1);
                    }
                }
            }
            LineEffectDelay = 10000;
        }
    }

    IEnumerator CheckNormalJackpotWin () {
        BottombarMask.SetActive (true);
        // jackpot_type counts from 1, so type 1 maps to counter index 0.
        var jackpotIndex = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type - 1;
        long winValue = 0;
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value.Count > 0) {
            winValue = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value[0];
        }
        // Shown value is the win minus the counter's bet-scaled base: win 50000, init 10000,
        // multiplier 2 gives 30000.
        var jackpotValue = (long) (winValue - JackpotValueTextList[jackpotIndex].GetInitNumber () *
            JackpotValueTextList[jackpotIndex].GetJackpotMulti ());
        JackpotValueTextList[jackpotIndex].SetNumberText (jackpotValue);
        JackpotHighLightEffectList[jackpotIndex].SetActive (true);

        if (SpinEventDataN.IsFreeSpin) {
            // A huge FreeSpinDelay halts automatic free spins until OnCloseJackpotWinView resets
            // it to 0; in normal play auto spin is stopped instead.
            FreeSpinDelay = 10000;
        } else if (SpinEventDataN.IsAutoSpin) {
            Dispatcher.Dispatch ("SpinAutoStop");
        }
        AudioManager.Instance.PlayMultiTimes (HitJackpotBetAu, 1f, 2);
        // The view opens 4.2 s after the hit, and the bottom bar stays masked one more second.
        yield return new WaitForSeconds (4.2f);
        ShowJackpotWinView (jackpotIndex, winValue);

        yield return new WaitForSeconds (1f);
        BottombarMask.SetActive (false);
    }

    private void ShowJackpotWinView (int level, long chip) {
        // The view gets the current spin and bet data before it is shown with the win amount.
        JackpotWinView.SpinEventData_N = SpinEventDataN;
        JackpotWinView.BetEventData_N = BetEventDataN;
        JackpotWinView.gameObject.SetActive (true);
        JackpotWinView.Show (chip);
    }

    IEventData OnCloseJackpotWinView (IEventData EventData) {
        // Runs on "JackpotWinEffectEnd"; reads jackpot_type again from the current response, so it
        // relies on that response still being the one that hit.
        var jackpotIndex = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type - 1;
        JackpotValueTextList[jackpotIndex].SetNumberText (0);
        // Zeroes the won counter, both on screen and in the shared jackpot manager.
        SlotJackpotManager.Instance.ResetOneJackpot (23, jackpotIndex, 0);

        JackpotHighLightEffectList[jackpotIndex].SetActive (false);
        if (SpinEventDataN.IsFreeSpin) {
            FreeSpinDelay = 0;
        }
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.big_win > 0 && !SpinEventDataN.IsFreeSpin) {
            SpinEventDataN.IsBigWinData = true;
        }
        // Calls the base method directly, skipping this class's override that suppresses the view
        // while jackpot_type > 0.
        base.ShowDoubleNextSpinValueView ();
        return null;
    }

    private void ChangeJackpotMult () {
        if (BetEventDataN.Bet != OldBetValue) {
            // The divisor falls back to 200 when no jackpot info or min_bet is given. Bet 1000
            // with min_bet 200 gives multiplier 5.0 for every counter.
            int baseBet = SlotJackpotManager.DiamondJackpotCurInfo != null && SlotJackpotManager.DiamondJackpotCurInfo.min_bet > 0 ? SlotJackpotManager.DiamondJackpotCurInfo.min_bet : 200;
            for (int i = 0; i < JackpotValueTextList.Count; i++) {
                JackpotValueTextList[i].SetJackpotMulti((float) BetEventDataN.Bet / (float)baseBet);
                JackpotValueTextList[i].ShowNumberText ();
            }
            // The sweep and sound play only when the bet rises from a real earlier value, never on
            // the first call or when the bet drops.
            if (OldBetValue != 0 && BetEventDataN.Bet > OldBetValue) {
                // Any sweep still running is stopped first so two do not move the same objects.
                if (RunChangeJackpotMultCoroutine != null) {
                    StopCoroutine (RunChangeJackpotMultCoroutine);
                    RunChangeJackpotMultCoroutine = null;
                }
                RunChangeJackpotMultCoroutine = RunChangeJackpotMultEffect ();
                StartCoroutine (RunChangeJackpotMultCoroutine);
                AudioManager.PlayOnShoot (JackpotAddBetAu, 1);
            }

            OldBetValue = BetEventDataN.Bet;
        }
    }

    /// <summary>
    /// Each effect starts at x = -126 and moves over 0.8 s to 112 - 25 * index (112, 87, 62, ...),
    /// hiding on arrival; starts are 0.2 s apart.
    /// </summary>
    public IEnumerator RunChangeJackpotMultEffect () {
        var index = 0;
        foreach (var item in JackpotAddBetEffectList) {
            item.SetActive (true);
            item.transform.DOKill ();
            item.transform.localPosition = new Vector3 (-126, 0, 0);
            item.transform.DOLocalMoveX (112 - 25 * index, ChangeJackpotMultEffectSpeed).OnComplete (() => {
                item.SetActive (false);
            });
            index++;
            yield return new WaitForSeconds (ChangeJackpotMultEffectInterval);
        }

    }
    IEventData RefreshDiamondJackpot (IEventData eventData) {
        // Without bet data no multiplier can be computed, so nothing is updated.
        if (BetEventDataN == null) {
            return eventData;
        }
        int baseBet = SlotJackpotManager.DiamondJackpotCurInfo != null && SlotJackpotManager.DiamondJackpotCurInfo.min_bet > 0 ? SlotJackpotManager.DiamondJackpotCurInfo.min_bet : 200;
        SlotJackpotManager.DiamondJackpotCurrentInfo info = null;
        var jacpotMap = SlotJackpotManager.Instance.GetDiamondJackpotCurrentInfoDictionary ();
        // Bounded by both lists, and JackpotHighLightEffectList is indexed too, so it must be at
        // least as long as the loop.
        for (int i = 0; i < JackpotValueTextList.Count && i < jacpotMap.Count; i++) {
            // Highlighted counters are mid jackpot display and are left alone until the win view
            // closes.
            if (JackpotHighLightEffectList[i].activeSelf) {
                continue;
            }

            info = jacpotMap[i];
            if (info != null && JackpotValueTextList[i] != null) {
                // Loads multiplier, base, current and target values and speed from the server
                // info, then redraws the counter.
                JackpotValueTextList[i].SetJackpotMulti((float) BetEventDataN.Bet / (float)baseBet);
                JackpotValueTextList[i].SetInitNumber (info.initValue);
                JackpotValueTextList[i].SetCurJackpotNumber (info.curJackpotValue);
                JackpotValueTextList[i].SetTarJackpotNumber (info.tarJackpotValue);
                JackpotValueTextList[i].SetSpeed (info.speed);
                JackpotValueTextList[i].ShowNumberText ();
            }
        }
        return null;
    }

    public override void ResultEffectUpdate () {
        // Nothing runs until reels have stopped and their effects finished.
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd) {
            return;
        }
        if (CurReelSymbolResultListDic.Count <= 0) {
            return;
        }
        if (CurLineKeys != null && CurLineKeys.Length > 0 && AllLineEffectDelay > 0) {
            // Exactly 0.1 means the delay was just reset; with a pending request the all-lines
            // flash plays once and sets the delay to 1 s.
            if (AllLineEffectDelay == 0.1f && NeedCheckWinWilds) {
                NeedCheckWinWilds = false;
                AllLineEffectDelay = 0;
                PlayAllLineSymbolAnimation ();
            }
            // Counts down per frame; base line cycling resumes only when the delay drops to zero
            // or below.
            AllLineEffectDelay -= Time.deltaTime;
            return;
        }
        base.ResultEffectUpdate ();
    }

    private void PlayAllLineSymbolAnimation () {
        if (CurLineKeys != null && CurLineKeys.Length == 0) {
            return;
        }
        var isWild = false;
        for (int i = 0; i < CurLineKeys.Length; i++) {
            var reelIndexList = CurLineRewardDataDic[CurLineKeys[i]].IndexList;
            var rewardCount = CurLineRewardDataDic[CurLineKeys[i]].RewardSymbolId;
            // RewardSymbolId bounds how many leading reels of the line are lit: IndexList
            // [1,0,2,1,1] with RewardSymbolId 3 lights rows 1, 0 and 2 of reels 0 to 2.
            for (int j = 0; j < Math.Min (reelIndexList.Count, rewardCount); j++) {
                var item = CurReelSymbolResultListDic[j][reelIndexList[j]];
                if (item.CurSymbolData.Type == 1) {
                    isWild = true;
                }
                item.IsLineRewardEffect = true;
                item.RewardLineEffectRefresh (1);
            }
        }
        if (isWild) {
            AudioManager.PlayOnShoot (ABSlotSound.Instance.WildAu, 1);
        }
        // One second of the combined flash before ResultLineNormalEffectStart may show single
        // lines.
        AllLineEffectDelay = 1;
        LineEffectDelay = 1;
    }

    void CheckWinWild () {
        if (CurLineKeys != null && CurLineKeys.Length == 0) {
            return;
        }

        var isWild = false;
        for (int i = 0; i < CurLineKeys.Length; i++) {
            var reelIndexList = CurLineRewardDataDic[CurLineKeys[i]].IndexList;
            var rewardCount = CurLineRewardDataDic[CurLineKeys[i]].RewardSymbolId;
            // Like PlayAllLineSymbolAnimation but lights only Type 1 symbols within each line's
            // span, and gives a shorter 0.5 s hold when any are found.
            for (int j = 0; j < Math.Min (reelIndexList.Count, rewardCount); j++) {
                var item = CurReelSymbolResultListDic[j][reelIndexList[j]];
                if (item.CurSymbolData.Type == 1) {
                    item.IsLineRewardEffect = true;
                    item.RewardLineEffectRefresh (1);
                    isWild = true;
                }
            }
        }
        if (isWild) {
            AllLineEffectDelay = 0.5f;
            LineEffectDelay = 1;
            AudioManager.PlayOnShoot (ABSlotSound.Instance.WildAu, 1);
        }
    }

    public override void ResultLineNormalEffectStart () {
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0) {
            return;
        }
        if (CurLineRewardDataDic.Count <= 0) {
            return;
        }
        // Single-line display waits while the all-lines delay is still running.
        if (CurLineKeys != null && CurLineKeys.Length > 0 && AllLineEffectDelay > 0) {
            return;
        }
        var reelIndexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        var rewardCount = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;
        SymbolData data = null;
        bool isWild = false;
        int multipliersIndex = 0;
        int multipliers = 0;
        List<int> wms = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        var newWinMultipler = 1;
        // RewardSymbolId is the number of leading reels that count on this line, read again here
        // as the skip bound.
        var symbolCount = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

        SetAllSymbolGray ();
        for (int i = 0; i < WinEffectList.Count; i++) {
            SetWinAnimationVisibleForWinItem (i, false);
        }

        // The wild check runs before the skip, so a Type 1 or 12 symbol past the paying span still
        // counts for the sound.
        for (int i = 0; i < reelIndexList.Count; i++) {
            data = CurReelSymbolResultDataListDic[i][reelIndexList[i]];
            if (data.Type == 1 || data.Type == 12) {
                isWild = true;
            }
            if (i >= symbolCount) {
                continue;
            }
            if (i < WinEffectList.Count) {
                SetWinAnimationVisibleForWinItem (i, true);
            }
            // Without sticky rewards the regular symbol is used; with them the sticky symbol at
            // that spot is used when present, else the regular one.
            if (!CurSlotData.RewardsData.Sticky) {
                // Symbols already flagged for a line effect keep their current effect and use up
                // no multiplier.
                if (!CurReelSymbolResultListDic[i][reelIndexList[i]].IsLineRewardEffect) {
                    CurReelSymbolResultListDic[i][reelIndexList[i]].IsLineRewardEffect = true;
                    // Wild multipliers are used in line order, one per wild: WildMultipliers [2,3]
                    // with wilds on reels 1 and 3 gives them 2 and 3, and newWinMultipler becomes
                    // 6. Extra wilds beyond the list get 1.
                    if ((data.Type == 1 || data.Type == 12) && wms != null && multipliersIndex <= (wms.Count - 1)) {
                        multipliers = wms[multipliersIndex];
                        newWinMultipler = newWinMultipler * multipliers;
                        CurReelSymbolResultListDic[i][reelIndexList[i]].RewardLineEffectRefresh (multipliers);
                        multipliersIndex++;
                    } else {
                        CurReelSymbolResultListDic[i][reelIndexList[i]].RewardLineEffectRefresh (1);
                    }
                }
            } else {
                if (CurReelSymbolResultStickyListDic[i][reelIndexList[i]] != null) {
                    if (!CurReelSymbolResultStickyListDic[i][reelIndexList[i]].IsLineRewardEffect) {
                        CurReelSymbolResultStickyListDic[i][reelIndexList[i]].IsLineRewardEffect = true;
                        if ((data.Type == 1 || data.Type == 12) && wms != null && multipliersIndex <= (wms.Count - 1)) {
                            multipliers = wms[multipliersIndex];
                            newWinMultipler = newWinMultipler * multipliers;
                            CurReelSymbolResultStickyListDic[i][reelIndexList[i]].RewardLineEffectRefresh (multipliers);
                            multipliersIndex++;
                        } else {
                            CurReelSymbolResultStickyListDic[i][reelIndexList[i]].RewardLineEffectRefresh (1);
                        }
                    }
                } else {
                    if (!CurReelSymbolResultListDic[i][reelIndexList[i]].IsLineRewardEffect) {
                        CurReelSymbolResultListDic[i][reelIndexList[i]].IsLineRewardEffect = true;
                        if ((data.Type == 1 || data.Type == 12) && wms != null && multipliersIndex <= (wms.Count - 1)) {
                            multipliers = wms[multipliersIndex];
                            newWinMultipler = newWinMultipler * multipliers;
                            CurReelSymbolResultListDic[i][reelIndexList[i]].RewardLineEffectRefresh (multipliers);
                            multipliersIndex++;
                        } else {
                            CurReelSymbolResultListDic[i][reelIndexList[i]].RewardLineEffectRefresh (1);
                        }
                    }
                }
            }
        }
        // The wild sound plays only during the first pass through the lines.
        if (!LineEffectCircled && isWild) {
            AudioManager.PlayOnShoot (ABSlotSound.Instance.WildAu, 1);
        }
        LineEffectIndex++;
        // After the last line the index wraps to 0 and LineEffectCircled is set; a pending
        // free-spin transition is flagged at that point.
        if (LineEffectIndex >= CurLineRewardDataDic.Count) {
            if (IsLineEffectFreeSpinNeed) {
                IsLineEffectFreeSpin = true;
            }
            LineEffectIndex = 0;
            LineEffectCircled = true;
        }
    }

    /// <summary>
    /// Left empty, so showing a line never grays the other symbols.
    /// </summary>
    public override void SetAllSymbolGray () {
    }
    public override void ResultEffectClear (bool IsStickyIgnore = false) {
        base.ResultEffectClear (IsStickyIgnore);
        // Resets the all-lines gate to its sentinel for the next result.
        AllLineEffectDelay = 0.1f;
    }

    public override IEventData OnSpinStop (IEventData EventData) {
        base.OnSpinStop (EventData);
        if (ReelStopDelay > 0) {
            ReelStopDelay = 0;
        }
        return null;
    }

    protected override float GetNormalReelStopDelay () {
        // A player stop ends reels almost at once; otherwise reels stop 0.5 s apart.
        if (IsSpinStop)
            return 0.00001f;
        return 0.5f;
    }

    public override IEnumerator SpecialGet (int reelIndex) {

        PlayWildDropEffect (reelIndex);
        for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++) {
            var s_r_l_d_i = CurReelSymbolResultListDic[reelIndex][i];
            // Skipped for sticky free spins; otherwise Type 1 or 12 symbols on any reel except the
            // last start their get effect.
            if (!CurSlotData.RewardsData.Sticky || !SpinEventDataN.IsFreeSpin) {
                if (s_r_l_d_i.CurSymbolData.Type == 1 || s_r_l_d_i.CurSymbolData.Type == 12 || s_r_l_d_i.CurSymbolData.Type == 2) {
                    if (reelIndex < CurSlotData.ReelsData.ReelData.Count - 1) {
                        if (s_r_l_d_i.CurSymbolData.Type == 1 || s_r_l_d_i.CurSymbolData.Type == 12) {
                            s_r_l_d_i.SpecialGetEffectStart (s_r_l_d_i.CurSymbolData.EffectGetKeep);
                        }
                    }
                }
            }
        }

        yield break;
    }

    protected override void ShowDoubleNextSpinValueView () {
        // Suppressed for jackpot spins; OnCloseJackpotWinView shows it after the jackpot view
        // closes.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0) {
            return;
        }
        base.ShowDoubleNextSpinValueView ();
    }

    public override IEnumerator OnBigWinEffectStart () {

        // The base big-win effect runs unless the jackpot is enabled and waiting for a win; in
        // that case only the frame animation plays, followed by a wait.
        if (!IsJackpotEnable || !IsJackpotRollWatingForWin) {
            StartCoroutine (base.OnBigWinEffectStart ());
            yield break;
        }

        PlayBigWinFrameAnimation ();
        yield return new WaitForSeconds (LineEffectDelaySet);
    }

    public override IEnumerator OnWinBigEffectComplete () {
        StartCoroutine (base.OnWinBigEffectComplete ());
        yield break;
    }

    public override IEventData OnFreeSpinStartStartTip (IEventData EventData) {
        // A freshly triggered bonus takes its total from FreeSpinCount and plays the entry
        // animation; otherwise the tip shows at once and the total is left + already used spins
        // from the join-room response (6 + 4 gives 10).
        if (hasSpinned && ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num > 0) {
            FreespinTotalCount = SpinEventDataN.FreeSpinCount;
            StartCoroutine (PlayFreespinEnterAnimation ());
        } else {
            FreespinTip.gameObject.SetActive (true);
            OnFreeSpinStartEndTip (EventData);
            FreespinTotalCount = ClientBase.JoinRoomResp_N.left_free_spin_number + ClientBase.JoinRoomResp_N.already_free_spin_number;
        }
        RefreshRespinTip ();
        return null;
    }

    private IEnumerator PlayFreespinEnterAnimation () {
        AudioManager.Instance.PlayMultiTimes (HitScatterAu, 1.5f, 2);
        PlayBonusItemAnimation ();
        yield return new WaitForSeconds (5);
        // Auto spin is stopped after the 5 s animation so the start tip waits for the player.
        if (SpinEventDataN.IsAutoSpin) {
            Dispatcher.Dispatch ("SpinAutoStop");
        }
        FreeSpinStartStartTip.gameObject.SetActive (true);
        MusicManager.Instance.ChangeMusic (ABSlotSound.Instance.BgFreeSpinAu);
    }

    public override IEventData OnFreeSpinStart (IEventData EventData) {
        // A retrigger during free spins adds the new spins to the remaining count, the sum and the
        // displayed total, then animates; otherwise the base starts free spins.
        if (SpinEventDataN.IsFreeSpin) {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            FreespinTotalCount += SpinEventDataN.FreeSpinCountAdd;
            StartCoroutine (PlayFreespinRetriggerAnimation ());
        } else {
            base.OnFreeSpinStart (EventData);
        }
        return null;
    }

    public IEnumerator PlayFreespinRetriggerAnimation () {
        AudioManager.Instance.PlayMultiTimes (HitScatterAu, 1.5f, 2);
        PlayBonusItemAnimation ();
        yield return new WaitForSeconds (3.1f);
        // Turning the effect off then on in one frame makes its enable-time playback start again.
        AddFreespinEffect.SetActive (false);
        AddFreespinEffect.SetActive (true);
        RefreshRespinTip ();
        yield return new WaitForSeconds (1f);
        // Announces the added spins one second after the tip updates.
        Dispatcher.Dispatch ("SpinFreeAddEffect", SpinEventDataN);
    }

    private void RefreshRespinTip () {
        if (SpinEventDataN.IsFreeSpin) {
            var respin = SpinEventDataN.FreeSpinCount;
            // Shows spins used out of total: total 10 with FreeSpinCount 6 left reads "FREE SPINS
            // 4 OF 10".
            FreespinTipText.text = "FREE SPINS " + (FreespinTotalCount - respin) + " OF " + FreespinTotalCount;
        }
    }

    public override IEventData OnFreeSpinEndStartTip (IEventData EventData) {
        // Hides all free-spin UI before showing the summary tip with the current spin data.
        FreespinTip.gameObject.SetActive (false);
        AddFreespinEffect.SetActive (false);
        FreespinMultiplePanel.gameObject.SetActive (false);
        FreeSpinEndStartTip.gameObject.SetActive (true);
        var freespinEnd = FreeSpinEndStartTip.GetComponent<TipFreeSpinEndStart> ();
        freespinEnd.ShowWithEffect (SpinEventDataN, 0);
        if (FreeSpinEndStartClip != null) {
            AudioManager.PlayOnShoot (FreeSpinEndStartClip, 1);
        }
        return null;
    }

    public void OnFreeSpinStartEndTipButtonClicked () {
        base.OnFreeSpinStartEndTip (null);
        // Makes OnSvr_SpinResult hold the next result for the duration of the diamond intro
        // started below.
        IsShowFreespinStartEffect = true;
        FreespinEffectPanel.gameObject.SetActive (true);
        foreach (var item in AddDiamondColumnEffectList) {
            item.gameObject.SetActive (false);
        }
        AddDiamondText.transform.DOKill ();
        AddDiamondText.transform.localScale = Vector3.zero;
        AddDiamondText.transform.DOScale (1.1f, 0.4f).OnComplete (() => AddDiamondText.transform.DOScale (1f, 0.2f));
        // Shuffles the 25 positions by random sort keys; the column comes from each position's
        // index in the unshuffled list, which works because all grid positions differ.
        var ExtraDiamondEndPosList2 = ExtraDiamondEndPosList.OrderBy (i => UnityEngine.Random.value).ToList ();
        for (int i = 0; i < ExtraDiamondEndPosList2.Count; i++) {
            var columnIndex = ExtraDiamondEndPosList.IndexOf (ExtraDiamondEndPosList2[i]) % 5;
            var item = Instantiate (ExtraDiamondItem);
            item.transform.SetParent (FreespinEffectPanel.transform);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = ExtraDiamondItem.transform.localPosition;
            item.gameObject.SetActive (true);
            item.transform.DOKill ();
            // Diamond i leaves i * 0.3 s after the click, lights its column effect on start, then
            // drops to y = -250, turns the column effect off and destroys its clone.
            item.transform.DOLocalMove (ExtraDiamondEndPosList2[i], 0.5f).SetDelay (i * 0.3f).OnStart (() => AddDiamondColumnEffectList[columnIndex].gameObject.SetActive (true)).OnComplete (() => {
                item.transform.DOKill ();
                item.transform.DOLocalMoveY (-250, 0.5f).SetDelay (0.1f).OnComplete (() => {
                    AddDiamondColumnEffectList[columnIndex].gameObject.SetActive (false);
                    Destroy (item.gameObject);
                });
            });
        }
    }

    public void OnFreeSpinEndEndTipButtonClicked () {
        OnFreeSpinEndEndTip (null);
    }
}

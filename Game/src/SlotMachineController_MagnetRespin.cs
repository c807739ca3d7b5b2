/*
 * Drives a three-reel slot with a magnet respin feature, layered over the base
 * SlotMachineController through overrides of its spin, stop, audio and free-spin hooks. When free
 * spins start, reels 0 and 2 are held in place through IsReelStick, and only reel 1 keeps
 * spinning. OnSvr_SpinResult lands reel 1 one or two symbol heights off its configured position.
 * MoveWildEffect then tweens that reel's symbols back by the same distance once reel 2 has
 * stopped. SpinComplete defers the base completion until that tween ends, and a jackpot win holds
 * the free-spin flow through FreeSpinDelay and isShowJackpotWin until the jackpot view reports it
 * has closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class SlotMachineController_MagnetRespin : SlotMachineController
{
    [Header("TopPanel")]
    public GameObject TopPanel;
    public GameObject TopJackpotPanel;
    public GameObject TopPayoutPanel;
    public Image FeatureTopBg;
    public SkeletonGraphic FeatureTopAnimation;
    public GameObject FeatureJackpotPanel;
    
    [Header("TopText")]
    public List<NumberStepDiamondJackpot> JackpotValueTextList;
    public List<NumberStepDiamondJackpot> FeatureJackpotValueTextList;
    public List<Text> PayoutValueTextList;
    /// <summary>
    /// Highlight shown on the payout panel for a normal win; MagnetSpinComplete places it at a
    /// WinEffectPosList entry.
    /// </summary>
    public SkeletonGraphic TopJackpotWinEffect;
    public SkeletonGraphic TopWinEffect;
    public SkeletonGraphic TopFeatureWinEffect;
    /// <summary>
    /// Positions for TopJackpotWinEffect in normal play, indexed by jackpot_type - 1, so jackpot
    /// types 1 to 3 are the only ones that get a highlight.
    /// </summary>
    private List<Vector3> JackpotWinEffectPosList = new List<Vector3>()
    {
        new Vector3(-67, -65),
        new Vector3(-67, 2),
        new Vector3(-67, 72),
    };
    /// <summary>
    /// Positions for TopFeatureWinEffect during free spins, indexed by jackpot_type - 1 like
    /// JackpotWinEffectPosList.
    /// </summary>
    private List<Vector3> FeatureWinEffectPosList = new List<Vector3>()
    {
        new Vector3(201, -88),
        new Vector3(-210, -88),
        new Vector3(1, -53),
    };
    /// <summary>
    /// Keyed by the same bet multiples (10, 5, 3, 2, 1) that ChangePayoutText writes into
    /// PayoutValueTextList rows 0 to 4; a win that does not reduce to exactly one of these keys
    /// shows no highlight.
    /// </summary>
    private Dictionary<int, Vector3> WinEffectPosList = new Dictionary<int, Vector3>()
    {
        {10, new Vector3(67, 97)},
        {5, new Vector3(67, 50)},
        {3, new Vector3(67, 1)},
        {2, new Vector3(67, -47)},
        {1, new Vector3(67, -93)},
    };

    [Header("Other")]
    public TipJackpotWin JackpotWinView;
    public GameObject RespinTip;
    public GameObject FeatureEffectBg;
    public SkeletonGraphic FeatureEffect;
    /// <summary>
    /// Starts at 0, so the first bet event always rescales the jackpot texts.
    /// </summary>
    private int OldBetValue = 0;

    /// <summary>
    /// True from the moment reel 2 stops in a free spin until MoveWildEffect finishes;
    /// SpinCompleteEnum polls it before completing the spin.
    /// </summary>
    protected bool isMovingWild = false;
    /// <summary>
    /// One flag per reel; a true entry keeps SpinUpdate, SpinStop and the stop bookkeeping from
    /// moving that reel. Only reels 0 and 2 are ever set, for the length of the free-spin feature.
    /// </summary>
    protected List<bool> IsReelStick;
    /// <summary>
    /// Snapshot of CurSlotReelPosList taken at setup, so reel 1 can be restored after each offset
    /// magnet spin.
    /// </summary>
    private Dictionary<int, Vector2> CurSlotReelPosList_Config;
    /// <summary>
    /// Counts AfterSpinStop calls in the current spin; SpinUpdate uses it to advance the stop
    /// indices past stuck reels.
    /// </summary>
    private int StoppedReelCount = 0;
    /// <summary>
    /// Rolled per free spin: true means reel 1 lands below its configured position and is pulled
    /// up, false means it lands above and is pushed down.
    /// </summary>
    private bool IsMagnetSpinUpper = false;
    /// <summary>
    /// Indices into the server's element list whose symbol 8 is rewritten to 9.
    /// </summary>
    private int[] thirdRow = new int[] { 2, 5, 8 };
    /// <summary>
    /// Guards SpinComplete so SpinCompleteEnum is started at most once per deferred completion.
    /// </summary>
    private bool StartedMovingWild = false;
    
    [Header("Audio")]
    public AudioClip NervousSpinAu;
    public AudioClip FeatureEffectStartAu;
    public AudioClip FeatureEffectAu;
    public AudioSource FeatureEffectAs;
    public AudioSource FreeSpinEndAs;
    public AudioClip FreeSpinEndStartAu;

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
        // Used by NervousSpin as the stop delay of reel 1 when the anticipation effect runs; set
        // before base.Intial so it is in place for the base setup.
        ReelStopFastDelaySet = 2.5f;
        base.Intial();
    }

    public override IEnumerator IntialSlot()
    {
        // RefreshMagnetJackpot redraws all jackpot counters when the server pushes new values;
        // OnCloseJackpotWinView finishes a jackpot win once the win view reports it has ended.
        Dispatcher.Register("Svr_SlotsMachineMagnetJackpotList", RefreshMagnetJackpot);
        Dispatcher.Register("JackpotWinEffectEnd", OnCloseJackpotWinView);
        yield return StartCoroutine(base.IntialSlot());
    }

    public override void OnDestroy()
    {
        // Handlers are removed before the base teardown, so no event dispatched later reaches a
        // destroyed controller.
        Dispatcher.Unregister("Svr_SlotsMachineMagnetJackpotList", RefreshMagnetJackpot);
        Dispatcher.Unregister("JackpotWinEffectEnd", OnCloseJackpotWinView);
        base.OnDestroy();
        FeatureTopAnimation = null;
        TopJackpotWinEffect = null;
        TopWinEffect = null;
        TopFeatureWinEffect = null;
        FeatureEffect = null;
    }

    public override IEventData OnBet(IEventData EventData)
    {
        // The base response is not passed on; this override always returns null after updating the
        // jackpot and payout texts for the new bet.
        IEventData rsp = base.OnBet(EventData);
        ChangeJackpotMult();
        ChangePayoutText();
        return null;
    }

    /// <summary>
    /// Rescales both jackpot rows only when the bet differs from the last one applied. The
    /// multiplier is bet / minBet, where minBet is the server value if positive, or 50 otherwise.
    /// For example, a bet of 500 with min_bet 50 gives 10, so each counter shows ten times its base
    /// amount.
    /// </summary>
    private void ChangeJackpotMult()
    {
        if (BetEventDataN.Bet != OldBetValue)
        {
            int minBet = SlotJackpotManager.MagnetJackpotCurInfo != null && SlotJackpotManager.MagnetJackpotCurInfo.min_bet > 0 ? SlotJackpotManager.MagnetJackpotCurInfo.min_bet : 50;
            for (int i = 0; i < JackpotValueTextList.Count; i++)
            {
                JackpotValueTextList[i].SetJackpotMulti((float)BetEventDataN.Bet / minBet);
                JackpotValueTextList[i].ShowNumberText();
            }
            for (int i = 0; i < FeatureJackpotValueTextList.Count; i++)
            {
                FeatureJackpotValueTextList[i].SetJackpotMulti((float)BetEventDataN.Bet / minBet);
                FeatureJackpotValueTextList[i].ShowNumberText();
            }
            OldBetValue = BetEventDataN.Bet;
        }
    }

    /// <summary>
    /// Writes bet × 10, 5, 3, 2 and 1 into the five payout rows; with a bet of 100 they read 1,000
    /// / 500 / 300 / 200 / 100 under an English culture. With fewer than five texts assigned,
    /// nothing is written.
    /// </summary>
    private void ChangePayoutText()
    {
        if (PayoutValueTextList.Count > 4)
        {
            PayoutValueTextList[0].text = (BetEventDataN.Bet * 10).ToString("N0");
            PayoutValueTextList[1].text = (BetEventDataN.Bet * 5).ToString("N0");
            PayoutValueTextList[2].text = (BetEventDataN.Bet * 3).ToString("N0");
            PayoutValueTextList[3].text = (BetEventDataN.Bet * 2).ToString("N0");
            PayoutValueTextList[4].text = BetEventDataN.Bet.ToString("N0");
        }
    }

    public override void SlotMachineIntial()
    {
        // Rebuilt with one false entry per reel on every setup, so no reel starts held.
        IsReelStick = new List<bool>();
        for (int i = 0; i < CurSlotData.ReelsData.ReelData.Count; i++)
        {
            IsReelStick.Add(false);
        }
        
        // On reel 2 every '8' in the strip strings becomes '9' before the base builds its symbols.
        // The same swap is applied to server results in OnSvr_SpinResult. The novice and free-spin
        // strips are only changed when longer than five characters.
        if (CurSlotData.ReelsData.ReelData.Count > 2)
        {
            CurSlotData.ReelsData.ReelData[2].Value = CurSlotData.ReelsData.ReelData[2].Value.Replace('8', '9');
            if (CurSlotData.ReelsData.ReelData[2].ValueForNovice != null && CurSlotData.ReelsData.ReelData[2].ValueForNovice.Length > 5)
            {
                CurSlotData.ReelsData.ReelData[2].ValueForNovice = CurSlotData.ReelsData.ReelData[2].ValueForNovice.Replace('8', '9');
            }
            if (CurSlotData.ReelsData.ReelData[2].ValueFreeSpin != null && CurSlotData.ReelsData.ReelData[2].ValueFreeSpin.Length > 5)
            {
                CurSlotData.ReelsData.ReelData[2].ValueFreeSpin = CurSlotData.ReelsData.ReelData[2].ValueFreeSpin.Replace('8', '9');
            }
        }

        base.SlotMachineIntial();

        // Filled after base.SlotMachineIntial so it records the positions the base computed; the
        // Clear keeps repeated setups from adding duplicate keys.
        if (CurSlotReelPosList_Config == null)
        {
            CurSlotReelPosList_Config = new Dictionary<int, Vector2>();
        }
        CurSlotReelPosList_Config.Clear();
        for (int i = 0; i < CurSlotReelPosList.Count; i++)
        {
            CurSlotReelPosList_Config.Add(i, CurSlotReelPosList[i]);
        }

        // Layout for screens shorter than 1.7:1 (height over width): the respin tip is lowered and
        // enlarged, the top panel is moved, and the feature animation is scaled by 1 /
        // SlotScaleValue on x.
        if ((float)Screen.height / Screen.width < 1.7f)
        {
            if (RespinTip != null)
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

            if (TopPanel)
            {
                TopPanel.transform.localPosition = new Vector3(0, -13);
                FeatureTopAnimation.transform.localScale = new Vector3(1 / ConfigSceneModel.SlotScaleValue, 1, 1);
            }
        }

        // Draws the jackpot counters once with the current bet, without waiting for a server push.
        RefreshMagnetJackpot(null);
    }

    /// <summary>
    /// Handler for server jackpot pushes, and also called directly at setup. It does nothing until
    /// a bet exists. For each row it copies the start, current and target values and the speed into
    /// the counter, with the same bet / minBet multiplier as ChangeJackpotMult. The dictionary is
    /// read by position, so its keys are expected to run 0, 1, 2 up to the number of rows drawn.
    /// </summary>
    private IEventData RefreshMagnetJackpot(IEventData eventData)
    {
        if (BetEventDataN == null)
        {
            return eventData;
        }
        int minBet = SlotJackpotManager.MagnetJackpotCurInfo != null && SlotJackpotManager.MagnetJackpotCurInfo.min_bet > 0 ? SlotJackpotManager.MagnetJackpotCurInfo.min_bet : 50;
        SlotJackpotManager.DiamondJackpotCurrentInfo jackpotCurrentInfo = null;
        Dictionary<int, SlotJackpotManager.DiamondJackpotCurrentInfo> currentInfoDictionary = SlotJackpotManager.Instance.GetMagnetJackpotCurrentInfoDictionary();
        for (int i = 0; i < JackpotValueTextList.Count && i < currentInfoDictionary.Count; i++)
        {
            jackpotCurrentInfo = currentInfoDictionary[i];            
            if (jackpotCurrentInfo != null && JackpotValueTextList[i] != null)
            {
                JackpotValueTextList[i].SetJackpotMulti((float)BetEventDataN.Bet / minBet);
                JackpotValueTextList[i].SetInitNumber(jackpotCurrentInfo.initValue);
                JackpotValueTextList[i].SetCurJackpotNumber(jackpotCurrentInfo.curJackpotValue);
                JackpotValueTextList[i].SetTarJackpotNumber(jackpotCurrentInfo.tarJackpotValue);
                JackpotValueTextList[i].SetSpeed(jackpotCurrentInfo.speed);
                JackpotValueTextList[i].ShowNumberText();
            }
            if (jackpotCurrentInfo != null && FeatureJackpotValueTextList[i] != null)
            {
                FeatureJackpotValueTextList[i].SetJackpotMulti((float)BetEventDataN.Bet / minBet);
                FeatureJackpotValueTextList[i].SetInitNumber(jackpotCurrentInfo.initValue);
                FeatureJackpotValueTextList[i].SetCurJackpotNumber(jackpotCurrentInfo.curJackpotValue);
                FeatureJackpotValueTextList[i].SetTarJackpotNumber(jackpotCurrentInfo.tarJackpotValue);
                FeatureJackpotValueTextList[i].SetSpeed(jackpotCurrentInfo.speed);
                FeatureJackpotValueTextList[i].ShowNumberText();
            }
        }
        return null;
    }

    public override IEventData OnSpin(IEventData EventData)
    {
        // A new spin is refused while one is still running or while a level-up effect is
        // unfinished; null is returned without calling the base.
        if (SpinEventDataN.IsSpinning)
        {
            return null;
        }
        if (SpinEventDataN.IsLevelUpEffect && !SpinEventDataN.IsLevelUpEffectComplete)
        {
            return null;
        }

        // Clears any win highlight left by the previous spin before the reels start.
        TopWinEffect.gameObject.SetActive(false);
        TopJackpotWinEffect.gameObject.SetActive(false);
        TopFeatureWinEffect.gameObject.SetActive(false);
        if (SpinEventDataN.IsFreeSpinning)
        {
            FeatureEffect.AnimationState.ClearTracks();
            FeatureEffect.Skeleton.SetToSetupPose();
            FeatureEffect.AnimationState.SetAnimation(0, "animation6", true);
        }
        return base.OnSpin(EventData);
    }

    public override void SpinStartIntial()
    {
        StoppedReelCount = 0;
        // Restores reel 1 to its configured stop position, undoing the offset that
        // OnSvr_SpinResult may have applied in the previous free spin.
        CurSlotReelPosList[1] = CurSlotReelPosList_Config[1];
        base.SpinStartIntial();
    }

    /// <summary>
    /// Advances only reels that are not stuck. For a stuck reel i, the three stop indices jump to i
    /// once reel i-1 has completed its stop effect and more than i reels have been counted as
    /// stopped. This lets the base stop sequence pass over reels that never move.
    /// </summary>
    public override void SpinUpdate()
    {
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }

        for (int i = 0; i < CurReelDataListCount; i++)
        {
            if (!IsReelStick[i])
            {
                Spin(i);
                SymbolRemove(i);
                SymbolAdd(i);
            }
            else
            {
                if (CurReelStopEffectCompleteIndex == i - 1 && StoppedReelCount > i)
                {
                    CurReelStopEffectCompleteIndex = i;
                    CurReelStopAgainCompleteIndex = i;
                    CurReelStopCompleteIndex = i;
                }
            }
        }
    }

    public override IEnumerator NervousSpin(int reelIndex)
    {
        // No anticipation effect during free spins.
        if (SpinEventDataN.IsFreeSpinning)
        {
            yield break;
        }

        // Only reel 1 gets anticipation: its stop is delayed by ReelStopFastDelaySet, the fast
        // spin effect starts, and after 0.4 s the sound and effect play. The middle result symbol
        // of reel 0 is highlighted once, guarded by IsLineRewardEffect.
        if (reelIndex == 1)
        {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));
            yield return new WaitForSeconds(0.4f);
            AudioManager.PlayOnShoot(NervousSpinAu, 1);
            if (NervousSpinEffect != null)
            {
                NervousSpinEffect.gameObject.SetActive(true);
                NervousSpinEffect.AnimationState.SetAnimation(0, "animation", true);
            }
            if (CurReelSymbolResultListDic.Count > 0 && CurReelSymbolResultListDic[0].Count > 1 && !CurReelSymbolResultListDic[0][1].IsLineRewardEffect)
            {
                CurReelSymbolResultListDic[0][1].IsLineRewardEffect = true;
                CurReelSymbolResultListDic[0][1].RewardLineEffectRefresh(1);
            }
        }

        yield break;
    }

    /// <summary>
    /// Height below the reel's stop position at which a falling symbol is recycled: two symbol
    /// heights normally. For reel 1 in a free spin where the magnet pushes down, it is three, so
    /// the extra symbol that the later downward tween brings into view is kept.
    /// </summary>
    protected override float SymbolRemovePosY(int reelIndex)
    {
        if (reelIndex == 1 && SpinEventDataN.IsFreeSpinning && !IsMagnetSpinUpper)
        {
            return CurSlotReelPosList[reelIndex].y - 3 * CurSlotData.ReelsData.SymbolHeight;
        }
        return CurSlotReelPosList[reelIndex].y - 2 * CurSlotData.ReelsData.SymbolHeight;
    }

    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        // With no result or no element list, null is returned and the base result handler is not
        // run.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }
        // Needs at least nine elements because index 8 is the last entry of thirdRow.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count >= 9)
        {
            for (int i = 0; i < thirdRow.Length; i++)
            {
                if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element[thirdRow[i]] == 8)
                {
                    ClientBase.Svr_SpinEventData_N.SpinResp_N.element[thirdRow[i]] = 9;
                }
            }
        }

        // Picks the magnet direction with a fair coin. The offset is one symbol height, or two
        // when the spin pays nothing (win_sum == 0). For example, with SymbolHeight 150 and no
        // win, reel 1 lands 300 units off its configured position. MoveWildEffect later moves the
        // symbols the same distance in the opposite direction.
        if (SpinEventDataN.IsFreeSpinning)
        {
            IsMagnetSpinUpper = UnityEngine.Random.value < 0.5f;
            float distance = CurSlotData.ReelsData.SymbolHeight;
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum == 0)
            {
                distance *= 2;
            }

            if (IsMagnetSpinUpper)
            {
                CurSlotReelPosList[1] = CurSlotReelPosList_Config[1] - new Vector2(0, distance);
            }
            else
            {
                CurSlotReelPosList[1] = CurSlotReelPosList_Config[1] + new Vector2(0, distance);
            }
        }
        return base.OnSvr_SpinResult(EventData);
    }

    protected override void GetResultLinePay()
    {
        base.GetResultLinePay();

        // A jackpot can arrive with no paying line. In that case line reward 0 is built from the
        // first reward line so the base line effects have something to show, with symbol 8, bonus
        // amount 1 and a single multiplier of 1.
        if (CurLineRewardDataDic.Count == 0 && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type>0)
        {
            string line = CurSlotData.RewardsData.RewardData[0].Line;
            // The line is dot-separated, one 1-based row per reel. Any count other than the reel
            // count leaves the line rewards empty.
            string[] lineNumber = line.Split('.');
            if (lineNumber == null || lineNumber.Length != CurReelDataListCount)
            {
                return;
            }
            bool isNormal = true;
            List<int> indexList = new List<int>();
            for (int reelIndex = 0; reelIndex < lineNumber.Length; reelIndex++)
            {
                int index = Convert.ToInt32(lineNumber[reelIndex]) - 1;
                if (index >= CurReelDataList[reelIndex].Count)
                {
                    isNormal = false;
                    break;
                }
                // Flips the row to count from the other end of the reel. With three rows, line
                // value 1 gives index 2 and value 2 gives index 1.
                index = CurReelDataList[reelIndex].Count - 1 - index;
                indexList.Add(index);
            }
            if (!isNormal)
            {
                return;
            }
            if (!CurLineRewardDataDic.ContainsKey(0))
            {
                LineRewardData lineRewardData = new LineRewardData();
                lineRewardData.IndexList = indexList;
                lineRewardData.RewardSymbolId = 8;
                lineRewardData.RewardBonusAmount = 1;
                lineRewardData.WildMultipliers = new List<int> { 1 };
                CurLineRewardDataDic.Add(0, lineRewardData);
            }
            else
            {
                CurLineRewardDataDic[0].IndexList = indexList;
                CurLineRewardDataDic[0].RewardSymbolId = 8;
                CurLineRewardDataDic[0].RewardBonusAmount = 1;
                CurLineRewardDataDic[0].WildMultipliers = new List<int> { 1 };
            }
        }
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();

        if (SpinEventDataN.IsFreeSpinning)
        {
            // Free spins wait longer (3) before the reels begin stopping.
            ReelStopStartDelay = 3;
        }
    }

    public override IEventData OnSpinStop(IEventData EventData)
    {
        // The player cannot stop a free spin early; the request is dropped.
        if (SpinEventDataN.IsFreeSpinning)
        {
            return null;
        }
        return base.OnSpinStop(EventData);
    }

    /// <summary>
    /// Before the base adds the result symbols, one extra symbol is taken from the strip at (count
    /// - (start + 4)) wrapped into range. For a 30-symbol strip, start 3 gives index 23 and start
    /// 28 gives -2 wrapped to 28. It fills topIndex, which then advances so the base writes below
    /// it.
    /// </summary>
    protected override int AddSymbolBeforeResult(Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect, int reelIndex, int topIndex, float intialAlpha)
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes.Count > reelIndex)
        {
            int symbolIndex = ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes[reelIndex] + 4;
            symbolIndex = reelSymbolDataListDicSelect[reelIndex].Count - symbolIndex;
            symbolIndex = (symbolIndex + reelSymbolDataListDicSelect[reelIndex].Count) % reelSymbolDataListDicSelect[reelIndex].Count;
            SymbolData symbolData = reelSymbolDataListDicSelect[reelIndex][symbolIndex];
            CurReelSymbolListDic[reelIndex][topIndex].Intial(symbolData, null, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][topIndex].SetSymbolIconAlpha(intialAlpha);
            topIndex++;
        }

        return base.AddSymbolBeforeResult(reelSymbolDataListDicSelect, reelIndex, topIndex, intialAlpha);
    }

    public override void ResultEffectUpdate()
    {
        base.ResultEffectUpdate();
    }

    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1)
    {
        // A stuck reel is left exactly where it is, and its layering is not touched.
        if (IsReelStick.Count > reelIndex && IsReelStick[reelIndex])
        {
            return;
        }
        base.SpinStop(reelIndex, IsToDone, intialAlpha);
        // Runs after every stop, so reel 1's symbols stay above the feature background during free
        // spins.
        SetSymbolOrderInFreespin();
    }

    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // A stuck reel never went through a base stop, so its result list is rebuilt from the
        // visible symbols 1 onward, one per row. Index 0 is the symbol above the window.
        if (IsReelStick.Count > reelIndex && IsReelStick[reelIndex])
        {
            CurReelSymbolResultListDic[reelIndex].Clear();
            for (int i = 0; i < CurReelDataList[reelIndex].Count; i++)
            {
                CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + i]);
            }
            AddWinnerChallengeItem(reelIndex);
        }

        base.AfterSpinStop(reelIndex);

        // Counted after the base call; SpinUpdate compares this count with reel indices to release
        // stuck reels in order.
        StoppedReelCount++;
        // In a free spin the stop of reel 2, the last reel, triggers the magnet move. isMovingWild
        // is set at once so SpinComplete defers the base completion.
        if (reelIndex == 2 && SpinEventDataN.IsFreeSpinning)
        {
            isMovingWild = true;
            StartCoroutine(MoveWildEffect());
        }
    }

    protected override void PlayReelStopAu(int reelIndex)
    {
        // During free spins only reel 1 makes a stop sound, since the other reels do not move.
        if (SpinEventDataN.IsFreeSpinning)
        {
            if (reelIndex == 1)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu, 1);
            }
            return;
        }
        // Outside free-spin data, reel 2 always gets the plain stop sound. Reels 0 and 1 get their
        // bonus sound when their middle result symbol is 8 or 9.
        if (reelIndex == 2 && !SpinEventDataN.IsFreeSpinData)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu, 1);
            return;
        }
        int Id = CurReelSymbolResultListDic[reelIndex][1].CurSymbolData.Id;
        if (Id == 8 || Id == 9)
        {
            if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex], 1);
            }
        }
        else
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu, 1);
        }
    }

    /// <summary>
    /// Waits until the stop effect of reel 2 has completed, then plays the magnet animation and
    /// moves every symbol of reel 1. A small horizontal shake runs for 3 s (30 yoyo loops of 0.1
    /// s). The vertical move is 70 units in the magnet direction over 3 s, then a 0.3 s snap. The
    /// snap's target is computed from the starting y, so each symbol ends exactly distance away
    /// from where it began, not 70 + distance.
    /// </summary>
    public IEnumerator MoveWildEffect()
    {
        while (CurReelStopEffectCompleteIndex < 2)
        {
            yield return new WaitForSeconds(0.02f);
        }
        SpinningAudioAs.Stop();
        yield return new WaitForSeconds(0.3f);
        if (UserModel.Instance.IsSound)
        {
            FeatureEffectAs.clip = FeatureEffectAu;
            FeatureEffectAs.loop = true;
            FeatureEffectAs.Play();
        }

        FeatureEffect.AnimationState.ClearTracks();
        FeatureEffect.Skeleton.SetToSetupPose();
        FeatureEffect.AnimationState.SetAnimation(0, "animation5", true);

        // Same distance rule as OnSvr_SpinResult: one symbol height, doubled when the spin pays
        // nothing.
        float distance = CurSlotData.ReelsData.SymbolHeight;
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum == 0)
        {
            distance *= 2;
        }
        int isUpper = IsMagnetSpinUpper ? 1 : -1;
        for (int i = 0; i < CurReelSymbolListDic[1].Count; i++)
        {
            SymbolController symbolController = CurReelSymbolListDic[1][i];
            symbolController.transform.DOLocalMoveX(symbolController.transform.localPosition.x - 4, 0.1f).SetLoops(30, LoopType.Yoyo);
            Sequence st = DOTween.Sequence();
            st.Append(symbolController.transform.DOLocalMoveY(symbolController.transform.localPosition.y + 70 * isUpper, 3).SetEase(Ease.Linear));
            st.Append(symbolController.transform.DOLocalMoveY(symbolController.transform.localPosition.y + distance * isUpper, 0.3f).SetEase(Ease.InSine));
        }
        // Ends slightly before the 3.3 s tween. isMovingWild is cleared 0.8 s after the win sound,
        // and completion waits for that.
        yield return new WaitForSeconds(3.2f);
        FeatureEffectAs.Stop();

        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum > 0 || ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[0], 1);
        }

        yield return new WaitForSeconds(0.8f);
        isMovingWild = false;
    }

    public override void ResultEffectClear(bool IsStickyIgnore=false)
    {
        base.ResultEffectClear(IsStickyIgnore);
    }

    /// <summary>
    /// If no magnet move is pending, completion runs at once. Otherwise SpinCompleteEnum waits for
    /// the move. While that coroutine is running, further calls do nothing.
    /// </summary>
    public override void SpinComplete()
    {
        if (!StartedMovingWild && !isMovingWild)
        {
            MagnetSpinComplete();
        }
        else if (!StartedMovingWild)
        {
            StartedMovingWild = true;
            StartCoroutine(SpinCompleteEnum());
        }
    }

    /// <summary>
    /// Completes a spin after any magnet move. Reel 1 goes back to its configured position and the
    /// feature animation returns to its idle loop. The base completion then runs, followed by the
    /// win and jackpot highlights.
    /// </summary>
    private void MagnetSpinComplete()
    {
        CurSlotReelPosList[1] = CurSlotReelPosList_Config[1];
        if (SpinEventDataN.IsFreeSpinning)
        {
            FeatureEffect.AnimationState.ClearTracks();
            FeatureEffect.Skeleton.SetToSetupPose();
            FeatureEffect.AnimationState.SetAnimation(0, "animation4", true);
        }
        base.SpinComplete();

        if (SpinEventDataN.SpinResultWin > 0 && ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0)
        {
            // The first line pay is scaled down by 5, 3 or 2 when the middle element (index 4) is
            // 5, 6 or 7. The result must then be exactly a WinEffectPosList key. For example, a
            // value of 15 with element 6 gives 5, which highlights the second payout row.
            double winValue = ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay[0].value;
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count > 4)
            {
                switch (ClientBase.Svr_SpinEventData_N.SpinResp_N.element[4])
                {
                    case 5:
                        winValue = winValue / 5;
                        break;
                    case 6:
                        winValue = winValue / 3;
                        break;
                    case 7:
                        winValue = winValue / 2;
                        break;
                    default:
                        break;
                }
            }
            if (!SpinEventDataN.IsFreeSpinning && WinEffectPosList.ContainsKey((int)winValue))
            {
                TopWinEffect.transform.localPosition = WinEffectPosList[(int)winValue];
                TopWinEffect.gameObject.SetActive(true);
                TopWinEffect.AnimationState.ClearTracks();
                TopWinEffect.AnimationState.SetAnimation(0, "animation2", false);
            }
        }

        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type>0)
        {
            PlayJackpotItemAnimation();
            StartCoroutine(CheckNormalJackpotWin());
        }
    }

    protected override void PlaySpinBgm()
    {
        // The spin music loops in normal play and plays once during free spins; it is not
        // restarted if already playing.
        SpinningAudioAs.loop = !SpinEventDataN.IsFreeSpinning;
        if (!SpinningAudioAs.isPlaying)
        {
            SpinningAudioAs.Play();
        }
    }

    protected override void StopSpinBgm()
    {
        // A paying or jackpot spin cuts the music; otherwise looping is turned off so the current
        // pass plays to its end.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum > 0 || ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            SpinningAudioAs.Stop();
        }
        else
        {
            SpinningAudioAs.loop = false;
        }
    }

    protected override void PlayWildWinAu()
    {
        // During a free spin with a jackpot, the wild win sound is skipped.
        if (SpinEventDataN.IsFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type > 0)
        {
            return;
        }
        base.PlayWildWinAu();
    }

    public IEnumerator SpinCompleteEnum()
    {
        // Polls every 0.1 s until MoveWildEffect clears isMovingWild.
        while (isMovingWild)
        {
            yield return new WaitForSeconds(0.1f);
        }
        MagnetSpinComplete();
        // With no free spins awarded and no free-spin winnings, the free-spin delay is dropped to
        // 0 so the flow does not wait.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num <= 0 && SpinEventDataN.FreeSpinAmountSum <= 0)
        {
            FreeSpinDelay = 0;
        }
        StartedMovingWild = false;
    }

    /// <summary>
    /// Left empty, so the base never changes win-animation visibility per win item on this machine.
    /// </summary>
    public override void SetWinAnimationVisibleForWinItem(int reelIndx, bool visible)
    {
    }

    /// <summary>
    /// Marks the middle result symbol of every reel whose type is not -1, each only once.
    /// </summary>
    private void PlayJackpotItemAnimation()
    {
        for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
        {
            if (CurReelSymbolResultListDic[i].Count > 1 && CurReelSymbolResultListDic[i][1].CurSymbolData.Type != -1 && !CurReelSymbolResultListDic[i][1].IsLineRewardEffect)
            {
                CurReelSymbolResultListDic[i][1].IsLineRewardEffect = true;
                CurReelSymbolResultListDic[i][1].RewardLineEffectRefresh(1);
            }
        }
    }

    private bool isShowJackpotWin = false;
    /// <summary>
    /// Shows a jackpot win. The row's counter is set to the won amount minus the start value times
    /// the bet multiplier. For example, 120,000 won with start 10,000 and multiplier 10 leaves
    /// 20,000. In free spins FreeSpinDelay is raised to 10000 to hold the sequence, and autoplay is
    /// stopped instead. After 2 s the win view opens. isShowJackpotWin holds ResultLineFreeSpin
    /// until the view closes.
    /// </summary>
    private IEnumerator CheckNormalJackpotWin()
    {
        isShowJackpotWin = true;
        int jackpotIndex = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type - 1;
        long winValue = 0;
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value.Count > 0)
        {
            winValue = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value[0];
        }
        long jackpotValue = (long)(winValue - JackpotValueTextList[jackpotIndex].GetInitNumber() * JackpotValueTextList[jackpotIndex].GetJackpotMulti());
        JackpotValueTextList[jackpotIndex].SetNumberText(jackpotValue);

        if (SpinEventDataN.IsFreeSpinning)
        {
            if (jackpotIndex >= 0 && FeatureWinEffectPosList.Count > jackpotIndex)
            {
                TopFeatureWinEffect.transform.localPosition = FeatureWinEffectPosList[jackpotIndex];
                TopFeatureWinEffect.gameObject.SetActive(true);
                TopFeatureWinEffect.AnimationState.ClearTracks();
                TopFeatureWinEffect.AnimationState.SetAnimation(0, "animation2", false);
            }
        }
        else
        {
            if (jackpotIndex >= 0 && JackpotWinEffectPosList.Count > jackpotIndex)
            {
                TopJackpotWinEffect.transform.localPosition = JackpotWinEffectPosList[jackpotIndex];
                TopJackpotWinEffect.gameObject.SetActive(true);
                TopJackpotWinEffect.AnimationState.ClearTracks();
                TopJackpotWinEffect.AnimationState.SetAnimation(0, "animation", false);
            }
        }

        if (SpinEventDataN.IsFreeSpin)
        {
            FreeSpinDelay = 10000f;
        }
        else if (SpinEventDataN.IsAutoSpin)
        {
            Dispatcher.Dispatch("SpinAutoStop");
        }
        yield return new WaitForSeconds(2f);
        ShowJackpotWinView(jackpotIndex, winValue);
        yield break;
    }

    private void ShowJackpotWinView(int level, long chip)
    {
        JackpotWinView.SpinEventData_N = SpinEventDataN;
        JackpotWinView.BetEventData_N = BetEventDataN;
        JackpotWinView.gameObject.SetActive(true);
        JackpotWinView.Show(chip);
    }

    /// <summary>
    /// Called when the jackpot view's effect ends. It clears the highlights, zeroes and resets the
    /// won jackpot row, releases the free-spin hold set in CheckNormalJackpotWin, and clears
    /// isShowJackpotWin.
    /// </summary>
    private IEventData OnCloseJackpotWinView(IEventData EventData)
    {
        TopJackpotWinEffect.gameObject.SetActive(false);
        TopFeatureWinEffect.gameObject.SetActive(false);
        int jackpotIndex = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_type - 1;
        JackpotValueTextList[jackpotIndex].SetNumberText(0);
        SlotJackpotManager.Instance.ResetOneJackpot(25, jackpotIndex, 0);
        if (SpinEventDataN.IsFreeSpin)
        {
            FreeSpinDelay = 0;
        }
        isShowJackpotWin = false;
        return null;
    }

    /// <summary>
    /// Waits the line-effect delay in free spins. In normal play it waits 0.6 s, plus 2 s more when
    /// something was won. It then waits for any jackpot view to close before dispatching
    /// SpinFreeStart.
    /// </summary>
    public override IEnumerator ResultLineFreeSpin()
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            yield return new WaitForSeconds(0.6f);
            if (SpinEventDataN.SpinResultWin > 0)
            {
                yield return new WaitForSeconds(2f);
            }
        }
        while (isShowJackpotWin)
        {
            yield return new WaitForSeconds(0.5f);
        }
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }

    /// <summary>
    /// Entering the feature locks reels 0 and 2 before any free spin runs. The base handler is not
    /// called; FreeSpinStartAnimation ends by calling OnFreeSpinStartEndTip itself.
    /// </summary>
    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        IsReelStick[0] = true;
        IsReelStick[2] = true;
        StartCoroutine(FreeSpinStartAnimation());
        return null;
    }

    /// <summary>
    /// Intro sequence of about 3 s. The middle symbols of reels 0 and 2 are hidden, and reel 1 is
    /// put above the feature background. After 0.7 s the normal top panels hide, and 0.3 s later
    /// the feature jackpot panel appears. The respin tip then slides in from x = 800, and the start
    /// tip ends 2 s later.
    /// </summary>
    private IEnumerator FreeSpinStartAnimation()
    {
        FeatureTopAnimation.gameObject.SetActive(true);
        FeatureTopAnimation.Skeleton.SetToSetupPose();
        FeatureTopAnimation.AnimationState.SetAnimation(0, "animation", false);
        FeatureTopAnimation.AnimationState.AddAnimation(0, "animation2", true, 2);
        if (CurReelSymbolResultListDic.Count > 2 && CurReelSymbolResultListDic[0].Count > 1 && CurReelSymbolResultListDic[2].Count > 1)
        {
            CurReelSymbolResultListDic[0][1].gameObject.SetActive(false);
            CurReelSymbolResultListDic[2][1].gameObject.SetActive(false);
        }
        FeatureEffectBg.gameObject.SetActive(true);
        SetSymbolOrderInFreespin();

        FeatureEffect.gameObject.SetActive(true);
        FeatureEffect.AnimationState.ClearTracks();
        FeatureEffect.Skeleton.SetToSetupPose();
        FeatureEffect.AnimationState.SetAnimation(0, "animation3", false);
        FeatureEffect.AnimationState.AddAnimation(0, "animation4", true, 2);

        AudioManager.PlayOnShoot(FeatureEffectStartAu, 1);
        yield return new WaitForSeconds(0.7f);

        TopJackpotPanel.SetActive(false);
        TopPayoutPanel.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        FeatureJackpotPanel.gameObject.SetActive(true);
        RespinTip.transform.localPosition = new Vector3(800f, RespinTip.transform.localPosition.y);
        RespinTip.gameObject.SetActive(true);
        RespinTip.transform.DOLocalMoveX(0, 0.5f);
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1.5f);
        OnFreeSpinStartEndTip(null);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        // The end summary is only shown when the feature won something over more than one spin;
        // otherwise the closing animation plays at once.
        StartCoroutine(AutoCloseFreeSpinEndView(SpinEventDataN.FreeSpinAmountSum>0&&SpinEventDataN.FreeSpinCountSum>1));
        return null;
    }

    /// <summary>
    /// With waitEndView, the base end tip opens and its count-up sound plays until the displayed
    /// amount matches the formatted total, polled every 0.5 s. The outro then restores the normal
    /// top panels and dispatches SpinFreeEndEndTip, which reaches OnFreeSpinEndEndTip.
    /// </summary>
    private IEnumerator AutoCloseFreeSpinEndView(bool waitEndView)
    {
        if (waitEndView)
        {
            FeatureEffectAs.Stop();
            AudioManager.PlayOnShoot(FreeSpinEndStartAu, 1);
            yield return new WaitForSeconds(1);
            FeatureJackpotPanel.gameObject.SetActive(false);

            base.OnFreeSpinEndStartTip(null);

            FreeSpinEndAs.Play();
            TipFreeSpinEndStart tipFreeSpinEndStart = FreeSpinEndStartTip.GetComponent<TipFreeSpinEndStart>();
            string target = SpinEventDataN.FreeSpinAmountSum.ToString("N0");
            while (tipFreeSpinEndStart.WinAmountText.text != target)
            {
                yield return new WaitForSeconds(0.5f);
            }

            FreeSpinEndAs.Stop();
            yield return new WaitForSeconds(1);
        }
        FeatureTopAnimation.Skeleton.SetToSetupPose();
        FeatureTopAnimation.AnimationState.SetAnimation(0, "animation", false);
        FeatureTopAnimation.AnimationState.AddAnimation(0, "animation2", true, 2);

        AudioManager.PlayOnShoot(FeatureEffectStartAu, 1);
        yield return new WaitForSeconds(0.3f);

        FeatureEffect.AnimationState.SetAnimation(0, "animation7", false);
        yield return new WaitForSeconds(0.4f);
        FeatureJackpotPanel.gameObject.SetActive(false);
        if (FreeSpinEndStartTip != null)
        {
            FreeSpinEndStartTip.gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(0.3f);
        TopJackpotPanel.SetActive(true);
        TopPayoutPanel.SetActive(true);

        yield return new WaitForSeconds(0.3f);
        Dispatcher.Dispatch("SpinFreeEndEndTip", null);
    }

    /// <summary>
    /// Leaves the feature: reels 0 and 2 are unlocked, the respin tip slides out to x = -1000, and
    /// the feature visuals are hidden. The middle symbols hidden at feature start are shown again.
    /// </summary>
    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        IsReelStick[0] = false;
        IsReelStick[2] = false;
        RespinTip.transform.DOLocalMoveX(-1000, 0.5f);
        FeatureEffectBg.gameObject.SetActive(false);
        FeatureEffect.gameObject.SetActive(false);
        TopJackpotPanel.SetActive(true);
        TopPayoutPanel.SetActive(true);
        FeatureJackpotPanel.gameObject.SetActive(false);
        if (CurReelSymbolResultListDic.Count > 2)
        {
            CurReelSymbolResultListDic[0][1].gameObject.SetActive(true);
            CurReelSymbolResultListDic[2][1].gameObject.SetActive(true);
        }
        return base.OnFreeSpinEndEndTip(EventData);
    }

    /// <summary>
    /// Moves the feature background to the end of its parent's children, then every reel 1 symbol
    /// after it, so reel 1 draws over the background under Unity UI's sibling order.
    /// </summary>
    private void SetSymbolOrderInFreespin()
    {
        FeatureEffectBg.transform.SetAsLastSibling();
        if (CurReelSymbolListDic.ContainsKey(1))
        {
            for (int i = 0; i < CurReelSymbolListDic[1].Count; i++)
            {
                SymbolController symbolController = CurReelSymbolListDic[1][i];
                symbolController.transform.SetAsLastSibling();
            }
        }
    }

    public override SymbolController SymbolGetFree(int reelIndex)
    {
        SymbolController symbolController = base.SymbolGetFree(reelIndex);
        // A symbol taken for reel 1 during free spins goes straight to the top of the draw order,
        // above the feature background.
        if (reelIndex == 1 && SpinEventDataN.IsFreeSpinning)
        {
            symbolController.transform.SetAsLastSibling();
        }
        return symbolController;
    }

    public override void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1, bool isFirst = false)
    {
        // Symbol count before the base adds, so only the symbols added by this call are reordered.
        int n = CurReelSymbolListDic[reelIndex].Count;
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);
        if (reelIndex == 1 && SpinEventDataN.IsFreeSpinning)
        {
            for (int i = n; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].transform.SetAsLastSibling();
            }
        }

        // On a first fill of a reel with an empty result list, symbols 1 to 3 are copied in as the
        // initial result, skipping the one at index 0 above the window.
        if (isFirst && CurReelSymbolResultListDic.Count > reelIndex && CurReelSymbolResultListDic[reelIndex].Count == 0)
        {
            for (int i = 0; i < 3; i++)
            {
                if (i + 1 < CurReelSymbolListDic[reelIndex].Count)
                {
                    CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][i + 1]);
                }
            }
        }
    }
}

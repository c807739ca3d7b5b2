/*
 * Wheel-bonus slot controller. When the server's spin response carries bonusInfo, OnSvr_SpinResult
 * takes the bonus amount (multiple × Bet, doubled on a double win) out of the spin totals.
 * OnBigWinEffectStart later highlights the trigger symbols, opens the wheel mini-game and adds the
 * same amount back. OnWinBigEffectComplete closes the wheel, grades any resulting big win and
 * decides whether the base completion path still runs. The private IsBonusGame flag and the shared
 * bonusInfo list tie these steps together, and clearing bonusInfo lifts the suppression in
 * ShowDoubleNextSpinValueView.
 */
using System.Collections;
using UnityEngine;

public class SlotMachineController_Wheel : SlotMachineController{
    public SlotsMiniGame_Wheel MiniGameLayer;
    public AudioClip WheelAnimationAu;

    /// <summary>
    /// Set when a bonus result arrives and reset when the wheel layer is closed; BigWinEffectUpdate
    /// reads it.
    /// </summary>
    private bool IsBonusGame = false;
    
    public override void Awake ()
	{
        base.Awake();
		
		
	}
	
	public override void Start ()
	{
        base.Start();
		
	}

	public override void Intial ()
	{
        
		base.Intial ();
	}
	
	public override IEnumerator IntialSlot ()
	{
		yield return StartCoroutine (base.IntialSlot ());
		
	}
	
	public override void OnDestroy ()
	{
        base.OnDestroy ();
		
	}

    public override void SlotMachineIntial()
    {
        // The first three reel strips are only extended when at least three reels exist, so
        // indices 0 to 2 are valid.
        if (CurSlotData.ReelsData.ReelData.Count > 2)
        {
            // Value takes the dotted suffix, while ValueForNovice below takes the same entries
            // comma-separated.
            CurSlotData.ReelsData.ReelData[0].Value += ".9.0";
            CurSlotData.ReelsData.ReelData[1].Value += ".9.0";
            CurSlotData.ReelsData.ReelData[2].Value += ".9.0";
            // A novice strip that is null or five characters or shorter is left unchanged.
            if(CurSlotData.ReelsData.ReelData[0].ValueForNovice != null && CurSlotData.ReelsData.ReelData[0].ValueForNovice.Length > 5)
            {
                CurSlotData.ReelsData.ReelData[0].ValueForNovice += ",9,0";
            }
            if(CurSlotData.ReelsData.ReelData[1].ValueForNovice != null && CurSlotData.ReelsData.ReelData[1].ValueForNovice.Length > 5)
            {
                CurSlotData.ReelsData.ReelData[1].ValueForNovice += ",9,0";
            }
            if(CurSlotData.ReelsData.ReelData[2].ValueForNovice != null && CurSlotData.ReelsData.ReelData[2].ValueForNovice.Length > 5)
            {
                CurSlotData.ReelsData.ReelData[2].ValueForNovice += ",9,0";
            }
        }
        // The strips are extended before the base setup runs, so the base sees the longer strips.
        base.SlotMachineIntial();
    }


    public override IEventData OnSpin(IEventData EventData)
    {
        // While a big win is pending and its effect has not finished, a spin request is ignored
        // and EventData comes back unchanged.
        if (SpinEventDataN.IsBigWinData)
        {
            if (!SpinEventDataN.IsBigWinEffectComplete)
            {
                return EventData;
            }
        }
        return base.OnSpin(EventData);
    }

    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        // A response or element that is missing returns null without running the base result
        // handling.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null ||
            ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }
        IEventData result = base.OnSvr_SpinResult(EventData);
        // The base has already computed the win, and the bonus share is now removed so totals
        // exclude it until the wheel is shown.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0)
        {
            SpinEventDataN.IsBigWinData = true;
            IsBonusGame = true;
            // Worked example: multiple 5 and Bet 100 give 500, which becomes 1000 on a double win;
            // OnBigWinEffectStart adds the same figure back.
            long winAdd = ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo[0].multiple * SpinEventDataN.Bet;
            if(ClientBase.Svr_SpinEventData_N.SpinResp_N.is_double_win)
            {
                winAdd *= 2;
            }
            if (!SpinEventDataN.IsFreeSpin)
            {
                SpinEventDataN.SpinResultWin -= winAdd;
            }
            else
            {
                SpinEventDataN.SpinResultWin -= winAdd;
                SpinEventDataN.FreeSpinAmountSum -= winAdd;
            }
        }
        return result;
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    public override void ResultEffectUpdate()
    {
        // Result effects wait until the reel-stop effect is done, the spin has ended and some
        // result symbols exist.
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
        {
            return;
        }
        if (CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }

        base.ResultEffectUpdate();
    }

    public override void ResultLineNormalEffectStart()
    {
        base.ResultLineNormalEffectStart();
    }

    /// <summary>
    /// Every result symbol on every reel gets the line-reward highlight, not only the symbols of
    /// winning lines.
    /// </summary>
    public void AllResultEffectStart()
    {
        for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
        {
            for (int k = 0; k < CurReelSymbolResultListDic[i].Count; k++)
            {
                CurReelSymbolResultListDic[i][k].IsLineRewardEffect = true;
                CurReelSymbolResultListDic[i][k].RewardLineEffectRefresh(1);
            }
                
        }
    }

    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
    }

    public override void UpdateChipsAfterSpinStop()
    {
        // With a pending bonus, the base chip update is skipped for this spin.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0)
        {
        }
        else
        {
            base.UpdateChipsAfterSpinStop();
        }

    }

    protected override void ShowDoubleNextSpinValueView()
    {
        // The view stays hidden while bonusInfo holds entries; OnWinBigEffectComplete clears the
        // list before calling this so the base view can show.
        if(ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null
            && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0)
        {
            return;
        }
        base.ShowDoubleNextSpinValueView();
    }

    public override void BigWinEffectUpdate()
    {
        // During a bonus round, the base big-win update runs as if no double win were spinning,
        // and the flag is restored right after.
        if (IsBonusGame && isDoubleWinSpinning)
        {
            isDoubleWinSpinning = false;
            base.BigWinEffectUpdate();
            isDoubleWinSpinning = true;
        }
        else
        {
            base.BigWinEffectUpdate();
        }
    }

    public override IEnumerator OnBigWinEffectStart()
    {
        // Without a bonus, the base effect is started as its own coroutine and this one ends at
        // once.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count == 0)
        {
            StartCoroutine(base.OnBigWinEffectStart());
        }
        else
        {
            for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
            {
                for (int k = 0; k < CurReelSymbolResultListDic[i].Count; k++)
                {
                    // Only the middle row (k == 1) of each reel is checked, and only symbols with
                    // Id 9 there are highlighted.
                    if (k==1 && CurReelSymbolResultListDic[i][k].CurSymbolData.Id == 9)
                    {
                        CurReelSymbolResultListDic[i][k].IsLineRewardEffect = true;
                        CurReelSymbolResultListDic[i][k].RewardLineEffectRefresh(1);
                    }
                        
                }
            }
            AudioManager.PlayOnShoot(WheelAnimationAu, 1);
            
            
            // The 2-second wait lets the highlight and the audio play before the effects are
            // cleared.
            yield return new WaitForSeconds(2);
            // A large delay holds back the line-effect cycle while the wheel is on screen.
            LineEffectDelay = 10000;
            ResultEffectClear(false);
            MiniGameLayer.gameObject.SetActive(true);
            
            // The wheel is initialised after its layer is activated, with the same spin data that
            // receives the win below.
            MiniGameLayer.initWheel(SpinEventDataN);
            // This uses the same formula as OnSvr_SpinResult, so the amount taken out there is
            // restored here unchanged.
            long win_sum = ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo[0].multiple * SpinEventDataN.Bet;
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.is_double_win)
            {
                win_sum *= 2;
            }
            if (!SpinEventDataN.IsFreeSpin)
            {
                SpinEventDataN.SpinResultWin += win_sum;
            }
            else
            {
                SpinEventDataN.SpinResultWin += win_sum;
                SpinEventDataN.FreeSpinAmountSum += win_sum;
            }
        }
    }

    public override IEnumerator OnWinBigEffectComplete()
    {
        Dispatcher.Dispatch("Svr_BroadcastMessageForSelf");
        // This very short realtime wait puts the rest of the work one frame after the dispatch.
        yield return new WaitForSecondsRealtime(0.001f);
        // The bonus-specific handling applies only when the wheel layer is still open; otherwise
        // control goes straight to the base.
        if (MiniGameLayer.gameObject.activeSelf)
        {
            MiniGameLayer.gameObject.SetActive(false);
            IsBonusGame = false;
            // Big-win grading after the wheel applies only outside free spins. Example: Bet 100
            // and a win of 3500 pass the 15× (1500) and 30× (3000) limits but not 50× (5000), so
            // BigWinType is 2.
            if (!SpinEventDataN.IsFreeSpin && SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 15)
            {
                SpinEventDataN.IsBigWinData = true;
                SpinEventDataN.IsBigWinEffectComplete = false;
                SpinEventDataN.IsBigWinEffect = true;
                if (SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 50)
                {
                    SpinEventDataN.BigWinType = 3;
                }
                else if (SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 30)
                {
                    SpinEventDataN.BigWinType = 2;
                }
                else if (SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet * 15)
                {
                    SpinEventDataN.BigWinType = 1;
                }
                // With a double win, the next-spin view is shown in place of the big-win tip, and
                // the base completion is not run.
                if (isDoubleWinSpinning)
                {// 有double win
                    if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null
                    && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0)
                    {
                        // Emptying bonusInfo lets ShowDoubleNextSpinValueView get past its bonus
                        // check.
                        ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Clear();
                    }
                    SpinEventDataN.IsBigWinEffect = false;
                    ShowDoubleNextSpinValueView();
                    yield break;
                }
                // The tip takes the current bet and spin data before it is shown; the base
                // completion is then skipped.
                TipBigWin_N.BetEventData_N = BetEventDataN;
                TipBigWin_N.SpinEventData_N = SpinEventDataN;
                TipBigWin_N.gameObject.SetActive(true);
                TipBigWin_N.Show();
                yield break;
            }
            else
            {
                // Below 15× Bet or during a free spin, only the double-win view is handled, and
                // execution then falls through to the base.
                if (isDoubleWinSpinning)
                {// 有double win
                    if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null
                    && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0)
                    {
                        ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Clear();
                    }
                    ShowDoubleNextSpinValueView();
                }
                
            }
        }
        StartCoroutine(base.OnWinBigEffectComplete());
    }

}

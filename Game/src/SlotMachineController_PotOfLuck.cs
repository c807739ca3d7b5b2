/*
 * Adds a bonus round to the base slot controller, driven by the server's sticky_list. When that
 * list is non-empty, its entries are summed and multiplied by the bet to give win_sum. After a
 * live spin, OnSvr_SpinResult computes win_sum, doubling it when is_double_win is set, and flags
 * the result as big-win data. OnBigWinEffectStart then opens MiniGameLayer and credits win_sum in
 * place of the normal big-win path. SlotMachineIntial restores a pending bonus when a room is
 * joined, and OnWinBigEffectComplete closes the end layer and grades the total win into a big-win
 * tier.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlotMachineController_PotOfLuck : SlotMachineController 
{

    public SlotsMiniGame_PotOfLuck MiniGameLayer;
    public SlotsMiniGame_PotOfLuck_End MiniGameEndLayer;
    public AudioClip WheelAnimationAu;

    /// <summary>
    /// Bonus payout for the current result, computed as the sum of sticky_list times the bet. It is
    /// reset to 0 on init, on each spin request and on each server result. Example: sticky_list
    /// {2,3} at bet 100 gives 500, or 1000 with is_double_win.
    /// </summary>
    long win_sum;
    /// <summary>
    /// Set by a server result with a non-empty sticky_list. Cleared only in OnWinBigEffectComplete
    /// when the end layer was showing; BigWinEffectUpdate reads it.
    /// </summary>
    bool IsBonusGame;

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
		win_sum = 0;

		// SkipLocalBet is raised only around base.SlotMachineIntial while a bonus is pending, and
		// it is lowered again afterwards in every case.
		if(ClientBase.JoinRoomResp_N.sticky_list.Count>0)
		{
			UserModel.Instance.SkipLocalBet = true;
		}

		base.SlotMachineIntial();

		if(ClientBase.JoinRoomResp_N.sticky_list.Count>0)
		{
			// Reopens the mini game with the bet held by BetEventDataN; the live-spin path passes
			// false as the second argument instead.
			MiniGameLayer.OnShowView(BetEventDataN.Bet, true);


			int flip_times = 0;

			for(int i=0;i<ClientBase.JoinRoomResp_N.sticky_list.Count;i++)
			{
				flip_times += ClientBase.JoinRoomResp_N.sticky_list[i];
			}
			// The restored payout uses the join-time bet and applies no is_double_win doubling.
			// Example: sticky_list {1,1,2} at bet 50 gives 200.
			win_sum = flip_times*BetEventDataN.Bet;

			SpinEventDataN.SpinResultWin += win_sum;
			SpinEventDataN.Bet = BetEventDataN.Bet;
				
			Dispatcher.Dispatch("PotBonusGameRestore", SpinEventDataN);
		}

		UserModel.Instance.SkipLocalBet = false;

	}
		
	public override IEventData OnSpin(IEventData EventData)
	{
		win_sum = 0;

		// While a big win is pending and its effect has not finished, the request is handed back
		// without calling base.OnSpin, so no new spin starts.
		if(SpinEventDataN.IsBigWinData && (!SpinEventDataN.IsBigWinEffectComplete))
			return EventData;

		return base.OnSpin(EventData);
	}

	public override IEventData OnSvr_SpinResult(IEventData EventData)
	{       
		// Without a response or its element, null is returned before any base handling runs.
		if(ClientBase.Svr_SpinEventData_N.SpinResp_N==null||ClientBase.Svr_SpinEventData_N.SpinResp_N.element ==null)
		{
			return null;
		}
		// Base processing runs first; only afterwards is win_sum recalculated from the response.
		IEventData Result = base.OnSvr_SpinResult(EventData);

		win_sum = 0;

		if(ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count>0)
		{
			// Because IsBigWinData is now set, OnSpin ignores further spin requests until
			// IsBigWinEffectComplete becomes true.
			SpinEventDataN.IsBigWinData = true;
			IsBonusGame = true;
			int flip_times = 0;

			for(int i=0;i<ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count;i++)
			{
				flip_times += ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list[i];
			}
			// Uses SpinEventDataN.Bet here, whereas the room-join restore uses BetEventDataN.Bet.
			win_sum = flip_times*SpinEventDataN.Bet;

			if(ClientBase.Svr_SpinEventData_N.SpinResp_N.is_double_win)
			{
				win_sum *= 2L;
			}

		}
			


		return Result;
	}

	public override void SpinStopIntial()
	{
		base.SpinStopIntial();
	}

	public override void ResultEffectUpdate() 
	{
		// Base effects run only once the reels have stopped, the spin has ended and there are
		// result symbols to show.
		if((!IsReelStopEffectComplete) || (!SpinEventDataN.IsSpinningEnd))
			return;

		if(CurReelSymbolResultListDic.Count <= 0)
			return;

		base.ResultEffectUpdate();
	}

	public override void ResultLineNormalEffectStart() 
	{
		if(CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
			return;

		if(CurLineRewardDataDic.Count <= 0)
			return;

		// LineEffectIndex picks one reward line per call. IndexList[i] is the row on reel i that
		// belongs to that line.
		List<int> IndexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
		int RewardSymbolId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

		SymbolData CurSymbolData = null;
		bool HaveWildInRewardList = false;
		bool HaveScatterInRewardList = false;

		int s_cnt = 0;
		int r_cnt = 0;

		List<int> WildList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
		int wild_counter = 0;  
		int WildMul = 0;
        int Mul = 1;

		// Every symbol is grayed and every win animation hidden, so only the current line's
		// symbols end up highlighted.
		SetAllSymbolGray();

		for(int Index=0; Index<WinEffectList.Count; Index++)
		{
			SetWinAnimationVisibleForWinItem(Index, false);
		}
			
		// First pass records whether a scatter or a wild is on the line, and counts symbols with
		// Id 3 (s_cnt) and with Id 4, 5 or 6 (r_cnt).
		for(int i=0; i<IndexList.Count; i++)
		{
			CurSymbolData = CurReelSymbolResultDataListDic[i][IndexList[i]];

			if(CurSymbolData.Type == (int)SymbolType.Scatter)
			{
				HaveScatterInRewardList = true;
			}

			if(CurSymbolData.Type == (int)SymbolType.Wild)
			{
				HaveWildInRewardList = true;
			}

			if(CurSymbolData.Id == 3)
			{
				s_cnt++;
			}

			if(CurSymbolData.Id == 4 ||
				CurSymbolData.Id == 5 ||
				CurSymbolData.Id == 6)
			{
				r_cnt++;
			}
		}

		// Second pass always skips scatters. If the line holds a scatter, only wilds and Id 1
		// symbols are highlighted. The same filter applies when a line without a scatter has
		// exactly one Id 3 and one Id 4–6 symbol.
		for(int i=0; i<IndexList.Count; i++)
		{
			CurSymbolData = CurReelSymbolResultDataListDic[i][IndexList[i]];
				
			if(CurSymbolData.Type == (int)SymbolType.Scatter)
				continue;

			if(HaveScatterInRewardList && CurSymbolData.Type != (int)SymbolType.Wild && CurSymbolData.Id != 1)
				continue;

			if(!HaveScatterInRewardList && (s_cnt==1 && r_cnt==1) && CurSymbolData.Type != (int)SymbolType.Wild && CurSymbolData.Id != 1)
				continue;
		
			if(i<WinEffectList.Count)
				SetWinAnimationVisibleForWinItem(i, true);

			// Non-sticky slots use the regular symbol views. Sticky slots prefer the sticky view
			// at that position and fall back to the regular one when it is null.
			if(!CurSlotData.RewardsData.Sticky)
			{
				// The IsLineRewardEffect guard keeps a symbol shared by several lines from being
				// refreshed again.
				if(!CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect)
				{
					CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect = true;

					if(CurSymbolData.Type == (int)SymbolType.Wild || CurSymbolData.Type == (int)SymbolType.Scatter_Wild)
					{
						// Wilds take WildMultipliers in order of appearance and fall back to 1
						// when the list is null or used up. Example: list {2,3} with three wilds
						// gives 2, 3, 1, and Mul becomes 6.
						if(WildList != null && wild_counter <= WildList.Count-1)
						{
							WildMul = WildList[wild_counter];

							Mul *= WildMul;

							CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(WildMul);

							wild_counter++;

						}
						else
						{
							CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
						}
					}		
					else
					{				
						CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
					}
				}
			}
			else
			{
				if(CurReelSymbolResultStickyListDic[i][IndexList[i]] != null)
				{
					if(!CurReelSymbolResultStickyListDic[i][IndexList[i]].IsLineRewardEffect)
					{
						CurReelSymbolResultStickyListDic[i][IndexList[i]].IsLineRewardEffect = true;

						if(CurSymbolData.Type == (int)SymbolType.Wild || CurSymbolData.Type == (int)SymbolType.Scatter_Wild)
						{
							if(WildList != null && wild_counter <= WildList.Count-1)
							{
								WildMul = WildList[wild_counter];

								Mul *= WildMul;

								CurReelSymbolResultStickyListDic[i][IndexList[i]].RewardLineEffectRefresh(WildMul);

								wild_counter++;

							}
							else
							{
								CurReelSymbolResultStickyListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
							}
						}		
						else
						{				
							CurReelSymbolResultStickyListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
						}
					}
				}
				else
				{
					if(!CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect)
					{
						CurReelSymbolResultListDic[i][IndexList[i]].IsLineRewardEffect = true;

						if(CurSymbolData.Type == (int)SymbolType.Wild || CurSymbolData.Type == (int)SymbolType.Scatter_Wild)
						{
							if(WildList != null && wild_counter <= WildList.Count-1)
							{
								WildMul = WildList[wild_counter];

								Mul *= WildMul;

								CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(WildMul);

								wild_counter++;

							}
							else
							{
								CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
							}

						}		
						else
						{			
							CurReelSymbolResultListDic[i][IndexList[i]].RewardLineEffectRefresh(1);
						}
					}
				}
			}
		}

		// The wild sound plays only on the first cycle through the lines.
		if(!LineEffectCircled && HaveWildInRewardList)
			AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu, 1.0f);

		LineEffectIndex ++;

		// After the last line the index wraps to 0 and the lines are marked as circled. A pending
		// free spin is flagged only at this point.
		if(LineEffectIndex >= CurLineRewardDataDic.Count)
		{
			if(IsLineEffectFreeSpinNeed)
			{
				IsLineEffectFreeSpin = true;
			}

			LineEffectIndex = 0;
			LineEffectCircled = true;
		}
	}

	/// <summary>
	/// Marks every symbol on every reel as highlighted, each with multiplier 1.
	/// </summary>
	public void AllResultEffectStart() 
	{
		for(int i=0; i<CurReelSymbolResultListDic.Count; i++)
		{
			for(int j=0; j<CurReelSymbolResultListDic[i].Count; j++)
			{
				CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
				CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh(1);
			}
		}
	}

	public override void ResultEffectClear(bool IsStickyIgnore = false) 
	{
		base.ResultEffectClear(IsStickyIgnore);
	}
		
	/// <summary>
	/// Chips are updated by base only when the response holds no bonus sticky_list.
	/// </summary>
	public override void UpdateChipsAfterSpinStop()
	{
		//bonus game
		if(ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list!=null && ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count>0)
		{

		}
		else
		{
			base.UpdateChipsAfterSpinStop();
		}

	}

	protected override void ShowDoubleNextSpinValueView()
	{
		//bonus games
		if (ClientBase.Svr_SpinEventData_N!=null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
		{	if(ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list!=null && ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count>0)
			{
				// The double-next-spin view is suppressed while a bonus list is present.
				// OnWinBigEffectComplete clears that list before calling this method, so the view
				// can then show.
				return;
			}
		}


		base.ShowDoubleNextSpinValueView();
	}


	public override void BigWinEffectUpdate()
	{
		// In a bonus round on a double-win spin, the flag is dropped just for the base call and
		// then restored, so base runs as if this were not a double-win spin.
		if(IsBonusGame && isDoubleWinSpinning)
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

	public override IEnumerator OnBigWinEffectStart( ) 
	{	
		
		// Without a bonus, the base coroutine is started without waiting for it, and this one
		// ends.
		if(ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list==null||ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count<=0)
		{
			StartCoroutine(base.OnBigWinEffectStart());
			yield break;
		}

		for(int i=0; i<CurReelSymbolResultListDic.Count; i++)
		{
			for(int j=0; j<CurReelSymbolResultListDic[i].Count; j++)
			{
				// On each reel, only the symbol in row 1 with Id 1 is highlighted.
				if(j == 1 && CurReelSymbolResultListDic[i][j].CurSymbolData.Id == 1)
				{
					CurReelSymbolResultListDic[i][j].IsLineRewardEffect = true;
					CurReelSymbolResultListDic[i][j].RewardLineEffectRefresh(1);
				}
			}
		}

		AudioManager.PlayOnShoot(WheelAnimationAu, 1.0f);
		// The wheel sound plays for 0.6 seconds before effects are cleared and the mini game
		// opens.
		yield return new WaitForSeconds(0.6f);

		LineEffectDelay = 10000.0f;
		ResultEffectClear();

		MiniGameLayer.OnShowView(SpinEventDataN.Bet, false);

		// Both branches credit win_sum; a free spin also adds it to FreeSpinAmountSum.
		if(!SpinEventDataN.IsFreeSpin)
		{
			SpinEventDataN.SpinResultWin += win_sum;
		}
		else
		{
			SpinEventDataN.SpinResultWin += win_sum;
			SpinEventDataN.FreeSpinAmountSum += win_sum;
		}
	}
		
	public override IEnumerator OnWinBigEffectComplete() 
	{
		Dispatcher.Dispatch("Svr_BroadcastMessageForSelf");

		// The check below runs only after this brief real-time pause following the broadcast
		// dispatch.
		yield return new WaitForSecondsRealtime(0.001f);

		// Regrading happens only when the end layer is visible; otherwise control goes straight to
		// base.
		if(MiniGameEndLayer.gameObject.activeSelf)
		{
			MiniGameEndLayer.gameObject.SetActive(false);
			IsBonusGame = false;
			Dispatcher.Dispatch("BigWinEffectNumberEnd");

			// Tiers apply to non-free spins: at least 50× bet is MEGA, at least 30× is HUGE, and
			// at least 15× is BIG. Example: bet 100 with a win of 3200 is HUGE.
			if(!SpinEventDataN.IsFreeSpin && SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet*15)
			{
				SpinEventDataN.IsBigWinData = true;
				SpinEventDataN.IsBigWinEffectComplete = false;
				SpinEventDataN.IsBigWinEffect = true;

				if(SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet*50)
				{
					SpinEventDataN.BigWinType = (int)BigWinType.MEGA;
				}
				else if(SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet*30)
				{
					SpinEventDataN.BigWinType = (int)BigWinType.HUGE;
				}
				else if(SpinEventDataN.SpinResultWin >= SpinEventDataN.Bet*15)
				{
					SpinEventDataN.BigWinType = (int)BigWinType.BIG;
				}


				// On a double-win spin, sticky_list is cleared so ShowDoubleNextSpinValueView no
				// longer returns early. The big-win tip is skipped.
				if(isDoubleWinSpinning)
				{
					if(ClientBase.Svr_SpinEventData_N != null && 
						ClientBase.Svr_SpinEventData_N.SpinResp_N != null && 
						ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list!=null && 
						ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count>0 
						)//bonus game
					{						
						ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Clear();						
					}


					SpinEventDataN.IsBigWinEffect = false;
					ShowDoubleNextSpinValueView();
					yield break;
				}

				// Otherwise the big-win tip is shown, and this call returns without running base
				// completion.
				TipBigWin_N.BetEventData_N = BetEventDataN;
				TipBigWin_N.SpinEventData_N = SpinEventDataN;
				TipBigWin_N.gameObject.SetActive(true);
				TipBigWin_N.Show();
				yield break;
			}

			// Below 15× the bet, a double-win spin still clears the list and shows the double
			// view, then continues to base.
			if(isDoubleWinSpinning)
			{
				if(ClientBase.Svr_SpinEventData_N != null && 
					ClientBase.Svr_SpinEventData_N.SpinResp_N != null && 
					ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list!=null && 
					ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count>0 
					)//bonus game
				{						
					ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Clear();						
				}
					
				ShowDoubleNextSpinValueView();
			}
		}

		// Base completion is started without waiting for it to finish.
		StartCoroutine(base.OnWinBigEffectComplete());
		yield break;
	}
}

/*
 * Slot machine variant that adds a nervous-spin chain and an all-lines preview to the base
 * line-win flow. AfterSpinStop replaces the base stop handling. Reel 0 can start the chain, reel 1
 * continues it under row conditions, and reel 2 keeps it only on a winning spin; the result picks
 * the bonus or normal stop sound. ResultEffectUpdate first shows all winning lines while
 * AllLineEffectDelay counts down, then hands off to the base, which steps through single lines via
 * ResultLineNormalEffectStart. ResultEffectClear resets the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SlotMachineController_TripleStar : SlotMachineController
{
	/// <summary>
	/// Serves both as a countdown and as a marker: the value 0.1 means the all-lines preview has
	/// not started for this result.
	/// </summary>
	public float AllLineEffectDelay = 0.1f;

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

	public override void SlotMachineIntial()
	{
		base.SlotMachineIntial();
		// Line positions are initialized after base setup.
		LineContainer.Instance.initLinePos();
	}

	public override IEventData OnSvr_SpinResult(IEventData EventData)
	{
		return base.OnSvr_SpinResult(EventData);
	}

	public override void SpinStopIntial()
	{
		base.SpinStopIntial();
	}

	public override void AfterSpinStop(int reelIndex)
	{
		if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
		{
			return;
		}
		// When the last reel stops, the last win effect and the nervous effect are hidden.
		if (reelIndex == 2)
		{
			WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false);
			if (WinEffectList[WinEffectList.Count - 1].AnimationState != null)
			{
				WinEffectList[WinEffectList.Count - 1].AnimationState.ClearTracks();
			}
			if (NervousSpinEffect != null)
			{
				NervousSpinEffect.gameObject.SetActive(false);
			}
		}
		if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
		{
			switch (reelIndex)
			{
			// Any reel 0 symbol whose Id is in NervousSpinItemList1 sets NervousReel to 0 and
			// starts the nervous spin.
			case 0:
			{
				for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
				{
					SymbolController symbolController = CurReelSymbolResultListDic[reelIndex][i];
					for (int j = 0; j < NervousSpinItemList1.Count; j++)
					{
						if (symbolController.CurSymbolData.Id == NervousSpinItemList1[j])
						{
							NervousReel = 0;
							StartCoroutine(NervousSpin(NervousReel));
							break;
						}
					}
				}
				break;
			}
			case 1:
				// Reel 1 is considered only if the chain began on reel 0.
				if (NervousReel < 0)
				{
					break;
				}
				for (int k = 0; k < CurReelSymbolResultListDic[reelIndex].Count; k++)
				{
					SymbolController symbolController2 = CurReelSymbolResultListDic[reelIndex][k];
					for (int l = 0; l < NervousSpinItemList2.Count; l++)
					{
						if (symbolController2.CurSymbolData.Id != NervousSpinItemList2[l])
						{
							continue;
						}
						bool isNervous = false;
						if (CurReelSymbolResultListDic[reelIndex - 1].Count < 3)
						{
							break;
						}
						// A match in the middle row always counts. Row 0 or row 2 counts only if
						// reel 0's symbol in the same row has an Id from 1 to 3. For example, reel
						// 0 Id 2 in row 0 qualifies, but Id 4 does not.
						if (k == 1)
						{
							isNervous = true;
						}
						else if (k == 0 && CurReelSymbolResultListDic[reelIndex - 1][0].CurSymbolData.Id < 4 && CurReelSymbolResultListDic[reelIndex - 1][0].CurSymbolData.Id > 0)
						{
							isNervous = true;
						}
						else if (k == 2 && CurReelSymbolResultListDic[reelIndex - 1][2].CurSymbolData.Id < 4 && CurReelSymbolResultListDic[reelIndex - 1][2].CurSymbolData.Id > 0)
						{
							isNervous = true;
						}
						if (isNervous)
						{
							NervousReel = 1;
							StartCoroutine(NervousSpin(NervousReel));
							break;
						}
					}
				}
				break;
			case 2:
				// The chain reaches reel 2 only when the spin result win is above 0.
				if (NervousReel >= 0 && SpinEventDataN.SpinResultWin > 0)
				{
					NervousReel = 2;
				}
				break;
			}
		}
		// The bonus stop sound plays only if one exists for that reel; otherwise nothing plays
		// here.
		if (NervousReel == reelIndex)
		{
			if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
			{
				AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex], 1f);
			}
		}
		else
		{
			AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu, 1f);
		}
	}

	public override void PlayWildDropEffect(int reelIndex)
	{
	}

	public override void ResultEffectUpdate()
	{
		if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
		{
			return;
		}
		if (CurReelSymbolResultListDic.Count <= 0)
		{
			return;
		}
		// With more than one winning line, the first frame, still at the marker value 0.1, draws
		// every line. Each frame then subtracts deltaTime, so at 60 fps about 6 frames pass before
		// base handling begins.
		if (CurLineKeys != null && CurLineKeys.Length > 1 && AllLineEffectDelay > 0f)
		{
			if (AllLineEffectDelay == 0.1f)
			{
				LineContainer.Instance.CleanLines();
				LineContainer.Instance.showLines(CurLineKeys);
			}
			AllLineEffectDelay -= Time.deltaTime;
		}
		else
		{
			base.ResultEffectUpdate();
		}
	}

	public override void ResultLineNormalEffectStart()
	{
		if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
		{
			return;
		}
		if (CurLineRewardDataDic.Count <= 0)
		{
			return;
		}
		// Single-line display is skipped while the all-lines preview is still counting down.
		if (CurLineKeys == null || CurLineKeys.Length <= 1 || !(AllLineEffectDelay > 0f))
		{
			LineContainer.Instance.CleanLines();
			LineContainer.Instance.showOneLine(CurLineKeys[LineEffectIndex]);
			base.ResultLineNormalEffectStart();
		}
	}

	public override void ResultEffectClear(bool IsStickyIgnore = false)
	{
		LineContainer.Instance.CleanLines();
		base.ResultEffectClear(IsStickyIgnore);
		// Restoring 0.1 re-arms the all-lines preview for the next result.
		AllLineEffectDelay = 0.1f;
	}
}

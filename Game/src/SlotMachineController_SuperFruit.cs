/*
 * Slot machine variant whose line-win display filters symbols by type and gives wild multipliers
 * to the highlighted ones. Each call to ResultLineNormalEffectStart shows one winning line. It
 * grays all symbols, classifies the line in a first pass, highlights the kept symbols in a second
 * pass, then advances LineEffectIndex and wraps it after the last line. The reel-stop sound and
 * per-item win visibility are disabled, and the other overrides defer to the base.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class SlotMachineController_SuperFruit : SlotMachineController
{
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
	}

	public override void SpinStopIntial()
	{
		base.SpinStopIntial();
	}

	public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1f)
	{
		base.SpinStop(reelIndex, IsToDone, intialAlpha);
	}

	public override void AfterSpinStop(int reelIndex)
	{
		base.AfterSpinStop(reelIndex);
	}

	/// <summary>
	/// Left empty, so reels stop without a per-reel sound.
	/// </summary>
	public override void PlaySpinStopAudio(int ReelIndex)
	{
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
		// IndexList holds one row index per reel, starting at reel 0, for the line at
		// LineEffectIndex.
		List<int> IndexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
		SymbolData symbolData = null;
		bool hasBonus = false;
		bool bonusOnly = false;
		int bonusWildCount = 0;
		bool hasWild = false;
		int multiplierIndex = 0;
		List<int> wildMultipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
		int multiplier = 1;
		SetAllSymbolGray();
		// Type 5 sets hasBonus, types 5 and 1 both raise bonusWildCount, and a type 0 sets
		// bonusOnly early.
		for (int i = 0; i < IndexList.Count; i++)
		{
			symbolData = CurReelSymbolResultDataListDic[i][IndexList[i]];
			if (symbolData.Type == 5)
			{
				hasBonus = true;
				bonusWildCount++;
			}
			else if (symbolData.Type == 1)
			{
				bonusWildCount++;
			}
			else if (symbolData.Type == 0)
			{
				bonusOnly = true;
			}
		}
		// bonusOnly stays true only when a type 5 is present together with either a type 0 or at
		// least two type 1/5 symbols. For example, types 5,1,3 give a count of 2, so only the 5
		// and the 1 light up. Types 5,3,3 leave bonusOnly false, so all three light up.
		if (!hasBonus)
		{
			bonusOnly = false;
		}
		else if (bonusWildCount > 1)
		{
			bonusOnly = true;
		}
		for (int j = 0; j < WinEffectList.Count; j++)
		{
			SetWinAnimationVisibleForWinItem(j, visible: false);
		}
		for (int k = 0; k < IndexList.Count; k++)
		{
			symbolData = CurReelSymbolResultDataListDic[k][IndexList[k]];
			if (symbolData.Type == 1 || symbolData.Type == 12)
			{
				hasWild = true;
			}
			// Type -1 is never highlighted, and when a type 5 is on the line, type 0 is skipped.
			if (symbolData.Type == -1 && symbolData.Type != 1 && symbolData.Type != 12)
			{
				continue;
			}
			if (bonusOnly && symbolData.Type != 1 && symbolData.Type != 5)
			{
				continue;
			}
			if (hasBonus && symbolData.Type == 0)
			{
				continue;
			}
			if (k < WinEffectList.Count)
			{
				SetWinAnimationVisibleForWinItem(k, visible: true);
			}
			// In sticky mode, the sticky symbol in that cell is used when one exists.
			// IsLineRewardEffect makes a symbol shared by several lines refresh only once. Types 1
			// and 12 take wildMultipliers in line order: with [2,3], the first shows 2, the second
			// 3, and a third shows 1.
			if (!CurSlotData.RewardsData.Sticky)
			{
				if (!CurReelSymbolResultListDic[k][IndexList[k]].IsLineRewardEffect)
				{
					CurReelSymbolResultListDic[k][IndexList[k]].IsLineRewardEffect = true;
					if ((symbolData.Type == 1 || symbolData.Type == 12) && wildMultipliers != null && multiplierIndex <= wildMultipliers.Count - 1)
					{
						multiplier = wildMultipliers[multiplierIndex];
						CurReelSymbolResultListDic[k][IndexList[k]].RewardLineEffectRefresh(multiplier);
						multiplierIndex++;
					}
					else
					{
						CurReelSymbolResultListDic[k][IndexList[k]].RewardLineEffectRefresh(1);
					}
				}
			}
			else if (CurReelSymbolResultStickyListDic[k][IndexList[k]] != null)
			{
				if (!CurReelSymbolResultStickyListDic[k][IndexList[k]].IsLineRewardEffect)
				{
					CurReelSymbolResultStickyListDic[k][IndexList[k]].IsLineRewardEffect = true;
					if ((symbolData.Type == 1 || symbolData.Type == 12) && wildMultipliers != null && multiplierIndex <= wildMultipliers.Count - 1)
					{
						multiplier = wildMultipliers[multiplierIndex];
						CurReelSymbolResultStickyListDic[k][IndexList[k]].RewardLineEffectRefresh(multiplier);
						multiplierIndex++;
					}
					else
					{
						CurReelSymbolResultStickyListDic[k][IndexList[k]].RewardLineEffectRefresh(1);
					}
				}
			}
			else if (!CurReelSymbolResultListDic[k][IndexList[k]].IsLineRewardEffect)
			{
				CurReelSymbolResultListDic[k][IndexList[k]].IsLineRewardEffect = true;
				if ((symbolData.Type == 1 || symbolData.Type == 12) && wildMultipliers != null && multiplierIndex <= wildMultipliers.Count - 1)
				{
					multiplier = wildMultipliers[multiplierIndex];
					CurReelSymbolResultListDic[k][IndexList[k]].RewardLineEffectRefresh(multiplier);
					multiplierIndex++;
				}
				else
				{
					CurReelSymbolResultListDic[k][IndexList[k]].RewardLineEffectRefresh(1);
				}
			}
		}
		// The wild sound plays only during the first pass through the lines.
		if (!LineEffectCircled && hasWild)
		{
			AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu, 1f);
		}
		LineEffectIndex++;
		// After the last line, the index wraps to 0, LineEffectCircled is set, and the free-spin
		// flag is raised if it is needed.
		if (LineEffectIndex >= CurLineRewardDataDic.Count)
		{
			if (IsLineEffectFreeSpinNeed)
			{
				IsLineEffectFreeSpin = true;
			}
			LineEffectIndex = 0;
			LineEffectCircled = true;
		}
	}

	/// <summary>
	/// Left empty, so the visibility loops in ResultLineNormalEffectStart change nothing here.
	/// </summary>
	public override void SetWinAnimationVisibleForWinItem(int reelIndx, bool visible)
	{
	}
}

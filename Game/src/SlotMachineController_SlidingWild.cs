/*
 * Slot machine variant that, after the third reel stops, slides any type 1 symbol in row 0 or row
 * 2 of a reel into row 1 and plays a Spine effect for it. AfterSpinStop raises isMovingWild and
 * starts MoveWildEffect. SpinComplete holds the base completion back through SpinCompleteEnum
 * until that flag drops. StartedMovingWild keeps that deferred completion from being queued twice.
 * Win frames use only the first WinEffectList entry, and FrameFgShadow is hidden during big wins
 * until ResultEffectClear restores it.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SlotMachineController_SlidingWild : SlotMachineController
{
	/// <summary>
	/// Raised when the third reel stops and cleared by MoveWildEffect after the slide and its
	/// pause.
	/// </summary>
	protected bool isMovingWild = false;
	public List<SkeletonGraphic> WildMoveEffectList;

	public Image FrameFgShadow;

	/// <summary>
	/// Prevents a second SpinCompleteEnum while one is already waiting; it is reset after the base
	/// completion runs.
	/// </summary>
	bool StartedMovingWild = false;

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
		// Appends a fixed sequence to reel index 2 before base setup, so the base builds that reel
		// from the extended data. The novice string, which is comma separated, is extended only
		// when it exists and is longer than 5 characters.
		if (CurSlotData.ReelsData.ReelData.Count > 2)
		{
			CurSlotData.ReelsData.ReelData[2].Value += "9.0.1.0.9.0";
			if (CurSlotData.ReelsData.ReelData[2].ValueForNovice != null && CurSlotData.ReelsData.ReelData[2].ValueForNovice.Length > 5)
			{
				CurSlotData.ReelsData.ReelData[2].ValueForNovice += "9,0,1,0,9,0";
			}
		}
		base.SlotMachineIntial();
	}

	public override void SpinStartIntial()
	{
		base.SpinStartIntial();
	}

	public override IEnumerator NervousSpin(int reelIndex)
	{
		// Only reel index 1 is handled: reel stops switch to the fast delay, the fast-spin effect
		// starts at once, and the looping nervous effect appears 0.4 s later.
		if (reelIndex == 1)
		{
			ReelStopDelay = ReelStopFastDelaySet;
			StartCoroutine(SpinFastEffect(reelIndex));
			yield return new WaitForSeconds(0.4f);
			if (NervousSpinEffect != null)
			{
				NervousSpinEffect.gameObject.SetActive(true);
				NervousSpinEffect.AnimationState.SetAnimation(0, "animation6", true);
			}
		}
		yield break;
	}

	public override IEventData OnSvr_SpinResult(IEventData EventData)
	{
		return base.OnSvr_SpinResult(EventData);
	}

	public override void SpinStopIntial()
	{
		base.SpinStopIntial();
	}

	public override void ResultEffectUpdate()
	{
		base.ResultEffectUpdate();
	}

	public override void AfterSpinStop(int reelIndex)
	{
		if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
		{
			return;
		}
		base.AfterSpinStop(reelIndex);
		if (reelIndex == 2)
		{
			// The flag is set before the coroutine starts, so a SpinComplete arriving during the
			// wait already defers.
			isMovingWild = true;
			StartCoroutine(MoveWildEffect());
		}
	}

	public IEnumerator MoveWildEffect()
	{
		// Polls every 0.02 s until the stop effects through reel 2 have completed.
		while (CurReelStopEffectCompleteIndex < 2)
		{
			yield return new WaitForSeconds(0.02f);
		}
		bool hasMoveWild = false;
		for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
		{
			// Row 0 is checked before row 2, so only one symbol per reel slides. Row 1 in both the
			// view and data lists is repointed to the moving symbol, which then tweens to the reel
			// position plus one symbol height over 0.3 s after a 0.15 s delay.
			if (CurReelSymbolResultListDic[i][0].CurSymbolData.Type == 1)
			{
				CurReelSymbolResultListDic[i][1] = CurReelSymbolResultListDic[i][0];
				CurReelSymbolResultDataListDic[i][1] = CurReelSymbolResultDataListDic[i][0];
				CurReelSymbolResultListDic[i][1].transform.DOLocalMove(CurSlotReelPosList[i] + new Vector2(0f, CurSlotData.ReelsData.SymbolHeight), 0.3f).SetEase(Ease.Flash).SetDelay(0.15f);
				hasMoveWild = true;
				if (i < WildMoveEffectList.Count)
				{
					// The effect is flipped 180 degrees for a slide out of row 0. Reel i plays
					// animation i+3, so reel 0 plays animation3.
					WildMoveEffectList[i].transform.localEulerAngles = new Vector3(180f, 0f, 0f);
					WildMoveEffectList[i].gameObject.SetActive(true);
					WildMoveEffectList[i].AnimationState.ClearTracks();
					WildMoveEffectList[i].AnimationState.SetAnimation(0, "animation" + (i + 3), false);
				}
			}
			else if (CurReelSymbolResultListDic[i][2].CurSymbolData.Type == 1)
			{
				CurReelSymbolResultListDic[i][1] = CurReelSymbolResultListDic[i][2];
				CurReelSymbolResultDataListDic[i][1] = CurReelSymbolResultDataListDic[i][2];
				CurReelSymbolResultListDic[i][1].transform.DOLocalMove(CurSlotReelPosList[i] + new Vector2(0f, CurSlotData.ReelsData.SymbolHeight), 0.3f).SetEase(Ease.Flash).SetDelay(0.15f);
				hasMoveWild = true;
				if (i < WildMoveEffectList.Count)
				{
					WildMoveEffectList[i].transform.localEulerAngles = new Vector3(0f, 0f, 0f);
					WildMoveEffectList[i].gameObject.SetActive(true);
					WildMoveEffectList[i].AnimationState.ClearTracks();
					WildMoveEffectList[i].AnimationState.SetAnimation(0, "animation" + (i + 3), false);
				}
			}
		}
		// The 0.75 s pause outlasts the 0.15 s delay plus the 0.3 s tween; with no slide the flag
		// drops at once.
		if (hasMoveWild)
		{
			yield return new WaitForSeconds(0.75f);
		}
		isMovingWild = false;
		yield break;
	}

	public override void ResultEffectClear(bool IsStickyIgnore = false)
	{
		FrameFgShadow.gameObject.SetActive(true);
		base.ResultEffectClear(IsStickyIgnore);
	}

	public override void SpinComplete()
	{
		// With nothing pending, completion runs immediately. Otherwise a single deferred
		// completion is queued, and further calls are ignored while it waits.
		if (!StartedMovingWild && !isMovingWild)
		{
			base.SpinComplete();
		}
		else if (!StartedMovingWild)
		{
			StartedMovingWild = true;
			StartCoroutine(SpinCompleteEnum());
		}
	}

	public IEnumerator SpinCompleteEnum()
	{
		while (isMovingWild)
		{
			yield return new WaitForSeconds(0.1f);
		}
		base.SpinComplete();
		StartedMovingWild = false;
		yield break;
	}

	public override void PlaySmallWinAnimation()
	{
		// Clearing tracks and resetting to the setup pose removes any previous pose before the
		// small-win loop starts.
		if (WinEffectList.Count > 0)
		{
			WinEffectList[0].gameObject.SetActive(true);
			if (WinEffectList[0].AnimationState != null)
			{
				WinEffectList[0].AnimationState.ClearTracks();
			}
			WinEffectList[0].Skeleton.SetToSetupPose();
			WinEffectList[0].AnimationState.SetAnimation(0, SmallWinAnimationName, true);
		}
	}

	public override void PlayBigWinFrameAnimation()
	{
		// A negative BigWinType skips both the frame and the shadow change.
		if (SpinEventDataN.BigWinType >= 0 && WinEffectList.Count > 0)
		{
			WinEffectList[0].gameObject.SetActive(true);
			if (WinEffectList[0].AnimationState != null)
			{
				WinEffectList[0].AnimationState.ClearTracks();
			}
			WinEffectList[0].Skeleton.SetToSetupPose();
			WinEffectList[0].AnimationState.SetAnimation(0, BigWinAnimationName, true);
			FrameFgShadow.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Left empty, so per-item visibility calls from the base have no effect here.
	/// </summary>
	public override void SetWinAnimationVisibleForWinItem(int reelIndx, bool visible)
	{
	}
}

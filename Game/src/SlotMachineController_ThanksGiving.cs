/*
 * Slot machine variant that, once the third reel's stop effects finish, slides a type 1 symbol in
 * row 0 or row 2 of each reel into row 1 and places a Spine effect for it. AfterSpinStop sets
 * isMovingWild and starts MoveWildEffect. SpinComplete defers the base completion through
 * SpinCompleteEnum until the slide and its pause are over, and StartedMovingWild keeps that
 * deferred completion single. Before base setup, it appends fixed data to the third reel, and it
 * limits the nervous spin to reel index 1.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class SlotMachineController_ThanksGiving : SlotMachineController
{
	/// <summary>
	/// True from the third reel stopping until MoveWildEffect finishes its pause; SpinComplete
	/// defers while it is set.
	/// </summary>
	protected bool isMovingWild = false;
	public List<SkeletonGraphic> WildMoveEffectList;

	public Image FrameFgShadow;

	/// <summary>
	/// Marks that a deferred completion is already queued, so repeated SpinComplete calls are
	/// ignored.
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
		// Extends reel index 2 before the base reads it. The comma-separated novice data is
		// extended only if it is non-null and longer than 5 characters.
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
		// Other reel indexes yield without any effect. Reel 1 switches to the fast stop delay and
		// shows the looping nervous effect after 0.4 s.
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
			// The flag is set before starting the coroutine so that SpinComplete cannot run the
			// base completion before the slide.
			isMovingWild = true;
			StartCoroutine(MoveWildEffect());
		}
	}

	public IEnumerator MoveWildEffect()
	{
		// Waits in 0.02 s steps for the stop effects through reel 2.
		while (CurReelStopEffectCompleteIndex < 2)
		{
			yield return new WaitForSeconds(0.02f);
		}
		bool hasMoveWild = false;
		for (int i = 0; i < CurReelSymbolResultListDic.Count; i++)
		{
			// Row 0 takes priority over row 2. Row 1 in both the view and data lists is repointed
			// to the wild, so later result handling reads it there while it tweens over 0.3 s
			// after 0.15 s.
			if (CurReelSymbolResultListDic[i][0].CurSymbolData.Type == 1)
			{
				CurReelSymbolResultListDic[i][1] = CurReelSymbolResultListDic[i][0];
				CurReelSymbolResultDataListDic[i][1] = CurReelSymbolResultDataListDic[i][0];
				CurReelSymbolResultListDic[i][1].transform.DOLocalMove(CurSlotReelPosList[i] + new Vector2(0f, CurSlotData.ReelsData.SymbolHeight), 0.3f).SetEase(Ease.Flash).SetDelay(0.15f);
				hasMoveWild = true;
				if (i < WildMoveEffectList.Count)
				{
					// A row 0 slide uses an unrotated effect at local y 74, and a row 2 slide is
					// flipped 180 degrees at y 84. The x position is kept in both cases.
					WildMoveEffectList[i].transform.localEulerAngles = new Vector3(0f, 0f, 0f);
					WildMoveEffectList[i].transform.localPosition = new Vector3(WildMoveEffectList[i].transform.localPosition.x, 74f, 0f);
					WildMoveEffectList[i].gameObject.SetActive(true);
					WildMoveEffectList[i].AnimationState.ClearTracks();
					WildMoveEffectList[i].AnimationState.SetAnimation(0, "animation6", false);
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
					WildMoveEffectList[i].transform.localEulerAngles = new Vector3(180f, 0f, 0f);
					WildMoveEffectList[i].transform.localPosition = new Vector3(WildMoveEffectList[i].transform.localPosition.x, 84f, 0f);
					WildMoveEffectList[i].gameObject.SetActive(true);
					WildMoveEffectList[i].AnimationState.ClearTracks();
					WildMoveEffectList[i].AnimationState.SetAnimation(0, "animation6", false);
				}
			}
		}
		// The flag drops only after 0.75 s, which outlasts the delayed tween. With no wild, it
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
		// Restores the shadow before base cleanup.
		FrameFgShadow.gameObject.SetActive(true);
		base.ResultEffectClear(IsStickyIgnore);
	}

	public override void SpinComplete()
	{
		// Runs the base completion directly only when no slide is pending and none is queued.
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
		// Re-checks every 0.1 s, then completes once and clears the guard.
		while (isMovingWild)
		{
			yield return new WaitForSeconds(0.1f);
		}
		base.SpinComplete();
		StartedMovingWild = false;
		yield break;
	}
}

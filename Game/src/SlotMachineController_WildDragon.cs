/*
 * Wild-dragon slot controller with a respin mode. While free spins run, reel 1 is held in place:
 * SpinUpdate does not move it, SpinStop ignores it, and AfterSpinStop rebuilds its result list
 * from the symbols already showing. The other reels spin normally. Spine effects in WinEffectList
 * run on the moving reels and are switched off as each reel stops. Respin entry and exit run as
 * coroutines that show or hide the tip, the respin effects and the fire effect, and
 * OnFreeSpinStart keeps the free-spin counters.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SlotMachineController_WildDragon : SlotMachineController{

    public GameObject FireEffect;
    // respin
    public GameObject RespinTip;
    public Text RespinCountTip;
    public List<SkeletonGraphic> RespinEffectList;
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
	
	public override void SlotMachineIntial ()
	{
		// The tip is moved only when height/width is below 1.7. For example, a 1536×2048 screen
		// gives 1.33 and is adjusted, while 1080×1920 gives 1.78 and is not.
		if((float)Screen.height/ Screen.width < 1.7f && RespinTip != null)
        {
			if (ConfigSceneModel.SlotScaleValue > 0.8f)
			{
				RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -458);
			}
			else
            {
				RespinTip.transform.localPosition = new Vector3(RespinTip.transform.localPosition.x, -432);
			}
			// Non-uniform scale: x and z use 1.25 and y uses 1.1.
			RespinTip.transform.localScale = new Vector3(1.25f, 1.1f, 1.25f);
        }
		base.SlotMachineIntial ();
	}
	
	public override void SymbolAdd (int reelIndex, bool force = false, float intialAlpha = 1f, bool isFirst = false)
	{
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);
	}
	
	public override void SpinStartIntial ()
	{
		base.SpinStartIntial ();
		// Indices 0 and 2 are used, so at least three effects are needed. The skeleton is reset to
		// its setup pose before the looping animation starts.
		if (SpinEventDataN.IsFreeSpin && WinEffectList.Count > 2)
        {
			WinEffectList[0].gameObject.SetActive(true);
			if(WinEffectList[0].AnimationState != null)
            {
				WinEffectList[0].AnimationState.ClearTracks();
				WinEffectList[0].Skeleton.SetToSetupPose();
				WinEffectList[0].AnimationState.SetAnimation(0, "animation5", true);
			}
			WinEffectList[2].gameObject.SetActive(true);
			if (WinEffectList[2].AnimationState != null)
			{
				WinEffectList[2].AnimationState.ClearTracks();
				WinEffectList[2].Skeleton.SetToSetupPose();
				WinEffectList[2].AnimationState.SetAnimation(0, "animation5", true);
			}
		}
	}

	public override void SpinUpdate ()
	{
		if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
		{
			return;
		}
		for (int i = 0; i < CurReelDataListCount; i++)
		{
			// The held reel is never moved. The stop-progress indices are moved from 0 to 1 only
			// while they are still 0, because SpinStop returns early for this reel.
			if(SpinEventDataN.IsFreeSpinning && i == 1)
            {
				if(CurReelStopEffectCompleteIndex == 0)
                {
					CurReelStopEffectCompleteIndex = 1;
					CurReelStopAgainCompleteIndex = 1;
					CurReelStopCompleteIndex = 1;
				}
				continue;
			}
			Spin(i);

			SymbolRemove(i);
			SymbolAdd(i);


		}
		
	}
	
	public override IEventData OnSpin (IEventData EventData)
	{
		// A request made mid-spin is dropped. Otherwise the base runs, but its result is discarded
		// and null is always returned.
		if(SpinEventDataN.IsSpinning)
        {
			return null;
        }
        base.OnSpin(EventData);

		// RespinCountTip is tested through Unity's object truth check before its text is set.
		if(SpinEventDataN.IsFreeSpin && RespinCountTip)
        {
			RespinCountTip.text = SpinEventDataN.FreeSpinCount.ToString();
		}
		return null;
	}

    public override void SpinStopIntial ()
	{
		base.SpinStopIntial ();
    }
    public override void PlayWildDropEffect(int reelIndex)
    {
        // Only the middle-row symbol is checked. Type 1 triggers the drop animation, and only on
        // reels 0 and 1, within the effect list's size.
        if (CurReelSymbolResultListDic.Count > reelIndex && CurReelSymbolResultListDic[reelIndex].Count > 1)
        {
            SymbolController CurSymbol = CurReelSymbolResultListDic[reelIndex][1];
            if (CurSymbol.CurSymbolData.Type == 1)
            {
                if (reelIndex < WildEffectList.Count && reelIndex < 2)
                {
                    WildEffectList[reelIndex].gameObject.SetActive(true);
                    WildEffectList[reelIndex].AnimationState.ClearTracks();
                    WildEffectList[reelIndex].AnimationState.SetAnimation(0, WildDropAnimationName, false);
                }
            }
        }
    }
    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1F)
    {
        // The held reel returns at once, so it never goes through the base stop or hides its
        // effect.
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 1)
        {
            return;
        }
        base.SpinStop(reelIndex, IsToDone, intialAlpha);

        // After a reel stops in respin mode, its looping win effect is switched off and its tracks
        // are cleared.
        if (SpinEventDataN.IsFreeSpinning && WinEffectList.Count > reelIndex)
        {
            WinEffectList[reelIndex].gameObject.SetActive(false);
            if (WinEffectList[reelIndex].AnimationState != null)
            {
                WinEffectList[reelIndex].AnimationState.ClearTracks();
            }
        }
    }

    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 1)
        {
            // The held reel's results are taken from the symbols already showing, starting at list
            // index 1, one for each entry in its reel data, and then its winner entry is added.
            CurReelSymbolResultListDic[reelIndex].Clear();
            // 中奖检测
            for (int j = 0; j < CurReelDataList[reelIndex].Count; j++)
            {
                CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + j]);
            }
            AddWinnerChallengeItem(reelIndex);
        }
        base.AfterSpinStop(reelIndex);
    }

    /// <summary>
    /// Left empty, so no stop sound plays for any reel here.
    /// </summary>
    public override void PlaySpinStopAudio(int ReelIndex)
    {
    }

    public override void ResultLineNormalEffectStart()
    {
        base.ResultLineNormalEffectStart();
        // Effect 1 sits over the held reel and is hidden once line or symbol results start in
        // free-spin mode.
        if(SpinEventDataN.IsFreeSpin && WinEffectList.Count > 1)
        {
            WinEffectList[1].gameObject.SetActive(false);
        }
    }

    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        base.ResultEffectClear(IsStickyIgnore);
    }

    public override void ResultSymbolEffectStart()
    {
        base.ResultSymbolEffectStart();
        if(SpinEventDataN.IsFreeSpin && WinEffectList.Count > 1)
        {
            WinEffectList[1].gameObject.SetActive(false);
        }
    }

    public override void ResultEffectUpdate()
    {
        base.ResultEffectUpdate();

    }

    public override IEnumerator ResultLineFreeSpin()
    {
        // In free-spin mode the wait uses the configured line delay; otherwise it is a fixed 1.6
        // seconds before "SpinFreeStart" is dispatched.
        if (SpinEventDataN.IsFreeSpin)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            yield return new WaitForSeconds(1.6f);
        }
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }

    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
		// The entry sequence runs as a coroutine, and it finishes by calling
		// OnFreeSpinStartEndTip.
		StartCoroutine(ShowEnterFreeSpinEffect(EventData));
		return null;
    }
	public IEnumerator ShowEnterFreeSpinEffect(IEventData EventData)
    {
		if (CurReelSymbolResultListDic.Count >= 2 && CurReelSymbolResultListDic[1].Count >= 2)
        {
			SymbolController CurSymbol = CurReelSymbolResultListDic[1][1];
			// The held reel's middle symbol is highlighted only when it is of Type 1.
			if(CurSymbol.CurSymbolData.Type == 1)
            {
				CurReelSymbolResultListDic[1][1].IsLineRewardEffect = true;
				CurReelSymbolResultListDic[1][1].RewardLineEffectRefresh(1);
			}
		}

		yield return new WaitForSeconds(0.3f);

		for (int i = 0; i < RespinEffectList.Count; i++)
        {
			RespinEffectList[i].gameObject.SetActive(true);
			if (RespinEffectList[i].AnimationState != null)
			{
				RespinEffectList[i].AnimationState.ClearTracks();
				RespinEffectList[i].AnimationState.SetAnimation(0, "animation2", true);
			}
		}
		yield return new WaitForSeconds(1);

		// The tip starts off-screen at x = 800 and slides to 0 over half a second.
		RespinTip.transform.localPosition = new Vector3(800, RespinTip.transform.localPosition.y);
		RespinTip.gameObject.SetActive(true);
		RespinTip.transform.DOLocalMoveX(0, 0.5f);
		// The count shown is the added count plus the current count, so the total is correct
		// whether or not OnFreeSpinStart has already folded the added count into FreeSpinCount.
		RespinCountTip.text = (SpinEventDataN.FreeSpinCountAdd + SpinEventDataN.FreeSpinCount).ToString();

		yield return new WaitForSeconds(1);
		if (FireEffect != null)
		{
			FireEffect.gameObject.SetActive(true);
		}
		OnFreeSpinStartEndTip(EventData);
	}

	public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
	{
		if (FireEffect != null)
		{
			FireEffect.gameObject.SetActive(false);
		}
		// The tip slides out to x = -1000. The effects are cleared before the base ends the free
		// spins.
		RespinTip.transform.DOLocalMoveX(-1000, 0.5f);
		for (int i = 0; i < RespinEffectList.Count; i++)
		{
			RespinEffectList[i].gameObject.SetActive(false);
			if (RespinEffectList[i].AnimationState != null)
			{
				RespinEffectList[i].AnimationState.ClearTracks();
			}

		}
		

		ResultEffectClear();
		return base.OnFreeSpinEndEndTip(EventData);
	}

	public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
		StartCoroutine(StartFreeSpinEnd(EventData));
		return null;
	}
	protected IEnumerator StartFreeSpinEnd(IEventData EventData)
	{
		// The exit waits 2 seconds if the respin round won anything and 0.6 seconds if it did not.
		if (SpinEventDataN.SpinResultWin > 0)
		{
			yield return new WaitForSeconds(2);
		}
		else
		{
			yield return new WaitForSeconds(0.6f);
		}
		
		OnFreeSpinEndEndTip(EventData);
	}
	
	public override void PlayBigWinFrameAnimation()
	{
		if (SpinEventDataN.IsFreeSpin)
		{
			
			// In free-spin mode, every win effect loops "animation4" in place of the base frame
			// animation.
			if (SpinEventDataN.BigWinType >= 0)
			{
				for (int i = 0; i < WinEffectList.Count; i++)
				{
					WinEffectList[i].gameObject.SetActive(true);
					if (WinEffectList[i].AnimationState != null)
					{
						WinEffectList[i].AnimationState.ClearTracks();
					}
					WinEffectList[i].Skeleton.SetToSetupPose();
					WinEffectList[i].AnimationState.SetAnimation(0, "animation4", true);
				}
			}
			
		}
		else
		{
			base.PlayBigWinFrameAnimation();
		}
	}

	public override IEventData OnFreeSpinStart(IEventData EventData)
    {
		// A retrigger during free spins adds FreeSpinCountAdd to both counters. Example: a count
		// of 3 plus 5 added gives 8. FreeSpinCountAdd is not reset on this path.
		if (SpinEventDataN.IsFreeSpin)
		{
			SpinEventDataN.FreeSpinType = 0;
			SpinEventDataN.IsFreeSpinEver = true;
			SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
			SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
			Dispatcher.Dispatch("SpinFreeAddEffectEnd");
		}
		else
		{// free spin start
			// On first entry, the previous FreeSpinType is kept in InFreeSpinType, the counts are
			// set from FreeSpinCountAdd, and that value is then zeroed.
			SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
			SpinEventDataN.FreeSpinType = 0;
			SpinEventDataN.IsFreeSpinEver = true;
			
			SpinEventDataN.IsFreeSpin = true;

			SpinEventDataN.FreeSpinCount = SpinEventDataN.FreeSpinCountAdd;
			SpinEventDataN.FreeSpinCountSum = SpinEventDataN.FreeSpinCountAdd;
			SpinEventDataN.FreeSpinCountAdd = 0;
			// The free-spin total starts from the win of the spin that triggered the round.
			SpinEventDataN.FreeSpinAmountSum = SpinEventDataN.SpinResultWin;

			Dispatcher.Dispatch("SpinFreeStartStartTip", SpinEventDataN);
		}
		return null;
	}

	
}

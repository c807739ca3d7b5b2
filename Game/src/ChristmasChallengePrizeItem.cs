/*
 * One entry in the Christmas challenge prize row. It shows a prize as locked, claimable or
 * claimed, sends the claim when tapped, and plays the coin-collect sequence when the chips update
 * arrives. Init must run first, since it sets the task, the reward text and whether this is the
 * final prize. Every item registers for the same chips-update event, so IsClickCollect decides
 * which item reacts; only OnClickReward sets it, and Init and RefreshState clear it. IsFinalWin
 * turns off the pop-up chips text and the complete icon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class ChristmasChallengePrizeItem : MonoBehaviour
{
    public GameObject BrightPanel;
    public GameObject DarkPanel;
    public GameObject CompleteIcon;
	public int TaskId;
    public long TaskReward;
    public Button RewardButton;
    public GameObject HandEffect;
	public CoinCollectEffect CoinCollectEffect_N;
	public Text ChipsNumberText;
    public List<string>  AnimationList;
	private bool IsFinalWin;
	private bool IsClickCollect;
	// Use this for initialization
	void Start()
	{
		
	}

	public void Init(int taskId, long taskReward)
	{
		Dispatcher.Register("Svr_ClaimChristmasChallengeUpdateChips", OnReceiveChristmasChallengePrize);
		IsClickCollect = false;
		TaskId = taskId;
		TaskReward = taskReward;
        ChipsNumberText.text = UIExtension.NormalNumberString(TaskReward, 7);
		CoinCollectEffect_N.transform.localScale = Vector3.one * ConfigSceneModel.RectifyRatio;
		// IsFinalWin is set only when taskId equals the challenge_id of the last entry in the
		// claim response, so with ids 1 to 5 only item 5 is final. With no response the flag keeps
		// its current value.
		if (ClientBase.ClaimUserChristmasChallengeResp_N != null)
		{
			var count = ClientBase.ClaimUserChristmasChallengeResp_N.challenge.Count;
			if (TaskId == ClientBase.ClaimUserChristmasChallengeResp_N.challenge[count-1].challenge_id)
			{
				IsFinalWin = true;
			}
		}
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister("Svr_ClaimChristmasChallengeUpdateChips", OnReceiveChristmasChallengePrize);
	}

    public void RefreshState(bool isFinish, bool isReward)
    {
        BrightPanel.SetActive(isFinish);
        if (isFinish && isReward)
        {
            // A finished and claimed item freezes its bright Spine animation and jumps the
            // complete icon to its end pose.
            BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 0f;
            ShowCompleteIcon();
        }

        DarkPanel.SetActive(!isFinish);
        // Unfinished items keep an interactable button too, because only a claimed item disables
        // it. The hand hint appears only for finished but unclaimed items.
        RewardButton.interactable = !isReward;
        ChipsNumberText.gameObject.SetActive(IsFinalWin);
        IsClickCollect = false;
        HandEffect.SetActive(isFinish && !isReward);
    }

    public void OnClickReward()
    {
	    // Marks this item as the one waiting for the shared chips-update event before the request
	    // goes out.
	    IsClickCollect = true;
        ClientGameSlot.Instance.Send_ClaimChristmasChallengePrize(TaskId);
        RewardButton.interactable = false;
        HandEffect.SetActive(false);
    }

    public void ShowActiveEffect()
    {
	    // The bright animation restarts only when the panel was hidden, so a second call does not
	    // replay it. AnimationList needs at least three entries: index 1 plays once and index 2 is
	    // queued to loop.
	    if (!BrightPanel.activeSelf)
	    {
		    BrightPanel.SetActive(true);
		    BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 1f;
		    if (BrightPanel.GetComponent<SkeletonGraphic>().AnimationState != null)
		    {
			    BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
			    BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, AnimationList[1], false);
			    BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.AddAnimation(0, AnimationList[2], true, 0f);
		    }
	    }

	    HandEffect.SetActive(true);
        DarkPanel.SetActive(false);
        CompleteIcon.SetActive(false);
        RewardButton.interactable = true;
    }
    #region Chips Update Process
	public IEventData OnReceiveChristmasChallengePrize(IEventData eventData)
	{
		// Items that were not tapped ignore the event and return null.
		if (!IsClickCollect)
			return null;
		if (eventData != null)
		{
			// The cast throws InvalidCastException if the event data is any other IEventData type.
			CoinCollectEffect_N.ChipsUpdateEventData = (Svr_ChipsUpdateEventData)eventData;
		}
		StartCoroutine(OnBonusCollectProcess());
		return null;
	}

	public IEnumerator OnBonusCollectProcess()
	{
		if (BrightPanel.GetComponent<SkeletonGraphic>().AnimationState != null)
		{
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, AnimationList[1], false);
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.AddAnimation(0, AnimationList[2], true, 0f);
		}
		// All waits use real time, so they still run when Time.timeScale is 0. A non-final item
		// takes about 2.2 s before its animation freezes (0.5 + 0.5 + 1 + 0.2), and the final one
		// takes 0.7 s (0.5 + 0.2).
		yield return new WaitForSecondsRealtime(0.5f);
		if (!IsFinalWin)
		{
			ChipsNumberText.gameObject.SetActive(true);
			// The chips text starts at zero scale at the item centre, then grows to full size
			// while rising 100 units over 0.5 s.
			ChipsNumberText.transform.localScale = Vector3.zero;
			ChipsNumberText.transform.localPosition = Vector3.zero;
			ChipsNumberText.transform.DOKill();
			ChipsNumberText.transform.DOScale(1, 0.5f);
			ChipsNumberText.transform.DOLocalMoveY(100, 0.5f);
			yield return new WaitForSecondsRealtime(0.5f);
		}
		CoinCollectEffect_N.RunEffect();
		if (!IsFinalWin)
		{
			yield return new WaitForSecondsRealtime(1f);
			// After the coins have run for 1 s, the chips text fades out over 0.5 s.
			ChipsNumberText.DOKill();
			ChipsNumberText.DOFade(0, 0.5f);
		}
		yield return new WaitForSecondsRealtime(0.2f);
		if (!IsFinalWin)
		{
			ShowCompleteAnimation();
		}
		// Freezing the bright animation leaves it on the frame it reached, matching the frozen
		// state RefreshState gives claimed items.
		BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 0f;
		yield break;
	}
    #endregion

    #region Show CompleteIcon
	
	/// <summary>
	/// Plays the complete animation from its start; the live claim sequence uses this at its end.
	/// </summary>
	public void ShowCompleteAnimation()
	{
		if (!IsFinalWin)
		{
			CompleteIcon.SetActive(true);
			if (CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState != null)
			{
				CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
				CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "xuanzhong", false);
			}
		}
	}
	public void ShowCompleteIcon()
	{
		if (!IsFinalWin)
		{
			CompleteIcon.SetActive(true);
			if (CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState != null)
			{
				CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
				CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "xuanzhong", false);
				// Moving the track 5 s ahead makes a claimed item show the finished icon at once
				// instead of animating it.
				CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.Update(5f);
			}
		}
	}
    #endregion

}

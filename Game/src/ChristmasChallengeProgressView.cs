/*
 * Drives the small Christmas challenge progress bar. It picks the current task from the claim
 * response, shows its description with a percentage, and animates the bar when progress arrives. A
 * progress update is only recorded on arrival and is applied at SpinEnd, or at SlotsBonusGameEnd
 * when the spin triggered a bonus in room 4. When an update reaches 100%, the bar fills, the
 * challenge view opens on the finished task and a completion event is logged. Closing that view
 * hides TouchPanel and rebuilds the bar for the next task.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
using System.Collections.Generic;

public class ChristmasChallengeProgressView : MonoBehaviour
{
	public GameObject ImageBg;
	public Image ProgressBar;
	public Text CurTaskText;
	public GameObject TouchPanel;
    public ChristmasChallengeView ChristmasChallengeView_N;
	private float CollectProgress;
	private int CurTaskId;
	private bool IsShowProgress;
	private int FinishTaskId;
	private bool IsTaskUpdate;
	// Use this for initialization
	void Start()
	{
		ChristmasChallengeView_N.OnCloseChallengeView = OnCloseChallengeView;
		Dispatcher.Register("Svr_UpdateChristmasChallenge", OnRefreshProgress);
        Dispatcher.Register("Svr_ClaimChristmasChallengePrize", OnRefreshView);
		Dispatcher.Register("ChristamsChallengeTimeEnd", OnRefreshView);
        Dispatcher.Register("SlotsBonusGameEnd", OnBonusGameEnd);
		Dispatcher.Register("SpinEnd", OnSpinEnd);
	    OnRefreshView(null);
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister("Svr_UpdateChristmasChallenge", OnRefreshProgress);
        Dispatcher.Unregister("Svr_ClaimChristmasChallengePrize", OnRefreshView);
		Dispatcher.Unregister("ChristamsChallengeTimeEnd", OnRefreshView);
		Dispatcher.Unregister("SlotsBonusGameEnd", OnBonusGameEnd);
		Dispatcher.Unregister("SpinEnd", OnSpinEnd);
	}

    public IEventData OnRefreshProgress(IEventData EventData)
    {
	    IsTaskUpdate = true;
		// In room 4, a spin that carries bonus info defers the update until the bonus game ends.
		if (ClientBase.CurrentRoomId == 4 && ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0)
		{
			IsTaskUpdate = false;
		}
		// An update for a task other than the one on the bar is dropped by clearing the stored
		// response.
		if (CurTaskId != ClientBase.UpdateChristmasChallengeResp_N.challenge_id)
		{
			IsTaskUpdate = false;
			ClientBase.UpdateChristmasChallengeResp_N = null;
		}
	    return null;
    }
	
	public IEventData OnRefreshView(IEventData EventData)
	{
		if (ClientBase.ClaimUserChristmasChallengeResp_N == null)
			return null;
		IsShowProgress = false;
		IsTaskUpdate = false;
		FinishTaskId = 0;
		var count = ClientBase.ClaimUserChristmasChallengeResp_N.challenge.Count;
		// The bar shows only while time remains and the last challenge is unclaimed.
		if (ClientBase.ClaimUserChristmasChallengeResp_N != null && ClientBase.ChristmasChallengeLeftTime > TimeSpan.FromMilliseconds(0) && !ClientBase.ClaimUserChristmasChallengeResp_N.challenge[count-1].is_reward)
		{
			IsShowProgress = true;
		}
		ImageBg.SetActive(IsShowProgress);
		
		if (IsShowProgress)
		{
			CurTaskId = 1;
			// CurTaskId becomes the id after the last finished task that is claimed or has no
			// reward1. For example, task 1 finished and claimed plus task 2 finished, unclaimed
			// and with a reward gives 2. Indexing challenge[CurTaskId-1] relies on ids 1, 2, 3
			// matching list order.
			for (int i = 0; i < count; i++)
			{
				if (i>0 && ClientBase.ClaimUserChristmasChallengeResp_N.challenge[i-1].is_finish)
				{
					if (ClientBase.ClaimUserChristmasChallengeResp_N.challenge[i-1].reward1 <= 0 ||
					    ClientBase.ClaimUserChristmasChallengeResp_N.challenge[i-1].is_reward)
					{
						CurTaskId = ClientBase.ClaimUserChristmasChallengeResp_N.challenge[i].challenge_id;
					}
				}
			}
			
			var goalCount = ClientBase.ClaimUserChristmasChallengeResp_N.challenge[CurTaskId-1].goal_count; 
			var split= ClientBase.ClaimUserChristmasChallengeResp_N.challenge[CurTaskId-1].condition.Split('#');
			// Progress is goal_count over the number before the first '#' in condition, so 30 and
			// "50#..." give 0.6, shown as "(60%)". A non-numeric field makes Convert.ToInt32 throw
			// FormatException, and "0" gives float infinity.
			var condition= Convert.ToInt32(split[0]);
			CollectProgress = (float) goalCount / (float) condition;
			// Kills any running fill tween so it cannot overwrite the direct assignment.
			ProgressBar.DOKill();
			ProgressBar.fillAmount = CollectProgress;
			CurTaskText.text = ClientBase.ClaimUserChristmasChallengeResp_N.challenge[CurTaskId-1].desc + " ("+CollectProgress.ToString("0%") + ")";
				
		}
		return null;
	}

    public void OnChristmasChallengeView(int taskId = 0)
    {
        ChristmasChallengeView_N.OnShowView(taskId);
    }

    public IEventData OnSpinEnd(IEventData EventData)
    {
		if (!IsShowProgress)
			return null;
	    if (IsTaskUpdate && ClientBase.UpdateChristmasChallengeResp_N != null && ClientBase.UpdateChristmasChallengeResp_N.condition != string.Empty )
	    {
			var goalCount = ClientBase.UpdateChristmasChallengeResp_N.goal_count; 
			var split= ClientBase.UpdateChristmasChallengeResp_N.condition.Split('#');
			var condition= Convert.ToInt32(split[0]);
			CollectProgress = (float) goalCount / (float) condition;
			// Reaching 1 or more records the finished task and turns TouchPanel on until the
			// challenge view is closed.
			if (CollectProgress >= 1f)
			{
				FinishTaskId = ClientBase.UpdateChristmasChallengeResp_N.challenge_id;
				if (FinishTaskId > 0)
				{
					TouchPanel.SetActive(true);
				}
			}
			CurTaskText.text = ClientBase.UpdateChristmasChallengeResp_N.desc + " ("+CollectProgress.ToString("0%") + ")";
			ProgressBar.DOKill();
			// The callback reads FinishTaskId when the 1 s fill ends, so the view opens and
			// christmas_challenge_complete is logged only if the value is still above 0 then.
			ProgressBar.DOFillAmount(CollectProgress, 1f).OnComplete(() =>
			{
				if (FinishTaskId > 0)
				{
					OnChristmasChallengeView(FinishTaskId);
					Dictionary<string, object> eventValue = new Dictionary<string, object>
					{
						{ "id", FinishTaskId }
					};
                    FBEventManager.Instance.LogAppEvent("christmas_challenge_complete",null,  eventValue);
					Debug.LogWarning("christmas_challenge_complete: " + FinishTaskId);
					FinishTaskId = 0;
				}
			});
			// Clearing both means a later SpinEnd does nothing until a new update arrives.
			IsTaskUpdate = false;
			ClientBase.UpdateChristmasChallengeResp_N = null;
		}
	    return null;
    }
	//bonus game中不去刷新，要等bonus game结束后刷新
    public IEventData OnBonusGameEnd(IEventData EventData)
    {
		// Forces the pending flag back on, since OnRefreshProgress cleared it for a bonus spin,
		// and then reuses the SpinEnd path.
		IsTaskUpdate = true;
	    OnSpinEnd(EventData);
	    return null;
    }

	public void OnCloseChallengeView(string text)
	{
		TouchPanel.SetActive(false);
		OnRefreshView(null);
	}
}

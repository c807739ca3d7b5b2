/*
 * Drives the compact quest-challenge strip, which shows the current task's description, a fill bar
 * and either a percentage or a pulsing collect button. Full rebuilds come from the claim response
 * through OnRefreshView, which runs on start, prize claim, timer end and when the challenge view
 * closes. Server progress updates are only flagged by OnRefreshProgress and applied later in
 * OnSpinEnd, so the bar moves after a spin or bonus game ends. FinishTaskId carries a
 * just-completed task to OnQuestChallengeView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QuestChallengeProgressView : MonoBehaviour 
{
	public GameObject ImageBg;
	public Image	  ProgressBar;
	public Text		  CurTaskText;
	public GameObject PercentBg;
	public Text		  PercentText;
	public GameObject CollectBtn;
	public GameObject TouchPanel;
	public QuestChallengeView QuestChallengeView_N;
	private float CollectProgress;
	private int	  CurTaskId;
	private bool  IsShowProgress;
	/// <summary>
	/// Id of a task that reached 100% in OnSpinEnd; OnQuestChallengeView consumes it and
	/// OnRefreshView resets it to 0.
	/// </summary>
	private int   FinishTaskId;
	/// <summary>
	/// True while a server update waits to be applied; OnSpinEnd acts only when it is set.
	/// </summary>
	private bool  IsTaskUpdate;

	private void Start()
	{
		QuestChallengeView_N.OnCloseChallengeView = OnCloseChallengeView;

		Dispatcher.Register("Svr_UpdateQuestChallenge",	   OnRefreshProgress);
		Dispatcher.Register("Svr_ClaimQuestChallengePrize",  OnRefreshView);
		Dispatcher.Register("QuestChallengeTimeEnd", OnRefreshView);
		Dispatcher.Register("SlotsBonusGameEnd", OnBonusGameEnd);
		Dispatcher.Register("SpinEnd", OnSpinEnd);

		OnRefreshView(null);
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister("Svr_UpdateQuestChallenge",	   OnRefreshProgress);
		Dispatcher.Unregister("Svr_ClaimQuestChallengePrize",  OnRefreshView);
		Dispatcher.Unregister("QuestChallengeTimeEnd", OnRefreshView);
		Dispatcher.Unregister("SlotsBonusGameEnd", OnBonusGameEnd);
		Dispatcher.Unregister("SpinEnd", OnSpinEnd);
	}

	public IEventData OnRefreshProgress(IEventData EventData)
	{
		IsTaskUpdate = true;
		// In room 4, a spin that triggered a bonus game defers the update; OnBonusGameEnd raises
		// the flag again once the bonus ends.
		if (ClientBase.CurrentRoomId == 4 && ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null )
		{
			if (ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo.Count > 0 ) IsTaskUpdate = false;
		}
        // An update for a task other than the one shown is dropped along with the shared response,
        // so OnSpinEnd cannot apply it to the wrong bar.
        if( CurTaskId != ClientBase.UpdateQuestChallengeResp_N.challenge_id )
        {
			IsTaskUpdate = false;
			ClientBase.UpdateQuestChallengeResp_N = null;
        }
		return null;
	}

	public IEventData OnRefreshView(IEventData EventData)
	{
		if (ClientBase.ClaimUserQuestChallengeResp_N == null )
		{
			return null;
		}
		IsShowProgress = false;
		IsTaskUpdate   = false;
		FinishTaskId   = 0;

		int TotalTaskCount = ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count;

		// The strip is visible only while time remains and the last task's reward is unclaimed.
		if (ClientBase.ClaimUserQuestChallengeResp_N != null &&
			ClientBase.QuestChallengeLeftTime > new TimeSpan(0, 0, 0, 0, 0) &&
			!ClientBase.ClaimUserQuestChallengeResp_N.challenge[TotalTaskCount - 1].is_reward)
		{
			IsShowProgress = true;
		}
		ImageBg.SetActive(IsShowProgress);
		
		if (IsShowProgress)
		{
			// The current task is the last one whose predecessor is finished and has either no
			// reward or a claimed one. For example, if task 1 is finished and claimed and task 2
			// is finished but unclaimed with reward1 > 0, then i = 1 selects task 2 and i = 2 does
			// not match.
			CurTaskId = 1;
			for (int i = 0; i < TotalTaskCount; i++)
			{
				if( i > 0 && 
					ClientBase.ClaimUserQuestChallengeResp_N.challenge[i - 1].is_finish &&
					(ClientBase.ClaimUserQuestChallengeResp_N.challenge[i-1].reward1 <= 0 ||
					ClientBase.ClaimUserQuestChallengeResp_N.challenge[i - 1].is_reward))
				{
					CurTaskId = ClientBase.ClaimUserQuestChallengeResp_N.challenge[i].challenge_id;
				}
			}	
            // Indexing by CurTaskId - 1 relies on ids matching list position from 1. The goal is
            // the first '#'-separated field of condition, so goal_count 45 with goal 60 gives
            // 0.75.
            int curNum = ClientBase.ClaimUserQuestChallengeResp_N.challenge[CurTaskId-1].goal_count;
            string[] conditionInfo = ClientBase.ClaimUserQuestChallengeResp_N.challenge[CurTaskId - 1].condition.Split('#');
            int goalNum = Convert.ToInt32(conditionInfo[0]);
			CollectProgress = (float)curNum / goalNum;
			// A zero goal would divide to infinity or NaN, so it counts as complete.
			if( goalNum == 0 )
			{
				CollectProgress = 1.0f;
			}
			// Kills any running fill tween so it cannot overwrite the value set directly.
			ProgressBar.DOKill();
			ProgressBar.fillAmount = CollectProgress;
            CurTaskText.text = ClientBase.ClaimUserQuestChallengeResp_N.challenge[CurTaskId-1].desc;
			if (goalNum > 0 && CollectProgress < 1f)
			{
				PercentBg.SetActive(true);
				PercentText.text = CollectProgress.ToString("0%");
				// Any value above 93% but below complete reads 99%, so 57/60 = 0.95 shows 99%
				// rather than 95%.
				if(CollectProgress>0.93 && CollectProgress<1.0f)
				{
					PercentText.text = "99%";
				}
				CollectBtn.SetActive(false);
			}
			else
			{
				PercentBg.SetActive(false);
				CollectBtn.SetActive(true);
				// Killing the old tween and resetting scale keeps repeated refreshes from stacking
				// pulse loops.
				CollectBtn.transform.DOKill();
				CollectBtn.transform.localScale = Vector3.one;
				CollectBtn.transform.DOScale(1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
            }
		}
		return null;
	}

	public void OnQuestChallengeView(int taskId = 0)
	{
		// A call without a task id opens the just-finished task once, then falls back to the
		// default.
		if (taskId == 0 && FinishTaskId > 0)
		{
			taskId = FinishTaskId;
			FinishTaskId = 0;
        }
		QuestChallengeView_N.OnShowView(taskId);
	}

	public IEventData OnSpinEnd(IEventData EventData)
	{
		if (!IsShowProgress)
		{
			return null;
		}
		// An update with an empty condition has no goal to parse and is skipped.
		if (IsTaskUpdate && ClientBase.UpdateQuestChallengeResp_N != null && ClientBase.UpdateQuestChallengeResp_N.condition != string.Empty)
		{
            int curNum = ClientBase.UpdateQuestChallengeResp_N.goal_count;
            string[] conditionInfo = ClientBase.UpdateQuestChallengeResp_N.condition.Split('#');
            int goalNum = Convert.ToInt32(conditionInfo[0]);
			
			CollectProgress = (float)curNum / goalNum;
			if (goalNum == 0)
			{
				CollectProgress = 1.0f;
			}
			if (CollectProgress >= 1f)
			{
				FinishTaskId = ClientBase.UpdateQuestChallengeResp_N.challenge_id;
			}
			CurTaskText.text = ClientBase.UpdateQuestChallengeResp_N.desc;
			if (goalNum > 0 && CollectProgress < 1f)
			{
				PercentBg.SetActive(true);
				PercentText.text = CollectProgress.ToString("0%");
				if(CollectProgress>0.93 && CollectProgress<1.0f)
				{
					PercentText.text = "99%";
				}
				CollectBtn.SetActive(false);
			}
			else
			{
				PercentBg.SetActive(false);
				CollectBtn.SetActive(true);
				CollectBtn.transform.DOKill();
				CollectBtn.transform.localScale = Vector3.one;
				CollectBtn.transform.DOScale(1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
			}

            ProgressBar.DOKill();
            // Unlike OnRefreshView, this animates the bar over one second and logs completion only
            // after the fill ends.
            ProgressBar.DOFillAmount(CollectProgress, 1f).OnComplete( () =>
            {
                if (FinishTaskId > 0)
                {
                    Dictionary<string, object> parameters = new Dictionary<string, object>();
                    parameters.Add("id", FinishTaskId);
                    FBEventManager.Instance.LogAppEvent("Quest_challenge_complete", null, parameters);
                    Debug.LogWarning("Quest_challenge_complete: " + FinishTaskId);
                }
            });

			// Clearing the flag and the response makes later SpinEnd events no-ops until the next
			// update.
			IsTaskUpdate = false;
			ClientBase.UpdateQuestChallengeResp_N = null;
		}
		return null;
	}
    
	public IEventData OnBonusGameEnd(IEventData EventData)
    {
        // Forces the flag so an update deferred during the bonus game is applied now.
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

/*
 * Shows a timed challenge panel with a column of task items, prize items attached to tasks that
 * carry a reward, the current task's text and progress bar, and a countdown. Either entry point
 * (OnShowView for a just-finished task, OnShowViewAnimation via StartFlow for the intro) takes the
 * response cached on ClientBase, asks the server for a fresh one, pops the panel in and starts
 * OnRefreshView. OnRefreshView waits for a response, binds task ids and prizes, then runs
 * OnRefreshTask. Server events re-read ClientBase and either refresh the tasks or play the advance
 * after a prize claim. Update closes the view once the remaining time reaches zero, and
 * IsWaitingClose limits closing to one run until the view is shown again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using Spine.Unity;
using ProtoMessage;

public class ChristmasChallengeView : HomeWorkFlowItem
{
    public Image MaskLayer;
    public GameObject ContentPanel;
    public GameObject TreePanel;
    public GameObject SpinePanel;
    public GameObject BottomPanel;
    public GameObject TopPanel;
    public GameObject FinalWinChipsPanel;
    public GameObject FinalWinPanel;
    public GameObject BottomNormalPanel;
    public GameObject ProgressPanel;
    public GameObject ProgressCompletePanel;
    public GameObject FinalWinCompletePanel;
    public Text FinalWinChips;
    public List<ChristmasChallengeTaskItem> TaskItemList = new List<ChristmasChallengeTaskItem>();
    public List<ChristmasChallengePrizeItem> PrizeItemList = new List<ChristmasChallengePrizeItem>();
    public Text CurTaskText;
    public Image CurTaskProgressBar;
    public Text CurTaskProgressText;
    public Text LeftTimeText;
    public GameObject StartBtn;
    public GameObject CloseBtn;
    public Action<string> OnCloseChallengeView;
    /// <summary>
    /// Maps a challenge id to the prize item bound to it. OnRefreshView fills it only while it is
    /// empty, moving items out of PrizeItemList in order.
    /// </summary>
    Dictionary<int, ChristmasChallengePrizeItem> TaskRewardDict = new Dictionary<int, ChristmasChallengePrizeItem>();
    TimeSpan LeftTime;
    /// <summary>
    /// Set by OnCloseView so the close tween and its callbacks run once; without it, Update would
    /// call OnCloseView every frame after time runs out. Both show methods reset it.
    /// </summary>
    bool IsWaitingClose = false;
    private ProtoMessage.ClaimUserChristmasChallengeResp ClaimUserChristmasChallengeResp_N;
    private ProtoMessage.ClaimChristmasChallengePrizeResp ClaimChristmasChallengePrizeResp_N;
    /// <summary>
    /// Id of the task the view was opened for. A non-zero value makes OnRefreshView play the
    /// completion sequence and makes OnRefreshTask keep that task current instead of the next one.
    /// It is cleared at the end of that sequence.
    /// </summary>
    int FinishTaskId = 0;

    /// <summary>
    /// Local Y that the bottom panel is moved to when the view is shown.
    /// </summary>
    const float BottomPanelEndPosY = -563;

    // Use this for initialization
    void Start()
    {
        // Neither handler reads the event payload; both take the response cached on ClientBase.
        Dispatcher.Register("Svr_ClaimUserChristmasChallenge", ReceiveChristmasChallengeMessage);
        Dispatcher.Register("Svr_ClaimChristmasChallengePrize", OnReceiveChristmasChallengePrize);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_ClaimUserChristmasChallenge", ReceiveChristmasChallengeMessage);
        Dispatcher.Unregister("Svr_ClaimChristmasChallengePrize", OnReceiveChristmasChallengePrize);
    }
    // Update is called once per frame
    void Update()
    {
        // Re-read every frame. For example, 1 day 2 h 3 min 4 s shows as "1D 02:03:04", while
        // anything under a day drops the day part and shows "02:03:04".
        LeftTime = (ClientBase.ChristmasChallengeLeftTime);
        if (LeftTime.Days > 0)
        {
            LeftTimeText.text = string.Format("{0}D {1:D2}:{2:D2}:{3:D2}", LeftTime.Days, LeftTime.Hours, LeftTime.Minutes, LeftTime.Seconds);
        }
        else
        {
            LeftTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", LeftTime.Hours, LeftTime.Minutes, LeftTime.Seconds);
        }
        // Closes once time has run out; the flag stops this from repeating on later frames while
        // the close tween runs.
        if (LeftTime <= TimeSpan.FromMilliseconds(0) && !IsWaitingClose)
        {
            OnCloseView();
        }
    }

    public void OnShowView(int taskId = 0)
    {
        Dispatcher.Dispatch("SpinAutoStop");
        FinishTaskId = taskId;

        // Takes the cached response now so OnRefreshView can draw at once if one exists; it is
        // replaced when the Svr_ClaimUserChristmasChallenge reply arrives.
        ClaimUserChristmasChallengeResp_N = ClientBase.ClaimUserChristmasChallengeResp_N;
        ClientGameSlot.Instance.Send_ClaimUserChristmasChallenge();

        gameObject.SetActive(true);
        SpinePanel.SetActive(false);
        TreePanel.SetActive(true);
        FinalWinChipsPanel.SetActive(true);
        TopPanel.SetActive(true);
        ProgressCompletePanel.SetActive(false);

        BottomPanel.transform.DOKill();
        // A zero duration snaps the bottom panel into place, unlike the intro, which slides it in
        // after a delay.
        BottomPanel.transform.DOLocalMoveY(BottomPanelEndPosY, 0f).SetEase(Ease.InQuad);
        StartCoroutine(OnRefreshView());
        IsWaitingClose = false;

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ContentPanel.transform.localScale = Vector3.zero;
        // Scales the content by screen shape relative to 16:9. For example, 1080x1920 gives
        // 1920/1080/1.778 ≈ 1.0, while a taller 1080x2340 gives about 1.22.
        float _scale = Convert.ToSingle(Screen.height) / Screen.width / (16f / 9f);
        ContentPanel.transform.DOScale(1f * _scale, 0.4f).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Intro entry point used by StartFlow. It shows only the Spine panel at first, with no
    /// finished task, and lets OnShowViewAnimationProcess reveal the rest.
    /// </summary>
    public void OnShowViewAnimation()
    {
        FinishTaskId = 0;

        ClaimUserChristmasChallengeResp_N = ClientBase.ClaimUserChristmasChallengeResp_N;
        ClientGameSlot.Instance.Send_ClaimUserChristmasChallenge();

        gameObject.SetActive(true);
        SpinePanel.SetActive(true);
        TreePanel.SetActive(false);
        FinalWinChipsPanel.SetActive(false);
        TopPanel.SetActive(false);
        ProgressCompletePanel.SetActive(false);
        StartCoroutine(OnShowViewAnimationProcess());
        IsWaitingClose = false;

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ContentPanel.transform.localScale = Vector3.zero;
        float _scale = Convert.ToSingle(Screen.height) / Screen.width / (16f / 9f);
        ContentPanel.transform.DOScale(1f * _scale, 0.4f).SetEase(Ease.OutBack);
    }

    public IEnumerator OnShowViewAnimationProcess()
    {
        StartCoroutine(OnRefreshView());
        BottomPanel.transform.DOKill();
        // The 4 s delay plus the 0.5 s slide ends at 4.5 s, which is when the 3.2 s and 1.3 s
        // waits below reveal the tree and top panels.
        BottomPanel.transform.DOLocalMoveY(BottomPanelEndPosY, 0.5f).SetEase(Ease.InQuad).SetDelay(4);
        yield return new WaitForSecondsRealtime(3.2f);
        FinalWinChipsPanel.SetActive(true);
        yield return new WaitForSecondsRealtime(1.3f);
        // The chips panel stays only if the final win panel is still active; OnRefreshTask turns
        // that panel off once the last task is rewarded.
        FinalWinChipsPanel.SetActive(FinalWinPanel.activeSelf);
        TreePanel.SetActive(true);
        TopPanel.SetActive(true);
        yield return new WaitForSecondsRealtime(0.1f);
        // The Spine panel is hidden 0.1 s after the tree is shown, so the two overlap briefly.
        SpinePanel.SetActive(false);
    }

    public IEnumerator OnRefreshView()
    {
        // Polls every 0.5 s until a response exists. The response may be the cached one or the one
        // set by ReceiveChristmasChallengeMessage.
        while (ClaimUserChristmasChallengeResp_N == null)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }
        int taskCount = ClaimUserChristmasChallengeResp_N.challenge.Count;
        // Binds task items to challenge ids by position; items beyond the response's count keep
        // their previous TaskId.
        for (int i = 0;i < TaskItemList.Count; ++i)
        {
            if(i < taskCount)
            {
                TaskItemList[i].TaskId = ClaimUserChristmasChallengeResp_N.challenge[i].challenge_id;
            }
        }
        // Prizes are bound only once for the view's life. Each challenge with reward1 above zero
        // takes the next free prize item, which is initialised and then removed from
        // PrizeItemList. Once prize items run out, later rewarded challenges get none.
        if(TaskRewardDict.Count == 0)
        {
            for (int i = 0; i < taskCount; ++i)
            {
                if(ClaimUserChristmasChallengeResp_N.challenge[i].reward1 > 0 && PrizeItemList.Count > 0)
                {
                    PrizeItemList[0].Init(ClaimUserChristmasChallengeResp_N.challenge[i].challenge_id, ClaimUserChristmasChallengeResp_N.challenge[i].reward1);
                    TaskRewardDict.Add(ClaimUserChristmasChallengeResp_N.challenge[i].challenge_id, PrizeItemList[0]);
                    PrizeItemList.RemoveAt(0);
                }
            }
        }
        OnRefreshTask();
        if (FinishTaskId > 0)
        {
            // Stays 0 when no item holds FinishTaskId, so the first item plays the effects.
            int FinishTaskIndex = 0;
            for (int i = 0; i < TaskItemList.Count; ++i)
            {
                if (TaskItemList[i].TaskId == FinishTaskId)
                {
                    FinishTaskIndex = i;
                    break;
                }
            }
            // start
            yield return new WaitForSecondsRealtime(0.2f);
            TaskItemList[FinishTaskIndex].ShowNormalEffect();
            // A task with a prize stays current with a still start button until its prize is
            // collected. A task without a prize goes straight to the completion animation and the
            // advance below.
            if (TaskRewardDict.ContainsKey(FinishTaskId))
            {
                yield return new WaitForSecondsRealtime(0.5f);
                TaskRewardDict[FinishTaskId].ShowActiveEffect();
                SetCurTask(FinishTaskIndex);
                StartBtn.transform.DOKill();
                StartBtn.transform.DOScale(1f, 0f);
            }
            else
            {
                // 1
                yield return new WaitForSecondsRealtime(0.5f);
                ProgressCompletePanel.SetActive(true);
                if (ProgressCompletePanel.GetComponent<SkeletonGraphic>().AnimationState != null)
                {
                    ProgressCompletePanel.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                    ProgressCompletePanel.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "xuanzhong", false);
                }
                yield return new WaitForSecondsRealtime(1f);
                ProgressPanel.transform.DOKill();
                // The progress panel collapses horizontally. Its completion callback also clears
                // and resets the completion Spine and hides it, so it starts from the setup pose
                // next time.
                ProgressPanel.transform.DOScaleX(0f, 0.4f).OnComplete(() => { ProgressCompletePanel.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks(); ProgressCompletePanel.GetComponent<SkeletonGraphic>().Skeleton.SetToSetupPose(); ProgressCompletePanel.SetActive(false); });
                StartBtn.transform.DOKill();
                StartBtn.transform.DOScale(0f, 0.4f);
                // 2
                yield return new WaitForSecondsRealtime(0.5f);
                // Advancing is skipped only for the last task.
                if (FinishTaskIndex < TaskItemList.Count - 1)
                {
                    // The next task becomes current and the progress bar reopens. The start button
                    // grows to 1.05, then pulses between 1.05 and 1 without end.
                    TaskItemList[FinishTaskIndex + 1].ShowActiveEffect();
                    SetCurTask(FinishTaskIndex + 1);
                    yield return new WaitForSecondsRealtime(0.5f);
                    ProgressPanel.transform.DOKill();
                    ProgressPanel.transform.DOScaleX(1f, 0.4f);
                    StartBtn.transform.DOKill();
                    StartBtn.transform.DOScale(1.05f, 0.5f).OnComplete(()=> { StartBtn.transform.DOKill(); StartBtn.transform.DOScale(1f, 0.5f).SetLoops(-1, LoopType.Yoyo); });
                }
            }
            // Cleared after the sequence, so later refreshes from server events no longer hold the
            // finished task as current.
            FinishTaskId = 0;
        }
    }

    /// <summary>
    /// Recomputes from the response which task items are unlocked and highlighted, the prize
    /// states, the current task and the bottom controls. A task unlocks when its predecessor's
    /// challenge is finished and either has no reward1 or is already rewarded; the first task
    /// always unlocks.
    /// </summary>
    public void OnRefreshTask()
    {
        if(ClaimUserChristmasChallengeResp_N == null)
        {
            return;
        }
        // firstUnFinishedTask ends as the highest index whose predecessor is complete, or 0 if
        // there is none. firstFinishedTask becomes the index of the item holding FinishTaskId.
        int firstUnFinishedTask = 0;
        int firstFinishedTask = 0;
        for (int i = 0; i < TaskItemList.Count; ++i)
        {
            // 判断前置任务是否已经完成
            bool IsPreTaskComplete = false;
            if(i == 0)
            {
                IsPreTaskComplete = true;
            }
            else
            {
                int PreTaskId = TaskItemList[i - 1].TaskId;
                for (int j = 0; j < ClaimUserChristmasChallengeResp_N.challenge.Count; ++j)
                {
                    if(ClaimUserChristmasChallengeResp_N.challenge[j].challenge_id == PreTaskId)
                    {
                        if(ClaimUserChristmasChallengeResp_N.challenge[j].is_finish)
                        {
                            if(ClaimUserChristmasChallengeResp_N.challenge[j].reward1 <= 0 || ClaimUserChristmasChallengeResp_N.challenge[j].is_reward)
                            {
                                IsPreTaskComplete = true;
                                firstUnFinishedTask = i;
                            }
                        }
                        break;
                    }
                }

                // The task just finished counts as not done for its successor, so the next item
                // stays locked until OnRefreshView plays the advance.
                if(IsPreTaskComplete && FinishTaskId > 0 && PreTaskId == FinishTaskId)
                {
                    IsPreTaskComplete = false;
                    firstFinishedTask = i - 1;
                }
            }
            TaskItemList[i].SetEnabled(IsPreTaskComplete);
            if(IsPreTaskComplete)
            {
                TaskItemList[i].ShowNormalEffect();
            }
        }
        if(FinishTaskId > 0)
        {
            TaskItemList[firstFinishedTask].ShowActiveEffect();
        }
        else
        {
            // Highlights the current task unless it is the last item and the last challenge is
            // already rewarded, meaning everything is done.
            if (firstUnFinishedTask != TaskItemList.Count - 1 || !ClaimUserChristmasChallengeResp_N.challenge[ClaimUserChristmasChallengeResp_N.challenge.Count - 1].is_reward)
            {
                TaskItemList[firstUnFinishedTask].ShowActiveEffect();
            }
        }

        // Stays true unless some prize is finished but not collected; it decides whether the start
        // button pulses.
        bool IsFirstTaskCompleteNotCollect = true;
        if(TaskRewardDict.Count > 0)
        {
            foreach(var it in TaskRewardDict)
            {
                // Prize items are matched to challenges by list index id - 1, so this relies on
                // challenge ids running 1, 2, 3 in list order. The prize of the just-finished task
                // is shown as unfinished until its sequence plays.
                if(FinishTaskId > 0 && ClaimUserChristmasChallengeResp_N.challenge[it.Key - 1].challenge_id == FinishTaskId)
                {
                    it.Value.RefreshState(false, false);
                    continue;
                }
                it.Value.RefreshState(ClaimUserChristmasChallengeResp_N.challenge[it.Key - 1].is_finish, ClaimUserChristmasChallengeResp_N.challenge[it.Key - 1].is_reward);
                if(ClaimUserChristmasChallengeResp_N.challenge[it.Key - 1].is_finish && !ClaimUserChristmasChallengeResp_N.challenge[it.Key - 1].is_reward)
                {
                    IsFirstTaskCompleteNotCollect = false;
                }
            }
        }
        if(FinishTaskId > 0)
        {
            SetCurTask(firstFinishedTask);
        }
        else
        {
            SetCurTask(firstUnFinishedTask);
        }
        // When the last challenge is rewarded the whole challenge is done, so the close button and
        // the completed final panel replace the start controls.
        if(ClaimUserChristmasChallengeResp_N.challenge[ClaimUserChristmasChallengeResp_N.challenge.Count - 1].is_reward)
        {
            CloseBtn.SetActive(true);
            BottomNormalPanel.SetActive(false);
            FinalWinChipsPanel.SetActive(false);
            FinalWinPanel.SetActive(false);
            FinalWinCompletePanel.SetActive(true);
        }
        else
        {
            CloseBtn.SetActive(false);
            BottomNormalPanel.SetActive(true);
            StartBtn.transform.DOKill();
            // The start button pulses only when no prize is waiting to be collected; otherwise it
            // stays still at full size.
            if (IsFirstTaskCompleteNotCollect)
            {
                StartBtn.transform.DOScale(1.05f, 0.5f).SetLoops(-1, LoopType.Yoyo);
            }
            else
            {
                StartBtn.transform.DOScale(1f, 0f);
            }
        }


    }

    /// <summary>
    /// Shows the text and progress of the challenge bound to the item at TaskIndex, and ignores
    /// indexes past the list. The goal is the text before the first '#' in condition. For example,
    /// condition "50#x" with goal_count 20 shows "20/50" and fills 0.4 of the bar.
    /// </summary>
    public void SetCurTask(int TaskIndex)
    {
        if(TaskIndex >= TaskItemList.Count)
        {
            return;
        }
        for(int i = 0; i < ClaimUserChristmasChallengeResp_N.challenge.Count; ++i)
        {
            if(ClaimUserChristmasChallengeResp_N.challenge[i].challenge_id == TaskItemList[TaskIndex].TaskId)
            {
                CurTaskText.text = ClaimUserChristmasChallengeResp_N.challenge[i].desc;
                int curProcessValue = ClaimUserChristmasChallengeResp_N.challenge[i].goal_count;
                string[] parse = ClaimUserChristmasChallengeResp_N.challenge[i].condition.Split(('#'));
                int totalProcessValue = Convert.ToInt32(parse[0]);
                CurTaskProgressText.text = curProcessValue.ToString() + "/" + parse[0];
                CurTaskProgressBar.fillAmount = ((float)curProcessValue) / totalProcessValue;
                break;
            }
        }
    }

    /// <summary>
    /// IsWaitingClose makes repeated clicks and the countdown run the fade-out once. After the 0.4
    /// s shrink, the object is hidden, the flow is ended and OnCloseChallengeView is called with an
    /// empty string.
    /// </summary>
    public void OnCloseView()
    {
        if(!IsWaitingClose)
        {
            IsWaitingClose = true;
            AudioManager.PlayOnShoot("btn");
            MaskLayer.DOFade(0f, 0.4f);
            ContentPanel.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() => { gameObject.SetActive(false); EndFlow(); OnCloseChallengeView(string.Empty); });
        }
    }

    /// <summary>
    /// The start button only closes the view.
    /// </summary>
    public void OnStartNow()
    {
        OnCloseView();
    }

    IEventData ReceiveChristmasChallengeMessage(IEventData eventData)
    {
        ClaimUserChristmasChallengeResp_N = ClientBase.ClaimUserChristmasChallengeResp_N;
        OnRefreshTask();
        return null;
    }

    public IEventData OnReceiveChristmasChallengePrize(IEventData eventData)
    {
        ClaimChristmasChallengePrizeResp_N = ClientBase.ClaimChristmasChallengePrizeResp_N;
        StartCoroutine(OnReceiveChristmasChallengePrizeProcess());
        return null;
    }

    /// <summary>
    /// After 2 s, finds the item for the claimed id. For the last item it shrinks the final win
    /// panels, shows the completed panel and pops in the close button; for any other item it makes
    /// the next item current. It then restarts the start button pulse if the bottom controls are
    /// still shown.
    /// </summary>
    public IEnumerator OnReceiveChristmasChallengePrizeProcess()
    {
        yield return new WaitForSecondsRealtime(2);
        for (int i = 0; i < TaskItemList.Count; ++i)
        {
            if (TaskItemList[i].TaskId == ClaimChristmasChallengePrizeResp_N.id)
            {
                // 是最后一个节点
                if(i == TaskItemList.Count - 1)
                {
                    // FinalWinPanel关闭
                    FinalWinPanel.transform.DOKill();
                    FinalWinPanel.transform.DOScale(0f, 0.5f);
                    // FinalWinChipsPanel关闭
                    FinalWinChipsPanel.transform.DOKill();
                    // The completed panel appears only once the chips panel has finished
                    // shrinking.
                    FinalWinChipsPanel.transform.DOScale(0f, 0.5f).OnComplete(() => { FinalWinCompletePanel.SetActive(true); });
                    // BottomNormalPanel关闭
                    BottomNormalPanel.SetActive(false);
                    // CloseBtn打开
                    CloseBtn.transform.localScale = Vector3.zero;
                    // Scale is zeroed first so the close button grows in from nothing.
                    CloseBtn.SetActive(true);
                    CloseBtn.transform.DOKill();
                    CloseBtn.transform.DOScale(1f, 0.5f);
                }
                else
                {
                    TaskItemList[i + 1].ShowActiveEffect();
                    SetCurTask(i + 1);
                    break;
                }
            }
        }
        if(BottomNormalPanel.activeSelf)
        {
            // 这里判断是防止重复动画
            StartBtn.transform.DOKill();
            // Scale is reset before the pulse so the loop always runs between 1 and 1.05, whatever
            // scale a killed tween left behind.
            StartBtn.transform.localScale = Vector3.one;
            StartBtn.transform.DOScale(1.05f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        }
    }

    /// <summary>
    /// Runs the base flow start, then the intro.
    /// </summary>
    public override void StartFlow()
    {
        base.StartFlow();
        OnShowViewAnimation();
    }
}

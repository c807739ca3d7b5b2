/*
 * Shows one challenge reward. It is dark while unfinished, has a bright Spine loop once finished,
 * shows a hand hint while collectable, and shows a complete mark once rewarded. Init binds it to a
 * task and reward and registers for the chips-update event. RefreshState mirrors the server state,
 * and OnClickReward records a collect request; the update event plays the collect sequence only
 * after that click. The last challenge's prize is the final win: its chips text stays visible and
 * it gets no complete mark or chips pop-up.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using ProtoMessage;
using Spine.Unity;
using DG.Tweening;

public class QuestChallengePrizeItem : MonoBehaviour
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
    public List<string> AnimationList = new List<string>();

    /// <summary>
    /// True when this prize's task is the last challenge in the quest response cached at Init time.
    /// </summary>
    bool IsFinalWin = false;
    bool IsClickCollect = false; // 是否点击过收集

    // Use this for initialization
    void Start ()
    {

    }

    public void Init(int taskId, long taskReward)
    {
        // Registered in Init rather than Start, so the item hears collect events only after it is
        // bound; OnDestroy unregisters it.
        Dispatcher.Register("Svr_ClaimQuestChallengeUpdateChips", OnReceiveQuestChallengePrize);
        IsClickCollect = false;
        TaskId = taskId;
        TaskReward = taskReward;
        ChipsNumberText.text = TaskReward.NormalNumberString(7);
        CoinCollectEffect_N.transform.localScale = Vector3.one * ConfigSceneModel.RectifyRatio;
        // Final-win status depends on a quest response already being cached when Init runs; with
        // none cached, the flag keeps its current value.
        if (ClientBase.ClaimUserQuestChallengeResp_N != null)
        {
            int taskCount = ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count;
            if (TaskId == ClientBase.ClaimUserQuestChallengeResp_N.challenge[taskCount - 1].challenge_id)
            {
                IsFinalWin = true;
            }
        }
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_ClaimQuestChallengeUpdateChips", OnReceiveQuestChallengePrize);
    }

    /// <summary>
    /// isFinish lights the bright panel. When the task is both finished and rewarded, its Spine is
    /// also frozen and the complete mark is shown already played. The button stays clickable until
    /// rewarded, and the hand shows only while collectable. Clearing IsClickCollect means a click
    /// is dropped if a refresh comes before the chips event.
    /// </summary>
    public void RefreshState(bool isFinish, bool isReward)
    {
        BrightPanel.SetActive(isFinish);
        if (isFinish && isReward)
        {
            BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 0;
            ShowCompleteIcon();
        }
        DarkPanel.SetActive(!isFinish);
        RewardButton.interactable = !isReward;
        ChipsNumberText.gameObject.SetActive(IsFinalWin);
        IsClickCollect = false;
        HandEffect.SetActive(isFinish && !isReward);
    }

    /// <summary>
    /// Only records the click and disables the button; the collect animation waits for the server's
    /// chips event.
    /// </summary>
    public void OnClickReward()
    {
        IsClickCollect = true;
        RewardButton.interactable = false;
        HandEffect.SetActive(false);
    }

    /// <summary>
    /// Plays AnimationList[1] and then loops AnimationList[2] only if the bright panel was hidden,
    /// so a prize that is already lit keeps its current animation.
    /// </summary>
    public void ShowActiveEffect()
    {
        if (!BrightPanel.activeSelf)
        {
            BrightPanel.SetActive(true);
            BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 1;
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

    public IEventData OnReceiveQuestChallengePrize(IEventData eventData)
    {
        // Every prize item receives this event; only the item that was clicked animates.
        if(!IsClickCollect)
        {
            return null;
        }
        StartCoroutine(OnBonusCollectProcess());
        return null;
    }

    /// <summary>
    /// Replays the bright animation. For non-final prizes it then pops the chips text up 100 units,
    /// runs the coin effect, fades the text and shows the complete mark; the final prize only runs
    /// the coin effect. The bright Spine is frozen at the end.
    /// </summary>
    public IEnumerator OnBonusCollectProcess()
    {
        if (BrightPanel.GetComponent<SkeletonGraphic>().AnimationState != null)
        {
            BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
            BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, AnimationList[1], false);
            BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.AddAnimation(0, AnimationList[2], true, 0f);
        }
        yield return new WaitForSecondsRealtime(0.5f);
        if (!IsFinalWin)
        {
            ChipsNumberText.gameObject.SetActive(true);
            ChipsNumberText.transform.localScale = Vector3.zero;
            ChipsNumberText.transform.localPosition = Vector3.zero;
            ChipsNumberText.transform.DOKill();
            ChipsNumberText.transform.DOScale(1f, 0.5f);
            ChipsNumberText.transform.DOLocalMoveY(100f, 0.5f);
            yield return new WaitForSecondsRealtime(0.5f);
        }
        CoinCollectEffect_N.RunEffect();
        if (!IsFinalWin)
        {
            yield return new WaitForSecondsRealtime(1f);
            ChipsNumberText.DOKill();
            ChipsNumberText.DOFade(0f, 0.5f);
        }
        yield return new WaitForSecondsRealtime(0.2f);
        if (!IsFinalWin)
        {
            ShowCompleteAnimation();
        }
        BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 0;
    }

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

    /// <summary>
    /// Same as ShowCompleteAnimation, but advances the Spine by 5 s so the mark appears as already
    /// played instead of animating in.
    /// </summary>
    public void ShowCompleteIcon()
    {
        if (!IsFinalWin)
        {
            CompleteIcon.SetActive(true);
            if (CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState != null)
            {
                CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
                CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, "xuanzhong", false);
                CompleteIcon.GetComponent<SkeletonGraphic>().AnimationState.Update(5f);
            }
        }
    }
}

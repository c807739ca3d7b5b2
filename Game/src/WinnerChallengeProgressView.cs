/*
 * Shows the active winner challenge's chip progress in the HUD, drawing from the response and
 * active index held in ClientBase. OnRefreshView redraws at once and, through IsShowProgress,
 * decides whether the panel shows at all. It runs on Start, on each prize-claim event and when the
 * challenge time ends. After each spin, OnRefreshProgress animates the bar toward the new chip
 * count and asks the server for the prize once chip reaches need_chip. A clock icon wiggles after
 * a random pause and then starts again.
 */
using System;
using System.Collections;
using DG.Tweening;
using ProtoMessage;
using UnityEngine;

public class WinnerChallengeProgressView : MonoBehaviour
{
    public GameObject ImageBg;
    public UnityEngine.UI.Image ProgressBar;
    public GameObject ClockIcon;
    public UnityEngine.UI.Text TextProgress;
    public GameObject TouchPanel;
    public GameObject ChipParticle;
    public GameObject ProgressParticle;

    /// <summary>
    /// Last drawn fill ratio; comparing a new ratio against it tells whether the spin gained chips
    /// and particles should play.
    /// </summary>
    private float CollectProgress;
    private bool IsShowProgress = false;

    void Start () {
        Dispatcher.Register("Svr_ClaimWinnerChallengePrize", new Dispatcher.DispatchEventHandler(OnRefreshView));
        Dispatcher.Register("WinnerChallengeTimeEnd", new Dispatcher.DispatchEventHandler(OnRefreshView));
        Dispatcher.Register("SpinEnd", new Dispatcher.DispatchEventHandler(OnRefreshProgress));
        Dispatcher.Register("Svr_ClaimWinnerChallengePrize", new Dispatcher.DispatchEventHandler(OnRefreshView));

        CollectProgress = 0;
        // Draws the current state before any event arrives.
        OnRefreshView(null);
        runClockIconAnimation();
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_ClaimWinnerChallengePrize", new Dispatcher.DispatchEventHandler(OnRefreshView));
        Dispatcher.Unregister("WinnerChallengeTimeEnd", new Dispatcher.DispatchEventHandler(OnRefreshView));
        Dispatcher.Unregister("SpinEnd", new Dispatcher.DispatchEventHandler(OnRefreshProgress));
        Dispatcher.Unregister("Svr_ClaimWinnerChallengePrize", new Dispatcher.DispatchEventHandler(OnRefreshView));
    }

    public IEventData OnRefreshProgress(IEventData EventData)
    {
        // Spin results are ignored while the panel is hidden, that is, when there is no active
        // challenge or no time left.
        if (!IsShowProgress)
        {
            return null;
        }
        if (ClientBase.UserWinnerChallengeResp_N != null &&
            ClientBase.UserWinnerChallengeActiveIndex < ClientBase.UserWinnerChallengeResp_N.winnerChallenge.Count)
        {
            WinnerChallenge TempWinnerChallenge = ClientBase.UserWinnerChallengeResp_N.winnerChallenge[ClientBase.UserWinnerChallengeActiveIndex];
            float fill = (float)TempWinnerChallenge.chip / (float)TempWinnerChallenge.need_chip;
            // Particles play only when the ratio grew; e.g. going from 100/500 to 150/500 moves
            // 0.2 to 0.3 and plays them, while an unchanged count does not.
            StartCoroutine(UpdateProgress(TempWinnerChallenge.chip, TempWinnerChallenge.need_chip, CollectProgress < fill));
            CollectProgress = fill;

            // Reaching the target triggers the claim request, and the resulting claim event runs
            // OnRefreshView to redraw from whatever data is then held.
            if (TempWinnerChallenge.chip >= TempWinnerChallenge.need_chip)
            {
                ClientGameSlot.Instance.ClaimWinnerChallengePrize(TempWinnerChallenge.id);
            }
        }
        return null;
    }

    
    public IEnumerator UpdateProgress(int chip, int need_chip, bool showParticle)
    {
        // After 0.6 s the update is dropped if the active challenge now has a different need_chip,
        // which keeps an older step's numbers off the bar once the next step is active.
        yield return new WaitForSeconds(0.6f);
        if (ClientBase.UserWinnerChallengeResp_N != null &&
            ClientBase.UserWinnerChallengeActiveIndex < ClientBase.UserWinnerChallengeResp_N.winnerChallenge.Count &&
            ClientBase.UserWinnerChallengeResp_N.winnerChallenge[ClientBase.UserWinnerChallengeActiveIndex].need_chip != need_chip)
            yield break;

        // Killing first lets a newer update replace a fill tween that is still running.
        ProgressBar.DOKill();
        ProgressBar.DOFillAmount(((float)chip) / ((float)need_chip), 1f);

        TextProgress.text = chip + "/" + need_chip;

        ChipParticle.SetActive(false);
        ProgressParticle.SetActive(false);

        ProgressParticle.transform.DOKill();
        // The formula ratio * 420 - 213 maps 0..1 onto -213..207 along the bar; e.g. a ratio of
        // 0.5 gives -3.
        ProgressParticle.transform.DOLocalMoveX(((float)chip) / ((float)need_chip) * 420 - 213, 1f);

        // Both particles were switched off just above, so they stay hidden when the ratio did not
        // grow.
        if (showParticle)
        {
            ProgressParticle.SetActive(true);
            ChipParticle.SetActive(true);
        }
        
    }
    public IEventData OnRefreshView(IEventData EventData)
    {
        IsShowProgress = false;
        // The panel shows only when there is a response, time left above zero and an active index
        // below the list count.
        if (ClientBase.UserWinnerChallengeResp_N != null &&
            ClientBase.WinnerChallengeLeftTime > TimeSpan.FromMilliseconds(0) &&
            ClientBase.UserWinnerChallengeResp_N != null &&
            ClientBase.UserWinnerChallengeActiveIndex < ClientBase.UserWinnerChallengeResp_N.winnerChallenge.Count)
        {
            IsShowProgress = true;
        }

        ImageBg.SetActive(IsShowProgress);
        if (IsShowProgress)
        {
            WinnerChallenge TempWinnerChallenge = ClientBase.UserWinnerChallengeResp_N.winnerChallenge[ClientBase.UserWinnerChallengeActiveIndex];

            // The fill is set directly without a tween, so a refresh snaps the bar and also resets
            // the baseline that OnRefreshProgress compares against.
            CollectProgress = ((float)TempWinnerChallenge.chip) / ((float)TempWinnerChallenge.need_chip);
            ProgressBar.DOKill();
            ProgressBar.fillAmount = CollectProgress;

            ProgressParticle.transform.localPosition = new Vector3(CollectProgress * 420 - 213, ProgressParticle.transform.localPosition.y);

            if (TempWinnerChallenge != null)
            {
                TextProgress.text = TempWinnerChallenge.chip + "/" + TempWinnerChallenge.need_chip;
            }
        }
        return null;
    }

    private void runClockIconAnimation()
    {
        // A random pause of 0 to 5 s comes before each wiggle, so the icon does not tick in a
        // fixed rhythm.
        float InterValTime = UnityEngine.Random.Range(0f, 5f);
        ClockIcon.transform.DOKill();
        ClockIcon.transform.localEulerAngles = Vector3.zero;
        // Five 0.1 s rotations swing z to 5, -5, 5, -5 and back to 0, half a second of wiggle. On
        // completion the method calls itself, so the cycle repeats with a fresh pause.
        Sequence mySequence = DOTween.Sequence();
        mySequence.AppendInterval(InterValTime);
        mySequence.Append(ClockIcon.transform.DORotate(new Vector3(1, 1, 5), 0.1f).SetEase(Ease.InSine));//在mySequence动画中插入sequence子动画  
        mySequence.Append(ClockIcon.transform.DORotate(new Vector3(1, 1, -5), 0.1f).SetEase(Ease.InOutSine));//在mySequence动画中插入sequence子动画 
        mySequence.Append(ClockIcon.transform.DORotate(new Vector3(1, 1, 5), 0.1f).SetEase(Ease.InOutSine));//在mySequence动画中插入sequence子动画  
        mySequence.Append(ClockIcon.transform.DORotate(new Vector3(1, 1, -5), 0.1f).SetEase(Ease.InOutSine));//在mySequence动画中插入sequence子动画  
        mySequence.Append(ClockIcon.transform.DORotate(new Vector3(1, 1, 0), 0.1f).SetEase(Ease.OutSine).OnComplete
        (
            delegate
            {
                runClockIconAnimation();
            }
        ));//在mySequence动画中插入sequence子动画
    }
}

/*
 * Runs one step of the home flow as a popup. StartFlow shows it with a fading mask and a scale-in,
 * and Update rewrites the countdown every frame. Both buttons run the same close animation, which
 * hides the object and calls EndFlow only when the scale-out finishes.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby queue step announcing the running slots tournament with its time left; closing it ends
/// the flow.
/// </summary>
public class TournamentAdView : HomeWorkFlowItem
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text LeftTimeText;

    private bool IsWaitingClose = false;

    public override void StartFlow()
    {
        base.StartFlow();
        OnShowView();
    }

    public void OnShowView()
    {
        gameObject.SetActive(true);
        // This is reset on every show so that a view reused after a close accepts taps again.
        IsWaitingClose = false;
        RefreshLeftTime();
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        // Stops a close tween still running from before, so its OnComplete cannot hide the view
        // that is being reopened.
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnPlayNowClick()
    {
        OnCloseView();
    }

    public void OnCloseView()
    {
        // A second tap while the close runs would end the flow twice.
        if (IsWaitingClose)
        {
            return;
        }
        IsWaitingClose = true;
        AudioManager.PlayOnShoot("btn", 1.0f);
        MaskLayer.DOFade(0.0f, 0.4f);
        ImageBg.transform.DOScale(0.0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
            EndFlow();
        });
    }

    private void RefreshLeftTime()
    {
        if (LeftTimeText == null)
        {
            return;
        }
        TimeSpan leftTime = ClientBase.TournamentLeftTime > TimeSpan.Zero ? ClientBase.TournamentLeftTime : TimeSpan.Zero;
        // Hours come from TotalHours so spans over a day keep counting: 26 h 5 min 9 s shows
        // 26:05:09, and a negative time shows 00:00:00.
        LeftTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)leftTime.TotalHours, leftTime.Minutes, leftTime.Seconds);
    }

    void Update()
    {
        RefreshLeftTime();
    }
}

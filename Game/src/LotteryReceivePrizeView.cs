/*
 * Shows one lottery prize and handles collecting it, with the RewardType field choosing both the
 * layout and what collecting does. OnShowView shows either the hourly-bonus panel, which reuses
 * PrizeText's content as the hour count, or the prize text, then plays a sound and starts the
 * collect button pulse. Collecting dispatches an event chosen by reward type, runs the coin effect
 * for chips and closes the popup.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class LotteryReceivePrizeView : PopupView
{
    public GameObject PrizePanel;
    public Image PrizeIcon;
    public Text PrizeText;
    public CoinCollectEffect CoinCollectEffect;
    public AudioClip ReceivePrizeAu;
    public RewardType RewardType;
    public GameObject CollectBtn;

    public GameObject HourlyBonusTipPanel;
    public Text HoursText;
    public Text HourlyBonusTipText;

    private bool IsCollected;

    // Use this for initialization
    void Start()
    {

    }

    public override void OnShowView()
    {
        // Reset on each showing so a reused popup can be collected again.
        IsCollected = false;
        PrizeIcon.gameObject.SetActive(true);
        HourlyBonusTipPanel.SetActive(RewardType == RewardType.HourlyBonusBooster);
        PrizeText.gameObject.SetActive(!(RewardType == RewardType.HourlyBonusBooster));
        if (RewardType == RewardType.HourlyBonusBooster)
        {
            HourlyBonusTipPanel.SetActive(true);
            PrizeText.gameObject.SetActive(false);
            // PrizeText must already hold the hour count: a text of 3 gives "3h" and the tip
            // "Double your Hourly Bonus for 3 hours".
            HoursText.text = PrizeText.text + "h";
            HourlyBonusTipText.text = string.Format("Double your Hourly Bonus\nfor {0} hours", PrizeText.text);
        }
        else
        {
            HourlyBonusTipPanel.SetActive(false);
            PrizeText.gameObject.SetActive(true);
        }
        base.OnShowView();
        AudioManager.PlayOnShoot(ReceivePrizeAu);
        StartCoroutine(OpenBallAnimation());
    }

    public override void OnCloseView()
    {
        base.OnCloseView();
    }

    protected IEnumerator OpenBallAnimation()
    {
        CollectBtn.transform.DOKill();
        CollectBtn.transform.localScale = Vector3.zero;
        
        CollectBtn.transform.DOScale(1.05f, 0.5f).OnComplete(() =>
        {
            CollectBtn.transform.DOKill();
            CollectBtn.transform.DOScale(1, 0.5f).SetLoops(-1, LoopType.Yoyo);
        });

        yield break;
    }

    public void OnCollect()
    {
        if (!IsCollected)
        {
            IsCollected = true;

            StartCoroutine(OnBonusCollectProcess());
        }
    }

    public IEnumerator OnBonusCollectProcess()
    {
        // Waits one frame before acting on the reward.
        yield return 1;

        switch (RewardType)
        {
            case RewardType.HourlyBonusBooster:
                Dispatcher.Dispatch("LotteryReceivePrizeViewClosed");
                break;

            case RewardType.BronzeTicket:
            case RewardType.SilverTicket:
            case RewardType.GoldTicket:
            case RewardType.PuzzlePiece:
                // Ticket and puzzle rewards hide the icon and dispatch LotteryCollectPrizeEffect
                // instead of LotteryReceivePrizeViewClosed.
                PrizeIcon.gameObject.SetActive(false);
                Dispatcher.Dispatch("LotteryCollectPrizeEffect");
                break;

            case RewardType.Chips:
                // Hands the chips data held on ClientBase to the effect, then clears it so it is
                // used once.
                CoinCollectEffect.ChipsUpdateEventData = ClientBase.PlayLotteryUpdateChipsData;
                CoinCollectEffect.RunEffect();
                ClientBase.PlayLotteryUpdateChipsData = null;
                Dispatcher.Dispatch("LotteryReceivePrizeViewClosed");
                break;

            // Any other reward type only closes the popup.
            default:
                break;
        }

        OnCloseView();
    }
}

/*
 * Shows the free-spin summary: ShowWithEffect locks both close buttons and counts the free-spin
 * total plus any jackpot win up from 0 over 3 s with DOTween. Closing unlocks 2 s after the count
 * ends, and OnBackToGame dispatches "SpinFreeEndEndTip" only after that.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TipFreeSpinEndStart : MonoBehaviour
{
    public int WinAmount = 0;
    public int FreeSpinCount;
    public Image bg;
    public Text WinAmountText;
    public Text CountText;

    public Button CloseBtn1;
    public Button CloseBtn2;

    private bool canClose;

    public void Awake()
    {
    }

    public void Start()
    {
    }

    public void ShowWithEffect(SpinEventData spinEventData, long jackpotWinAmount = 0)
    {
        canClose = false;
        if (CloseBtn1 != null)
        {
            CloseBtn1.interactable = false;
        }
        if (CloseBtn2 != null)
        {
            CloseBtn2.interactable = false;
        }

        WinAmountText.text = string.Empty;
        long target = spinEventData.FreeSpinAmountSum + jackpotWinAmount;
        long current = 0;
        // The getter only supplies the start value 0. Each step writes the value with N0 grouping,
        // for example 1234567 as "1,234,567" under a comma-grouping culture, and OnComplete writes
        // the exact target.
        DG.Tweening.DOTween.To(() => current, x => WinAmountText.text = x.ToString("N0"), target, 3.0f).SetEase(Ease.Linear).OnComplete(() =>
        {
            WinAmountText.text = target.ToString("N0");
            StartCoroutine(CanCloseCountdown());
        });
    }

    public void ShowEnd()
    {
    }

    public void OnDestroy()
    {
    }

    IEnumerator CanCloseCountdown()
    {
        // Uses scaled time, so with Time.timeScale at 0 the buttons stay locked.
        yield return new WaitForSeconds(2f);
        
        canClose = true;
        if (CloseBtn1 != null)
        {
            CloseBtn1.interactable = true;
        }
        if (CloseBtn2 != null)
        {
            CloseBtn2.interactable = true;
        }
    }

    public void OnBackToGame()
    {
        // Taps before the unlock are ignored.
        if (!canClose)
        {
            return;
        }
        
        this.ShowEnd();
        Dispatcher.Dispatch("SpinFreeEndEndTip", null);
        AudioManager.PlayOnShoot("btn");
    }
}

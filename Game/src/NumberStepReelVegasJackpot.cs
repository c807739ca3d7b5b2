/*
 * Animates a jackpot amount that grows steadily toward a target over a time span, using a DOTween
 * sequence. Amounts are kept divided by jackpotMulti and multiplied back for display, so changing
 * the multiplier rescales both the current and the target amount. SetTarNumber and SetJackpotMulti
 * restart the tween through ShowDoTween, SetNumberText jumps with no animation, and LockDoTween
 * stops new tweens from starting. ShowLargerNumberText guards the text so tween updates never show
 * a smaller number than the one on screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Text;

[RequireComponent(typeof(Text))]
public class NumberStepReelVegasJackpot : MonoBehaviour
{
    [SerializeField]
    private Text numberText;

    /// <summary>
    /// Multiplier applied to curNumber and tarNumber for display; Start sets it to 1.
    /// </summary>
    private int jackpotMulti;
    private double curNumber;
    private double tarNumber;
    private bool isLockDoTween;
    Sequence sequence;

    void Start()
    {
        curNumber = 0;
        jackpotMulti = 1;
        isLockDoTween = false;

        if (numberText == null)
        {
            numberText = this.GetComponent<Text>();
        }
    }

    public void LockDoTween()
    {
        // While locked, ShowDoTween still kills the running tween but starts none. Unlocking does
        // not restart it; the next SetTarNumber or SetJackpotMulti does.
        isLockDoTween = true;
    }

    public void UnLockDoTween()
    {
        isLockDoTween = false;
    }

    public void SetJackpotMulti(int jackpotMulti)
    {
        this.jackpotMulti = jackpotMulti;
        numberText.text = ((long)curNumber * jackpotMulti).ToString("N0");

        // Restarts the tween for the new multiplier over the seconds left on the jackpot refresh
        // countdown.
        SetTarNumber((long)tarNumber, (float)SlotJackpotManager.Instance.JackpotRefreshCountdown.TotalSeconds);
    }

    public void SetTarNumber(long tarNumber, float time = 30)
    {
        this.tarNumber = tarNumber;
        // Zero or negative durations fall back to 30 seconds.
        if (time <= 0)
            time = 30;
        ShowDoTween(time);
    }

    public void SetNumberText(long number, int jackpotMulti)
    {
        DG.Tweening.ShortcutExtensions.DOKill(this, false);
        if (sequence != null)
        {
            TweenExtensions.Kill(sequence, false);
            sequence = null;
        }

        // number / jackpotMulti is integer division, so 1005 with multiplier 2 stores 502 and
        // shows 1,004.
        curNumber = (number / jackpotMulti);
        tarNumber = (number / jackpotMulti);
        this.jackpotMulti = jackpotMulti;
        numberText.text = ((long)curNumber * jackpotMulti).ToString("N0");
    }

    private void ShowDoTween(float time = 30)
    {
        // Kills tweens on this object and the running sequence, so two animations never write the
        // text at once.
        DG.Tweening.ShortcutExtensions.DOKill(this, false);


        if (sequence != null)
        {
            TweenExtensions.Kill(sequence, false);
            sequence = null;
        }

        if (!isLockDoTween)
        {
            long tempCurNumber = (long)curNumber * jackpotMulti;
            long tarNumber = (long)this.tarNumber * jackpotMulti;
            ShowLargerNumberText(tempCurNumber);

            // Animates only from a positive start toward a larger target. A zero start, as right
            // after Start, or a lower target jumps straight there in the else branch.
            if (tempCurNumber > 0 && tarNumber > tempCurNumber)
            {

                sequence = DOTween.Sequence();

                // Linear tween from the shown amount to the target over time seconds; e.g. 1,000
                // to 1,300 over 30 seconds rises about 10 per second. The setter ignores values
                // below the last one applied and stores curNumber back in per-multiplier units.
                sequence.Append(DOTween.To(() => tempCurNumber, (long x) =>
                {
                    if (x >= tempCurNumber)// 有時候更新時會比較小
                    {
                        tempCurNumber = x;
                        this.curNumber = (tempCurNumber / jackpotMulti);
                        ShowLargerNumberText(tempCurNumber);
                    }
                }, tarNumber, time).SetEase(Ease.Linear));

                sequence.AppendCallback(delegate()
                {
                    // When the tween ends, curNumber is set exactly to the target, dropping any
                    // rounding from the tween.
                    this.curNumber = this.tarNumber; ;
                    ShowLargerNumberText((long)this.curNumber * jackpotMulti);
                });
            }
            else
            {
                this.curNumber = this.tarNumber;
                // This path writes the text directly, so unlike the tween it can show a lower
                // number.
                numberText.text = ((long)curNumber * jackpotMulti).ToString("N0");
            }
        }
    }

    /// <summary>
    /// Shows the number only if it is not below what the text already shows, so the display never
    /// steps backward; this parses the current text by keeping only its digits.
    /// </summary>
    private void ShowLargerNumberText(long number)
    {
        StringBuilder sb = new StringBuilder();
        foreach (char c in numberText.text)
            if (char.IsDigit(c))
                sb.Append(c);
        long textShowNumber;
        // A text with no digits fails to parse, and MinValue then lets any number through.
        if (!long.TryParse(sb.ToString(), out textShowNumber))
            textShowNumber = long.MinValue;

        if (number >= textShowNumber)// 有時候更新時會比較小
            numberText.text = number.ToString("N0");
    }

    public void SetTextColor(Color color)
    {
        if (numberText != null)
        {
            numberText.color = color;
        }
    }
}

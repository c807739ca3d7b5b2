/*
 * Animates a jackpot counter shown in a UI Text. Update moves curJackpotNumber toward
 * tarJackpotNumber by speed units per second of unscaled time. ShowNumberText then renders
 * initNumber times jackpotMulti plus the current value, with thousands separators.
 * SetTarJackpotNumber starts a climb, while SetNumberText sets both values and stops it. Start
 * resets jackpotMulti to 1 and speed to 1000, so those two setters only take effect when they are
 * called after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class NumberStepDiamondJackpot : MonoBehaviour
{
    private float delay;

    [SerializeField]
    private Text numberText;
    private float speed;
    private float numberStep = 1;
    private float initNumber;
    private double curJackpotNumber;
    private double tarJackpotNumber;
    private float jackpotMulti;
    private string format = "{0}";

    public void SetSpeed(float speed)
    {
        this.speed = speed;
    }

    public void SetInitNumber(long initNumber)
    {
        this.initNumber = initNumber;
    }

    public float GetInitNumber()
    {
        return initNumber;
    }

    public void SetCurJackpotNumber(long curJackpotNumber)
    {
        this.curJackpotNumber = curJackpotNumber;
    }

    public void SetTarJackpotNumber(long tarJackpotNumber)
    {
        this.tarJackpotNumber = tarJackpotNumber;
    }

    public void SetJackpotMulti(float jackpotMulti)
    {
        this.jackpotMulti = jackpotMulti;
    }

    public float GetJackpotMulti()
    {
        return jackpotMulti;
    }

    public void ShowNumberText()
    {
        // Example: init 1000, multi 1.5, current 250 shows 1,750.
        var displayNumber = (long)(initNumber * jackpotMulti) + (long)curJackpotNumber;
        numberText.text = string.Format(format, displayNumber.ToString("N0"));
    }

    public void Awake()
    {

    }

    public void Start()
    {
        jackpotMulti = 1;
        speed = 1000;

        if (numberText == null)
        {
            numberText = this.GetComponent<Text>();
        }
    }


    /// <summary>
    /// Setting both values equal makes Update return at once, so the new figure shows without a
    /// climb.
    /// </summary>
    public void SetNumberText(long jackpotNum)
    {
        curJackpotNumber = jackpotNum;
        tarJackpotNumber = jackpotNum;
        ShowNumberText();
    }

    public void SetTextColor(Color color)
    {
        if (numberText != null)
        {
            numberText.color = color;
        }
    }

    protected void Update()
    {
        // no Update
        if (curJackpotNumber == tarJackpotNumber)
        {
            return;
        }

        // Countdown delay
        if (delay > 0)
        {
            delay -= Time.unscaledDeltaTime;
            return;
        }

        numberStep = speed * Time.unscaledDeltaTime;
        // Guards against a zero or negative speed leaving the counter stuck below the target.
        if (numberStep <= 0)
        {
            numberStep = 1;
        }

        // At speed 1000 and a 0.016 s frame the step is 16, so a climb from 100 to 110 reaches 116
        // and is clamped back to 110; the target is never overshot.
        if (curJackpotNumber < tarJackpotNumber)
        {
            curJackpotNumber += numberStep;
            if (curJackpotNumber > tarJackpotNumber)
            {
                curJackpotNumber = tarJackpotNumber;
            }
        }
        else
        {
            // A current value above the target is not animated down; it jumps straight to the
            // target.
            curJackpotNumber = tarJackpotNumber;
        }

        ShowNumberText();
    }
}

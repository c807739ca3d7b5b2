/*
 * Counts a displayed win amount toward a target each frame, like a rolling meter. SetTar sets the
 * speed so the whole count takes about one, two or three seconds, depending on the win-to-bet
 * multiplier. SetToTar jumps straight to a value. Update steps CurNumber by speed times unscaled
 * frame time once Delay has run out. Each shown value gets thousands separators and is placed into
 * the format string.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class NumberStepWin : MonoBehaviour
{
    public float Delay;
    public double Speed;
    public long CurNumber;
    public long TarNumber;
    public Text CurText;
    public long WinMultiplier;
    public float DelaySet = 0.1f;
    /// <summary>
    /// Composite format whose {0} receives the formatted amount; e.g. "+{0}" shows "+1,200".
    /// </summary>
    public string format = "{0}";

    private long NumberStep = 1;

    private void SetCurText()
    {
        CurText.text = string.Format(format, CurNumber.ToString("N0"));
    }

    public void Awake()
    {

    }

    public void Start()
    {
        // Start takes the Text on this object, replacing any CurText set in the inspector.
        CurText = this.GetComponent<Text>();
    }

    public void SetToTar(long number)
    {
        if (number > long.MaxValue)
        {
            number = long.MaxValue;
        }

        CurNumber = number;
        TarNumber = number;

        SetCurText();
    }

    public void SetTar(long inNumber, BetEventData inBetEventData, SpinEventData inSpinEventData)
    {
        TarNumber = inNumber;

        // Missing bet data or a positive bet carries on; a non-positive bet counts at a fixed 1000
        // per second.
        if (inBetEventData != null && inBetEventData.Bet <= 0)
        {
            Speed = 1000;
            return;
        }

        WinMultiplier = 0;

        // Without both event objects the multiplier stays 0, which gives the one-second speed.
        if (inBetEventData != null && inSpinEventData != null)
        {
            WinMultiplier = inSpinEventData.BigWinAmount / inBetEventData.Bet;
        }

        // Speed is measured from CurNumber at the moment of the call, so a SetToTar meant as the
        // starting point has to come first.
        Speed = System.Math.Abs(inNumber - CurNumber);

        // Example: counting 0 to 600 with multiplier 7 gives 300 per second, about two seconds.
        // Multipliers of 10 and up use a third of the distance, about three seconds.
        if (WinMultiplier < 5)
        {
            Speed = System.Math.Abs(inNumber - CurNumber);
        }
        else if (WinMultiplier < 10)
        {
            Speed = System.Math.Abs(inNumber - CurNumber) / 2;
        }
        else if (WinMultiplier < 20)
        {
            Speed = System.Math.Abs(inNumber - CurNumber) / 3;
        }
        else
        {
            Speed = System.Math.Abs(inNumber - CurNumber) / 3;
        }

    }

    protected void Update()
    {
        // no Update
        if (CurNumber == TarNumber)
        {
            return;
        }

        // Countdown delay
        if (Delay > 0)
        {
            Delay -= Time.unscaledDeltaTime;
            return;
        }

        // The step rounds speed × frame time to a whole number with a floor of 1, and the clamps
        // below stop it at the target.
        NumberStep = System.Convert.ToInt64(Speed * Time.unscaledDeltaTime);
        if (NumberStep < 1)
        {
            NumberStep = 1;
        }

        if (CurNumber < TarNumber)
        {
            CurNumber += NumberStep;
            if (CurNumber > TarNumber)
            {
                CurNumber = TarNumber;
            }
        }
        else
        {
            CurNumber -= NumberStep;
            if (CurNumber < TarNumber)
            {
                CurNumber = TarNumber;
            }
        }

        SetCurText();
    }



}

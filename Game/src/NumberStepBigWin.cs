/*
 * Counts a displayed big-win amount toward a target, one step per frame. SetTar stores the target
 * and picks a counting speed from the bet and the big-win amount. SetToTar jumps straight to a
 * value. Update moves CurNumber toward TarNumber by speed times unscaled frame time once Delay has
 * run out, and writes each value with thousands separators.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class NumberStepBigWin : MonoBehaviour
{
    public float Delay;
    public double Speed;
    public long CurNumber;
    public long TarNumber;
    public Text CurText;
    public long WinMultiplier;
    public float DelaySet = 0.1f;

    private long NumberStep = 1;

    public void SetCurText()
    {
        CurText.text = CurNumber.ToString("N0");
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

        if (inBetEventData.Bet <= 0)
        {
            // A non-positive bet skips the ratio below, which divides by the bet, and counts at a
            // fixed 1000 per second.
            Speed = 1000;
            return;
        }

        WinMultiplier = 0;
        WinMultiplier = inSpinEventData.BigWinAmount / inBetEventData.Bet;

        // Small wins count at twice the bet per second; larger ones scale with BigWinAmount over
        // the square root of the multiplier. Example: amount 10000 and bet 100 give a multiplier
        // of 100, so 10000 / (3.2 × 10 × (100^0.0625 − 0.5 ≈ 0.83)) ≈ 375 per second, about 27
        // seconds.
        if(WinMultiplier <= 10)
        {
            Speed = inBetEventData.Bet * 2f;
        }
        else
        {
            Speed = inSpinEventData.BigWinAmount / (3.2 * Mathf.Pow(WinMultiplier, 0.5f) * (Mathf.Pow(inBetEventData.Bet, 0.0625f) - 0.5));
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
            // Unscaled time keeps the delay and the counting running whatever Time.timeScale is.
            Delay -= Time.unscaledDeltaTime;
            return;
        }
        
        // The step is speed × frame time rounded to a whole number, with a floor of 1; e.g. 200
        // per second at 0.016 s gives 3.
        NumberStep = System.Convert.ToInt64(Speed * Time.unscaledDeltaTime);
        if (NumberStep < 1)
        {
            NumberStep = 1;
        }

        if (CurNumber < TarNumber)
        {
            CurNumber += NumberStep;
            // Clamping keeps the count from passing the target.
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

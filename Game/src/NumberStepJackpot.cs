/*
 * Animates a jackpot counter shown in a UI Text. The whole part is kept in curNumber and the
 * not-yet-counted fraction in curNumber_point, so small per-frame steps still add up. Update
 * advances toward tarNumber at speed units per second of unscaled time. ShowNumberText scales the
 * sum by the float multiplier when it is positive, and by the integer one otherwise. Start sets
 * the integer multiplier to 1 and speed to 1000 but leaves the float multiplier at 0, so the
 * integer path is used until SetJackpotFloatMulti gives a positive value.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class NumberStepJackpot : MonoBehaviour
{
    private float delay;     
    [SerializeField]
    private Text numberText;
    private float speed;
    private float numberStep = 1;  
    private double curNumber;  
    private float curNumber_point;      
    private double tarNumber;
    private int jackpotMulti;
    private float jackpotFloatMulti;
    private string format = "{0}";

    public void SetSpeed(float speed)
    {
        this.speed = speed;
    }

    /// <summary>
    /// Clears the pending fraction so it does not carry over to the new value.
    /// </summary>
    public void SetCurNumber(float curNumber)
    {
        this.curNumber = curNumber;
        this.curNumber_point = 0;
    }

    public void SetTarNumber(long tarNumber)
    {
        this.tarNumber = tarNumber;
    }
    
    public void SetJackpotMulti(int jackpotMulti)
    {
        this.jackpotMulti = jackpotMulti;
    }

    public int GetJackpotMulti()
    {
        return jackpotMulti;
    }

    public void SetJackpotFloatMulti(float jackpotFloatMulti)
    {
        this.jackpotFloatMulti = jackpotFloatMulti;
    }

    public void ShowNumberText()
    {
        // A positive float multiplier takes precedence over the integer multiplier.
        if(jackpotFloatMulti > 0)
        {
            // Example: curNumber 100, fraction 0.5 and float multiplier 2 give 201, truncated by
            // the long cast.
            numberText.text = string.Format(format, ((long)(curNumber * jackpotFloatMulti + curNumber_point * jackpotFloatMulti)).ToString("N0"));
        }
        else
        {
            numberText.text = string.Format(format, ((long)(curNumber * jackpotMulti + curNumber_point * jackpotMulti)).ToString("N0"));
        }

        
        
    }

    /// <summary>
    /// This sets only the integer multiplier, so it has no visible effect while a positive float
    /// multiplier is set.
    /// </summary>
    public void ShowNumberText(int multi)
    {
        jackpotMulti = multi;
        ShowNumberText();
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


    public void SetNumberText(long number)
    {
        curNumber = number;
        tarNumber = number;
        curNumber_point = 0;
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
        if (curNumber == tarNumber)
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
        if (numberStep <= 0)
        {
            numberStep = 1;
        }

        // The fraction is included so the comparison uses the true progress, not just the whole
        // part.
        if (curNumber + curNumber_point < tarNumber)
        {
            curNumber_point += numberStep;
            if (curNumber + curNumber_point > tarNumber)
            {
                curNumber = tarNumber;
                curNumber_point = 0;
            }
            else if (curNumber_point > 1)
            {
                // Example: a fraction of 2.7 moves the whole 2 into curNumber and keeps 0.7. The
                // test is strictly greater than 1, so a fraction of exactly 1 waits for the next
                // frame.
                var temp = (int)curNumber_point;
                curNumber += temp;
                curNumber_point -= temp;
            }
        }
        else
        {
            curNumber = tarNumber;
            curNumber_point = 0;
        }

        ShowNumberText();
    }
}

/*
 * Rolls a Text label toward a target number. Update moves CurNumber one step every DelaySet
 * seconds of unscaled time, so pausing via timeScale doesn't stop it. Each step covers 1/RollTime
 * of the remaining gap, or 1 when that would be under 1, and the text is rewritten until CurNumber
 * equals TarNumber. SetToTar jumps both values at once with no roll.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class NumberStep : MonoBehaviour {
    public float DelaySet = 0.1f;
    public float Delay;

    public int MaxSize;
    public Text CurText ;
    public long CurNumber = 0;
    public long TarNumber = 0;

    /// <summary>
    /// Divisor of the remaining gap; it must not be 0, since the long division in Update would
    /// throw.
    /// </summary>
    public long RollTime = 5;

    /// <summary>
    /// 根据待变化大小设置文本
    /// </summary>
    private void SetCurText()
    {
        if (MaxSize > 0) {
            //保证字符长度为MaxSize的倍数，并且保留千分位
            CurText.text = CurNumber.NormalNumberString(MaxSize);
        } else {
            //保留千分位
            CurText.text = CurNumber.ToString("N0");
        }
    }

    // Use this for initialization
    protected void Start () {
        CurText = GetComponent<Text>();
    }

    /// <summary>
    /// 设置变化对象
    /// </summary>
    /// <param name="number"></param>
    public void SetToTar(long number)
    {
        if (number > long.MaxValue) number = long.MaxValue;
        CurNumber = number;
        TarNumber = number;
        SetCurText();
    }

    // Update is called once per frame
    protected void Update() {
        if (CurNumber == TarNumber) return;

        //设置延时时间
        if (Delay > 0) {
            Delay -= Time.unscaledDeltaTime;
            return;
        } else {
            Delay = DelaySet;
            //切换当前金币数
            if (CurNumber < TarNumber) {
                // Example with RollTime 5 going from 0 to 100: steps of 20, 16 and 12 reach 48,
                // shrinking as the gap does, and single steps of 1 finish once the gap drops below
                // 5.
                if (((double)TarNumber - (double)CurNumber) / RollTime < 1) {
                    CurNumber += 1;
                } else {
                    CurNumber += (TarNumber - CurNumber) / RollTime;
                }
            } else if (CurNumber > TarNumber) {
                if (((double)CurNumber - (double)TarNumber) / RollTime < 1) {
                    CurNumber -= 1;
                } else {
                    CurNumber -= (CurNumber - TarNumber) / RollTime;
                }
            }

            SetCurText();
        }
    }
}

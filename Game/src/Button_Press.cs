using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Press feedback for a button: shrinks and tints it while held. A "Spin" button also reports the
/// press for the hold-to-auto-spin timer, a "bg" area reports "BgPress".
/// </summary>
public class Button_Press : MonoBehaviour, IPointerDownHandler
{
    public string Type;
    public Text Tex;
    public Text Tex1;
    public Image Ico;
    public bool IsEnable = true;
    public Color PressColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 1f);
    public bool IsAutoScale = true;
    public float ScaleSet = 0.96f;

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        if (!IsEnable)
        {
            return;
        }
        if (IsAutoScale)
        {
            transform.localScale = new Vector3(ScaleSet, ScaleSet, ScaleSet);
        }
        if (Tex != null)
        {
            Tex.color = PressColor;
        }
        if (Tex1 != null)
        {
            Tex1.color = PressColor;
        }
        if (Ico != null)
        {
            Ico.color = PressColor;
        }
        if (Type == "bg")
        {
            Dispatcher.Dispatch("BgPress");
        }
        else if (Type == "Spin")
        {
            SpinAutoHoldEventData seed = new SpinAutoHoldEventData();
            seed.Type = "Press";
            seed.IsEligibleForClick = pointerEventData.eligibleForClick;
            Dispatcher.Dispatch("SpinAutoHold", seed);
        }
    }

    /// <summary>
    /// A disabled button ignores presses; Button_Release restores the look when it is enabled.
    /// </summary>
    public void SetEnable(bool inIsEnable)
    {
        IsEnable = inIsEnable;
    }
}

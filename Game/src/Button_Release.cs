using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Undoes the press feedback on release. A "Spin" button also reports the release, so the
/// hold-to-auto-spin timer stops.
/// </summary>
public class Button_Release : MonoBehaviour, IPointerUpHandler
{
    public string Type;
    public Text Tex;
    public Text Tex1;
    public Image Ico;
    public bool IsEnable = true;
    public Color ReleaseColor = new Color(1f, 1f, 1f, 1f);
    public bool IsAutoScale = true;
    public float ScaleSet = 1f;

    public void OnPointerUp(PointerEventData pointerEventData)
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
            Tex.color = ReleaseColor;
        }
        if (Tex1 != null)
        {
            Tex1.color = ReleaseColor;
        }
        if (Ico != null)
        {
            Ico.color = ReleaseColor;
        }
        if (Type == "Spin")
        {
            SpinAutoHoldEventData seed = new SpinAutoHoldEventData();
            seed.Type = "Release";
            seed.IsEligibleForClick = pointerEventData.eligibleForClick;
            Dispatcher.Dispatch("SpinAutoHold", seed);
        }
    }

    /// <summary>
    /// A disabled button ignores releases; enabling it again restores its normal tint and size.
    /// </summary>
    public void SetEnable(bool inIsEnable)
    {
        IsEnable = inIsEnable;
        if (!inIsEnable)
        {
            return;
        }
        if (IsAutoScale)
        {
            transform.localScale = new Vector3(ScaleSet, ScaleSet, ScaleSet);
        }
        if (Tex != null)
        {
            Tex.color = ReleaseColor;
        }
        if (Ico != null)
        {
            Ico.color = ReleaseColor;
        }
    }
}

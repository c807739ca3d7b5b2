/*
 * Restores a lobby button on pointer up by resetting its scale and tint, and for the "Spin" type
 * reports the release through the SpinAutoHold event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class SlotMachineItem_Release : MonoBehaviour, IPointerUpHandler
{
    public string Type;
    public Text Tex;
    public Text Tex1;
    public Image Ico;
    public SlotMachineItem MachineItem;
    public bool IsEnable = true;
    public Color ReleaseColor = new Color(255f / 255f, 255f / 255f, 255f / 255f, 1f);
    public bool IsAutoScale = true;
    public float ScaleSet = 1f;

    void Awake()
    {

    }

    void Start()
    {

    }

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
        // "bg" and any type other than "Spin" get only the visual reset.
        if (Type == "bg")
        {

        }
        else if (Type == "Spin")
        {
            SpinAutoHoldEventData seed = new SpinAutoHoldEventData();
            seed.Type = "Release";
            // eligibleForClick becomes false once the pointer has started a drag, so listeners can
            // tell a tap from a drag.
            seed.IsEligibleForClick = pointerEventData.eligibleForClick;
            Dispatcher.Dispatch("SpinAutoHold", seed);
        }
    }

    public void SetEnable(bool inIsEnable)
    {
        IsEnable = inIsEnable;
        // Enabling resets Tex and Ico to ReleaseColor; Tex1 is left as it is, and disabling
        // changes no colour.
        if (inIsEnable)
        {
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
}

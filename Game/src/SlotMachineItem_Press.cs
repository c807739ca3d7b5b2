/*
 * Gives a lobby button its pressed look on pointer down: it shrinks the button, tints its texts
 * and icon, and moves the manager's shared click effect under the linked machine item and restarts
 * it. SlotMachineItem_Release undoes the scale and tint on pointer up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SlotMachineItem_Press : MonoBehaviour, IPointerDownHandler
{
    public string Type;
    public Text Tex;
    public Text Tex1;
    public Image Ico;
    public AudioClip ButtonAudioClip;
    public SlotMachineItem MachineItem;
    public bool IsEnable = true;
    /// <summary>
    /// Default tint is a light grey, about 78% of full brightness.
    /// </summary>
    public Color PressColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 1f);
    public bool IsAutoScale = true;
    public float ScaleSet = 0.96f;

    void Awake()
    {

    }

    void Start()
    {

    }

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

        // Needs both a linked item and a live manager; without either, only the scale and tint
        // change.
        if (MachineItem != null && SlotMachineItemManager.Instance != null)
        {
            SlotMachineItemManager.Instance.SlotMachineClickEffect.transform.SetParent(MachineItem.transform, false);
            SlotMachineItemManager.Instance.SlotMachineClickEffect.transform.localPosition = Vector3.zero;
            SlotMachineItemManager.Instance.SlotMachineClickEffect.transform.localScale = Vector3.one;
            // Toggling off then on restarts the effect even when it was already active under
            // another item.
            SlotMachineItemManager.Instance.SlotMachineClickEffect.gameObject.SetActive(false);
            SlotMachineItemManager.Instance.SlotMachineClickEffect.gameObject.SetActive(true);
        }
        return;
    }

    public void SetEnable(bool inIsEnable)
    {
        // Enabling the element shows it untinted, as it is when not pressed.
        IsEnable = inIsEnable;
        // Disabling leaves the current tints as they are, and Tex1 is not reset here.
        if (inIsEnable)
        {
            if (Tex != null)
            {
                Tex.color = Color.white;
            }
            if (Ico != null)
            {
                Ico.color = Color.white;
            }
        }
    }
}

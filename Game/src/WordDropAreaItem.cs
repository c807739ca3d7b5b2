/*
 * Marks one drop slot for dragged letters. A drop on it reports the index and text that Init set,
 * through OnDropItem. Pointer enter and exit do nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class WordDropAreaItem : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public int ItemIndex;
    public string ItemText = string.Empty;
    public Action<int, string> OnDropItem;

    void Start()
    {
    }

    public void Init(int index, string text)
    {
        ItemIndex = index;
        ItemText = text;
    }

    public void OnDrop(PointerEventData data)
    {
        OnDropItem.Invoke(ItemIndex, ItemText);
    }

    public void OnPointerEnter(PointerEventData data)
    {
    }

    public void OnPointerExit(PointerEventData data)
    {
    }
}

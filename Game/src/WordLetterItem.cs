/*
 * Lets the player drag a copy of a letter tile. The tile shows its letter and remaining count, and
 * dragging moves a shared WordLetterMoveItem instead of the tile itself. When a drag starts, the
 * copy is placed over the tile and its start position is recorded. When the drag ends, the copy
 * hides if IsToRightPos was set during the drag; otherwise it slides back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class WordLetterItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public WordLetterMoveItem LetterMoveItem;
    public GameObject LetterBg;
    public Text TextLetter;
    public Text TextLetterNumber;

    private RectTransform LetterItemMoveTransform;
    
    public string LetterString = string.Empty;
    public int LetterCount = 0;

    void Start()
    {
    }

    public void RefreshItem(string text, int count)
    {
        LetterString = text;
        TextLetter.text = text;
        LetterCount = count;
        TextLetterNumber.text = "" + count;
        // A count of 0 hides the tile background, and the number shows only for counts of 2 or
        // more.
        LetterBg.SetActive(count > 0);
        TextLetterNumber.gameObject.SetActive(count > 1);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Tiles with no letters left cannot start a drag.
        if (LetterCount > 0)
        {
            LetterMoveItem.IsToRightPos = false;
            LetterMoveItem.RefreshItem(LetterString);
            LetterMoveItem.gameObject.SetActive(true);

            LetterItemMoveTransform = LetterMoveItem.gameObject.GetComponent<RectTransform>();
            // A slide back still running from the last drop is stopped, so it neither pulls the
            // copy away nor hides it during this drag.
            LetterItemMoveTransform.DOKill();

            // The position is set in world space before SetStartPos reads localPosition, so
            // MoveBack returns the copy to this tile's spot.
            LetterItemMoveTransform.position = gameObject.GetComponent<RectTransform>().position;
            LetterMoveItem.SetStartPos();
            this.SetDraggedPosition(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (LetterMoveItem.gameObject.activeSelf)
        {
            this.SetDraggedPosition(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (LetterMoveItem.gameObject.activeSelf)
        {
            if (LetterMoveItem.IsToRightPos)
            {
                LetterMoveItem.gameObject.SetActive(false);
            }
            else
            {
                LetterMoveItem.MoveBack();
            }
        }
    }

    private void SetDraggedPosition(PointerEventData eventData)
    {
        Vector3 globalMousePos;
        // The pointer's screen point is converted to a world point on the copy's plane; if the
        // conversion fails, the copy stays where it was.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(LetterItemMoveTransform, eventData.position, eventData.pressEventCamera, out globalMousePos))
        {
            LetterItemMoveTransform.position = globalMousePos;
        }
    }
}

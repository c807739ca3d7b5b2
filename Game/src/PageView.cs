using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Horizontal pager: the children of Content are pages laid side by side PageWidth apart. A swipe
/// turns one page, and with AutoPageTime above 0 the pages roll on by themselves.
/// </summary>
public class PageView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public RectTransform Content;
    public float PageWidth = 720f;
    public float PageMoveTime = 0.3f;
    /// <summary>
    /// Seconds between automatic page turns; 0 turns rolling off.
    /// </summary>
    public float AutoPageTime = 0f;

    /// <summary>
    /// Called with the new page index after a swipe or an automatic turn.
    /// </summary>
    public Action<int> OnPageChanged;

    private int curPageIndex;
    private float beginDragX;
    private float autoPageTimer;

    private int PageCount
    {
        get { return Content.childCount; }
    }

    public void addItem(GameObject item)
    {
        item.transform.SetParent(Content, false);
    }

    /// <summary>
    /// Lays the pages out again after items were added or removed and keeps the current page
    /// within range.
    /// </summary>
    public void refreshLayout()
    {
        for (int i = 0; i < PageCount; i++)
        {
            Content.GetChild(i).localPosition = new Vector3(i * PageWidth, 0, 0);
        }
        Content.sizeDelta = new Vector2(PageWidth * PageCount, Content.sizeDelta.y);
        pageTo(curPageIndex);
    }

    public void pageTo(int index)
    {
        curPageIndex = Mathf.Clamp(index, 0, Math.Max(PageCount - 1, 0));
        autoPageTimer = 0;
        Content.DOKill();
        Content.DOLocalMoveX(-curPageIndex * PageWidth, PageMoveTime).SetEase(Ease.OutSine).SetUpdate(true);
    }

    private void TurnTo(int index)
    {
        int oldIndex = curPageIndex;
        pageTo(index);
        if (curPageIndex != oldIndex && OnPageChanged != null)
        {
            OnPageChanged(curPageIndex);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        beginDragX = eventData.position.x;
    }

    /// <summary>
    /// A swipe of a tenth of a page or more turns one page in its direction.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        float delta = eventData.position.x - beginDragX;
        if (delta <= -PageWidth * 0.1f)
        {
            TurnTo(curPageIndex + 1);
        }
        else if (delta >= PageWidth * 0.1f)
        {
            TurnTo(curPageIndex - 1);
        }
        else
        {
            pageTo(curPageIndex);
        }
    }

    void Update()
    {
        if (AutoPageTime <= 0 || PageCount < 2)
        {
            return;
        }
        autoPageTimer += Time.unscaledDeltaTime;
        if (autoPageTimer >= AutoPageTime)
        {
            // After the last page it rolls back to the first.
            TurnTo((curPageIndex + 1) % PageCount);
        }
    }
}

/*
 * Runs a paged paytable: Show slides bgRect up from YBottom to YCenter, puts the first page at
 * XCenter and every other page at XRight. OnLeft and OnRight step Index with wrap-around and slide
 * the old and new pages horizontally over 0.4 s. OnBackToGame dispatches "PayTableEnd". Pages stay
 * active and are moved off to the side instead of being hidden.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TipPayTable : MonoBehaviour
{
    public RectTransform bgRect;
    public int IndexLast;
    public int Index = 0;
    public List<RectTransform> TipList;
    public Button BtnLeft;
    public Button BtnRight;
    public AudioClip PaytableOpenAu;
    /// <summary>
    /// Off-screen start and end points for the vertical entry slide and the horizontal page slides,
    /// in anchored units.
    /// </summary>
    private float YTop = 720;
    public float YCenter = 10;
    private float YBottom = -720;

    private float XLeft = -1280;
    /// <summary>
    /// Has no initializer, so the centre page sits at x = 0.
    /// </summary>
    private float XCenter;
    private float XRight = 1280;
    public AudioClip PaytableNextAu;
    public AudioClip PaytableCloseAu;

    public void Awake()
    {
    }

    public void Start()
    {
    }

    public void Show(int index = 0)
    {
        // index is used only in this guard; Show always opens on page 0.
        if (index < 0 || this.TipList == null || index > this.TipList.Count)
        {
            return;
        }
        this.bgRect.anchoredPosition = new Vector2(0, this.YBottom);
        this.bgRect.localScale = Vector3.one;
        this.bgRect.DOAnchorPosY(this.YCenter, 0.4f).SetUpdate(true);

        this.Index = 0;

        for (int jj = 0; jj < this.TipList.Count; jj++)
        {
            // Killing each page's tweens first keeps a slide that is still running from overriding
            // the reset position.
            this.TipList[jj].DOKill(false);
            if (jj == 0)
            {
                this.TipList[jj].gameObject.SetActive(true);
                this.TipList[jj].anchoredPosition = new Vector2(this.XCenter, this.TipList[jj].anchoredPosition.y);
            }
            else
            {
                this.TipList[jj].gameObject.SetActive(true);
                this.TipList[jj].anchoredPosition = new Vector2(this.XRight, this.TipList[jj].anchoredPosition.y);
            }
        }
        AudioManager.PlayOnShoot(this.PaytableOpenAu);
    }

    public void OnDestroy()
    {
    }

    public void OnLeft()
    {
        this.IndexLast = this.Index;
        // Stepping back wraps around: with 4 pages, Index 0 becomes 3.
        this.Index--;
        if (this.Index < 0)
        {
            this.Index = this.TipList.Count - 1;
        }
        if (this.Index > this.TipList.Count - 1)
        {
            this.Index = 0;
        }

        // Index equals IndexLast only when the list has one page; that page is just re-centred.
        if (this.Index == this.IndexLast)
        {
            this.TipList[this.Index].gameObject.SetActive(true);
            this.TipList[this.IndexLast].DOKill(false);
            this.TipList[this.Index].anchoredPosition = new Vector2(this.XCenter, this.TipList[this.Index].anchoredPosition.y);
        }
        else
        {
            // Going left, the outgoing page slides from centre to XRight and the incoming page
            // enters from XLeft.
            this.TipList[this.IndexLast].gameObject.SetActive(true);
            this.TipList[this.IndexLast].DOKill(false);

            this.TipList[this.IndexLast].anchoredPosition = new Vector2(this.XCenter, this.TipList[this.IndexLast].anchoredPosition.y);
            this.TipList[this.IndexLast].DOAnchorPosX(this.XRight, 0.4f).SetUpdate(true);

            this.TipList[this.Index].gameObject.SetActive(true);
            this.TipList[this.Index].DOKill(false);

            this.TipList[this.Index].anchoredPosition = new Vector2(this.XLeft, this.TipList[this.Index].anchoredPosition.y);
            this.TipList[this.Index].DOAnchorPosX(this.XCenter, 0.4f).SetUpdate(true);
        }
        AudioManager.PlayOnShoot(this.PaytableNextAu);
    }

    public void OnRight()
    {
        this.IndexLast = this.Index;
        // Stepping forward wraps around: with 4 pages, Index 3 becomes 4 and then 0.
        this.Index++;
        if (this.Index < 0)
        {
            this.Index = this.TipList.Count - 1;
        }
        if (this.Index > this.TipList.Count - 1)
        {
            this.Index = 0;
        }

        if (this.Index == this.IndexLast)
        {
            this.TipList[this.Index].gameObject.SetActive(true);
            this.TipList[this.IndexLast].DOKill(false);
            this.TipList[this.Index].anchoredPosition = new Vector2(this.XCenter, this.TipList[this.Index].anchoredPosition.y);
        }
        else
        {
            this.TipList[this.IndexLast].gameObject.SetActive(true);
            this.TipList[this.IndexLast].DOKill(false);

            this.TipList[this.IndexLast].anchoredPosition = new Vector2(this.XCenter, this.TipList[this.IndexLast].anchoredPosition.y);
            // Mirror of OnLeft: the outgoing page slides to XLeft and the incoming page enters
            // from XRight.
            this.TipList[this.IndexLast].DOAnchorPosX(this.XLeft, 0.4f).SetUpdate(true);

            this.TipList[this.Index].gameObject.SetActive(true);
            this.TipList[this.Index].DOKill(false);

            this.TipList[this.Index].anchoredPosition = new Vector2(this.XRight, this.TipList[this.Index].anchoredPosition.y);
            this.TipList[this.Index].DOAnchorPosX(this.XCenter, 0.4f).SetUpdate(true);
        }
        AudioManager.PlayOnShoot(this.PaytableNextAu);
    }

    public void OnBackToGame()
    {
        Dispatcher.Dispatch("PayTableEnd");
        AudioManager.PlayOnShoot(this.PaytableCloseAu);
    }
}

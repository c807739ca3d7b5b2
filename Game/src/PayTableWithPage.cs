/*
 * Shows pay table pages one sprite at a time in a single Image, with next and previous buttons
 * that wrap around the list. Show starts at the first page and plays the open sound; OnBackToGame
 * dispatches "PayTableEnd" and plays the close sound.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PayTableWithPage : MonoBehaviour
{
    public Image ContentImage;

    public List<Sprite> ContentSpriteList;

    private int CurPageIndex;

    public AudioClip PaytableOpenAu;
    public AudioClip PaytableCloseAu;

    public void Awake()
    {

    }

    public void Start()
    {
    }

    public void Show(int index = 0)
    {
        AudioManager.PlayOnShoot(PaytableOpenAu, 1f);

        CurPageIndex = 0;
        ContentImage.sprite = ContentSpriteList[CurPageIndex];
        // Resizes the image to the sprite's own pixel size, since pages may differ in size.
        ContentImage.SetNativeSize();
    }

    public void OnDestroy()
    {
    }

    public void OnBackToGame()
    {
        Dispatcher.Dispatch("PayTableEnd");
        AudioManager.PlayOnShoot(PaytableCloseAu, 1f);
    }

    public void OnNextPage()
    {
        CurPageIndex++;
        // Moving past the last page wraps to the first; with 3 pages, next from index 2 gives 0.
        if (CurPageIndex >= ContentSpriteList.Count)
        {
            CurPageIndex = 0;
        }

        ContentImage.sprite = ContentSpriteList[CurPageIndex];
        ContentImage.SetNativeSize();

    }

    public void OnPreviousPage()
    {
        CurPageIndex--;
        // Moving before the first page wraps to the last; with 3 pages, previous from 0 gives 2.
        if (CurPageIndex < 0)
        {
            CurPageIndex = ContentSpriteList.Count - 1;
        }

        ContentImage.sprite = ContentSpriteList[CurPageIndex];
        ContentImage.SetNativeSize();

    }
}

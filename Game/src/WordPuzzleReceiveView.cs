/*
 * Shows a popup for a newly received letter. It closes itself after five real-time seconds unless
 * the player closes it first or opens the puzzle view through OnCheckNow. On close it hands the
 * letter to the OnCloseReceiveView callback.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/************************************************************************************
    说明：word puzzle获取字母UI显示
*************************************************************************************/
public class WordPuzzleReceiveView : MonoBehaviour
{
    public Text TextLetter;
    public string StringLetter;

    public Image MaskLayer;
    public GameObject ImageBg;

    public AudioClip GetLetterAu;

    public WordPuzzleView WordPuzzleView_N;
    bool IsWaitingClose = false;

    public Action<string> OnCloseReceiveView;

    public GameObject BtnCollect;
    
    IEnumerator AutoCloseProcess = null;
    void Start()
    {

    }

    public void OnShowView()
    {
        IsWaitingClose = false;
        TextLetter.text = StringLetter;

        // Deactivating first restarts the object even if it is already open, which also stops any
        // coroutine running on it.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        AudioManager.PlayOnShoot(GetLetterAu, 1.0f);

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1.0f, 0.4f).SetEase(Ease.OutBack);

        // Drops a previous auto-close timer, so showing again gets a full five seconds.
        if (AutoCloseProcess != null)
        {
            StopCoroutine(AutoCloseProcess);
            AutoCloseProcess = null;
        }

        BtnCollect.transform.localScale = Vector3.zero;
        BtnCollect.transform.DOKill();
        BtnCollect.transform.DOScale(1.0f, 0.5f);

        AutoCloseProcess = OnAutoCloseView();
        StartCoroutine(AutoCloseProcess);
    }

    public IEnumerator OnAutoCloseView()
    {
        // A realtime wait, so the countdown ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(5.0f);
        OnCloseView();
    }

    public void OnCloseView()
    {
        // Guards against the timer and a click both closing, so the callback fires once per show.
        if (!IsWaitingClose)
        {
            IsWaitingClose = true;

            AudioManager.PlayOnShoot("btn", 1.0f);
            MaskLayer.DOFade(0.0f, 0.4f);
            ImageBg.transform.DOScale(0.0f, 0.4f).SetEase(Ease.InBack).OnComplete(() => {
                MaskLayer.DOKill();
                ImageBg.transform.DOKill();
                gameObject.SetActive(false);

                OnCloseReceiveView(StringLetter);
            });
        }
    }

    public void OnCheckNow()
    {
        // Opens the puzzle view before this popup starts its own close.
        WordPuzzleView_N.OnShowView();
        OnCloseView();
    }
}

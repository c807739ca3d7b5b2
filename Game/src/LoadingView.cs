/*
 * Reusable spinner overlay: ShowLoading activates the panel, starts an endless icon rotation and a
 * coroutine that adds dots after TipString. RemoveLoading hides the panel, which ends the
 * coroutine at its next check.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingView : MonoBehaviour
{
    public GameObject LoadingPanel;
    public GameObject LoadingIcon;
    public Text LoadingText;

    public string TipString = "Waiting For Purchase";

    void Start()
    {

    }

    public void ShowLoading()
    {
        if (!LoadingPanel.gameObject.activeSelf)
        {
            LoadingPanel.gameObject.SetActive(true);
            LoadingIcon.transform.localEulerAngles = Vector3.zero;
            LoadingIcon.transform.DOKill();
            LoadingIcon.transform.DORotate(new Vector3(0, 0, -360), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
            StartCoroutine(LoadingTextEffect());
        }
    }

    public IEnumerator LoadingTextEffect()
    {
        while (LoadingPanel.gameObject.activeSelf)
        {
            LoadingText.text += ".";
            // Allows up to three dots: with the default 20-character tip, 23 characters are kept
            // and a 24th resets the text.
            if (LoadingText.text.Length > TipString.Length + 3)
            {
                LoadingText.text = TipString;
            }

            yield return new WaitForSecondsRealtime(1f);
        }
    }

    public void RemoveLoading()
    {
        LoadingPanel.gameObject.SetActive(false);
    }
}

/*
 * Cycles a set of feature tips in a banner and, on game over, swaps in a win message. Every tip
 * rests hidden at y = -ShiftY, is shown at y = 0 and leaves by moving up to y = ShiftY. The
 * coroutine shows the next tip every four seconds and pushes the previous one out, while
 * PlayEffect_GameOver stops it and clears whichever tip Index points at. Tweens use
 * SetUpdate(true) and waits are real-time, so all motion runs even when Time.timeScale is zero.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopTip : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy, so it holds the last awakened instance.
    /// </summary>
    public static TopTip Instance;

    public GameObject WinTip;
    public Text WinTipTex;
    public List<string> WinTipStringList;
    public List<GameObject> FeatureTips;

    private const float ShiftY = 40f;
    /// <summary>
    /// Tip currently on screen; -1 means none has been shown.
    /// </summary>
    public int Index = -1;

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        Intial();
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Intial()
    {
        // Resetting Index makes the next cycle begin at FeatureTips[0].
        Index = -1;
        WinTip.transform.DOKill();
        WinTip.transform.localPosition = new Vector3(0, -ShiftY);

        for (int i = 0; i < FeatureTips.Count; i++)
        {
            FeatureTips[i].transform.DOKill();
            FeatureTips[i].transform.localPosition = new Vector3(0, -ShiftY);
        }
    }

    /// <summary>
    /// Same reset as Intial but keeps Index, so a restarted cycle continues after the last shown
    /// tip.
    /// </summary>
    public void StartIntial()
    {
        WinTip.transform.DOKill();
        WinTip.transform.localPosition = new Vector3(0, -ShiftY);

        for (int i = 0; i < FeatureTips.Count; i++)
        {
            FeatureTips[i].transform.DOKill();
            FeatureTips[i].transform.localPosition = new Vector3(0, -ShiftY);
        }
    }

    public void PlayEffect_FeatureStart()
    {
        StartCoroutine(PlayEffect_Feature());
    }

    public IEnumerator PlayEffect_Feature()
    {
        yield return new WaitForSecondsRealtime(0.1f);

        while (true)
        {
            if (Index >= 0 && Index <= FeatureTips.Count - 1)
            {
                // A tip above -30 has covered most of its 0.6 s climb from -40 to 0, so it slides
                // out upward; one still near the bottom just snaps back.
                if (FeatureTips[Index].transform.localPosition.y > -30)
                {
                    FeatureTips[Index].transform.DOKill();
                    FeatureTips[Index].transform.DOLocalMoveY(ShiftY, 0.6f).SetUpdate(true);
                }
                else
                {
                    FeatureTips[Index].transform.DOKill();
                    FeatureTips[Index].transform.localPosition = new Vector3(0, -ShiftY);
                }
            }

            // With 3 tips and Index 2, Index becomes 3 and wraps to 0.
            Index++;
            if (Index >= FeatureTips.Count)
            {
                Index = 0;
            }

            FeatureTips[Index].transform.DOKill();
            FeatureTips[Index].transform.localPosition = new Vector3(0, -ShiftY);
            FeatureTips[Index].transform.DOLocalMoveY(0, 0.6f).SetUpdate(true);

            yield return new WaitForSecondsRealtime(4f);
        }
    }

    public void PlayEffect_GameOver(SpinEventData spinEventData)
    {
        StopAllCoroutines();

        if (Index >= 0 && Index <= FeatureTips.Count - 1)
        {
            if (FeatureTips[Index].transform.localPosition.y > -15)
            {
                FeatureTips[Index].transform.DOKill();
                FeatureTips[Index].transform.DOLocalMoveY(ShiftY, 0.6f).SetUpdate(true);
            }
            else
            {
                FeatureTips[Index].transform.DOKill();
                FeatureTips[Index].transform.localPosition = new Vector3(0, -ShiftY);
            }
        }

        // Random.Range with int bounds excludes the upper bound, giving an index from 0 to Count -
        // 1.
        if (spinEventData.SpinResultWin > 0 && WinTipStringList != null && WinTipStringList.Count > 0)
        {
            WinTipTex.text = WinTipStringList[UnityEngine.Random.Range(0, WinTipStringList.Count)];
            WinTip.transform.DOKill();
            WinTip.transform.localPosition = new Vector3(0, -ShiftY);
            WinTip.transform.DOLocalMoveY(0, 0.6f).SetUpdate(true);
        }
    }
}

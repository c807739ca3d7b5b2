/*
 * Drives the ice-bonus reel panel. It greys or lights icon groups by how many were hit, then spins
 * a column of number texts per group and lands each column on the slot matching its server
 * multiplier. OnBonusEffectStart starts one MoveNumberEffect coroutine per group, waits a time
 * scaled by the hit count, then hides the effects and dispatches "ShowIceBonusResult". The last
 * group to stop triggers ShowWinNumberEffect(true). Awake must run first, since it builds the
 * text-list and threshold tables that every other method indexes.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlotsIceRichesPanel : MonoBehaviour
{
    public List<Image> IceRichesIconList;
    public List<Image> IceRichesPanelList;
    public List<Animator> IceRichesPanelEffectList;

    public List<Text> IceRichesTextList1;
    public List<Text> IceRichesTextList2;
    public List<Text> IceRichesTextList3;
    public List<Text> IceRichesTextList4;
    public List<Text> IceRichesTextList5;
    public Text IceRichesText6;

    /// <summary>
    /// Five text columns in group order; any group index past this list (5 and up) uses
    /// IceRichesText6 instead.
    /// </summary>
    protected List<List<Text>> IceRichesTextList;
    /// <summary>
    /// Base text colour captured from the first text in Awake. Only its alpha is changed later, and
    /// because it is shared it holds whichever alpha was set last.
    /// </summary>
    protected Color IceRichesTextColor;

    protected List<int> multList1;
    protected List<int> multList2;
    protected List<int> multList3;
    protected List<int> multList4;
    protected List<int> multList5;
    /// <summary>
    /// Ascending multiplier thresholds, one list per group. GetResultIndex maps a multiplier to a
    /// position in these lists, and that position is also the index of the text the column lands
    /// on.
    /// </summary>
    protected List<List<int>> multList;

    /// <summary> 滚轮转动音效 </summary>
    public AudioClip Sound_Spin;
    /// <summary> 滚轮停止音效 </summary>
    public AudioClip Sound_Stop;

    public void Awake()
    {
        IceRichesTextList = new List<List<Text>>() { IceRichesTextList1, IceRichesTextList2, IceRichesTextList3, IceRichesTextList4, IceRichesTextList5 };
        // Requires IceRichesTextList1 to have at least one entry.
        IceRichesTextColor = IceRichesTextList1[0].color;

        multList1 = new List<int>() { 2, 3, 5 };
        multList2 = new List<int>() { 3, 10, 20 };
        multList3 = new List<int>() { 5, 15, 40 };
        multList4 = new List<int>() { 20, 50, 100 };
        multList5 = new List<int>() { 50, 100, 200 };

        multList = new List<List<int>>() { multList1, multList2, multList3, multList4, multList5 };
    }

    public void Start()
    {

    }

    public void OnDestroy()
    {

    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {

    }

    /// <summary>
    /// Lights the first count icons and dims the rest. Panels and texts light only once count
    /// exceeds 2; with count 2, icons 0 and 1 pulse but their panels and texts keep their previous
    /// colour.
    /// </summary>
    public void ShowSnowPanelEnable(int count)
    {
        for (int i = 0; i < IceRichesIconList.Count; i++)
        {
            if (i < count)
            {
                IceRichesIconList[i].DOColor(Vector4.one, 0.3f);
                // Scales to 1.4 and back, as two yoyo loops of 0.3s each.
                IceRichesIconList[i].transform.DOScale(1.4f, 0.3f).SetLoops(2, LoopType.Yoyo);
                if (count > 2)
                {
                    IceRichesPanelList[i].DOColor(Vector4.one, 0.3f);
                    // Alpha is set inside the loop because the dimming branch lowers the same
                    // shared colour to 0.5.
                    IceRichesTextColor.a = 1f;
                    if (i < IceRichesTextList.Count)
                    {
                        for (int j = 0; j < IceRichesTextList[i].Count; j++)
                        {
                            IceRichesTextList[i][j].DOColor(IceRichesTextColor, 0.3f);
                        }
                    }
                    else
                    {
                        IceRichesText6.DOColor(IceRichesTextColor, 0.3f);
                    }
                }
            }
            else
            {
                // Tweens are killed before the grey colour and unit scale are set, so a running
                // highlight tween cannot overwrite them.
                IceRichesIconList[i].DOKill();
                IceRichesIconList[i].color = new Color(0.5f, 0.5f, 0.5f, 1f);
                IceRichesIconList[i].transform.DOKill();
                IceRichesIconList[i].transform.localScale = Vector3.one;
                IceRichesPanelList[i].DOKill();
                IceRichesPanelList[i].color = new Color(0.5f, 0.5f, 0.5f, 1f);
                IceRichesTextColor.a = 0.5f;
                if (i < IceRichesTextList.Count)
                {
                    for (int j = 0; j < IceRichesTextList[i].Count; j++)
                    {
                        IceRichesTextList[i][j].DOKill();
                        IceRichesTextList[i][j].color = IceRichesTextColor;
                    }
                }
                else
                {
                    IceRichesText6.DOKill();
                    IceRichesText6.color = IceRichesTextColor;
                }
            }
        }
    }

    /// <summary>
    /// 每轮开始初始化位置
    /// </summary>
    public void ResetNumberPosition()
    {
        for (int i = 0; i < IceRichesTextList.Count; i++)
        {
            for (int j = 0; j < IceRichesTextList[i].Count; j++)
            {
                // Places the column texts at x = -180, -90 and 0 for j = 0, 1, 2, so the last text
                // starts centred at 0.
                IceRichesTextList[i][j].transform.localPosition = new Vector3(-90 * (2 - j), 0f);
            }
        }
    }

    public IEnumerator OnBonusEffectStart()
    {
        yield return new WaitForSecondsRealtime(0.7f);

        ResetNumberPosition();
        AudioManager.PlayOnShoot(Sound_Spin, 1f);

        // Only groups that have both a text column and a server multiplier are spun. Each group
        // spins in its own coroutine, so all groups run at once.
        for (int i = 0; i < Math.Min(IceRichesTextList.Count, ClientBase.Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count); i++)
        {
            StartCoroutine(MoveNumberEffect(i, GetResultIndex(i, ClientBase.Svr_SpinEventData_N.SpinResp_N.iceMultiplier[i])));
        }

        // Six or more hit icons turn on the sixth panel effect for the whole spin.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count >= 6 && IceRichesPanelEffectList.Count >= 6)
        {
            IceRichesPanelEffectList[5].gameObject.SetActive(true);
        }
        // Scaled-time wait sized to cover the spins; with 5 hit icons it is 5 × 0.7 + 2.3 = 5.8
        // seconds.
        yield return new WaitForSeconds(ClientBase.Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count * 0.7f + 1.5f + 0.8f);

        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count >= 6 && IceRichesPanelEffectList.Count >= 6)
        {
            IceRichesPanelEffectList[5].gameObject.SetActive(false);
        }
        // Turns off every panel effect, including those switched on by MoveNumberEffect, then
        // resets the landed texts' scale before the result is announced.
        for (int i = 0; i < IceRichesPanelEffectList.Count; i++)
        {
            IceRichesPanelEffectList[i].gameObject.SetActive(false);
        }
        ShowWinNumberEffect(false);
        Dispatcher.Dispatch("ShowIceBonusResult");
    }

    /// <summary>
    /// 转动数字
    /// </summary>
    /// <param name="iceindex">图标组编号</param>
    /// <param name="resultIndex">结果在次数列表中的位置</param>
    /// <returns></returns>
    public IEnumerator MoveNumberEffect(int iceindex, int resultIndex)
    {
        if (IceRichesTextList.Count <= iceindex)
            yield break;
        List<Text> numList = IceRichesTextList[iceindex];

        if (IceRichesPanelEffectList.Count > iceindex)
            IceRichesPanelEffectList[iceindex].gameObject.SetActive(true);

        // Each move slot is 0.1s. Texts travel from x = -90 to 90, passing the centre at 0.
        float timeLine = 0.1f;
        for (int i = numList.Count - 1; i >= 0; i--)
        {
            // Opening push: text i slides to 90 over 0.1 × (3 − i) seconds, e.g. 0.1s for i = 2
            // and 0.3s for i = 0.
            numList[i].transform.DOLocalMoveX(90, timeLine * (3 - i)).SetEase(Ease.Flash);
        }

        // Later groups spin longer, making 2 + 2 × iceindex full passes: group 0 makes 2 and group
        // 4 makes 10, so groups stop from first to last.
        for (int m = 0; m < 2 + iceindex * 2; m++)
        {
            for (int i = numList.Count - 1; i >= 0; i--)
            {
                yield return new WaitForSecondsRealtime(timeLine);
                numList[i].transform.DOKill();
                // Killing the tween and snapping to -90 makes the text re-enter from the left
                // instead of continuing its previous tween.
                numList[i].transform.localPosition = new Vector3(-90f, numList[i].transform.localPosition.y);
                numList[i].transform.DOLocalMoveX(90, timeLine * 2f).SetEase(Ease.Flash);
            }
        }
        // A partial last pass covers only the texts above the result, so the result text is the
        // next one to enter.
        for (int i = numList.Count - 1; i > resultIndex; i--)
        {
            yield return new WaitForSecondsRealtime(timeLine);
            numList[i].transform.DOKill();
            numList[i].transform.localPosition = new Vector3(-90f, numList[i].transform.localPosition.y);
            numList[i].transform.DOLocalMoveX(90, timeLine * 2f).SetEase(Ease.Flash);
        }
        yield return new WaitForSecondsRealtime(timeLine);
        numList[resultIndex].transform.DOKill();
        numList[resultIndex].transform.localPosition = new Vector3(-90f, numList[resultIndex].transform.localPosition.y);
        // The result text moves only to 0 and stays there, marking the landed value.
        numList[resultIndex].transform.DOLocalMoveX(0, timeLine).SetEase(Ease.Flash);
        yield return new WaitForSecondsRealtime(timeLine);
        AudioManager.PlayOnShoot(Sound_Stop, 1f);
        yield return new WaitForSecondsRealtime(0.2f);
        // Only the last group in spin order starts the win pulse, since it has the most passes.
        if (iceindex + 1 == Math.Min(IceRichesTextList.Count, ClientBase.Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count))
            ShowWinNumberEffect(true);
    }

    /// <summary>
    /// Returns the index of the highest threshold in multList[num] that mult reaches, stopping at
    /// the first larger one. For group 1 ({3, 10, 20}), a multiplier of 15 gives 1. It returns 0
    /// when mult is below the first threshold or when num has no threshold list.
    /// </summary>
    protected int GetResultIndex(int num, int mult)
    {
        int result = 0;
        if (multList.Count > num)
        {
            for (int j = 0; j < multList[num].Count; j++)
            {
                if (mult >= multList[num][j])
                    result = j;
                else
                    break;
            }
        }
        return result;
    }

    protected void ShowWinNumberEffect(bool visible = true)
    {
        for (int i = 0; i < Math.Min(IceRichesTextList.Count, ClientBase.Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count); i++)
        {
            // Picks the text the group landed on, using the same mapping as MoveNumberEffect.
            Text numText = IceRichesTextList[i][GetResultIndex(i, ClientBase.Svr_SpinEventData_N.SpinResp_N.iceMultiplier[i])];

            if (numText != null)
            {
                if (!visible)
                {
                    numText.DOKill();
                    numText.transform.localScale = Vector3.one;
                }
                else
                {
                    // Pulse: grows to 2× over 0.5s, then shrinks back to 1× starting at 0.65s.
                    numText.transform.DOScale(2f, 0.5f);
                    numText.transform.DOScale(1f, 0.4f).SetDelay(0.65f);
                }
            }
        }
    }

    /// <summary>
    /// Dispatches "BigWinEffectEnd" at once, without waiting.
    /// </summary>
    public IEnumerator OnWinBigEffectComplete(float delayTime)
    {
        Dispatcher.Dispatch("BigWinEffectEnd");
        yield break;
    }

    public void Update()
    {
        
    }
}

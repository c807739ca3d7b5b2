/*
 * Shows the ice-bonus win summary. The summed multipliers, the bet and a ×1 or ×10 factor fade in
 * row by row, then a counter rolls up to their product. Show computes the total and starts
 * OnBonusEffectStart. A watcher closes the panel one second after the count finishes, unless
 * OnWinBigEffectEnd was already called to end it early. Either path ends in
 * OnWinBigEffectComplete, which restores music volume and dispatches "BigWinEffectEnd".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;

public class SlotsIceRichesWin : MonoBehaviour
{
    /// <summary>
    /// 押注 事件数据
    /// </summary>
    public BetEventData BetEventData_N;
    /// <summary>
    /// 转动 事件数据
    /// </summary>
    public SpinEventData SpinEventData_N;
    /// <summary>
    /// 底板图片
    /// </summary>
    public Image MainPanel;
    /// <summary>
    /// BonusText
    /// </summary>
    public Text BonusText;
    /// <summary>
    /// BetText
    /// </summary>
    public Text BetText;
    /// <summary>
    /// BonusMulText
    /// </summary>
    public Text BonusMulText;
    /// <summary>
    /// YouWinRect
    /// </summary>
    public RectTransform WinValueRect;
    /// <summary>
    /// 赢金币过程数字变化显示组件
    /// </summary>
    public NumberStepBigWin BigWinNumberStep;
    /// <summary>
    /// 数字特效对象
    /// </summary>
    public GameObject NumberEffect;
    /// <summary>
    /// 播放Bonus开始音频音源
    /// </summary>
    public AudioSource BonusStartAs;
    /// <summary>
    /// Bonus开始音效资源
    /// </summary>
    public AudioClip BonusStartAu;
    /// <summary>
    /// 赢分音效
    /// </summary>
    public AudioClip Sound_Win;

    /// <summary>
    /// Final award computed in Show and used as the counter target.
    /// </summary>
    protected int winSum;

    protected bool canLeave;
    /// <summary>
    /// 是否大奖赢得金币数字变化结束
    /// </summary>
    public bool IsBigWinEnd;
    /// <summary>
    /// 大奖是否自动关闭
    /// </summary>
    public bool IsBigWinEndAuto;

    public void Awake()
    {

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
        canLeave = false;
        // All three rows start fully transparent; OnBonusEffectStart fades them in one at a time.
        BonusText.color = new Color(BonusText.color.r, BonusText.color.g, BonusText.color.b, 0f);
        BetText.color = new Color(BetText.color.r, BetText.color.g, BetText.color.b, 0f);
        BonusMulText.color = new Color(BonusMulText.color.r, BonusMulText.color.g, BonusMulText.color.b, 0f);

        int mult = 0;
        // Adds every server multiplier; e.g. {3, 10, 15} gives 28.
        for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.iceMultiplier.Count; i++)
        { mult += ClientBase.Svr_SpinEventData_N.SpinResp_N.iceMultiplier[i]; }
        BonusText.text = mult.ToString("0");
        //押注文字
        BetText.text = BetEventData_N.Bet.ToString("0");
        //赢分
        winSum = (int)(mult * BetEventData_N.Bet);
        //全图标，增加10倍率
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.iceIndexes.Count >= 6)
        {
            // With six or more hit icons the award is multiplied by 10, so 28 × a bet of 50 = 1400
            // becomes 14000.
            BonusMulText.text = "x10";
            winSum *= 10;
        }
        else
        {
            BonusMulText.text = "x1";
        }

        // Clears the counter before the panel animates, so no stale amount shows.
        BigWinNumberStep.SetToTar(0);
        BigWinNumberStep.CurNumber = 0;
        BigWinNumberStep.CurText.text = string.Empty;
        StartCoroutine(OnBonusEffectStart());
    }

    /// <summary>
    /// 开始赢得金币动画
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnBonusEffectStart()
    {
        MusicManager.Instance.MusicVolumeDown();
        // The panel drops in from y = 1280 and the win box rises from -1280 to -192, both over
        // 0.5s; the 0.6s wait lets them settle.
        MainPanel.transform.localPosition = new Vector3(MainPanel.transform.localPosition.x, 1280);
        MainPanel.transform.DOLocalMoveY(0, 0.5f).SetEase(Ease.InOutBack);
        WinValueRect.transform.localPosition = new Vector3(WinValueRect.transform.localPosition.x, -1280);
        WinValueRect.transform.DOLocalMoveY(-192, 0.5f).SetEase(Ease.InOutBack);
        yield return new WaitForSeconds(0.6f);

        AudioManager.PlayOnShoot(Sound_Win, 1f);
        BonusText.DOFade(1, 0.3f);
        // The number effect is turned off, moved to the row's height and turned on again, so it is
        // enabled afresh beside each row as that row appears.
        NumberEffect.gameObject.SetActive(false);
        NumberEffect.transform.localPosition = new Vector3(NumberEffect.transform.localPosition.x, BonusText.transform.localPosition.y, 0);
        NumberEffect.gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(0.6f);

        BetText.DOFade(1, 0.3f);
        NumberEffect.gameObject.SetActive(false);
        NumberEffect.transform.localPosition = new Vector3(NumberEffect.transform.localPosition.x, BetText.transform.localPosition.y, 0);
        NumberEffect.gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(0.6f);

        BonusMulText.DOFade(1, 0.3f);
        NumberEffect.gameObject.SetActive(false);
        NumberEffect.transform.localPosition = new Vector3(NumberEffect.transform.localPosition.x, BonusMulText.transform.localPosition.y, 0);
        NumberEffect.gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(0.6f);

        BigWinNumberStep.CurNumber = 0;
        BigWinNumberStep.CurText.text = string.Empty;
        // The counter runs from 0 to winSum. Speed is winSum / 5 in integer division, e.g. 1400
        // gives 280.
        BigWinNumberStep.SetTar(winSum, BetEventData_N, SpinEventData_N);
        BigWinNumberStep.Speed = (winSum / 5);
        BigWinNumberStep.gameObject.SetActive(true);
        BonusStartAs.clip = BonusStartAu;
        // The bonus start sound plays only if UserModel reports sound on.
        if (UserModel.Instance.IsSound)
            BonusStartAs.Play();
        // Sent as the count begins, carrying the spin data.
        Dispatcher.Dispatch("BigWinEffectNumberEnd", SpinEventData_N);
        yield return new WaitForSecondsRealtime(0.01f);
        // Flags are cleared before the watcher starts, so it does not see the previous run's end
        // state.
        IsBigWinEndAuto = false;
        IsBigWinEnd = false;
        StartCoroutine(OnBigWinEffectAutoEnd());
    }

    /// <summary>
    /// 数字变化结束1秒后，自动关闭面板
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnBigWinEffectAutoEnd()
    {
        // Polls every 0.2s until the counter reaches its target or the panel is ended early.
        while (!IsBigWinEnd && BigWinNumberStep.TarNumber != BigWinNumberStep.CurNumber)
        {
            yield return new WaitForSecondsRealtime(0.2f);
        }
        if (!IsBigWinEnd)
        {
            yield return new WaitForSecondsRealtime(1f);
            IsBigWinEndAuto = true;
            OnWinBigEffectEnd();
        }
    }

    /// <summary>
    /// 如果跟换目标数字很快，则直接添加
    /// </summary>
    public void OnWinBigEffectEnd()
    {
        // The guard makes repeated calls do nothing, so the watcher and an early end cannot both
        // complete the panel.
        if (IsBigWinEnd) return;
        IsBigWinEnd = true;
        if (BigWinNumberStep.TarNumber != BigWinNumberStep.CurNumber)
        {
            // An early end snaps the counter to its target and waits 1s so the final number can be
            // seen; otherwise the panel completes almost at once.
            BigWinNumberStep.SetToTar(BigWinNumberStep.TarNumber);
            StartCoroutine(OnWinBigEffectComplete(1f));
        }
        else
        {
            StartCoroutine(OnWinBigEffectComplete(0.01f));
            
        }
    }

    /// <summary>
    /// 通知转动完成
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnWinBigEffectComplete(float delayTime)
    {
        yield return new WaitForSecondsRealtime(delayTime);
        yield return new WaitForSecondsRealtime(0.01f);
        // Stops the bonus sound and restores the music that OnBonusEffectStart lowered.
        BonusStartAs.Stop();
        MusicManager.Instance.MusicVolumeUp();
        Dispatcher.Dispatch("BigWinEffectEnd");
    }

    public void Update()
    {
        
    }
}

/*
 * Shows the jackpot panel by turning on the win effects and rolling a counter up to the spin's win
 * amount, with the collect button enabled. The panel closes either through OnWinBigEffectEnd,
 * which is guarded to run once, or through the watcher one second after the count finishes. Both
 * paths end in OnWinBigEffectComplete, which hides every node, restores music and dispatches
 * "BigWinEffectEnd".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;

public class SlotsJackpotWin : MonoBehaviour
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
    /// Win根节点
    /// </summary>
    public RectTransform BigWinRect;
    /// <summary>
    /// 赢金币过程数字变化显示组件
    /// </summary>
    public NumberStepBigWin BigWinNumberStep;
    /// <summary>
    /// BigWin领取金币按钮
    /// </summary>
    public Button BigWinCollectBtn;
    /// <summary>
    /// BigWin特效节点
    /// </summary>
    public GameObject BigWin_1_Effect;
    /// <summary>
    /// 领取金币后的特效节点
    /// </summary>
    public ParticleSystem BigWin_1_Par;
    /// <summary>
    /// 领取金币后的动画节点
    /// </summary>
    public GameObject BigWin_1_Animation;
    /// <summary>
    /// 播放赢得高赔付音效
    /// </summary>
    public AudioSource BigWinStartAs;
    /// <summary>
    /// 赢得高赔付音效
    /// </summary>
    public AudioClip BigWinStartAu;
    /// <summary>
    /// 是否一定大奖赢得金币数字变化结束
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

    #region Big Win

    /// <summary>
    /// 显示BigWin面板
    /// </summary>
   
    public void Show()
    {
        StartCoroutine(OnBigWinEffectStart());
    }

    /// <summary>
    /// 开始赢取_BigWin
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnBigWinEffectStart()
    {
        BigWinRect.gameObject.SetActive(true);

        // The panel is recentred each time it opens.
        BigWinRect.anchoredPosition = Vector3.zero;
        BigWin_1_Effect.SetActive(true);
        BigWin_1_Animation.SetActive(true);
        BigWinNumberStep.CurNumber = 0;
        BigWinNumberStep.CurText.text = string.Empty;
        BigWinNumberStep.SetTar(SpinEventData_N.SpinResultWin, BetEventData_N, SpinEventData_N);
        // The count rate is the win divided by 12, and counting starts after a 0.6s delay.
        BigWinNumberStep.Speed = SpinEventData_N.SpinResultWin / 12;
        BigWinNumberStep.Delay = 0.6f;
        BigWinNumberStep.gameObject.SetActive(true);

        MusicManager.Instance.MusicVolumeDown();

        yield return new WaitForSecondsRealtime(0.01f);
        IsBigWinEndAuto = false;
        IsBigWinEnd = false;
        // The button is enabled only after the flags reset; OnWinBigEffectEnd disables it again.
        BigWinCollectBtn.interactable = true;
        StartCoroutine(OnBigWinEffectAutoEnd());
    }

    /// <summary>
    /// 数字变化结束1秒后，自动关闭面板
    /// </summary>
    /// <returns></returns>
    public IEnumerator OnBigWinEffectAutoEnd()
    {
        // Polls every 0.2s until the counter reaches the target or the panel is ended early.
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
    /// 大奖播放结束
    /// </summary>
    public void OnWinBigEffectEnd()
    {
        if (IsBigWinEnd) return;
        IsBigWinEnd = true;
        // Disabled at once so the collect button cannot start a second end.
        BigWinCollectBtn.interactable = false;

        if (BigWinNumberStep.TarNumber != BigWinNumberStep.CurNumber)
        {
            // On an early end the counter jumps to its target and "BigWinEffectNumberEnd" is sent.
            // A count that already finished sends nothing and closes after 0.01s instead of 1s.
            BigWinNumberStep.SetToTar(BigWinNumberStep.TarNumber);
            Dispatcher.Dispatch("BigWinEffectNumberEnd");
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
        // Hides the effect, animation and root nodes, then stops the win sound and restores the
        // music lowered when the panel opened.
        BigWin_1_Effect.SetActive(false);
        BigWin_1_Animation.SetActive(false);
        BigWinRect.gameObject.SetActive(false);
        BigWinStartAs.Stop();
        MusicManager.Instance.MusicVolumeUp();
        Dispatcher.Dispatch("BigWinEffectEnd");
    }

    #endregion

}

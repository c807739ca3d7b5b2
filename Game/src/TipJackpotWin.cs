/*
 * Show stores the win and starts a coroutine that scales the panel in, loops the title animation,
 * and rolls the counter to the win. A watcher enables the close button and sets IsJackpotEnd 2 s
 * after the counter reaches its target. OnJackpotEffectEnd accepts the close only after that. It
 * shrinks and hides the panel and restores the music: it switches back to the free-spin or base
 * track if a jackpot track was used, and otherwise raises the volume. It then dispatches
 * "JackpotWinEffectEnd".
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;

public class TipJackpotWin : MonoBehaviour
{
    private bool IsRewardAddWinningComplete = true;
    private long AddWinningNumber = 0;
    private bool IsNeedCheckAddingWin = false;

    public AudioSource AudioSource_N;
    public AudioClip NumberRollinAu;
    public AudioClip JackpotWinBgm;

    public BetEventData BetEventData_N;
    public SpinEventData SpinEventData_N;
    
    public Image BgImage;
    public GameObject MainPanel;
    public NumberStepBigWin WinNumberText;

    public Button CloseButton;

    string titleEffectName;
    [SerializeField]
    SkeletonGraphic titleEffect;
    long chips;
    public bool IsJackpotEnd = false;

    public void Awake()
    {

    }

    public void Start()
    {
    }

    public void OnDestroy()
    {
    }

    public void Show(long winValue)
    {
        // The looping roll sound plays only when no jackpot track is assigned; otherwise
        // OnJackpotEffectStart swaps the music to that track.
        if (NumberRollinAu != null && JackpotWinBgm == null)
        {
            this.AudioSource_N.clip = NumberRollinAu;
            this.AudioSource_N.loop = true;
            if (UserModel.Instance.IsSound)
            {
                this.AudioSource_N.Play();
            }
        }

        chips = winValue;

        StartCoroutine(OnJackpotEffectStart());
    }

    public IEnumerator OnJackpotEffectStart()
    {
        // An active panel means a jackpot popup is already showing.
        if (MainPanel.activeSelf)
        {
            yield break;
        }
        BgImage.gameObject.SetActive(true);
        MainPanel.gameObject.SetActive(true);
        MainPanel.transform.localScale = Vector3.zero;
        // SetUpdate(true) runs the tween on unscaled time, matching the realtime waits.
        MainPanel.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack).SetUpdate(true);
        if (titleEffect != null)
        {
            titleEffect.gameObject.SetActive(true);
            titleEffect.AnimationState.SetAnimation(0, titleEffectName, true);
        }

        this.IsNeedCheckAddingWin = true;
        this.IsRewardAddWinningComplete = true;
        this.AddWinningNumber = 0;

        WinNumberText.CurNumber = 0;
        WinNumberText.CurText.text = string.Empty;
        WinNumberText.SetTar(chips, BetEventData_N, SpinEventData_N);
        // Speed is one twelfth of the win in long division; a 1,200,000 win gives 100,000.
        WinNumberText.Speed = chips / 12;
        WinNumberText.Delay = 0.7f;
        WinNumberText.gameObject.SetActive(true);

        if (JackpotWinBgm != null)
        {
            MusicManager.Instance.ChangeMusic(JackpotWinBgm);
        }
        else
        {
            MusicManager.Instance.MusicVolumeDown();
        }
        yield return new WaitForSecondsRealtime(0.01f);

        yield return new WaitForSecondsRealtime(0.01f);
        this.IsJackpotEnd = false;
        CloseButton.interactable = false;
        StartCoroutine(OnJackpotEffectAutoEnd());
    }

    public IEnumerator OnJackpotEffectAutoEnd()
    {
        while (true)
        {
            // Polls every 0.2 s. The loop has no other exit, so closing becomes possible only
            // after the counter reaches its target.
            if (WinNumberText.TarNumber == WinNumberText.CurNumber)
            {
                break;
            }
            yield return new WaitForSecondsRealtime(0.2f);
        }
        yield return new WaitForSecondsRealtime(2f);

        this.IsJackpotEnd = true;
        CloseButton.interactable = true;
    }

    public void OnJackpotEffectEnd()
    {
        // Taps before the watcher finishes are ignored, and clearing the flag makes a second tap a
        // no-op.
        if (!this.IsJackpotEnd)
        {
            return;
        }

        this.IsJackpotEnd = false;
        StartCoroutine(OnJackpotEffectComplete(0.0f));
    }

    public IEnumerator OnJackpotEffectComplete(float delayTime)
    {
        yield return new WaitForSecondsRealtime(delayTime);
        this.AudioSource_N.Stop();
        yield return new WaitForSecondsRealtime(0.01f);
        // The panel scales out over 0.3 s and is hidden only after that wait, so the shrink stays
        // visible.
        MainPanel.transform.DOScale(0f, 0.3f).SetEase(Ease.InBack).SetUpdate(true);
        yield return new WaitForSecondsRealtime(0.3f);
        MainPanel.gameObject.SetActive(false);
        BgImage.gameObject.SetActive(false);

        if (JackpotWinBgm != null)
        {
            if (SpinEventData_N != null && SpinEventData_N.IsFreeSpinning)
            {
                MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgFreeSpinAu);
            }
            else
            {
                MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgAu);
            }
        }
        else
        {
            MusicManager.Instance.MusicVolumeUp();
        }
        Dispatcher.Dispatch("JackpotWinEffectEnd");
    }

    public void Update()
    {
    }
}

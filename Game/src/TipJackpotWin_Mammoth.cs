/*
 * Shows a jackpot win popup whose number rolls from a start value to the win, with an optional
 * multiplier badge. Show sets the title and badge sprites and starts OnJackpotEffectStart, which
 * opens the panel, sets up the roll, waits out its delay, then starts coin particles and music
 * when there is a gain. OnJackpotEffectAutoEnd enables the close button once the roll finishes;
 * ChangeToNewWin replays the roll from the last shown value to a new one. OnJackpotEffectComplete
 * shrinks and hides the panel and dispatches "JackpotWinEffectEnd".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class TipJackpotWin_Mammoth : MonoBehaviour
{

    public AudioSource AudioSource_N;

    public AudioClip NumberRollinAu;

    public BetEventData BetEventData_N;

    public SpinEventData SpinEventData_N;

    public Image BgImage;

    public GameObject MainPanel;

    public NumberStepBigWin WinNumberText;

    public Button CloseButton;

    public Image WinPanel;

    public Image JackpotWinTitle;

    public System.Collections.Generic.List<Sprite> JackpotWinTitleList; //0-miniJackpot 1-minorJackpot 2-majorJackpot 3-super

    public Image JackpotWinMult;

    public System.Collections.Generic.List<Sprite> JackpotWinMultList;

    public GameObject CoinParticle;

    public AudioClip JackpotWinTipAu;


    /// <summary>
    /// Value the roll starts from; ChangeToNewWin sets it to the previous win.
    /// </summary>
    private long defaultChips;
    private long chips;
    private int winMult;
    private bool IsJackpotEnd;

    /// <summary>
    /// Makes OnJackpotEffectComplete run once per opening; OnJackpotEffectStart clears it.
    /// </summary>
    private bool hasLeave;

    /// <summary>
    /// Seconds before the roll starts, and the base for the badge animation timing.
    /// </summary>
    private float animationDelay = 0.7f;

    public void Awake()
    {
    }

    public void Start()
    {
    }

    public void OnDestroy()
    {
    }


    public void Show(long defaultValue, long winValue, int mult, int jackpotType)
    {
        defaultChips = defaultValue;
        chips = winValue;
        winMult = mult;

        // An out-of-range jackpotType keeps whatever title sprite was set before.
        if (JackpotWinTitleList.Count > jackpotType)
        {
            JackpotWinTitle.sprite = JackpotWinTitleList[jackpotType];
        }

        // The badge sprite is picked by the mini-game response index divided by 3 in integers, so
        // index 7 selects entry 2; it is set only for multipliers above 1.
        if (winMult > 1 &&
            ClientBase.MammothMiniGameResp_N != null &&
            (ClientBase.MammothMiniGameResp_N.index / 3) < JackpotWinMultList.Count)
        {
            JackpotWinMult.sprite = JackpotWinMultList[ClientBase.MammothMiniGameResp_N.index / 3];
        }

        WinPanel.gameObject.SetActive(false);
        CoinParticle.gameObject.SetActive(false);
        StartCoroutine(OnJackpotEffectStart());
    }

    private IEnumerator OnJackpotEffectStart()
    {
        // If the panel is already showing, the opening is not replayed.
        if (MainPanel.activeSelf)
        {
            yield break;
        }
        hasLeave = false;
        BgImage.gameObject.SetActive(true);
        MainPanel.gameObject.SetActive(true);
        MainPanel.transform.localScale = Vector3.one;



        WinNumberText.SetToTar(defaultChips);
        if (defaultChips == 0)
        {
            // With a zero start value the text is blanked instead of showing 0.
            WinNumberText.CurText.text = string.Empty;
        }
        WinNumberText.SetTar(chips, BetEventData_N, SpinEventData_N);
        // Integer division of the gain into twelfths: a 1200 gain sets Speed to 100, a gain under
        // 12 sets it to 0.
        WinNumberText.Speed = ( chips - defaultChips) / 12;
        WinNumberText.Delay = animationDelay;
        if (chips == defaultChips) // 没中奖
        {
            WinNumberText.Delay = 0;
        }
        WinNumberText.gameObject.SetActive(true);

        JackpotWinMult.gameObject.SetActive(false);
        JackpotWinTitle.transform.localPosition = new Vector3(0, JackpotWinTitle.transform.localPosition.y);
        WinPanel.gameObject.SetActive(true);

        // With a multiplier the badge scales in and the title slides 45 units left, both from 1.2
        // s to 1.5 s, and the roll delay grows to 2.7 s, after that animation ends.
        if (winMult > 1)
        {
            JackpotWinMult.transform.localScale = Vector3.zero;
            JackpotWinMult.gameObject.SetActive(true);
            JackpotWinMult.transform.DOScale(1f, 0.3f).SetDelay(animationDelay + 0.5f).SetEase(Ease.OutBack);
            JackpotWinTitle.transform.DOLocalMoveX(-45f, 0.3f).SetDelay(animationDelay + 0.5f).SetEase(Ease.OutBack);
            WinNumberText.Delay = animationDelay + 2;
        }

        yield return new WaitForSecondsRealtime(0.01f);

        yield return new WaitForSecondsRealtime(0.01f);

        IsJackpotEnd = false;
        // Closing stays blocked until OnJackpotEffectAutoEnd re-enables the button.
        CloseButton.interactable = false;

        yield return new WaitForSecondsRealtime(WinNumberText.Delay);

        // Particles and music play only when the win exceeds the start value.
        if (chips > defaultChips)
        {
            CoinParticle.gameObject.SetActive(true);
            MusicManager.Instance.ChangeMusic(JackpotWinTipAu);
        }

        StartCoroutine(OnJackpotEffectAutoEnd());

    }

    /// <summary>
    /// 替换迷你游戏里充能界面的奖励
    /// </summary>
    public void ChangeToNewWin(long winValue, int mult)
    {
        // The roll starts from the previously shown win rather than from a fresh start value.
        defaultChips = chips;
        chips = winValue;
        winMult = mult;

        if (winMult > 1 &&
            ClientBase.MammothMiniGameResp_N != null &&
            (ClientBase.MammothMiniGameResp_N.index / 3) < JackpotWinMultList.Count)
        {
            JackpotWinMult.sprite = JackpotWinMultList[ClientBase.MammothMiniGameResp_N.index / 3];
        }

        StartCoroutine(OnChangeToNewWinStart());
    }

    IEnumerator OnChangeToNewWinStart()
    {
        BgImage.gameObject.SetActive(true);
        MainPanel.gameObject.SetActive(true);
        MainPanel.transform.localScale = Vector3.one;



        WinNumberText.SetToTar(defaultChips);
        WinNumberText.SetTar(chips, BetEventData_N, SpinEventData_N);
        WinNumberText.Speed = ( chips - defaultChips) / 12;
        WinNumberText.Delay = animationDelay;
        WinNumberText.gameObject.SetActive(true);

        JackpotWinMult.gameObject.SetActive(false);
        JackpotWinTitle.transform.localPosition = new Vector3(0, JackpotWinTitle.transform.localPosition.y);
        WinPanel.gameObject.SetActive(true);

        if (winMult > 1)
        {
            JackpotWinMult.transform.localScale = Vector3.zero;
            JackpotWinMult.gameObject.SetActive(true);
            JackpotWinMult.transform.DOScale(1f, 0.3f).SetDelay(animationDelay + 0.5f).SetEase(Ease.OutBack);
            JackpotWinTitle.transform.DOLocalMoveX(-45f, 0.3f).SetDelay(animationDelay + 0.5f).SetEase(Ease.OutBack);
            WinNumberText.Delay = animationDelay + 2;
        }

        yield return new WaitForSecondsRealtime(0.01f);

        yield return new WaitForSecondsRealtime(0.01f);

        IsJackpotEnd = false;
        CloseButton.interactable = false;

        yield return new WaitForSecondsRealtime(WinNumberText.Delay);

        // Here particles and music start whatever the gain, and Play is called explicitly because
        // the particle object may still be active from the first opening.
        CoinParticle.gameObject.SetActive(true);
        CoinParticle.GetComponent<ParticleSystem>().Play();
        MusicManager.Instance.ChangeMusic(JackpotWinTipAu);

        StartCoroutine(OnJackpotEffectAutoEnd());

    }

    public IEnumerator OnJackpotEffectAutoEnd()
    {
        // Polls every 0.2 s in real time; if CurNumber never reaches TarNumber the close button
        // stays disabled.
        while (WinNumberText.TarNumber != WinNumberText.CurNumber)
        {
            yield return new WaitForSecondsRealtime(0.2f);
        }

        yield return new WaitForSecondsRealtime(2f);
        IsJackpotEnd = true;
        CloseButton.interactable = true;
    }

    public void OnJackpotEffectEnd()
    {
        if (!IsJackpotEnd)
        {
            return;
        }
    }

    public IEnumerator OnJackpotEffectComplete(float delayTime)
    {
        // Ignores a second call while the panel is already leaving or gone.
        if (hasLeave)
        {
            yield break;
        }
        hasLeave = true;

        yield return new WaitForSecondsRealtime(delayTime);

        AudioSource_N.Stop();

        yield return new WaitForSecondsRealtime(0.01f);

        // SetUpdate(true) runs the shrink on unscaled time, matching the 0.3 s realtime wait after
        // it.
        MainPanel.transform.DOScale(0f, 0.3f).SetUpdate(true).SetEase(Ease.InBack);

        yield return new WaitForSecondsRealtime(0.3f);

        MainPanel.gameObject.SetActive(false);
        BgImage.gameObject.SetActive(false);
        CoinParticle.gameObject.SetActive(false);
        // Scale goes back to one so the next opening does not start at zero size.
        MainPanel.transform.localScale = Vector3.one;

        Dispatcher.Dispatch("JackpotWinEffectEnd");
    }

    public void Update()
    {

    }

}

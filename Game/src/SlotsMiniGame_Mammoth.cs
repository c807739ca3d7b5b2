/*
 * Runs a two-stage bonus wheel: the first wheel awards free spins, a jackpot, or a jackpot that
 * leads on to a second multiplier wheel. OnSpin asks the server for a result and starts spinning.
 * GetWheelGameResult, called through the Dispatcher, stores the target angle and sets
 * isReceiveData. The chain of DOTween callbacks, WheelRotateComplete → WheelPrepareToStop →
 * WheelSpinningStop, keeps the wheel turning until that flag is set and then eases it onto the
 * target. The canLeave and waitShowSecondWheel flags, set by the win coroutines, decide what
 * OnClickClose does next.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlotsMiniGame_Mammoth : MonoBehaviour
{
    public int testCode = -1;
    private int JackpotMultMinBet = 200;
    public SpinEventData SpinEventDataN;
    public BetEventData BetEventDataN;
    /// <summary>
    /// Free-spin awards, one row per scatterType (scatter count minus 3). Each column matches a
    /// wheel-1 free-spin slot (result index minus 9) and an entry of FreespinCountTextList.
    /// </summary>
    List<List<int>> ScatterCountList = new List<List<int>> { new List<int> { 15, 12, 10, 10, 8, 8 }, new List<int> { 30, 20, 15, 15, 10, 10 }, new List<int> { 50, 40, 30, 30, 20, 20 } };
    /// <summary>
    /// Maps a wheel-1 result index to a slot position on the wheel; the angle is that position
    /// times 24 degrees, since 15 slots × 24 = 360.
    /// </summary>
    List<int> WheelIndexList1 = new List<int> { 0, 7, 9, 11, 2, 10, 13, 4, 6, 5, 3, 1, 12, 8, 14 };
    List<int> WheelIndexList2 = new List<int> { 0, 5, 10, 2, 7, 12, 3, 8, 13, 4, 9, 14, 1, 6, 11 };
    /// <summary>
    /// Second-wheel multiplier for each result index, read in GetWheelGameResult.
    /// </summary>
    List<int> WheelMultList = new List<int> { 10, 10, 10, 5, 5, 5, 4, 4, 4, 3, 3, 3, 2, 2, 2 };

    /// <summary>
    /// Base jackpot values indexed by jackpotType. Each is multiplied by JackpotMultMinBet to give
    /// the value a jackpot resets to. For example, type 4 with the default 200 gives 2000 × 200 =
    /// 400000.
    /// </summary>
    List<int> JackpotDefaultValueList = new List<int> { 20, 100, 400, 800, 2000 };

    Vector3 bg1Pos = new Vector3(0, -800 + 530);
    Vector3 bg2Pos = new Vector3(0, -711);
    Vector3 wheel1PanelPos = new Vector3(0, 250);
    Vector3 wheel2PanelPos = new Vector3(0, -153);

    //第一轮元素
    public Button SpinButton1;
    public GameObject SpinButton1Animation;
    public GameObject SpinButton1ClickAnimation;
    public GameObject Wheel1Bg;
    public GameObject Wheel1Panel;
    public GameObject Wheel1;
    public List<Text> FreespinCountTextList;
    public Image GrandLockImage;

    //第二轮元素
    public GameObject Wheel2;
    public Button SpinButton2;
    public GameObject SpinButton2Animation;
    public GameObject SpinButton2ClickAnimation;
    public GameObject Wheel2Bg;
    public GameObject Wheel2Panel;
    public GameObject Wheel2TitlePanel;

    //动画元素
    public GameObject WinAnimation1;
    public GameObject WinAnimation2;
    public Button CloseButton;
    public ParticleSystem CoinParticle;

    public TipJackpotWin_Mammoth JackpotWinView;

    //音频
    [Header("Audio")]
    public AudioClip WheelEnterAu;
    public AudioClip WheelSpinAu;
    public AudioSource WheelSpinAs;
    public AudioClip WheelSpinStopAu;
    public AudioClip JackpotWinTipAu;
    public AudioClip WheelBgmAu;

    private GameObject curWheel;
    private int curWheelType = 1;
    private int scatterType;
    private bool isSpinning;
    private bool isSpinComplete;
    private bool isReceiveData;
    private float stopRotation;
    private float stopRotationRandom;
    /// <summary>
    /// Spin speeds are in degrees per second; each tween divides a distance in degrees by one of
    /// them to get its duration.
    /// </summary>
    private float StartSpinSpeed = 360f;
    private float StopSpinSpeed = 105f;
    private float WaitResultSpinSpeed = 540f;
    private float RecoverSpinSpeed = 10f;

    private long jackpotWin;
    private int jackpotType = 4;
    private int jackpotMult = 1;

    private bool canLeave;
    private bool waitShowSecondWheel;

    private float jackpotWinViewScale = 1;

    void Start()
    {
        if (ConfigSceneModel.Ratio > 2)
        {
            this.transform.localPosition = new Vector3(0, 120);
        }

        // On screens shorter than 1.7:1, both backgrounds are widened by 1/SlotScaleValue so they
        // still fill the width. For example, a scale of 0.8 gives a width of 720 × 1.25 = 900. The
        // jackpot win view uses the same factor when it scales in.
        if ((float)Screen.height / (float)Screen.width < 1.7f)
        {
            float ratio = 1/ConfigSceneModel.SlotScaleValue;
            RectTransform rect = Wheel1Bg.GetComponent<RectTransform>();
            rect.sizeDelta = new Vector2(720 * ratio, rect.sizeDelta.y);

            rect = Wheel2Bg.GetComponent<RectTransform>();
            rect.sizeDelta = new Vector2(720 * ratio, rect.sizeDelta.y);

            jackpotWinViewScale = ratio;
        }
        // Server results arrive through this event; OnDestroy removes the handler again.
        Dispatcher.Register("Svr_SlotsMammothWheelGameResult", GetWheelGameResult);
    }

    public virtual void OnDestroy()
    {
        Dispatcher.Unregister("Svr_SlotsMammothWheelGameResult", GetWheelGameResult);
    }

    public void ShowEnterAnimation()
    {
        // The minimum bet from the current jackpot info replaces the default only when it is
        // positive, so the jackpot reset values always have a usable multiplier.
        if (SlotJackpotManager.MammothJackpotCurInfo != null && SlotJackpotManager.MammothJackpotCurInfo.min_bet > 0)
            JackpotMultMinBet = SlotJackpotManager.MammothJackpotCurInfo.min_bet;

        // Moves everything to its off-screen or hidden start pose so that EnterAnimation can slide
        // and fade it into place.
        Wheel1Panel.transform.localPosition = wheel1PanelPos - new Vector3(0, 1600);
        Wheel2Panel.transform.localPosition = wheel2PanelPos;
        Wheel2Bg.transform.localPosition = bg2Pos - new Vector3(0, 800);
        Wheel2TitlePanel.transform.localEulerAngles = new Vector3(0, 0, 140);
        Wheel1Bg.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        CoinParticle.gameObject.SetActive(false);
        StartCoroutine(EnterAnimation());
    }

    /// <summary>
    /// Plays the entry sequence in order: fade in the background, drop in wheel 1, raise the
    /// wheel-2 background, then swing the title upright. Each wait matches the tween before it, so
    /// the spin and close buttons are enabled only after the last tween ends.
    /// </summary>
    IEnumerator EnterAnimation()
    {
        Wheel1Bg.GetComponent<Image>().DOFade(1, 0.3f);
        AudioManager.PlayOnShoot(WheelEnterAu);

        yield return new WaitForSeconds(0.5f);

        Wheel1Panel.transform.DOLocalMoveY(wheel1PanelPos.y, 1f);

        yield return new WaitForSeconds(0.85f);

        Wheel2Bg.transform.DOLocalMoveY(bg2Pos.y, 0.5f);

        yield return new WaitForSeconds(0.5f);

        Wheel2TitlePanel.transform.DOLocalRotate(Vector3.zero, 1.5f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(1.5f);


        SpinButton1.interactable = true;
        SpinButton1Animation.SetActive(true);
        CloseButton.gameObject.SetActive(true);
    }

    //如果不是第一轮不需要播放进入动画
    public void ShowWithOutEnterAnimation(int wheelType, int wheelIndex1, long jackpotValue)
    {
        if (SlotJackpotManager.MammothJackpotCurInfo != null && SlotJackpotManager.MammothJackpotCurInfo.min_bet > 0)
            JackpotMultMinBet = SlotJackpotManager.MammothJackpotCurInfo.min_bet;

        Wheel1Panel.transform.localPosition = wheel1PanelPos;
        Wheel2Panel.transform.localPosition = wheel2PanelPos;
        Wheel2Bg.transform.localPosition = bg2Pos;
        Wheel2TitlePanel.transform.localEulerAngles = new Vector3(0, 0, 0);
        Wheel1Bg.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        CoinParticle.gameObject.SetActive(false);
        if (wheelType == 2)
        {
            Wheel2Bg.transform.localPosition = new Vector3(bg2Pos.x, -353);
            Wheel2Panel.transform.localPosition = new Vector3(wheel2PanelPos.x, -22);

            //根据返回的jackpotvalue，显示对应的中奖信息
            jackpotWin = jackpotValue;

            // Wheel-1 indexes 5–8 are the jackpot slots that lead to the second wheel; type = 8 −
            // index, so 5→3 and 8→0.
            jackpotType = 4 - (wheelIndex1 - 4);

            float rotation = WheelIndexList1[wheelIndex1] * 24;
            Wheel1.transform.localEulerAngles = new Vector3(0, 0, rotation);
            CloseButton.gameObject.SetActive(true);
            JackpotWinView.SpinEventData_N = SpinEventDataN;
            JackpotWinView.BetEventData_N = BetEventDataN;
            JackpotWinView.gameObject.SetActive(true);
            JackpotWinView.MainPanel.gameObject.SetActive(false);
            // The start and target win values are equal here, so the amount shows at once with no
            // roll-up.
            JackpotWinView.Show(jackpotWin, jackpotWin, 1, jackpotType);
            JackpotWinView.transform.localPosition = new Vector3(0, 359);
        }
        else
        {
            SpinButton1.interactable = true;
            SpinButton1Animation.SetActive(true);
            CloseButton.gameObject.SetActive(true);
        }
    }

    public void OnCollect()
    {
        WinAnimation1.SetActive(false);
        WinAnimation2.SetActive(false);
        SpinButton1ClickAnimation.SetActive(false);
        SpinButton2ClickAnimation.SetActive(false);
        this.gameObject.SetActive(false);
        // Lets a visible jackpot view finish its effect before the OnWheelCompleted event is sent.
        if (JackpotWinView.gameObject.activeSelf) {JackpotWinView.StartCoroutine(JackpotWinView.OnJackpotEffectComplete(0f));}
        Dispatcher.Dispatch("OnWheelCompleted");
    }

    public int GetJackpotType()
    {
        return jackpotType;
    }

    public int GetJackpotMult()
    {
        return jackpotMult;
    }

    /// <summary>
    /// Waits 3 seconds, then collects; started after a free-spin result.
    /// </summary>
    public IEnumerator StartAutoClose()
    {
        yield return new WaitForSeconds(3f);
        OnCollect();
    }

    /// <summary>
    /// Stores the result for WheelRotateComplete to use. Without a response object it returns
    /// without setting isReceiveData, so the wheel keeps looping at wait speed.
    /// </summary>
    public IEventData GetWheelGameResult(IEventData EventData)
    {
        if (ClientBase.MammothMiniGameResp_N != null)
        {
            List<int> WheelIndexList = WheelIndexList1;
            if (curWheelType == 2)
            {
                WheelIndexList = WheelIndexList2;
                // The multiplier falls back to 1 when the index is past the end of WheelMultList.
                jackpotMult = 1;
                //获取multValue并返回给下一轮显示
                if (ClientBase.MammothMiniGameResp_N.index < WheelMultList.Count)
                {
                    jackpotMult = WheelMultList[ClientBase.MammothMiniGameResp_N.index];//Index对应的mult值
                }
            }
            else
            {
                jackpotWin = ClientBase.MammothMiniGameResp_N.jackpot;
                //刷新jackpot
                if (ClientBase.MammothMiniGameResp_N.index >= 5 && ClientBase.MammothMiniGameResp_N.index <= 8)
                {
                    // This local variable hides the field, so the field jackpotType is not changed
                    // here; WheelSpinningStop sets it later. The jackpot reset for these
                    // second-wheel slots happens as soon as the result arrives.
                    int jackpotType = 4 - (ClientBase.MammothMiniGameResp_N.index - 4);
                    SlotJackpotManager.Instance.ResetOneJackpot(24, jackpotType, JackpotDefaultValueList[jackpotType] * JackpotMultMinBet);
                }
            }
            // Example: wheel-1 index 1 → slot 7 → 168 degrees.
            stopRotation = WheelIndexList[ClientBase.MammothMiniGameResp_N.index] * 24;//一格是 24度
            isReceiveData = true;
        }
        return null;
    }

    /// <summary>
    /// Prepares a wheel for a new spin. For wheel 1, scatterCount picks the free-spin row (3→0,
    /// 4→1, 5→2, and anything below 3 clamps to 0). For wheel 2, it only swaps which wheel and
    /// which button are active. Both reset the angle and the spin flags.
    /// </summary>
    public void SpinSintial(int wheelType = 1, int scatterCount = 3)
    {
        canLeave = false;
        waitShowSecondWheel = false;
        CloseButton.gameObject.SetActive(false);
        jackpotMult = 1;
        curWheelType = wheelType;

        if (curWheelType == 1)
        {
            scatterType = scatterCount - 3;
            if (scatterType < 0)
                scatterType = 0;
            curWheel = Wheel1;
            SpinButton1.interactable = false;
            SpinButton1Animation.SetActive(false);
            SpinButton2.interactable = false;
            SpinButton2Animation.SetActive(false);
            JackpotWinView.gameObject.SetActive(false);
            for (int i = 0; i < FreespinCountTextList.Count; i++)
            {
                FreespinCountTextList[i].text = ScatterCountList[scatterType][i].ToString();
            }
            // The grand lock image shows whenever the bet is below 10000.
            GrandLockImage.gameObject.SetActive(BetEventDataN.Bet < 10000);
        }
        else
        {
            curWheel = Wheel2;
            SpinButton1.interactable = false;
            SpinButton1Animation.SetActive(false);
            SpinButton2.interactable = true;
            SpinButton2Animation.SetActive(true);
        }
        isSpinning = false;
        isSpinComplete = false;
        curWheel.transform.localEulerAngles = Vector3.zero;
        stopRotationRandom = 0;
    }

    public void OnSpin()
    {
        // Ignores repeat clicks while a spin is already under way.
        if (isSpinning)
            return;
        isSpinning = true;
        CloseButton.gameObject.SetActive(false);
        // Cleared before the request is sent, so a result from an earlier spin cannot stop this
        // one.
        this.isReceiveData = false;
        ClientGameSlot.Instance.SpinMammothBonusWheel(testCode);

        SpinButton1.interactable = false;
        SpinButton2.interactable = false;
        SpinButton1Animation.SetActive(false);
        SpinButton2Animation.SetActive(false);

        if (curWheelType == 1)
        {
            SpinButton1ClickAnimation.SetActive(false);
            // Turning the animation off and then on again restarts it from its first frame.
            SpinButton1ClickAnimation.SetActive(true);
        }
        else
        {
            SpinButton2ClickAnimation.SetActive(false);
            SpinButton2ClickAnimation.SetActive(true);
        }
        StartCoroutine(HideClickAnimation());

        int TargetSpeed = 3; //最终定到3
        curWheel.transform.DOKill();
        // Spins up to three full turns (−1080 degrees) over 1080/360 = 3 seconds with an InSine
        // ease, then checks for the result.
        curWheel.transform.DORotate(new Vector3(0, 0, -360 * TargetSpeed), 360 * TargetSpeed / StartSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.InSine).OnComplete(WheelRotateComplete);
        if (UserModel.Instance.IsSound)
        {
            WheelSpinAs.clip = WheelSpinAu;
            WheelSpinAs.loop = false;
            WheelSpinAs.Play();
        }
    }

    IEnumerator HideClickAnimation()
    {
        yield return new WaitForSeconds(1f);
        SpinButton1ClickAnimation.SetActive(false);
        SpinButton2ClickAnimation.SetActive(false);
        yield break;
    }

    /// <summary>
    /// If the result has arrived, the wheel eases from −720 to −720 + stopRotation over (720 −
    /// stopRotation)/105 seconds. For 168 degrees, that is 552/105 ≈ 5.3 seconds. Otherwise it
    /// loops two more turns over 720/540 ≈ 1.33 seconds and calls itself again, repeating until the
    /// data is there.
    /// </summary>
    public void WheelRotateComplete()
    {
        if (isReceiveData)
        {
            curWheel.transform.DOKill();
            stopRotationRandom = 0;
            float deltaValue = stopRotation + stopRotationRandom;
            curWheel.transform.DORotate(new Vector3(0, 0, -720 + deltaValue), (720 - deltaValue) / StopSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.OutExpo).OnComplete(WheelPrepareToStop);
        }
        else
        {
            curWheel.transform.DOKill();
            curWheel.transform.DORotate(new Vector3(0, 0, -720), 720 / WaitResultSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(WheelRotateComplete);
        }
    }

    public void WheelPrepareToStop()
    {
        curWheel.transform.DOKill();
        // Turns back by stopRotationRandom, relative to the current angle. WheelRotateComplete
        // sets that value to 0, so this step lasts no time and goes straight on to
        // WheelSpinningStop.
        curWheel.transform.DORotate(new Vector3(0, 0, -stopRotationRandom), stopRotationRandom / RecoverSpinSpeed, RotateMode.LocalAxisAdd).SetEase(Ease.InExpo).OnComplete(WheelSpinningStop);
    }

    /// <summary>
    /// Sorts the wheel-1 result into three bands. Index 9 or above gives free spins from the
    /// scatter row, and that path auto-closes. Index below 5 gives a direct jackpot, type 4 −
    /// index, with its reset done here. Indexes 5–8 give a jackpot that goes on to the second
    /// wheel. Wheel 2 only shows the multiplied win.
    /// </summary>
    public void WheelSpinningStop()
    {
        isSpinComplete = true;
        WheelSpinAs.Stop();
        AudioManager.PlayOnShoot(WheelSpinStopAu);
        if (curWheelType == 1)
        {
            //check index
            if (ClientBase.MammothMiniGameResp_N.index > 8)
            {
                SpinEventDataN.FreeSpinCount = ScatterCountList[scatterType][ClientBase.MammothMiniGameResp_N.index - 9];
                SpinEventDataN.FreeSpinCountSum = SpinEventDataN.FreeSpinCount;
                WinAnimation1.SetActive(true);
                StartCoroutine(StartAutoClose());
                canLeave = true;
            }
            else if (ClientBase.MammothMiniGameResp_N.index < 5)
            {
                jackpotType = 4 - ClientBase.MammothMiniGameResp_N.index;
                SlotMachineController_Mammoth currSlot = (SlotMachineController_Mammoth)SlotMachineController.Instance;
                // The win amount comes from the slot controller's chip update when it has one;
                // otherwise the earlier jackpotWin is kept.
                if (currSlot.WinJackpotValueData != null)
                    jackpotWin = currSlot.WinJackpotValueData.UpdateChipsResp_N.changeChips;

                SlotJackpotManager.Instance.ResetOneJackpot(24, jackpotType, JackpotDefaultValueList[jackpotType] * JackpotMultMinBet);
                WinAnimation1.SetActive(true);
                StartCoroutine(ShowJackpotWinView());
            }
            else
            {
                jackpotType = 4 - (ClientBase.MammothMiniGameResp_N.index - 4);
                jackpotMult = 1;
                WinAnimation1.SetActive(true);
                StartCoroutine(ShowJackpotWinView(true));
            }
        }
        else
        {
            WinAnimation2.SetActive(true);
            StartCoroutine(ShowJackpotWinView());
        }
    }

    /// <summary>
    /// Switches to wheel 2 after a delay. It moves the panels to the same raised positions that
    /// ShowWithOutEnterAnimation uses, and lifts the win view above them.
    /// </summary>
    IEnumerator ShowSecondWheel(float delay = 2f)
    {
        yield return new WaitForSeconds(delay);

        WinAnimation1.SetActive(false);
        SpinSintial(2);
        Wheel2Bg.transform.DOLocalMoveY(-353, 0.8f);
        Wheel2Panel.transform.DOLocalMoveY(-22, 0.8f);
        JackpotWinView.transform.DOLocalMoveY(359, 0.8f);

        yield return new WaitForSeconds(0.7f);

        CloseButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// On wheel 1, pops in the win view from scale 0. On wheel 2, slides the panels back down and
    /// applies jackpotMult to the win. It then polls every 0.5 seconds until the number roll-up
    /// reaches its target. After 2 more seconds it arms either the second wheel or leaving, both of
    /// which OnClickClose uses.
    /// </summary>
    IEnumerator ShowJackpotWinView(bool needSecondWheel = false)
    {
        CloseButton.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);

        if (curWheelType == 1)
        {
            JackpotWinView.SpinEventData_N = SpinEventDataN;
            JackpotWinView.BetEventData_N = BetEventDataN;
            JackpotWinView.gameObject.SetActive(true);
            JackpotWinView.MainPanel.gameObject.SetActive(false);
            JackpotWinView.Show(0, jackpotWin, 1, jackpotType);
            JackpotWinView.transform.localPosition = new Vector3(0, 100);
            JackpotWinView.transform.localScale = Vector3.zero;
            JackpotWinView.transform.DOScale(jackpotWinViewScale, 0.3f);
        }
        else
        {
            Wheel2Bg.transform.DOLocalMoveY(bg2Pos.y, 0.8f);
            Wheel2Panel.transform.DOLocalMoveY(wheel2PanelPos.y, 0.8f);
            JackpotWinView.transform.DOLocalMoveY(100, 0.8f);
            
            SlotMachineController_Mammoth currSlot = (SlotMachineController_Mammoth)SlotMachineController.Instance;
            if (currSlot.WinJackpotValueData != null)
                JackpotWinView.ChangeToNewWin(currSlot.WinJackpotValueData.UpdateChipsResp_N.changeChips, jackpotMult);
        }

        yield return new WaitForSeconds(0.5f);
        CloseButton.gameObject.SetActive(true);

        Dispatcher.Dispatch("ResetJackpotWinValue");

        //等待数字滚动结束
        while (JackpotWinView.WinNumberText.TarNumber != JackpotWinView.WinNumberText.CurNumber)
        {
            yield return new WaitForSeconds(0.5f);
        }

        if (needSecondWheel)
        {
            yield return new WaitForSeconds(2f);
            waitShowSecondWheel = true;
        }
        else
        {
            yield return new WaitForSeconds(2f);
            canLeave = true;
        }
    }


    /// <summary>
    /// The close button does several jobs. First it opens a pending second wheel, then it spins
    /// whichever wheel is ready. Failing both, it collects, but only after the win number has
    /// finished rolling and canLeave is set.
    /// </summary>
    public void OnClickClose()
    {
        if (waitShowSecondWheel)
        {
            waitShowSecondWheel = false;
            StartCoroutine(ShowSecondWheel(1.5f));
            JackpotWinView.CoinParticle.GetComponent<ParticleSystem>().Stop();
            // Stops the coin effects and switches music before wheel 2 appears.
            MusicManager.Instance.ChangeMusic(WheelBgmAu);
            CoinParticle.Stop();
        }
        else if (SpinButton1.interactable)
        {
            OnSpin();
        }
        else if (SpinButton2.interactable)
        {
            OnSpin();
        }
        else
        {
            if (JackpotWinView.WinNumberText.TarNumber != JackpotWinView.WinNumberText.CurNumber)
            {
                return;
            }

            if (canLeave)
            {
                OnCollect();
            }
        } 
    }
}

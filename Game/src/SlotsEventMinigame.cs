/*
 * Drives two slot bonus minigames, both fed from server responses held in ClientBase. In the pot
 * game, OnShowView sets the bet and calls Init, which builds nine pots. Each click reveals the
 * next server multiplier times the bet. Once every pick is used, ShowEndEffect reveals the rest
 * and hands the total to the end view. That view counts the total up, sends a collect request on
 * OnGetCredits, and closes when the collect event arrives. The wheel runs initWheel, then OpSpin,
 * spin, WheelSpinningStop and showWheelResult, and ends in WheelMiniGameCompleted, which
 * dispatches the same end events as the pot game.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

using Spine.Unity;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core;

using ProtoBuf;


// =========================================
public class SlotsMiniGame_PotOfLuck : MonoBehaviour
{
    /// <summary>
    /// Template cloned nine times under ItemsPanel the first time Init runs; later Init calls reuse
    /// those clones.
    /// </summary>
    public SlotsMiniGame_PotOfLuck_Item PotItemPrefab;

    public Text TextLeftCount;
    public NumberStepWin TextTotalWin;

    public Image MaskLayer;
    public Image ImageBg;
    public SkeletonGraphic RainbowAnimation;

    public GameObject ItemsPanel;
    public SlotsMiniGame_PotOfLuck_End EndView;

    public AudioClip GetCoinAu;

    /// <summary>
    /// Set by OnCloseView so repeated close calls during the 0.4 s fade-out don't restart the
    /// tweens; OnShowView clears it.
    /// </summary>
    private bool IsWaitingClose = false;

    private List<SlotsMiniGame_PotOfLuck_Item> PotItemList;

    /// <summary>
    /// Every multiplier on offer, parsed from the comma-separated bonus_multiple string; picked
    /// values plus the values revealed at the end come from this set.
    /// </summary>
    private int[] BonusList;
    /// <summary>
    /// Multipliers in pick order: entry k pays the k-th pick, whichever pot is clicked. It shares
    /// the reference of the server's sticky_list, so removals in ShowEndEffect also change that
    /// list.
    /// </summary>
    private List<int> CheckedBonusList;
    private List<int> UncheckedBonusList;
    /// <summary>
    /// Pot indices (0 to 8) already opened, kept parallel to CheckedBonusList so entry i of each
    /// belongs to the same pick.
    /// </summary>
    private List<int> CheckedPosList;

    private long CurBet;
    private long TotalWin;
    /// <summary>
    /// Number of picks allowed, equal to the length of CheckedBonusList at Init.
    /// </summary>
    private int MaxSelectCount;

    // ---------------------------------------
	private void Start()
    {
    }

    // ---------------------------------------
    public void OnDestroy()
    {
        RainbowAnimation = null;
    }

    // ---------------------------------------
    public void OnShowView(long bet, bool IsRecover = false)
    {
        // Must be set before Init, which multiplies the recovered multipliers by it.
        this.CurBet = bet;

        this.gameObject.SetActive(true);
        IsWaitingClose = false;

        ImageBg.SetNativeSize();
        // Init runs before the intro coroutine and may itself start ShowEndEffect when a recovered
        // game has no picks left.
        Init(IsRecover);
        StartCoroutine(ShowViewProcess());
    }

    //---------------------------------------
    public System.Collections.IEnumerator ShowViewProcess()
    {
        // Height-to-width ratio picks the vertical offset, e.g. 1920/1080 = 1.78 gives -100, while
        // 1024/768 = 1.33 gives -210.
        float ratia = (float)Screen.height / (float)Screen.width;

        if (ratia < 1.7f)
        {
            transform.localPosition = new Vector3(0, -210, 0);
        }
        else
        {
            transform.localPosition = new Vector3(0, -100, 0);
        }


        // Mask starts transparent and the panel at scale zero, so only the rainbow animation is
        // visible for the first 1.4 s.
        MaskLayer.color = Vector4.zero;

        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;

        RainbowAnimation.gameObject.SetActive(true);

        RainbowAnimation.freeze = false;
        RainbowAnimation.AnimationState.ClearTracks();
        RainbowAnimation.AnimationState.SetAnimation(0, "animation", false);

        // Realtime wait is unaffected by Time.timeScale, giving the one-shot rainbow 1.4 s before
        // the panel pops in.
        yield return new WaitForSecondsRealtime(1.4f);

        RainbowAnimation.freeze = true;
        RainbowAnimation.gameObject.SetActive(false);

        MaskLayer.DOFade(0.85f, 0.4f);
        // SetUpdate(true) makes the scale-in ignore timescale; the mask fade above still follows
        // scaled time.
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);

        yield break;
    }

    // ---------------------------------------
    public void OnCloseView()
    {
        if (!IsWaitingClose)
        {
            IsWaitingClose = true;

            AudioManager.PlayOnShoot("btn");

            MaskLayer.DOFade(0.0f, 0.4f);
            // The object is deactivated only after the scale-out finishes, so the closing
            // animation stays visible.
            ImageBg.transform.DOScale(0.0f, 0.4f).SetEase(Ease.InBack).OnComplete(() => {
                this.gameObject.SetActive(false);
            });
        }
    }

    //---------------------------------------
    public void Init(bool IsRecover)
    {
        // A string such as "2,5,10" becomes [2,5,10]; Convert.ToInt32 throws on any non-numeric
        // piece.
        string BonusStr = ClientBase.JoinRoomResp_N.bonus_multiple;
        string[] temp = BonusStr.Split(',');
        BonusList = new int[temp.Length];
        for (int i = 0; i < temp.Length; i++)
        {
            BonusList[i] = Convert.ToInt32(temp[i]);
        }

        CheckedBonusList = new List<int>();
        // A recovered game uses the join-room sticky list when non-empty, otherwise the spin
        // response. If neither applies, the list stays empty, MaxSelectCount is 0 and the end
        // sequence starts at once.
        if (IsRecover && ClientBase.JoinRoomResp_N.sticky_list.Count > 0)
        {
            CheckedBonusList = ClientBase.JoinRoomResp_N.sticky_list;
        } 
        else if (ClientBase.Svr_SpinEventData_N != null)
        {
            CheckedBonusList = ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list;
        }

        MaxSelectCount = CheckedBonusList.Count;

        CheckedPosList = new List<int>();
        // Opened positions are restored only on recovery; a fresh game starts with none.
        if (IsRecover && ClientBase.JoinRoomResp_N.postion_list.Count > 0)
        {
            CheckedPosList = ClientBase.JoinRoomResp_N.postion_list;
        }

        // Pots are created once per view instance; later shows only reset them with Init.
        if (PotItemList == null)
        {
            PotItemList = new List<SlotsMiniGame_PotOfLuck_Item>();
            for (int i = 0; i < 9; i++)
            {
                SlotsMiniGame_PotOfLuck_Item PotItem = GameObject.Instantiate<SlotsMiniGame_PotOfLuck_Item>(PotItemPrefab);
                PotItem.transform.SetParent(ItemsPanel.transform, false);
                PotItem.Init();
                // Component.name sets the GameObject name, so each button carries its index, which
                // onSelectItem reads back.
                PotItem.GetComponent<Button>().name = i.ToString();
                PotItem.GetComponent<Button>().onClick.AddListener(onSelectItem);
                // Insert at i acts as an append here because the list grows one item per
                // iteration.
                PotItemList.Insert(i, PotItem);
            }
        }
        else
        {
            for (int i = 0; i < PotItemList.Count; i++)
            {
                PotItemList[i].Init();
            }
        }

        TotalWin = 0;
        // Replays recovered picks instantly, e.g. bet 1000, sticky [5,2], positions [3,7]: pot 3
        // shows 5000, pot 7 shows 2000, TotalWin is 7000.
        for (int i = 0; i < CheckedPosList.Count; i++)
        {
            long count = CurBet * CheckedBonusList[i];
            PotItemList[CheckedPosList[i]].ShowCheckedView(count, true);
            TotalWin += count;
        }

        // Snaps the counter straight to the total instead of counting up.
        TextTotalWin.SetToTar(TotalWin);
        TextTotalWin.CurText.text = TotalWin.NormalNumberString(12);
        TextLeftCount.text = (MaxSelectCount - CheckedPosList.Count).ToString();

        if (CheckedPosList.Count >= MaxSelectCount)
        {
            StartCoroutine(ShowEndEffect());
        }
    }

    //---------------------------------------
    public void onSelectItem()
    {
        // Identifies the clicked pot by the name of the currently selected object, set to its
        // index in Init.
        string Name = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;

        // Clicks after every pick is used are ignored.
        if (CheckedPosList.Count < MaxSelectCount)
        {
            int Pos = 0;
            bool result = int.TryParse(Name, out Pos);

            if (result)
            {
                AudioManager.PlayOnShoot(GetCoinAu);

                // Value depends only on pick order: the second pick always pays
                // CheckedBonusList[1] times the bet.
                long count = CurBet * CheckedBonusList[CheckedPosList.Count];
                PotItemList[Pos].ShowCheckedView(count, false);
                CheckedPosList.Add(Pos);

                TotalWin += count;
                TextTotalWin.TarNumber = TotalWin;
                // Count-up speed is proportional to this pick's increment (count / 0.7), so bigger
                // wins climb faster.
                TextTotalWin.Speed = count / 0.7;

                TextLeftCount.text = (MaxSelectCount - CheckedPosList.Count).ToString();

                // Reports each pick to the server by pot index with the flag false; OnGetCredits
                // sends the flag true.
                ClientGameSlot.Instance.Send_PotPlayBonusReq(Pos, false);

                // Equality is enough, because the guard above stops Count from passing
                // MaxSelectCount.
                if (CheckedPosList.Count == MaxSelectCount)
                {
                    StartCoroutine(ShowEndEffect());
                }
            }
        }
    }

    //---------------------------------------
    public System.Collections.IEnumerator ShowEndEffect()
    {
        // One-second pause lets the last pick's reveal animation play first.
        yield return new WaitForSecondsRealtime(1);

        UncheckedBonusList = new List<int>();
        // Consumes one matching picked value per BonusList entry; the rest go to
        // UncheckedBonusList. For example, [2,5,5,10] with picks [5,10] leaves [2,5].
        for (int i = 0; i < BonusList.Length; i++)
        {
            if (CheckedBonusList.Count > 0 && CheckedBonusList.Contains(BonusList[i]))
            {
                CheckedBonusList.Remove(BonusList[i]);
            }
            else
            {
                UncheckedBonusList.Add(BonusList[i]);
            }
        }

        int Index = 0;
        // Remaining values go to unopened pots in index order; pots beyond the number of remaining
        // values stay unrevealed.
        for (int i = 0; i < PotItemList.Count; i++)
        {
            if (!PotItemList[i].IsChecked && Index < UncheckedBonusList.Count)
            {
                long count = CurBet * UncheckedBonusList[Index];
                PotItemList[i].ShowUncheckedView(count);
                Index++;
            }
        }

        yield return new WaitForSecondsRealtime(1.5f);

        // Pot view fades out while the end view opens with the accumulated total.
        OnCloseView();
        EndView.OnShowView(TotalWin);
    }
}


// =========================================
public class SlotsMiniGame_PotOfLuck_End : MonoBehaviour
{
    public NumberStepWin TextTotalWin;

    public Image MaskLayer;
    public Image ImageBg;

    /// <summary>
    /// Same close guard as the pot view, reset in OnShowView.
    /// </summary>
    private bool IsWaitingClose = false;
    public AudioClip EndAudio;

    // ---------------------------------------
    private void Start()
    {
        // Start runs on the first enable, so the collect handler is registered only after this
        // view has been active once.
        Dispatcher.Register("Svr_SlotsPotBonusGameCollect", OnSvr_BonusCollect);
    }
    // ---------------------------------------
    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_SlotsPotBonusGameCollect", OnSvr_BonusCollect);
    }
    

    //---------------------------------------
    public void OnShowView(long WinValue)
    {
        // Counter reset to zero with blank text so the count-up starts from nothing.
        TextTotalWin.SetToTar(0);
        TextTotalWin.CurText.text = string.Empty;

        this.gameObject.SetActive(true);
        IsWaitingClose = false;

        ImageBg.SetNativeSize();

        MaskLayer.color = Vector4.zero;
        // Sound and count-up begin only after the 0.4 s mask fade; the speed WinValue / 1.5 scales
        // with the total.
        MaskLayer.DOFade(0.85f, 0.4f).OnComplete(() =>
        {
            AudioManager.PlayOnShoot(EndAudio);

            TextTotalWin.TarNumber = WinValue;
            TextTotalWin.Speed = WinValue / 1.5;
        });

        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    //---------------------------------------
    public void OnCloseView()
    {
        if (!IsWaitingClose)
        {
            IsWaitingClose = true;

            AudioManager.PlayOnShoot("btn");

            MaskLayer.DOFade(0.0f, 0.4f);
            ImageBg.transform.DOScale(0.0f, 0.4f).SetEase(Ease.InBack).OnComplete(() => {
                // Both end events fire after the scale-out; this view is not deactivated here.
                Dispatcher.Dispatch("BigWinEffectEnd");
                Dispatcher.Dispatch("SlotsBonusGameEnd");
            });
        }
    }

    //---------------------------------------
    public void OnGetCredits()
    {
        // Collect request: position 0 with the flag true. The reply arrives as
        // Svr_SlotsPotBonusGameCollect and is handled by OnSvr_BonusCollect.
        ClientGameSlot.Instance.Send_PotPlayBonusReq(0, true);
    }

    //---------------------------------------
    public IEventData OnSvr_BonusCollect(IEventData EventData)
    {
        // Work is moved into a coroutine so it runs outside the dispatcher call.
        StartCoroutine(OnBonusCollectProcess(EventData));
        return null;
    }

    //---------------------------------------
    public System.Collections.IEnumerator OnBonusCollectProcess(IEventData EventData)
    {
        // Yielding a value waits one frame.
        yield return 1;

        // A direct cast throws if the event carries another type; the null check only covers null
        // event data.
        Svr_ChipsUpdateEventData chipsUpdateData = (Svr_ChipsUpdateEventData)EventData;
        if (chipsUpdateData != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", chipsUpdateData);
        }

        OnCloseView();
    }
}


// =========================================
public class SlotsMiniGame_PotOfLuck_Item : MonoBehaviour
{
    public Text TextChecked;
    public Text TextUnchecked;

    public GameObject PotPanel;
    public GameObject CheckedPanel;
    public GameObject UncheckedPanel;
    public GameObject UnknowPanel;

    public Button ItemButton;

    /// <summary>
    /// True only for pots the player opened; ShowEndEffect uses it to find pots still to reveal,
    /// and ShowUncheckedView leaves it false.
    /// </summary>
    public bool IsChecked = false;

    private const float TextNumberPosY = 102.3f;
    private const float TextNumberActionTime = 0.5f;

    /// <summary>
    /// Kept so a reveal can stop the idle shake loop.
    /// </summary>
    private Sequence ActionSequence;

    // ---------------------------------------
    private void Start()
    {
    }

    //---------------------------------------
    public void Init()
    {
        ItemButton.interactable = true;
        IsChecked = false;

        CheckedPanel.SetActive(false);
        UncheckedPanel.SetActive(false);
        UnknowPanel.SetActive(true);

        runAnimation();
    }

    private void runAnimation()
    {
        // A random 0–5 s delay before each shake keeps the nine pots out of step.
        float randomTime = UnityEngine.Random.Range(0f, 5f);

        PotPanel.transform.DOKill();
        PotPanel.transform.localEulerAngles = Vector3.zero;

        ActionSequence = DOTween.Sequence();
        ActionSequence.AppendInterval(randomTime);
        // Five 0.1 s steps swing z to 4, -4, 4, -4 and back to 0, and the last step's OnComplete
        // restarts the loop indefinitely.
        ActionSequence.Append(PotPanel.transform.DORotate(new Vector3(1, 1, 4), 0.1f,RotateMode.Fast).SetEase(Ease.InSine));
        ActionSequence.Append(PotPanel.transform.DORotate(new Vector3(1, 1, -4), 0.1f, RotateMode.Fast).SetEase(Ease.InOutSine));
        ActionSequence.Append(PotPanel.transform.DORotate(new Vector3(1, 1, 4), 0.1f, RotateMode.Fast).SetEase(Ease.InOutSine));
        ActionSequence.Append(PotPanel.transform.DORotate(new Vector3(1, 1, -4), 0.1f, RotateMode.Fast).SetEase(Ease.InOutSine));
        ActionSequence.Append(PotPanel.transform.DORotate(new Vector3(1, 1, 0), 0.1f, RotateMode.Fast).SetEase(Ease.OutSine).OnComplete( () => {
            runAnimation();
        }));
    }

    //---------------------------------------
    public void ShowCheckedView(long chipsNumber, bool isRecover = false)
    {
        // Killing the sequence stops the OnComplete from queuing another shake loop.
        ActionSequence.Kill();
        PotPanel.transform.localEulerAngles = Vector3.zero;
        PotPanel.transform.DOKill();

        ItemButton.interactable = false;
        IsChecked = true;

        UnknowPanel.SetActive(false);
        CheckedPanel.SetActive(true);

        TextChecked.text = chipsNumber.NormalNumberString(10);

        // Recovered pots get zero duration, so the text lands at scale 1 and Y 102.3 immediately.
        float time = isRecover ? 0 : TextNumberActionTime;

        TextChecked.transform.localScale = Vector3.zero;
        TextChecked.transform.localPosition = Vector3.zero;

        TextChecked.transform.DOKill();
        TextChecked.transform.DOScale(1, time);
        TextChecked.transform.DOLocalMoveY(TextNumberPosY, time);
    }

    //---------------------------------------
    public void ShowUncheckedView(long chipsNumber)
    {
        ActionSequence.Kill();
        PotPanel.transform.localEulerAngles = Vector3.zero;
        PotPanel.transform.DOKill();

        ItemButton.interactable = false;
        IsChecked = false;

        UnknowPanel.SetActive(false);
        UncheckedPanel.SetActive(true);

        TextUnchecked.text = chipsNumber.NormalNumberString(10);

        // Unpicked values only scale in and stay at their layout position, unlike picked values,
        // which rise.
        TextUnchecked.transform.localScale = Vector3.zero;
        TextUnchecked.transform.DOKill();
        TextUnchecked.transform.DOScale(1, 0.5f);
    }
}

// =========================================
public class SlotsMiniGame_Wheel : MonoBehaviour
{
    /// <summary>
    /// Any value set on the component is replaced by initWheel with the parsed bonus_multiple list.
    /// </summary>
    public int[] bonusList;
    /// <summary>
    /// Wheel slot the spin stops on, taken from the first bonusInfo entry.
    /// </summary>
    protected int bonusIndex = 0;

    public Image ImgWheel = null;
    public List<Text> ValueTextList;
    public NumberStepWin TextPrize ;
    public Text TextBet;
    public NumberStepWin TextWin;

    public AudioClip WheelOpenAu;
    public AudioClip WheelSpinAu;
    public AudioClip WheelStopAu;
    public AudioClip WheelWinAu;

    protected bool IsSpinning = false;
    protected long bet;
    protected int bonusMultiple = 1;
    protected SpinEventData _SpinEventDataN;

    public Animator WheelAnimator;
    public List<GameObject> WinPanelItemList;

    public ParticleSystem SpinBtnParticle;
    public ParticleSystem WinParticle;
    public GameObject WheelWinEffect;

    /// <summary>
    /// Sets the spin-up duration as 1440 / StartSpinSpeed, which is 4 s at the default 360.
    /// </summary>
    public float StartSpinSpeed = 360;
    public float StopSpinSpeed = 105;

    public void Awake()
    {
        
    }

    public void Start()
    {
        
    }

    public void OnDestroy()
    {
        
    }

    public void initWheel(SpinEventData SpinEventDataN)
    {
        _SpinEventDataN = SpinEventDataN;

        string BonusStr = ClientBase.JoinRoomResp_N.bonus_multiple;
        string[] temp = BonusStr.Split(',');
        bonusList = new int[temp.Length];
        for (int i = 0; i < temp.Length; i++)
        {
            bonusList[i] = Convert.ToInt32(temp[i]);
        }

        // The first bonusInfo entry overwrites its slot's label, so the wheel shows the multiple
        // actually awarded.
        List<ProtoMessage.BonusInfo> TestBonusInfo = ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo;
        if (TestBonusInfo.Count > 0)
        {
            bonusIndex = TestBonusInfo[0].index;
            bonusMultiple = TestBonusInfo[0].multiple;
            if (bonusIndex < bonusList.Length)
            {
                bonusList[bonusIndex] = bonusMultiple;
            }
        }

        // Labels are written only for slots that have both a value and a text.
        for (int i = 0; i < Math.Min(bonusList.Length, ValueTextList.Count);i++)
        {
            ValueTextList[i].text = bonusList[i].ToString();
        }
        
        ImgWheel.transform.localRotation = new Quaternion();
        
        TextPrize.format = "{0}";
        TextPrize.SetToTar(0);
        TextPrize.CurText.text = string.Empty;

        bet = SpinEventDataN.Bet;
        TextBet.text = bet.NormalNumberString(6);

        TextWin.SetToTar(0);
        TextWin.CurText.text = string.Empty;

        AudioManager.PlayOnShoot(WheelOpenAu);
        
        SpinBtnParticle.gameObject.SetActive(true);
        WinParticle.gameObject.SetActive(false);
        WheelWinEffect.SetActive(false);
        // Animator is held paused until the drop-in tween completes.
        WheelAnimator.speed = 0;
        WheelAnimator.SetLayerWeight(1, 0);

        // Puts the wheel 1280 above its slot before sliding down, e.g. y 0 goes to 1280, then
        // tweens back to 0.
        if (WheelAnimator.transform.localPosition.y < 1280)
        {
            WheelAnimator.transform.localPosition += new Vector3(0, 1280);
        }

        WheelAnimator.transform.DOLocalMoveY(WheelAnimator.transform.localPosition.y - 1280f, 0.5f).SetEase(Ease.InOutBack).OnComplete(() =>
        {
            WheelAnimator.speed = 1;
        });

        for(int i=0;i< WinPanelItemList.Count;i++)
        {
            // Win panels are pushed 1780 below their slot if not already lower, then slide back
            // up.
            if (WinPanelItemList[i].transform.localPosition.y > -700)
            {
                WinPanelItemList[i].transform.localPosition -= new Vector3(0, 1780f);
            }

            WinPanelItemList[i].transform.DOLocalMoveY(WinPanelItemList[i].transform.localPosition.y + 1780f, 0.5f).SetEase(Ease.InOutBack);
        }
    }

    public void OpSpin()
    {
        StartCoroutine(spin());
    }

    public System.Collections.IEnumerator spin()
    {
        // Blocks re-entry until WheelMiniGameCompleted clears the flag.
        if(IsSpinning)
        {
            yield break;
        }
        IsSpinning = true;

        SpinBtnParticle.gameObject.SetActive(false);

        WheelAnimator.Play("zhuanpan2");

        AudioManager.PlayOnShoot(WheelSpinAu);

        // 30 degrees per slot, e.g. bonusIndex 2 gives 90.
        float angleStop = (bonusIndex + 1) * 30;
        
        ImgWheel.transform.DOKill();
        // Spin-up goes to z -1900 over 4 s. After a matching 4 s delay, the slow-down goes to -720
        // + angleStop over (720 - angleStop) / 105 s, e.g. -630 over 6 s for 90.
        ImgWheel.transform.DORotate(new Vector3(0, 0, -1900), 1440/ StartSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.InSine);
        ImgWheel.transform.DORotate(new Vector3(0, 0, -720f + angleStop), (720-angleStop)/ StopSpinSpeed,RotateMode.FastBeyond360).SetEase(Ease.OutExpo).SetDelay(1440/ StartSpinSpeed).OnComplete(WheelSpinningStop);
    }
    
    public void WheelSpinningStop()
    {
        StartCoroutine(showWheelResult());
    }

    public System.Collections.IEnumerator showWheelResult()
    {
        List<ProtoMessage.BonusInfo> TestBonusInfo = ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo;
        // Without bonus info, the game ends at once with no win shown.
        if (TestBonusInfo == null || TestBonusInfo.Count <= 0)
        {
            WheelMiniGameCompleted();
            yield break;
        }

        AudioManager.PlayOnShoot(WheelStopAu);
      
        WheelWinEffect.SetActive(true);

        WheelAnimator.Play("zhuanpan3");

        // These waits use scaled time, unlike the realtime waits in the pot game.
        yield return new WaitForSeconds(1.5f);
        
        WinParticle.transform.localPosition = new Vector3(-263f, WinParticle.transform.localPosition.y);
        WinParticle.gameObject.SetActive(true);

        TextPrize.TarNumber = ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo[0].multiple;

        yield return new WaitForSeconds(1);

        // Win equals multiple times bet, e.g. 5 × 2000 = 10000, counted up at 10000 / 1.5 per unit
        // of speed.
        TextWin.TarNumber = ClientBase.Svr_SpinEventData_N.SpinResp_N.bonusInfo[0].multiple * bet;
        TextWin.Speed = TextWin.TarNumber / 1.5;

        Dispatcher.Dispatch("BigWinEffectNumberEnd", _SpinEventDataN);

        AudioManager.PlayOnShoot(WheelWinAu);

        WheelAnimator.SetLayerWeight(1, 1);
        
        WinParticle.gameObject.SetActive(false);
        WinParticle.transform.localPosition = new Vector3(175.7f, WinParticle.transform.localPosition.y);
        WinParticle.gameObject.SetActive(true);

        // Balance refresh uses the chip update carried in the spin response.
        Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N);

        yield return new WaitForSeconds(3);
        
        WheelWinEffect.SetActive(false);

        // Wheel and panels slide out by the same 1280 and 1780 distances used to bring them in.
        WheelAnimator.transform.DOLocalMoveY(WheelAnimator.transform.localPosition.y + 1280f,0.6f).SetEase(Ease.InBack);

        for (int i = 0; i < WinPanelItemList.Count; i++)
        {
            WinPanelItemList[i].transform.DOLocalMoveY(WinPanelItemList[i].transform.localPosition.y - 1780f, 0.6f).SetEase(Ease.InBack);
        }

        yield return new WaitForSeconds(0.6f);

        WheelMiniGameCompleted();
    }

    public void WheelMiniGameCompleted()
    {
        // Cleared here so the next initWheel and spin can run; the end events then return control
        // to the slot game.
        IsSpinning = false;

        Dispatcher.Dispatch("BigWinEffectEnd");
        Dispatcher.Dispatch("SlotsBonusGameEnd");
    }

    public void Update()
    {
    }
}

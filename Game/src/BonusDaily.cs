/*
 * Runs a 12-slot daily bonus wheel, either as the normal daily bonus or as a video variant opened
 * after a completed reward ad. Show or the ad event checks preconditions and resets the panel.
 * OnSpin asks the server for a result and spins the wheel; WheelRotateComplete keeps looping until
 * the result handler sets isReceiveDailyBonusData, then slows the wheel onto bonus_index.
 * Receiving the result sends the collect request at once. Update shows the slot under the pointer
 * while spinning and drives a flag-based collect sequence: a fixed delay, the collect reply, an
 * optional multiplier animation, a coin effect, then a slide-out.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BonusDaily : MonoBehaviour
{
    public Animator DailyBonusAnimator;

    public GameObject TitleEffect;

    public GameObject ScoreLightEffect;

    public GameObject WheelLightEffect;

    public GameObject SpinBtnEffect;

    public AnimationClip AnimationClipNormal;

    public AnimationClip AnimationClipWin;

    /// <summary>
    /// Degrees per second for the first spin; three turns (1080°) take 1080 / 360 = 3 seconds.
    /// </summary>
    private float StartSpinSpeed = 360f;

    /// <summary>
    /// Divides the remaining angle to get the stop duration, e.g. (720 - 120) / 105 ≈ 5.7 seconds.
    /// </summary>
    private float StopSpinSpeed = 105f;

    /// <summary>
    /// Each waiting loop turns 720° in 720 / 540 ≈ 1.33 seconds.
    /// </summary>
    private float WaitResultSpinSpeed = 540f;
    /// <summary>
    /// Divides stopRotationRandom to give the settle-back duration in WheelPrepareToStop.
    /// </summary>
    private float RecoverSpinSpeed = 10f;

    private AnimatorOverrideController OverrideController;

    private ProtoMessage.DailyBonusResp dailyBonusResp;

    private Svr_ChipsUpdateEventData chipsUpdateEventData;

    private List<int> dailyBonusNumberList;

    public bool IsVideoBonus;
    
    private int continueDays;

    /// <summary>
    /// Set by the server result handler; it decides whether WheelRotateComplete loops again or
    /// starts stopping.
    /// </summary>
    private bool isReceiveDailyBonusData = false;

    public GameObject WheelBackGround;

    private bool isSpinning = false;

    private bool isSpinComplete = false;

    public RectTransform WheelRect;

    public RectTransform WheelEffectRect;

    public GameObject MiddleGo;

    public GameObject BonusTexContainer;

    public List<Text> BonusTexList;

    public Button SpinBtn;

    public GameObject StopEffect;

    /// <summary>
    /// Extra degrees past the target slot, which WheelPrepareToStop rotates back out;
    /// WheelRotateComplete sets it to 0 before it is used.
    /// </summary>
    private float stopRotationRandom;

    public AudioClip SpinFastAu;

    public AudioClip SpinEndAu;

    /// <summary>
    /// Step flags for CollectUpdate. Each one is set once per opening and cleared again by
    /// CollectIntial.
    /// </summary>
    private bool isCollectIn = false;

    private bool isCollectPreEffect = false;

    private bool isCollectPreEffectComplete = false;

    private bool isCollectServer = false;

    private bool isCollectEffect = false;

    private bool isCollectEffectComplete = false;


    public Text SpinTipTex;

    public GameObject TotalWinPanel;

    public Text BonusCollectTex;

    public Text OldText;

    public Text MulText;

    /// <summary>
    /// Amount of the slot under the pointer, updated while spinning. It is the base value for the
    /// multiplier count-up.
    /// </summary>
    public int BonusCollectNum;

    private float curWheelEulerAngle;

    [Space(10)] [SerializeField] private Transform continueDaysTransform;

    [SerializeField] private List<Image> continueDaysImageList;
    [SerializeField] private List<Sprite> continueDaysOnSpriteList;
    [SerializeField] private List<Sprite> continueDaysOffSpriteList;

    [Space(10)] public CoinCollectEffect CoinCollectEffect_DailyBonus;


    public void Awake()
    {
    }

    public void Start()
    {
        Intial();
    }


    /// <summary>
    /// Registers the server and ad handlers. OnDestroy unregisters the same five so the dispatcher
    /// holds no handlers for a destroyed object.
    /// </summary>
    public void Intial()
    {
        Dispatcher.Register("Svr_BonusDaily", OnBonusDailyData);
        Dispatcher.Register("Svr_BonusDailyCollect", OnDailyCollect);
        Dispatcher.Register("Svr_BonusDailyUpdateChips", OnDailyUpdateChips);
        Dispatcher.Register("Svr_BonusDailyError", OnDailyError);

        Dispatcher.Register("RewardAdComplete", OnRewardAdComplete);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_BonusDaily", OnBonusDailyData);
        Dispatcher.Unregister("Svr_BonusDailyCollect", OnDailyCollect);
        Dispatcher.Unregister("Svr_BonusDailyUpdateChips", OnDailyUpdateChips);
        Dispatcher.Unregister("Svr_BonusDailyError", OnDailyError);

        Dispatcher.Unregister("RewardAdComplete", OnRewardAdComplete);
    }

    private void OnBonusDailyStart()
    {
        // Without a game client or zone data there is nothing to show.
        if (ClientGameSlot.Instance == null || ClientBase.JoinZoneResp_N == null)
        {
            return;
        }

        // The wheel has 12 slots of 30° each, matching BonusTexList, so any other count is
        // rejected.
        if (ClientBase.JoinZoneResp_N.daily_bonus.Count != 12)
        {
            return;
        }

        // The normal bonus opens only after its cooldown has run out; the video variant skips this
        // check.
        if (!IsVideoBonus && ClientBase.DailyBonusEventData_N.TimeLeft > TimeSpan.FromMilliseconds(0))
        {
            return;
        }

        dailyBonusResp = null;
        chipsUpdateEventData = null;

        dailyBonusNumberList = ClientBase.JoinZoneResp_N.daily_bonus;
        WheelBackGround.transform.localPosition = new Vector3(0, 0f, 0f);
        WheelBackGround.gameObject.transform.localScale = Vector3.one * ConfigSceneModel.RectifyRatio;
        gameObject.SetActive(true);
        SpinTipTex.gameObject.SetActive(true);
        // Lowered music is restored in OnMoveComplete or OnDailyError.
        MusicManager.Instance.MusicVolumeDown();

        isReceiveDailyBonusData = false;


        // The override controller is created once and wrapped around the animator's own
        // controller, so the clip swaps here and in WheelSpinningStop replace the clip of the
        // named state.
        if (OverrideController == null)
        {
            OverrideController = new AnimatorOverrideController();
            OverrideController.runtimeAnimatorController = DailyBonusAnimator.runtimeAnimatorController;
            DailyBonusAnimator.runtimeAnimatorController = OverrideController;
        }

        OverrideController["zhuanpan2017_8_15"] = AnimationClipNormal;

        TitleEffect.gameObject.SetActive(false);
        WheelLightEffect.gameObject.SetActive(false);
        ScoreLightEffect.gameObject.SetActive(false);

        for (int i = 0; i < dailyBonusNumberList.Count; i++)
        {
            BonusTexList[i].text = dailyBonusNumberList[i].ToString("N0");
            BonusTexList[i].color = Color.black;
        }

        // Kill leftover tweens before parking the wheel 720 units below so a reopen doesn't fight
        // an unfinished move.
        WheelRect.DOKill();

        WheelRect.localPosition = new Vector3(0, -720f, 0);
        // The video variant stops the wheel lower and moves the light effect with it; only the
        // normal bonus slides in the continue-days strip.
        if (!IsVideoBonus)
        {
            WheelRect.DOLocalMoveY(-30.0f, 0.4f).SetUpdate(true).SetEase(Ease.OutSine);
            WheelEffectRect.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 53.8f);
        }
        else
        {
            WheelRect.DOLocalMoveY(-120.0f, 0.4f).SetUpdate(true).SetEase(Ease.OutSine);
            WheelEffectRect.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -35f);
        }

        continueDaysTransform.DOKill();
        
        // Parked off-screen; ContinueDaysIntial slides it into view.
        continueDaysTransform.localPosition = new Vector3(0, -1154.0f, 0);

        BonusCollectTex.text = string.Empty;

        SpinIntial();
        CollectIntial();
        if (!IsVideoBonus)
        {
            StartCoroutine(ContinueDaysIntial());
        }
    }

    private void SpinIntial()
    {
        isSpinning = false;
        isSpinComplete = false;
        MiddleGo.transform.localEulerAngles = Vector3.zero;
        SpinBtn.interactable = true;
        SpinBtnEffect.gameObject.SetActive(true);

        StopEffect.gameObject.SetActive(false);

        stopRotationRandom = 0;
    }

    private void CollectIntial()
    {
        isCollectIn = false;
        isCollectPreEffect = false;
        isCollectPreEffectComplete = false;
        isCollectServer = false;
        isCollectEffect = false;
        isCollectEffectComplete = false;
        TotalWinPanel.gameObject.SetActive(false);
    }

    private System.Collections.IEnumerator ContinueDaysIntial()
    {
        for (var i = 0; i < continueDaysImageList.Count; i++)
        {
            continueDaysImageList[i].sprite = continueDaysOffSpriteList[i];
            continueDaysImageList[i].SetNativeSize();
        }

        continueDays = ClientBase.JoinZoneResp_N.continue_days;

        // Streaks of 1 to 4 light image continueDays - 1 (3 lights index 2); 5 or more light the
        // last image.
        if (continueDays > 0)
        {
            if (continueDays < 5)
            {
                continueDaysImageList[continueDays - 1].sprite = continueDaysOnSpriteList[continueDays - 1];
                continueDaysImageList[continueDays - 1].SetNativeSize();
            }
            else
            {
                continueDaysImageList[continueDaysImageList.Count - 1].sprite =
                    continueDaysOnSpriteList[continueDaysImageList.Count - 1];
                continueDaysImageList[continueDaysImageList.Count - 1].SetNativeSize();
            }
        }

        // The wait lets the strip rise after the wheel's 0.4 second entrance.
        yield return new WaitForSeconds(0.4f);
        continueDaysTransform.DOLocalMoveY(-464, 0.4f).SetUpdate(true).SetEase(Ease.OutSine);
    }

    /// <summary>
    /// Stores the spin result and asks for the collect straight away with the same variant flag.
    /// The flag lets the spinning wheel begin to stop.
    /// </summary>
    public IEventData OnBonusDailyData(IEventData EventData)
    {
        isReceiveDailyBonusData = true;
        dailyBonusResp = ClientBase.DailyBonusResp_N;
        ClientGameSlot.Instance.Bonus_DailyCollect(IsVideoBonus);
        return null;
    }

    public void OnSpin()
    {
        // Blocks a second spin request while one is running.
        if (!SpinBtn.interactable)
            return;
        isSpinning = true;
        ClientGameSlot.Instance.Bonus_Daily(IsVideoBonus);
        SpinBtn.interactable = false;
        SpinBtnEffect.gameObject.SetActive(false);
        TitleEffect.gameObject.SetActive(true);
        WheelLightEffect.gameObject.SetActive(true);
        SpinTipTex.gameObject.SetActive(false);
        ScoreLightEffect.gameObject.SetActive(true);
        int circle = 3;
        MiddleGo.transform.DOKill();
        // Negative z turns clockwise; InSine speeds the wheel up over the 3 second spin, then
        // WheelRotateComplete takes over.
        MiddleGo.transform.DORotate(new Vector3(0, 0, -360 * circle), 360 * circle / StartSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.InSine).OnComplete(WheelRotateComplete);
        TotalWinPanel.gameObject.SetActive(true);
        AudioManager.PlayOnShoot(SpinFastAu, 1f);
    }

    public void WheelRotateComplete()
    {
        if (isReceiveDailyBonusData)
        {
            MiddleGo.transform.DOKill();
            stopRotationRandom = 0;
            // Slot index times 30°. For bonus_index 4 the target is 120, so the wheel goes to
            // -600° over (720 - 120) / 105 ≈ 5.7 seconds with OutExpo.
            float targetRotation = dailyBonusResp.bonus_index * 30 + stopRotationRandom;
            MiddleGo.transform.DORotate(new Vector3(0, 0, -720 + targetRotation), (720 - targetRotation) / StopSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.OutExpo).OnComplete(WheelPrepareToStop);
        }
        else
        {
            MiddleGo.transform.DOKill();
            // No result yet: two more linear turns, then this method checks again.
            MiddleGo.transform.DORotate(new Vector3(0, 0, -720), 720 / WaitResultSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(WheelRotateComplete);
        }
    }

    public void WheelPrepareToStop()
    {
        MiddleGo.transform.DOKill();
        // LocalAxisAdd turns relative to the current angle, undoing the stopRotationRandom offset.
        MiddleGo.transform.DORotate(new Vector3(0, 0, -stopRotationRandom), stopRotationRandom / RecoverSpinSpeed, RotateMode.LocalAxisAdd).SetEase(Ease.InExpo).OnComplete(WheelSpinningStop);
    }

    public void WheelSpinningStop()
    {
        isSpinComplete = true;
        OverrideController["zhuanpan2017_8_15"] = AnimationClipWin;
        StopEffect.gameObject.SetActive(true);
        AudioManager.PlayOnShoot(SpinEndAu, 1f);

        int index = dailyBonusResp.bonus_index;
        // A zero duration makes the winning slot's text turn red at once.
        BonusTexList[index].DOColor(Color.red, 0);
    }

    /// <summary>
    /// Called every frame; each flag makes its stage start only once.
    /// </summary>
    private void CollectUpdate()
    {
        if (!isSpinComplete)
        {
            return;
        }

        if (!isCollectIn)
        {
            // The first frame after the stop only sets the flag, so the sequence starts one frame
            // later.
            isCollectIn = true;
            return;
        }

        if (!isCollectPreEffect)
        {
            isCollectPreEffect = true;
            StartCoroutine(CollectPreEffectStart());
        }

        // Nothing further happens until the 1.4 second realtime delay has passed.
        if (!isCollectPreEffectComplete)
        {
            return;
        }

        // The coin stage needs both the delay and the collect reply handled by OnDailyCollect.
        if (isCollectServer && !isCollectEffect)
        {
            isCollectEffect = true;
            StartCoroutine(CollectEffectStart());
        }

        if (!isCollectEffectComplete)
        {
            return;
        }
    }

    public System.Collections.IEnumerator CollectPreEffectStart()
    {
        yield return new WaitForSecondsRealtime(1.4f);
        isCollectPreEffectComplete = true;
    }

    public IEventData OnDailyCollect(IEventData EventData)
    {
        isCollectServer = true;

        return null;
    }

    public IEventData OnDailyUpdateChips(IEventData EventData)
    {
        // Kept so the coin effect can apply the chips update when the coins land.
        chipsUpdateEventData = ClientBase.Svr_BonusDailyCollectEventData_N.Svr_ChipsUpdateEventData_N;
        return null;
    }

    public System.Collections.IEnumerator CollectEffectStart()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        StopEffect.gameObject.SetActive(false);
        OldText.gameObject.SetActive(false);
        MulText.gameObject.SetActive(false);

        double mul = ClientBase.DailyBonusCollectResp_N.mul;

        // The multiplier animation runs only for the normal bonus with a positive mul that differs
        // from 1 by at least 1e-6. For example, 2000 × 1.5 gives newResult 3000; the (int) cast
        // truncates any fraction.
        if (Math.Abs(mul - 1) >= 1e-6 && mul > 0 && !IsVideoBonus)
        {
            int newResult = (int)(BonusCollectNum * mul);
            OldText.text = BonusCollectNum.ToString("N0");
            MulText.text = "x" + mul;
            OldText.gameObject.SetActive(false);
            MulText.gameObject.SetActive(false);
            // Slides the amount to OldText's position, then swaps it for OldText.
            BonusCollectTex.GetComponent<RectTransform>().DOLocalMoveX(OldText.GetComponent<RectTransform>().anchoredPosition.x, 0.4f)
                .OnComplete(() =>
                {
                    BonusCollectTex.gameObject.SetActive(false);
                    OldText.gameObject.SetActive(true);
                });
            yield return new WaitForSeconds(0.4f);
            MulText.GetComponent<RectTransform>().localScale = Vector3.zero;
            MulText.gameObject.SetActive(true);
            MulText.GetComponent<RectTransform>().DOScale(Vector3.one, 0.4f);
            yield return new WaitForSeconds(1.5f);

            BonusCollectTex.gameObject.SetActive(true);
            OldText.gameObject.SetActive(false);
            MulText.GetComponent<RectTransform>().DOScale(Vector3.zero, 0.4f);
            BonusCollectTex.GetComponent<RectTransform>().DOLocalMoveX(0, 0.4f).OnComplete(() =>
            {
                BonusCollectTex.gameObject.SetActive(true);
                OldText.gameObject.SetActive(false);
                MulText.gameObject.SetActive(false);
            });

            BonusCollectTex.text = BonusCollectNum.ToString("N0");
            yield return new WaitForSeconds(0.4f);
            // Counts BonusCollectNum up to newResult over one second, rewriting the text on each
            // step; OnComplete sets the exact final value.
            DOTween.To(() => BonusCollectNum, x =>
            {
                BonusCollectNum = x;
                BonusCollectTex.text = BonusCollectNum.ToString("N0");
            }, newResult, 1f).OnComplete(() => { BonusCollectTex.text = newResult.ToString("N0"); });
            yield return new WaitForSeconds(0.8f);
        }

        // Thirty coins fly, carrying the stored chips update.
        CoinCollectEffect_DailyBonus.CoinCount = 30;
        CoinCollectEffect_DailyBonus.ChipsUpdateEventData = chipsUpdateEventData;
        CoinCollectEffect_DailyBonus.RunEffect(new Vector3(0, 256), new Vector3(0, 67), new Vector3(0, 201), new Vector3(-100, -35));
        // Realtime wait for the coins, after which the wheel slides up and out.
        yield return new WaitForSecondsRealtime(2.8f);

        isCollectEffectComplete = true;
        WheelBackGround.transform.DOKill();
        WheelBackGround.transform.DOLocalMoveY(1000f, 0.5f).OnComplete(OnMoveComplete).SetEase(Ease.InBack);
    }

    /// <summary>
    /// Restores music and hides the panel. After a normal bonus it may offer a rewarded ad. The ad
    /// plays directly once the user's registered days reach the threshold and no video ad has
    /// played today; otherwise the offer view is shown. A completed ad raises RewardAdComplete,
    /// which reopens the wheel as the video variant.
    /// </summary>
    public void OnMoveComplete()
    {
        MusicManager.Instance.MusicVolumeUp();
        gameObject.SetActive(false);
        if (!IsVideoBonus)
        {
			if(RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_daily))
            {
                if (RewardAdManager.Instance.RegisterDay >= RewardAdManager.Instance.VideoAdCompulsoryDay2 && UserModel.Instance.LastVideoAdPlayTime.Date < DateTime.Now.Date)
                {
                    RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.rewarded_daily, true);
                }
                else
                {
                    RewardAdManager.Instance.ShowRewardAdView(RewardAdManager.RewardAdPlace.rewarded_daily);
                }
            }
        }
    }

    private void CollectBonusUpdate()
    {
        if (isSpinning && !isSpinComplete)
        {
            // Slot i is under the pointer when the wheel's z angle minus i × 30 lies in (-21, 4];
            // at z = 62, i = 2 gives 2. The window is 25° wide, so at most one slot matches. If
            // none matches, the previous value stays.
            for (int i = 0; i < 12; ++i)
            {
                curWheelEulerAngle = MiddleGo.transform.localEulerAngles.z - i * 30;
                if (curWheelEulerAngle > -21 && curWheelEulerAngle <= 4)
                {
                    BonusCollectTex.text = dailyBonusNumberList[i].ToString("N0");
                    BonusCollectNum = dailyBonusNumberList[i];
                }
            }
        }
    }

    /// <summary>
    /// On a server error the panel closes and the music is restored.
    /// </summary>
    public IEventData OnDailyError(IEventData EventData)
    {
        MusicManager.Instance.MusicVolumeUp();
        gameObject.SetActive(false);
        return null;
    }

    public void Show()
    {
        this.IsVideoBonus = false;
        OnBonusDailyStart();
    }

    /// <summary>
    /// Only a completed ad for the daily place reopens the wheel, in video mode.
    /// </summary>
    public IEventData OnRewardAdComplete(IEventData EventData)
    {
        RewardAdEventData tempRewardAdEventData = EventData as RewardAdEventData;
        if (tempRewardAdEventData != null)
        {
            if (tempRewardAdEventData.place == (int) RewardAdManager.RewardAdPlace.rewarded_daily)
            {
                IsVideoBonus = true;
                OnBonusDailyStart();
            }
        }

        return null;
    }
    
    public void Update()
    {
        // Updates the shown amount during the spin before advancing the collect sequence.
        CollectBonusUpdate();

        CollectUpdate();
    }
}

/*
 * Runs the big, mega or epic win popup: Show starts a coroutine that picks one of three tier
 * animations from the spin's BigWinType, rolls a win counter up to the spin or free-spin total,
 * and starts looping sounds. A watcher coroutine ends the popup on its own once the counter
 * reaches its target, and the collect button calls the same end method; the IsBigWinEnd flag lets
 * only the first caller proceed. After the visuals are torn down, a rewarded add-winning ad may be
 * offered for mid-sized wins. The popup then waits for the ad, server-grant and close events from
 * Dispatcher before it hides and dispatches "BigWinEffectEnd".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TipBigWin : MonoBehaviour
{
    /// <summary>
    /// Cleared only when the add-winning ad is shown. OnShowAddingWinAdView polls it every 0.5 s,
    /// and both close handlers set it back to true, so the popup cannot finish until one of them
    /// fires.
    /// </summary>
    private bool isRewardAddWinningComplete = true;
    private long addWinningNumber = 0;
    /// <summary>
    /// Set for each showing and consumed by the first OnShowAddingWinAdView run, so the ad offer is
    /// checked at most once per popup.
    /// </summary>
    private bool isNeedCheckAddingWin = false;
    /// <summary>
    /// Holds the chip update that the server returns for the bonus claim until the collect view
    /// closes; it is then re-dispatched as "Svr_ChipsUpdate" and cleared.
    /// </summary>
    private Svr_ChipsUpdateEventData claimVideoOtherBonusChipsData;

    public RewardAdCollectView rewardAdCollectView;

    public BetEventData BetEventData_N;
    public SpinEventData SpinEventData_N;


    public Image MaskLayer;

    public RectTransform BigWinRect;
    public NumberStepBigWin BigWinNumberStep;
    public Button BigWinCollectBtn;
    public GameObject BigWinCoinsEffect;
    public GameObject BigWin_1_Animation;
    public GameObject BigWin_2_Animation;
    public GameObject BigWin_3_Animation;

    public AudioSource BigWinBgmAs;
    public AudioSource BigWinNumAs;

    public AudioClip TipBigWinBgm;
    public AudioClip TipBigNumAu;

    public AudioClip BigWinStartAu;
    public AudioClip MegaWinStartAu;
    public AudioClip EpicWinStartAu;


    /// <summary>
    /// True while no popup is running. OnBigWinEffectStart clears it and OnWinBigEffectEnd sets it,
    /// which both stops the auto-end watcher and turns a second end call into a no-op.
    /// </summary>
    public bool IsBigWinEnd = true;
    /// <summary>
    /// Set to true only when the watcher, not the collect button, ended the popup.
    /// </summary>
    public bool IsBigWinEndAuto = false;

    public void Awake()
    {
    }

    public void Start()
    {
        // Registration here and removal in OnDestroy must stay paired, so that no handler stays
        // registered after this object is destroyed.
        Dispatcher.Register("RewardAdComplete", OnRewardAdComplete);
        Dispatcher.Register("RewardAddWinningComplete", OnRewardAddWinningComplete);
        Dispatcher.Register("RewardAdClose", OnRewardAdClosed);
        Dispatcher.Register("RewardAdCollectClose", OnRewardAdCollectClosed);
        
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("RewardAdComplete", OnRewardAdComplete);
        Dispatcher.Unregister("RewardAddWinningComplete", OnRewardAddWinningComplete);
        Dispatcher.Unregister("RewardAdClose", OnRewardAdClosed);
        Dispatcher.Unregister("RewardAdCollectClose", OnRewardAdCollectClosed);
    }

    public void Show()
    {
        StartCoroutine(OnBigWinEffectStart());
    }

    public IEnumerator OnBigWinEffectStart()
    {
        // A visible tier animation means a popup is already running; leaving here avoids
        // restarting it and resetting its counter to 0.
        if (BigWin_1_Animation.activeSelf || BigWin_2_Animation.activeSelf || BigWin_3_Animation.activeSelf)
        {
            yield break;
        }
            
        BigWinRect.gameObject.SetActive(true);
        // Dims the screen to 80% black; OnWinBigEffectComplete fades the alpha back to 0.
        MaskLayer.color = new Vector4(0, 0, 0, 0.8f);

        this.isNeedCheckAddingWin = true;
        this.isRewardAddWinningComplete = true;
        this.addWinningNumber = 0;

        BigWinCoinsEffect.SetActive(true);
        // Tier choice: BigWinType 3 or more shows the third animation, 2 shows the second, and any
        // other value, including 0, shows the first.
        if (SpinEventData_N.BigWinType >= 3)
        {
            BigWin_3_Animation.SetActive(true);
            BigWin_1_Animation.SetActive(false);
            BigWin_2_Animation.SetActive(false);
            
            AudioManager.PlayOnShoot(EpicWinStartAu);
        }
        else if (SpinEventData_N.BigWinType == 2)
        {
            BigWin_2_Animation.SetActive(true);
            BigWin_1_Animation.SetActive(false);
            BigWin_3_Animation.SetActive(false);
            
            AudioManager.PlayOnShoot(MegaWinStartAu);
        }
        else
        {
            BigWin_1_Animation.SetActive(true);
            BigWin_2_Animation.SetActive(false);
            BigWin_3_Animation.SetActive(false);
            
            AudioManager.PlayOnShoot(BigWinStartAu);
        }


        BigWinNumberStep.CurNumber = 0;
        BigWinNumberStep.CurText.text = string.Empty;
        // On the last free spin (IsFreeSpin with FreeSpinCount 0), the counter targets the
        // accumulated FreeSpinAmountSum instead of this spin's SpinResultWin.
        if (SpinEventData_N.IsFreeSpin && SpinEventData_N.FreeSpinCount == 0)
        {
            BigWinNumberStep.SetTar(SpinEventData_N.FreeSpinAmountSum, BetEventData_N, SpinEventData_N);
        }
        else
        {
            BigWinNumberStep.SetTar(SpinEventData_N.SpinResultWin, BetEventData_N, SpinEventData_N);
        }
        BigWinNumberStep.Delay = 1f;
        BigWinNumberStep.gameObject.SetActive(true);

        MusicManager.Instance.MusicVolumeDown();
        // Realtime waits keep the sequence running even when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.01f);

        // The flags must be reset before the watcher starts, because the watcher loops only while
        // IsBigWinEnd is false and would exit at once otherwise.
        IsBigWinEndAuto = false;
        IsBigWinEnd = false;
        // The collect button stays locked for about 3 s of this coroutine (1 s, then 2 s) before
        // it is enabled.
        BigWinCollectBtn.interactable = false;
        StartCoroutine(OnBigWinEffectAutoEnd());
        yield return new WaitForSecondsRealtime(1f);

        BigWinNumAs.clip = TipBigNumAu;
        BigWinNumAs.loop = true;
        if (UserModel.Instance.IsSound)
        {
            BigWinNumAs.Play();
        }
        BigWinBgmAs.clip = TipBigWinBgm;
        BigWinBgmAs.loop = true;
        if (UserModel.Instance.IsSound)
        {
            BigWinBgmAs.Play();
        }

        yield return new WaitForSecondsRealtime(2f);
        BigWinCollectBtn.interactable = true;
    }

    public IEnumerator OnBigWinEffectAutoEnd()
    {
        // Polls every 0.2 s until the counter reaches its target or a manual end sets IsBigWinEnd.
        while (!IsBigWinEnd)
        {
            if (BigWinNumberStep.TarNumber == BigWinNumberStep.CurNumber)
            {
                break;
            }

            yield return new WaitForSecondsRealtime(0.2f);
        }
        
        // The watcher auto-ends only if nothing ended the popup while the counter ran, and it
        // waits 1 s first so the final number stays on screen.
        if (!IsBigWinEnd)
        {
            yield return new WaitForSecondsRealtime(1f);
            IsBigWinEndAuto = true;
            OnWinBigEffectEnd();
        }
    }

    public void OnWinBigEffectEnd()
    {
        if (IsBigWinEnd)
        {
            return;
        }

        IsBigWinEnd = true;

        BigWinCollectBtn.interactable = false;
        // When the end comes before the counter finishes (collect tapped early), the counter jumps
        // to its target and "BigWinEffectNumberEnd" is dispatched; both branches start teardown
        // after 2 s.
        if (BigWinNumberStep.TarNumber != BigWinNumberStep.CurNumber)
        {
            BigWinNumAs.Stop();
            BigWinNumberStep.SetToTar(BigWinNumberStep.TarNumber);
            Dispatcher.Dispatch("BigWinEffectNumberEnd");
            
            StartCoroutine(OnWinBigEffectComplete(2f));
        }
        else
        {
            BigWinNumAs.Stop();
            StartCoroutine(OnWinBigEffectComplete(2f));
        }
        
    }

    private IEnumerator OnShowAddingWinAdView()
    {
        Debug.LogWarning("############# isNeedCheckAddingWin ? " + isNeedCheckAddingWin);
        if (isNeedCheckAddingWin)
        {
            isNeedCheckAddingWin = false;
            Debug.LogWarning("############# ClientGameSlot.UpdateFortuneBoosterSpinResp_N == null ? " + (ClientGameSlot.UpdateFortuneBoosterSpinResp_N == null));
            // The ad offer is skipped whenever ClientGameSlot.UpdateFortuneBoosterSpinResp_N is
            // set.
            if (ClientGameSlot.UpdateFortuneBoosterSpinResp_N == null)
            {
                yield return new WaitForSecondsRealtime(1f);

                // When the stored show date differs from today's local date in yyyy-MM-dd form,
                // the shown count drops to 0 before the daily limit check.
                if (DateTime.Now.ToString("yyyy-MM-dd") != UserModel.Instance.AddWinningAdShowDate)
                {
                    RewardAdManager.Instance.AddWinningAdCount = 0;
                    Debug.LogWarning("############# RewardAdManager.Instance.AddWinningCountMax = 0;");
                }
                else
                {
                    Debug.LogWarning("############# DateTime.Now == UserModel.Instance.AddWinningAdShowDate");
                }
                Debug.LogWarning("############# RewardAdManager.Instance.AddWinningAdCount = " + RewardAdManager.Instance.AddWinningAdCount);

                Debug.LogWarning("############# RewardAdManager.Instance.AddWinningCountMax = " + RewardAdManager.Instance.AddWinningCountMax);
                Debug.LogWarning("############# RewardAdManager.Instance.FortuneBoostAddWinCountdownTime = " + RewardAdManager.Instance.FortuneBoostAddWinCountdownTime);
                Debug.LogWarning("############# BigWinNumberStep.TarNumber = " + BigWinNumberStep.TarNumber);

                // The offer needs a target from 750 up to below 1500, a count under the daily max,
                // and an expired countdown. For example, a target of 1000 at 20 percent sets
                // AddWinningNumber to 1000 * 20 / 100 = 200.
                if (BigWinNumberStep.TarNumber >= 750
                    && BigWinNumberStep.TarNumber < 1500
                    && RewardAdManager.Instance.AddWinningAdCount < RewardAdManager.Instance.AddWinningCountMax 
                    && RewardAdManager.Instance.FortuneBoostAddWinCountdownTime <= TimeSpan.Zero)
                {
                    Debug.LogWarning("############# RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning) ? " + RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning));
                    if (RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_addwinning))
                    {
                        this.isRewardAddWinningComplete = false;
                        RewardAdManager.Instance.AddWinningNumber = BigWinNumberStep.TarNumber * RewardAdManager.Instance.AddWinning_Less1500_Percent / 100;
                        RewardAdController.Instance.RewardAdView.SetAddWinningPercent(RewardAdManager.Instance.AddWinning_Less1500_Percent);
                        
                        RewardAdManager.Instance.ShowRewardAdView(RewardAdManager.RewardAdPlace.rewarded_addwinning);

                        // Blocks until OnRewardAdCollectClosed or OnRewardAdClosed sets the flag
                        // again.
                        while (!isRewardAddWinningComplete)
                        {
                            yield return new WaitForSecondsRealtime(0.5f);
                        }
                    }
                }
            }
        }

        // These two steps run whether or not an ad was offered, so "BigWinEffectEnd" comes after
        // the ad flow finishes.
        BigWinRect.gameObject.SetActive(false);
        Dispatcher.Dispatch("BigWinEffectEnd");
    }

    public IEnumerator OnWinBigEffectComplete(float delayTime)
    {
        // Total delay is delayTime plus 0.31 s; with the 2 s from OnWinBigEffectEnd, teardown
        // starts 2.31 s after the end call.
        yield return new WaitForSecondsRealtime(delayTime);

        yield return new WaitForSecondsRealtime(0.01f);
        
        yield return new WaitForSecondsRealtime(0.3f);

        BigWinCoinsEffect.SetActive(false);
        BigWin_1_Animation.SetActive(false);
        BigWin_2_Animation.SetActive(false);
        BigWin_3_Animation.SetActive(false);
        
        BigWinBgmAs.Stop();
        BigWinNumAs.Stop();
        MusicManager.Instance.MusicVolumeUp();
        
        BigWinNumberStep.gameObject.SetActive(false);
        // Killing earlier tweens on the mask first keeps them from competing with the fade to 0.
        MaskLayer.DOKill(false);
        MaskLayer.DOFade(0f, 0.3f);

        // The ad check runs last and is the step that hides BigWinRect.
        StartCoroutine(OnShowAddingWinAdView());
    }


    public IEventData OnRewardAdComplete(IEventData EventData)
    {
        RewardAdEventData rewardAdEventData = (RewardAdEventData)EventData;
        
        if (rewardAdEventData != null)
        {
            // Only place 104 sends a claim. The view's percent maps to an index: 100 gives 1, 50
            // gives 2, 40 gives 3, and anything else gives 0.
            if (rewardAdEventData.place == 104)
            {
                var asWinPercentIndex = 0;
                switch (RewardAdController.Instance.RewardAdView.AddWinningPercent)
                {
                    case 100:
                        asWinPercentIndex = 1;
                        break;
                    case 50:
                        asWinPercentIndex = 2;
                        break;
                    case 40:
                        asWinPercentIndex = 3;
                        break;
                    default:
                        asWinPercentIndex = 0;
                        break;
                }
                
                ClientGameSlot.Instance.SendClaimVideoOtherBonus(1, BigWinNumberStep.TarNumber, asWinPercentIndex);
            }
        }
        
        return null;
    }

    public IEventData OnRewardAddWinningComplete(IEventData EventData)
    {
        // Reset first so that, when the event data is null, the collect view shows 0.
        addWinningNumber = 0;
        claimVideoOtherBonusChipsData = (Svr_ChipsUpdateEventData)EventData;
        if (claimVideoOtherBonusChipsData != null)
        {
            addWinningNumber = claimVideoOtherBonusChipsData.UpdateChipsResp_N.changeChips;
        }

        this.rewardAdCollectView.OnShowView(addWinningNumber, true);

        return null;
    }

    private IEventData OnRewardAdCollectClosed(IEventData EventData)
    {
        // Closing the collect view releases the wait in OnShowAddingWinAdView. The held chip
        // update is applied only at this point, and clearing it keeps it from being dispatched
        // twice.
        this.isRewardAddWinningComplete = true;
        if (claimVideoOtherBonusChipsData != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", claimVideoOtherBonusChipsData);
            claimVideoOtherBonusChipsData = null;
        }

        return null;
    }

    public IEventData OnRewardAdClosed(IEventData EventData)
    {
        // An ad closed without a grant also releases the wait, so the popup can finish.
        this.isRewardAddWinningComplete = true;
        this.addWinningNumber = 0;

        return null;
    }
}

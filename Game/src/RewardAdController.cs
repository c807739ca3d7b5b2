/*
 * Drives a reward-ad scene that stays loaded (IsForever) and either opens the ad view or only
 * preloads its background, depending on a place set beforehand. A caller stores the place with
 * OnShowRewardAdView into the static CurPlace, and OnView then reads it: none means preload only,
 * and any other place opens the view and sets IsShow. Start shifts layouts on notch devices and
 * registers for "RewardAdComplete", and OnDestroy clears the statics and unregisters. On a
 * completed ad outside an exclusion list, a coroutine waits for server bonus data in ClientBase,
 * hands its chip update to the coin effect and clears the shared field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RewardAdController : BaseSceneController
{
    public static RewardAdController Instance = null;

    public static bool IsShow = false;

    public static RewardAdManager.RewardAdPlace CurPlace = RewardAdManager.RewardAdPlace.none;
    /// <summary>
    /// The reward ad view.
    /// </summary>
    public RewardAdView RewardAdView;
    /// <summary>
    /// The transform list which need be fit the tall screen.
    /// </summary>
    [SerializeField]
    private List<Transform> fitTallScreenTransformList;
    /// <summary>
    /// The coin collect effect.
    /// </summary>
    public CoinCollectEffect CoinCollectEffect;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
        IsForever = true;
    }

    protected override void Start()
    {
        base.Start();

        Intial();
    }

    public void OnShowRewardAdView(RewardAdManager.RewardAdPlace place)
    {
        // Only records the place; nothing is shown until OnView reads CurPlace, and since it is
        // static and not reset here, a later OnView reuses the last place.
        CurPlace = place;
    }

    public override void OnView()
    {
        if (RewardAdManager.RewardAdPlace.none != CurPlace)
        {
            base.OnView();

            IsShow = true;
            RewardAdView.OnShowView(CurPlace);
        }
        else
        {
            RewardAdView.PreloadBackground();
        }
    }

    /// <summary>
    /// initial
    /// </summary>
    public void Intial()
    {
        //If contain Notch, fit the tall screen. 
        if (ConfigSceneModel.IsContainNotch)
        {
            for (int i = 0; i < fitTallScreenTransformList.Count; i++)
            {
                // Moves each listed transform down 88 local units, the same value as
                // ConfigSceneModel.ResolutionOffset; Intial runs once from Start, so the shift is
                // applied once per instance.
                fitTallScreenTransformList[i].transform.localPosition = new Vector3(fitTallScreenTransformList[i].transform.localPosition.x, fitTallScreenTransformList[i].transform.localPosition.y - 88, fitTallScreenTransformList[i].transform.localPosition.z);
            }
        }

        Dispatcher.Register("RewardAdComplete", OnRewardAdComplete);
    }

    public void OnDestroy()
    {
        Instance = null;
        IsShow = false;
        Dispatcher.Unregister("RewardAdComplete", OnRewardAdComplete);
    }
    /// <summary>
    /// Raises the reward ad complete event.
    /// </summary>
    /// <param name="EventData">Event data.</param>
    public IEventData OnRewardAdComplete(IEventData EventData)
    {
        // A direct cast throws if the event data is another type; null passes through and is
        // skipped by the check below.
        RewardAdEventData rewardAdEventData = (RewardAdEventData)EventData;
        if (rewardAdEventData != null)
        {
            // Completions from these six places skip the coin animation; any other place starts
            // it.
            List<RewardAdManager.RewardAdPlace> excludePlaceList = new List<RewardAdManager.RewardAdPlace> { RewardAdManager.RewardAdPlace.rewarded_hourly, RewardAdManager.RewardAdPlace.rewarded_shop, RewardAdManager.RewardAdPlace.rewarded_freecoins, RewardAdManager.RewardAdPlace.rewarded_doublenextspin, RewardAdManager.RewardAdPlace.rewarded_addwinning, RewardAdManager.RewardAdPlace.rewarded_daily};
            //is not exclude place.the exclusion list have no effect.
            if (!excludePlaceList.Contains((RewardAdManager.RewardAdPlace)rewardAdEventData.place))
            {
                StartCoroutine(OnCoinCollectProcess());
            }
        }
        return null;
    }

    /// <summary>
    /// Raises the coin collect process event.
    /// </summary>
    public IEnumerator OnCoinCollectProcess()
    {
        yield return new WaitForEndOfFrame();

        // Checks every 0.5 real-time seconds, so a zero timeScale does not stall the wait.
        while (ClientBase.Svr_BonusVideoEventData_N == null)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }

        CoinCollectEffect.ChipsUpdateEventData = ClientBase.Svr_BonusVideoEventData_N.Svr_ChipsUpdateEventData_N;
        // Clearing the shared field after copying makes the next completion wait for fresh data
        // instead of reusing this one.
        ClientBase.Svr_BonusVideoEventData_N = null;
        CoinCollectEffect.CoinCount = 20;
        CoinCollectEffect.RunEffect();
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
    }
}

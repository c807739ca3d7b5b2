/*
 * Controls a rewarded-video button for one ad place, CurPlace. OnSvr_BonusVideoEnable asks
 * RewardAdManager whether an ad can show, then starts or stops a display coroutine that fits the
 * place. The hourly place blinks the button while the hourly timer runs, free coins slides it in
 * and out, and other places just show or hide it. A click plays the ad. A RewardAdComplete for
 * this place sets isShowCollectEffect, which the next BonusVideoCollect event uses to run the coin
 * effect once.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

using ProtoMessage;

public class ShowRewardedVideo : MonoBehaviour
{
	public GameObject VideoBonusPanel;
	public GameObject BonusVideoBtn;
	public UnityEngine.UI.Text RewardText;

	public DataAnalysisManager.POSITION_TYPE CurEntrance;
	public RewardAdManager.RewardAdPlace CurPlace;

	/// <summary>
	/// Set only by a RewardAdComplete for this place and cleared on click and after the effect, so
	/// the coin animation runs at most once per completed ad.
	/// </summary>
	private bool isShowCollectEffect = false;
	private bool IsActive;

	private const float SLOTS_VIDEO_BUTTON_POS_X = 170f;

	private IEnumerator HourlyAnimationProcess;
	private IEnumerator SlotAnimationProcess;

	/// <summary>
	/// Copies IsActive after each refresh and is cleared on click, which blocks repeat taps until
	/// the next refresh.
	/// </summary>
	private bool canClick;

	public CoinCollectEffect CoinCollectEffect_Video;

	private void Awake()
	{
		Dispatcher.Register(DispatchEventName.Svr_BonusVideoEnable,
			OnSvr_BonusVideoEnable);
		Dispatcher.Register(DispatchEventName.Svr_BonusVideoCollect,
			OnSvr_BonusVideoCollect);
		// Profile updates reuse the enable handler to re-check ad availability.
		Dispatcher.Register(DispatchEventName.Svr_UserProfileUpdate,
			OnSvr_BonusVideoEnable);
		Dispatcher.Register(DispatchEventName.RewardAdComplete,
			OnRewardAdComplete);
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister(DispatchEventName.Svr_BonusVideoEnable,
			OnSvr_BonusVideoEnable);
		Dispatcher.Unregister(DispatchEventName.Svr_BonusVideoCollect,
			OnSvr_BonusVideoCollect);
		Dispatcher.Unregister(DispatchEventName.Svr_UserProfileUpdate,
			OnSvr_BonusVideoEnable);
		Dispatcher.Unregister(DispatchEventName.RewardAdComplete,
			OnRewardAdComplete);
	}

	private void Start()
	{
		isShowCollectEffect = false;
		OnSvr_BonusVideoEnable(null);
	}

	private IEventData OnSvr_BonusVideoEnable(IEventData EventData)
	{
		IsActive = RewardAdManager.Instance.CheckCanShowAd(CurPlace);
		if (IsActive && RewardText != null) {
			RewardText.text = UIExtension.NormalNumberString(ClientBase.JoinZoneResp_N.vedio_bonus);
		}

		// Each branch stops any running coroutine of its kind before starting a new one, so
		// repeated refreshes do not stack two loops.
		if (CurPlace == RewardAdManager.RewardAdPlace.rewarded_hourly) {
			// The hourly button animates only while TimeLeft is positive; a null event or an
			// expired timer hides it.
			if (ClientBase.BonusHourlyEventData_N != null && ClientBase.BonusHourlyEventData_N.TimeLeft > System.TimeSpan.FromMilliseconds(0)) {
				if (IsActive) {
					if (HourlyAnimationProcess != null) {
						StopCoroutine(HourlyAnimationProcess);
						HourlyAnimationProcess = null;
					}
					HourlyAnimationProcess = RunHourlyBonusAnimation();
					StartCoroutine(HourlyAnimationProcess);
				} else {
					if (HourlyAnimationProcess != null) {
						StopCoroutine(HourlyAnimationProcess);
						HourlyAnimationProcess = null;
					}
					BonusVideoBtn.gameObject.SetActive(false);
				}
			} else {
				BonusVideoBtn.gameObject.SetActive(false);
			}
		} else if (CurPlace == RewardAdManager.RewardAdPlace.rewarded_freecoins) {
			if (IsActive) {
				if (SlotAnimationProcess != null) {
					StopCoroutine(SlotAnimationProcess);
					SlotAnimationProcess = null;
				}
				SlotAnimationProcess = RunSlotsRoomAnimation();
				StartCoroutine(SlotAnimationProcess);
			} else {
				if (SlotAnimationProcess != null) {
					StopCoroutine(SlotAnimationProcess);
					SlotAnimationProcess = null;
				}
				BonusVideoBtn.gameObject.SetActive(false);
			}
		} else {
			BonusVideoBtn.gameObject.SetActive(IsActive);
		}
		canClick = IsActive;
		return null;
	}

	private IEnumerator RunHourlyBonusAnimation()
	{
		while (ClientBase.BonusHourlyEventData_N == null) {
			yield return new WaitForSecondsRealtime(1);
		}
		while (ClientBase.BonusHourlyEventData_N.TimeLeft > System.TimeSpan.FromMilliseconds(0)) {
			// Flips visibility every 8 real-time seconds, alternating shown and hidden spans,
			// until the timer reaches zero; the last state is left as is.
			BonusVideoBtn.gameObject.SetActive(!BonusVideoBtn.gameObject.activeSelf);
			yield return new WaitForSecondsRealtime(8);
		}
	}

	private IEnumerator RunSlotsRoomAnimation()
	{
		while (IsActive) {
			// Each cycle snaps the button to x=170, slides it to 0 in 0.5 s, holds 10 s, slides it
			// back and hides it, then waits 20 s; IsActive is checked only between cycles.
			BonusVideoBtn.transform.localPosition = new Vector3(SLOTS_VIDEO_BUTTON_POS_X, BonusVideoBtn.transform.localPosition.y, BonusVideoBtn.transform.localPosition.z);
			BonusVideoBtn.gameObject.SetActive(true);
			BonusVideoBtn.transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.InSine);
			yield return new WaitForSecondsRealtime(10);
			BonusVideoBtn.transform.DOLocalMoveX(SLOTS_VIDEO_BUTTON_POS_X, 0.5f).SetEase(Ease.OutSine).OnComplete(() => {
				BonusVideoBtn.gameObject.SetActive(false);
			});
			yield return new WaitForSecondsRealtime(20);
		}
		BonusVideoBtn.gameObject.SetActive(false);
	}

	public void OnPlayVideoBonus()
	{
		if (canClick) {
			// Cleared before the ad plays so a double tap starts only one ad; a later refresh
			// restores it from IsActive.
			canClick = false;
			Dispatcher.Dispatch(DispatchEventName.SpinAutoStop);

			isShowCollectEffect = false;
			RewardAdManager.Instance.PlayVideoAd(CurPlace);

			AudioManager.PlayOnShoot("btn", 1f);

			FBEventManager.Instance.LogAppEvent("video_click");

			DataAnalysisManager.Instance.SendLogForAnalysis(
				DataAnalysisManager.COMMAND_TYPE.video_button_click,
				CurEntrance,
				ClientBase.CurrentRoomId);
		}
	}

	public IEventData OnSvr_BonusVideoCollect(IEventData EventData)
	{
		OnSvr_BonusVideoEnable(null);
		if (isShowCollectEffect) {
			isShowCollectEffect = false;
			CoinCollectEffect_Video.CoinCount = 10;
			CoinCollectEffect_Video.ChipsUpdateEventData = ClientBase.Svr_BonusVideoEventData_N.Svr_ChipsUpdateEventData_N;
			// The store entrance starts the coins from the fixed position (187, 136); every other
			// entrance uses RunEffect's default.
			switch (CurEntrance) {
			case DataAnalysisManager.POSITION_TYPE.store:
				CoinCollectEffect_Video.RunEffect(new Vector3(187, 136));
				break;
			default: 
				CoinCollectEffect_Video.RunEffect();
				break;
			}
            ClientBase.Svr_BonusVideoEventData_N = null;
		}
		return null;
	}

	public IEventData OnRewardAdComplete(IEventData EventData)
	{
		RewardAdEventData rewardEvent = (RewardAdEventData)EventData;
		// Events for other places do not arm the effect, but the refresh below runs for every
		// event.
		if (rewardEvent != null && rewardEvent.place == (int)CurPlace) {
			isShowCollectEffect = true;
		}

		OnSvr_BonusVideoEnable(null);

		return null;
	}
}

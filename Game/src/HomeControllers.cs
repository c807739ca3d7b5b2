/*
 * Runs the lobby scene: entering it, handling the player's return from a machine, and queuing the
 * lobby popups. Awake stores this instance in the static Instance field and subscribes handlers to
 * dispatcher events, and OnDestroy unsubscribes the same set. When "LoginLoadingComplete" fires,
 * OnLoginEndProcess builds the slot list and waits for loading to finish. It then shows the
 * welcome bonus to a new user, or otherwise runs the update notice, the ad or Facebook prompt, the
 * store request, the hourly bonus and AddWorkFlow. Popups such as the festival sale, the offers,
 * the word puzzle and the bonuses are queued on HomeWorkFlowManager with a sort key instead of
 * being opened directly. Many coroutines poll static ClientBase fields until server data arrives,
 * and LoadingControllers.LoadingType decides which popups a login entry gets and which a return
 * from a machine gets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


public class HomeControllers : BaseSceneController
{
	/// <summary>
	/// CheckCurrentActivity produces only NONE or WORD_PUZZLE, so the other values never reach
	/// OnOpenActivityMainPageMessage from this class.
	/// </summary>
	public enum ActivityType
	{
		NONE,
		WORD_PUZZLE,
		WINNER_CHALLENGE,
		QUEST_CHALLENGE,
	}

	/// <summary>
	/// Assigned in Awake, so it holds the most recently awoken lobby controller.
	/// </summary>
	public static HomeControllers Instance;

	/// <summary>
	/// Parent for the popups created at runtime (welcome bonus, Facebook prompt, Facebook bonus,
	/// word puzzle), and the root under which Start searches for the SettingsView, inactive objects
	/// included.
	/// </summary>
	[SerializeField]
	Transform frontTransform;

	public CoinCollectEffect CommonCoinCollectEffect;

	/// <summary>
	/// Each object in this list is moved down 88 units in Start when the screen has a notch.
	/// </summary>
	[SerializeField]
	[Header("FitScreen")]
	List<GameObject> fitTallScreenGameObjectList;

	[Space(5)]
	public UpdateNotificationView UpdateNotificationView_N;
	public SlotsTournamentWinner SlotsTournamentWinner_N;
	public WelcomeBackBonusView WelcomeBackBonusView_N;
	public ReceiveAddRewardView ReceiveAddRewardView_N;
	public TournamentAdView TournamentAdView_N;

	/// <summary>
	/// The three word puzzle fields stay null until AddShowWordPuzzleFlow instantiates the
	/// downloaded word puzzle resource; CheckCurrentActivity and Update test for that.
	/// </summary>
	private WordPuzzleAdView WordPuzzleAdView_N;
	private GameObject WordPuzzleButton;
	private WordPuzzleView WordPuzzleView_N;
	public GameObject RollingBannerView;
	public SlotMachineItemManager SlotMachineItemManager_N;
	/// <summary>
	/// Set once the store items request is sent and never cleared here, so OnStoreIntial sends at
	/// most one request for each controller instance.
	/// </summary>
	bool isToGetStoreData = false;
	public BottomBarHome BottomBarHome_N;
	public FirstBuyViewFlowItem firstBuyViewFlowItem;
	public FullCourtFlowItem fullCourtFlowItem;
	public FirstBuyButton firstBuyButton;
	public FullCourtPromotionBanner fullCourtBanner;

	protected override void Awake ()
	{
		base.Awake ();
		HomeControllers.Instance = this;
		// In Unity a vSyncCount of 0 stops frames from waiting for the display refresh, so the
		// frame rate follows Application.targetFrameRate.
		QualitySettings.vSyncCount = 0;

		//Event
		Dispatcher.Register ("LoginLoading", new Dispatcher.DispatchEventHandler (this.OnLoginLoading));
		Dispatcher.Register ("LoginLoadingComplete", new Dispatcher.DispatchEventHandler (this.OnConnectionLoginLoadingComplete));

		Dispatcher.Register ("PurchaseSuccess", new Dispatcher.DispatchEventHandler (this.OnSvr_StoreBuySucessCollect));
		Dispatcher.Register ("AddFirstBuyPromotion", new Dispatcher.DispatchEventHandler (this.OnAddFirstBuyPromotion));

		Dispatcher.Register("Svr_SlotsTournamentEnd", new Dispatcher.DispatchEventHandler(OnTournamentEnd));
		Dispatcher.Register("Svr_UpdateWelcomeBackBonusResp", new Dispatcher.DispatchEventHandler(OnReceiveWelcomeBackBonus));
		Dispatcher.Register("Svr_UpdateUserAddRewardResp", new Dispatcher.DispatchEventHandler(OnReceiveUserAddReward));

		Dispatcher.Register("OpenActivityMainPage", new Dispatcher.DispatchEventHandler(OnOpenActivityMainPageMessage));
	}


	protected override void Start ()
	{
		base.Start();

		// On notched screens the listed objects move down 88 units while the settings panel moves
		// up 88. This runs once per Start, so a second Start would move them again.
		if (ConfigSceneModel.IsContainNotch)
		{
			for (int i = 0; i < fitTallScreenGameObjectList.Count; i++)
			{
				fitTallScreenGameObjectList[i].transform.localPosition = new Vector3(fitTallScreenGameObjectList[i].transform.localPosition.x, fitTallScreenGameObjectList[i].transform.localPosition.y - 88, fitTallScreenGameObjectList[i].transform.localPosition.z);
			}

			SettingsView SettingView = frontTransform.GetComponentInChildren<SettingsView>(true);
			if (SettingView != null)
			{
				SettingView.GetComponent<RectTransform>().anchoredPosition = new Vector2(SettingView.GetComponent<RectTransform>().anchoredPosition.x, SettingView.GetComponent<RectTransform>().anchoredPosition.y + 88);
			}
		}

		// A join-zone response that is already present means login has finished, so the completion
		// event is raised here to start OnLoginEndProcess without waiting for another dispatch.
		if (ClientBase.JoinZoneResp_N != null)
		{
			Dispatcher.Dispatch("LoginLoadingComplete");
		}
	}

	public override void OnView ()
	{
		base.OnView ();
		ViewIntial();
	}
	public void ViewIntial()
	{
		MainController.Instance.SetGameSpeed (1);
	}


	void OnDisable ()
	{
	}

	public void OnDestroy ()
	{
		//Event
		Dispatcher.Unregister ("LoginLoading", new Dispatcher.DispatchEventHandler (this.OnLoginLoading));
		Dispatcher.Unregister ("LoginLoadingComplete", new Dispatcher.DispatchEventHandler (this.OnConnectionLoginLoadingComplete));

		Dispatcher.Unregister ("PurchaseSuccess", new Dispatcher.DispatchEventHandler (this.OnSvr_StoreBuySucessCollect));
		Dispatcher.Unregister ("AddFirstBuyPromotion", new Dispatcher.DispatchEventHandler (this.OnAddFirstBuyPromotion));

		Dispatcher.Unregister("Svr_SlotsTournamentEnd", new Dispatcher.DispatchEventHandler(OnTournamentEnd));
		Dispatcher.Unregister("Svr_UpdateWelcomeBackBonusResp", new Dispatcher.DispatchEventHandler(OnReceiveWelcomeBackBonus));
		Dispatcher.Unregister("Svr_UpdateUserAddRewardResp", new Dispatcher.DispatchEventHandler(OnReceiveUserAddReward));

		Dispatcher.Unregister("OpenActivityMainPage", new Dispatcher.DispatchEventHandler(OnOpenActivityMainPageMessage));
	}

	public override void OnBackKeyPressed ()
	{

	}

	/// <summary>
	/// Stops every coroutine started on this behaviour. That includes the polling loops in the
	/// lobby process, the work flow and the resource downloads started here, so a new login begins
	/// from a clean state.
	/// </summary>
	public IEventData OnLoginLoading (IEventData EventData)
	{
		this.StopAllCoroutines ();
		return null;
	}

	/// <summary>
	/// Only starts the lobby process; any number of dispatches start that many concurrent runs.
	/// </summary>
	public IEventData OnConnectionLoginLoadingComplete (IEventData EventData)
	{
		this.StartCoroutine(OnLoginEndProcess());
		return null;
	}

	// 進入大廳初始流程
	public IEnumerator OnLoginEndProcess()
	{
		// Runs alongside the rest of this coroutine and is not awaited, so the slot list may still
		// be waiting for config after the code below has continued.
		this.StartCoroutine(OnSlotMachineItemManagerBuild());

		// Realtime waits are not affected by Time.timeScale, so this poll keeps running whatever
		// game speed is set.
		while(LoadingControllers.IsLoading)
		{
			yield return new WaitForSecondsRealtime(0.1f);
		}

		// 判斷New Player
		if (ClientBase.JoinZoneResp_N.is_new_user)
		{
			// Clearing the flag makes any later run of this process, and AddWorkFlow's own check,
			// take the returning-player path.
			ClientBase.JoinZoneResp_N.is_new_user = false;
			var welcomeBonusPrefab = Resources.Load("OneShotPrefabs/WelcomeBonus") as GameObject;
			var welcomeBonusObject = UnityEngine.Object.Instantiate(welcomeBonusPrefab) as GameObject;
			welcomeBonusObject.transform.SetParent(frontTransform);
			// Sibling index 0 makes it the first child of frontTransform, so under Unity UI
			// ordering the other children draw over it.
			welcomeBonusObject.transform.SetSiblingIndex(0);
			welcomeBonusObject.transform.localPosition = Vector3.zero;
			welcomeBonusObject.transform.localRotation = Quaternion.identity;
			welcomeBonusObject.transform.localScale = Vector3.one;

			var welcomeBonus = welcomeBonusObject.GetComponent<WelcomeBonus>();
			welcomeBonus.Init((long)ClientBase.JoinZoneResp_N.chips, CommonCoinCollectEffect);

			welcomeBonus.gameObject.SetActive(true);

			// Passing false loads the festival sale artwork without queuing its popup, so a new
			// user is not shown the sale on top of the welcome bonus.
			CheckFesitivalSale(false);
		}
		else // Process without WelcomeBonus Start
		{
			CheckUpdateNotification();
			CheckFBLoginAndAd();

			FBEventManager.Instance.LogAppEvent("lobby_enter");

			this.StartCoroutine(OnStoreIntial());
			this.StartCoroutine(OnBonusHourly());
			this.StartCoroutine(OnBonusVideoDetect());

			this.StartCoroutine(this.AddWorkFlow());

			ClientGameSlot.Instance.GetTournamentInfo();

			ClientGameSlot.Instance.ClaimInbox();

			// Only a login entry refreshes the jackpot list; a return from a machine keeps the
			// current one.
			if (LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLogin)
			{
				SlotJackpotManager.Instance.CallNewJackpotList();
			}
			Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventLogin);
		}

		this.RollingBannerView.gameObject.SetActive(true);
		// The slot list is resized according to whether the join response carried at least one
		// banner entry.
		SlotMachineItemManager_N.RefreshContentSize(ClientBase.JoinZoneResp_N.banner_info != null && ClientBase.JoinZoneResp_N.banner_info.Count > 0);
		yield break;
	}

	/// <summary>
	/// Does work only on a return from a machine (LoadingType not LoadingLogin). The first such
	/// return offers Facebook login when no Facebook id is stored. Each later return rolls once for
	/// a sale page, an interstitial or a rewarded ad. The counter rises on every non-login entry,
	/// so the Facebook offer is made at most once per counter reset.
	/// </summary>
	private void CheckFBLoginAndAd()
	{
		if (LoadingControllers.LoadingType != LoadingControllers.ELoadingType.LoadingLogin)
		{
			if (UserModel.Instance.BackToHallFromMachCount == 0)
			{
				if (string.IsNullOrEmpty(UserModel.Instance.FacebookUserId))
				{
					var facebookPrefab = Resources.Load("OneShotPrefabs/TryToFacebookLogin") as GameObject;
					var facebookObject = UnityEngine.Object.Instantiate(facebookPrefab) as GameObject;
					facebookObject.transform.SetParent(frontTransform);
					facebookObject.transform.localPosition = Vector3.zero;
					facebookObject.transform.localRotation = Quaternion.identity;
					facebookObject.transform.localScale = Vector3.one;
					facebookObject.SetActive(true);

					TryToFBLoginView tryToFBLogin = facebookObject.GetComponent<TryToFBLoginView>();
					tryToFBLogin.onShowView();
				}
			}
			else
			{
				// Percent weights for the sale, interstitial and rewarded choices, each 30 unless
				// the server table has an entry for that place.
				int showA = 30;
				int showB = 30;
				int showC = 30;
				if(RewardAdManager.Instance.RewardAdPercent.ContainsKey(RewardAdManager.RewardAdPlace.sale_backhall))
				{
					showA = RewardAdManager.Instance.RewardAdPercent[RewardAdManager.RewardAdPlace.sale_backhall];
				}
				if(RewardAdManager.Instance.RewardAdPercent.ContainsKey(RewardAdManager.RewardAdPlace.intersititial_backhall))
				{
					showB = RewardAdManager.Instance.RewardAdPercent[RewardAdManager.RewardAdPlace.intersititial_backhall];
				}
				if(RewardAdManager.Instance.RewardAdPercent.ContainsKey(RewardAdManager.RewardAdPlace.rewarded_backhall))
				{
					showC = RewardAdManager.Instance.RewardAdPercent[RewardAdManager.RewardAdPlace.rewarded_backhall];
				}
				// Integer Random.Range excludes its upper bound, so the roll is 0 to 99.
				int random = UnityEngine.Random.Range(0, 100);

				// With the default weights, a roll of 95 is not below 90 and nothing shows. A roll
				// of 75 tries the rewarded ad; if that can't show, the roll becomes 60 and the
				// interstitial is tried; if that fails too, the roll becomes 30 and the sale page
				// opens. Each fallback lowers the roll into the next band, so the loop ends within
				// three passes.
				while (random < showA + showB + showC)
				{
					if (random > showA + showB)
					{
						if(RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_backhall))
						{ 
							// Once the player has been registered at least VideoAdCompulsoryDay1
							// days and no video has played today, the ad plays directly; otherwise
							// the rewarded-ad offer view is shown.
							if (RewardAdManager.Instance.RegisterDay >= RewardAdManager.Instance.VideoAdCompulsoryDay1)
							{
								if (UserModel.Instance.LastVideoAdPlayTime.Date < DateTime.Now.Date)
								{
									RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.rewarded_backhall, true);
									break;
								}
							}
							
							RewardAdManager.Instance.ShowRewardAdView(RewardAdManager.RewardAdPlace.rewarded_backhall);
							break;
						}
						else
						{
							random = showA + showB;
						}
					}
					else if (random > showA)
					{
						if(RewardAdManager.Instance.CheckCanShowInterstitialAd(RewardAdManager.RewardAdPlace.intersititial_backhall))
						{
							RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.intersititial_backhall, false);
							break;
						}
						else
						{
							random = showA;
						}
					}
					else
					{
						PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.HAPPY_HOUR_PACK;
						MainController.Instance.NavigateTo("Promote");
						break;
					}
				}
			}

			UserModel.Instance.BackToHallFromMachCount++;
		}
	}

	/// <summary>
	/// Only runs on a login entry and shows at most one notice, the first entry in list order that
	/// passes every check. Any exception, such as a time string that doesn't match the format, is
	/// caught and skips the rest of the list.
	/// </summary>
	void CheckUpdateNotification()
	{
		try
		{
			if (LoadingControllers.LoadingType != LoadingControllers.ELoadingType.LoadingLogin)
			{
				return;
			}

			if (ConfigSettingModel.Instance.NotificationList != null && ConfigSettingModel.Instance.NotificationList.NotificationData != null)
			{
				for (int i = 0; i < ConfigSettingModel.Instance.NotificationList.NotificationData.Count; i++)
				{
					DateTime configStartDateTime = DateTime.ParseExact(ConfigSettingModel.Instance.NotificationList.NotificationData[i].StartTime, "yyyy-MM-dd HH:mm:ss", null);
					DateTime configEndDateTime = DateTime.ParseExact(ConfigSettingModel.Instance.NotificationList.NotificationData[i].EndTime, "yyyy-MM-dd HH:mm:ss", null);
					// The fixed value 120 has to lie within the entry's inclusive MinVersion to
					// MaxVersion range, and the current local time has to fall strictly between
					// the start and end times.
					if (120 >= ConfigSettingModel.Instance.NotificationList.NotificationData[i].MinVersion && 120 <= ConfigSettingModel.Instance.NotificationList.NotificationData[i].MaxVersion && DateTime.Now > configStartDateTime && DateTime.Now < configEndDateTime)
					{
						// The showing count is reset when the stored date is not today; a single
						// count is shared by every notification entry.
						if (DateTime.Now.ToString("yyyy-MM-dd") != UserModel.Instance.UpdateNotificationShowDate)
						{
							UserModel.Instance.UpdateNotificationShowCount = 0;
						}

						// A ShowCount of 0 means no daily limit. For example, with ShowCount 2 and
						// two showings already today, the entry is skipped.
						if (UserModel.Instance.UpdateNotificationShowCount < ConfigSettingModel.Instance.NotificationList.NotificationData[i].ShowCount || ConfigSettingModel.Instance.NotificationList.NotificationData[i].ShowCount == 0)
						{
							UserModel.Instance.UpdateNotificationShowDate = DateTime.Now.ToString("yyyy-MM-dd");
							UserModel.Instance.UpdateNotificationShowCount++;
						}
						else
						{
							continue;
						}

						// Type 2 entries concern one machine and are skipped when that machine is
						// local or its download version already matches the config.
						if (ConfigSettingModel.Instance.NotificationList.NotificationData[i].Type == 2)
						{
							SlotMachineData slotData = UserModel.Instance.SlotMachineDataGet(ConfigSettingModel.Instance.NotificationList.NotificationData[i].MachineId, string.Empty);
							SlotMachineConfig slotConfig = ConfigSettingModel.SlotMachineConfigGet(ConfigSettingModel.Instance.NotificationList.NotificationData[i].MachineId);

							if (slotData.IsLocal || slotData.MachineDownloadVersion == slotConfig.MachineDownloadVersion)
							{
								continue;
							}
						}

						UpdateNotificationView_N.data = ConfigSettingModel.Instance.NotificationList.NotificationData[i];
						UpdateNotificationView_N.onShowView();
						break;
					}
				}
			}
		}
		catch (Exception)
		{
			Debug.LogError("Error in CheckUpdateNotification()");
		}
	}

	/// <summary>
	/// Waits for the network config before building the list. On a login entry it also positions
	/// the list at the machine the player last joined.
	/// </summary>
	public IEnumerator OnSlotMachineItemManagerBuild()
	{
		while(ClientBase.IsConfigSettingSetFromNet == false)
		{
			yield return new WaitForSecondsRealtime(0.1f);
		}

		SlotMachineItemManager_N.Intial ();

		if (LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLogin)
		{
			SlotMachineItemManager_N.SetMachineIndex (UserModel.Instance.LastJoinedSlotMachineId, 1);
		}


		yield break;
	}

	public IEnumerator OnStoreIntial()
	{
		// Delays the store request by two realtime seconds, and skips it when in-app purchasing is
		// already initialised or a request was already sent.
		yield return new WaitForSecondsRealtime(2f);

		if (!MainController.Instance.IsIAPIntial && !isToGetStoreData) {
			isToGetStoreData = true;
			ClientGameSlot.Instance.Store_Items();
		}

		yield break;
	}

	public IEventData OnSvr_StoreBuySucessCollect (IEventData EventData)
	{
		if (StoreControllers.IsShow == false) //Add for dispatch wait shop close issue
		{
			// Re-dispatches the chips update carried inside the stored purchase result, provided
			// both objects exist.
			if (ClientBase.Svr_StoreBuySucessEventData_N != null && ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N != null)
			{
				Dispatcher.Dispatch ("Svr_ChipsUpdate", ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N);
			}
		}

		return null;
	}

	/// <summary>
	/// Queues the Facebook login bonus only when the stored bonus data exists, is flagged as a
	/// Facebook bonus, has a chips update, and carries the "facebookBindingBonus" command. The
	/// popup object is created inactive and handed to the work flow queue.
	/// </summary>
	IEnumerator OnBonusFacebook()
	{
		if (ClientBase.Svr_BonusFacebookEventData_N == null || !ClientBase.Svr_BonusFacebookEventData_N.IsBonusFacebook)
		{
			yield break;
		}

		if (ClientBase.Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N == null)
		{
			yield break;
		}

		if (ClientBase.Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N.command != "facebookBindingBonus")
		{
			yield break;
		}

		var fbBonusPrefab = Resources.Load("OneShotPrefabs/FacebookLoginBonus") as GameObject;
		var fbBounsObject = UnityEngine.Object.Instantiate(fbBonusPrefab) as GameObject;
		fbBounsObject.transform.SetParent(frontTransform);
		fbBounsObject.SetActive(false);
		fbBounsObject.transform.SetSiblingIndex(0);
		fbBounsObject.transform.localPosition = Vector3.zero;
		fbBounsObject.transform.localRotation = Quaternion.identity;
		fbBounsObject.transform.localScale = Vector3.one;

		FBLoginBonusView fbLoginBonus = fbBounsObject.GetComponent<FBLoginBonusView>();
		HomeWorkFlowManager.Instance.AddFlow(fbLoginBonus, HomeWorkFlowManager.WorkFlowSort.FBLoginBonus);
	}

	public IEnumerator OnBonusHourly()
	{
		yield return new WaitForSecondsRealtime(0.1F);

		//Auto get 1st Time fetch reward
		BottomBarHome_N.BonusHourlySet(true);
		yield break;
	}

	public IEnumerator OnBonusVideoDetect()
	{
		yield return new WaitForSecondsRealtime(2);
		Dispatcher.Dispatch("Svr_BonusVideoEnable");
		yield break;
	}

	/// <summary>
	/// A new user gets none of these popups. Otherwise the coroutine waits for loading to end, the
	/// market product list to be filled and the user profile to arrive. It holds IsForcePause true
	/// while the popup coroutines are started and clears it afterwards.
	/// </summary>
	IEnumerator AddWorkFlow()
	{
		if (ClientBase.JoinZoneResp_N.is_new_user)
		{
			yield break;
		}

		while	(LoadingControllers.IsLoading)
		{
			yield return new WaitForSecondsRealtime(2f);
		}

		while (MainController.Instance.AllMarketProductTypeDictionary == null || MainController.Instance.AllMarketProductTypeDictionary.Count == 0)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		while (ClientBase.GetUserProfileResp_N == null)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		HomeWorkFlowManager.IsForcePause = true;

		// Passing true also queues the festival sale popup once its artwork is loaded.
		CheckFesitivalSale(true);

		yield return new WaitForSecondsRealtime(0.1f);

		this.StartCoroutine(AddShowWordPuzzleFlow());

		this.StartCoroutine(ShowFirstBuyButton());

		// On a return from a machine only the festival sale check, the word puzzle and the
		// first-buy button run; the remaining popups belong to a fresh launch. The queue is
		// resumed here, as at the end, so these and later popups still show.
		if (LoadingControllers.LoadingType != LoadingControllers.ELoadingType.LoadingLogin)
		{
			HomeWorkFlowManager.IsForcePause = false;
			HomeWorkFlowManager.Instance.StartNextFlow();
			yield break;
		}

		this.StartCoroutine(OnBonusFacebook());
		this.StartCoroutine(AddTournamentAdViewFlow());
		this.StartCoroutine(CheckLoginSelectedOffer());
		this.StartCoroutine(AddShowFullCourtPromotionFlow());

		// Three frames plus 0.2 scaled seconds pass before the pause lifts. Coroutines that finish
		// within that time have their items queued first; those still polling, such as the offer
		// check with its 0.5 s waits, add theirs later.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForSeconds(0.2f);
		HomeWorkFlowManager.IsForcePause = false;

		// The queue is started only when no work flow item is showing already.
		if (HomeWorkFlowManager.IsShow == false)
		{
			HomeWorkFlowManager.Instance.StartNextFlow();
		}
	}

	/// <summary>
	/// Waits for the same product list and profile data as AddWorkFlow, then refreshes the
	/// first-buy button.
	/// </summary>
	public IEnumerator ShowFirstBuyButton()
	{
		while (MainController.Instance.AllMarketProductTypeDictionary == null || MainController.Instance.AllMarketProductTypeDictionary.Count == 0)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		while (ClientBase.GetUserProfileResp_N == null)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		// On a new day the show count resets and a deadline one hour ahead (3,600,000 ms) is
		// stored in ticks. The date itself is written by AddShowFirstBuyPromotionFlow when it
		// queues the popup.
		if (DateTime.Now.ToString("yyyy-MM-dd") != UserModel.Instance.FirstBuyShowDate)
		{
			UserModel.Instance.FirstBuyShowCount = 0;
			DateTime configEndDateTime = DateTime.Now.AddMilliseconds(3600000);
			UserModel.Instance.FirstBuyEndTime = configEndDateTime.Ticks;
		}

		firstBuyButton.OnRefreshView();
	}

	/// <summary>
	/// Waits for at least one promotion entry plus another half second, and then queues the
	/// selected offer only for players whose profile shows at least one payment.
	/// </summary>
	public IEnumerator CheckLoginSelectedOffer()
	{
		while (ClientBase.PromotionInfoRespList.Count == 0)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}
		yield return new WaitForSecondsRealtime(0.5f);

		if (ClientBase.GetUserProfileResp_N.pay_times <= 0)
		{
			yield break;
		}

		// The offer has no view of its own, so an empty object with a handler item stands in for
		// it in the queue; ShowLoginSelectedOffer runs when the queue reaches it.
		GameObject flowItemObject = new GameObject("flowitem");
		HomeWorkFlowHandlerItem LoginSelectedFlowItem = flowItemObject.AddComponent<HomeWorkFlowHandlerItem>();
		LoginSelectedFlowItem.transform.SetParent(this.transform);
		LoginSelectedFlowItem.OnStartFlowHandler = ShowLoginSelectedOffer;
		HomeWorkFlowManager.Instance.AddFlow(LoginSelectedFlowItem, HomeWorkFlowManager.WorkFlowSort.SelectedPromotion);
	}

	/// <summary>
	/// PromoteController holds one flow item at a time. The previous item is ended and destroyed
	/// before this one takes its place and the Promote page opens as the selected offer.
	/// </summary>
	private void ShowLoginSelectedOffer(HomeWorkFlowHandlerItem flowItem)
	{
		if (PromoteController.FlowHandlerItem != null)
		{
			HomeWorkFlowHandlerItem previousFlowItem = PromoteController.FlowHandlerItem;
			PromoteController.FlowHandlerItem = null;
			previousFlowItem.EndFlow();
			if (previousFlowItem.gameObject != null)
			{
				// Destroy only takes effect at the end of the frame, so the object is detached
				// first to take it out of this hierarchy at once.
				previousFlowItem.gameObject.transform.parent = null;
				UnityEngine.Object.Destroy(previousFlowItem.gameObject);
			}
		}
		PromoteController.FlowHandlerItem = flowItem;
		PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.SELECTED_OFFER;
		MainController.Instance.NavigateTo("Promote");
	}

	/// <summary>
	/// Every branch that decides against the full-court popup falls back to the first-buy
	/// promotion, except a return from a machine, which ends after loading the banner background.
	/// </summary>
	public IEnumerator AddShowFullCourtPromotionFlow()
	{
		while (ClientBase.PromotionInfoRespList.Count == 0)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		if(PromoteController.IsFullCourtPromotionOpen)
		{
			fullCourtBanner.loadBackground();

			if (LoadingControllers.LoadingType != LoadingControllers.ELoadingType.LoadingLogin)
			{
				yield break;
			}

			// The popup is queued only once the full-court background sprite has loaded.
			while (PromoteController.Instance.FullCourtBackgroud.sprite == null)
			{
				yield return new WaitForSecondsRealtime(0.5f);
			}

			if (DateTime.Now.ToString("yyyy-MM-dd") != UserModel.Instance.FullCourtPromotionShowDate)
			{
				UserModel.Instance.FullCourtPromotionShowCount = 0;
			}

			ProtoMessage.PromotionInfo info = PromoteController.Instance.GetFullCourtPromotionInfo();

			if (info != null)
			{
				// An eject_times of -1 means no daily limit. For example, with eject_times 2 and
				// two showings today, the first-buy promotion is tried instead.
				if (UserModel.Instance.FullCourtPromotionShowCount < info.eject_times || info.eject_times == -1)
				{
					UserModel.Instance.FullCourtPromotionShowDate = DateTime.Now.ToString("yyyy-MM-dd");
					UserModel.Instance.FullCourtPromotionShowCount++;

					HomeWorkFlowManager.Instance.AddFlow(fullCourtFlowItem, HomeWorkFlowManager.WorkFlowSort.FullCourtPromotion);
				}
				else
				{
					OnAddFirstBuyPromotion(null);

                }
			}
			else
			{
				OnAddFirstBuyPromotion(null);
			}
		}
		else
		{
			OnAddFirstBuyPromotion(null);
        }
	}


	/// <summary>
	/// For players with no payments only, and at most two showings per day, since
	/// ShowFirstBuyButton resets the count on a new day.
	/// </summary>
	public IEnumerator AddShowFirstBuyPromotionFlow()
	{
		if (ClientBase.GetUserProfileResp_N.pay_times > 0)
		{
			yield break;
		}

		if (UserModel.Instance.FirstBuyShowCount < 2)
		{
			UserModel.Instance.FirstBuyShowDate = DateTime.Now.ToString("yyyy-MM-dd");
			UserModel.Instance.FirstBuyShowCount++;

			HomeWorkFlowManager.Instance.AddFlow(firstBuyViewFlowItem, HomeWorkFlowManager.WorkFlowSort.FirstBuyPromotion);
		}
	}

	public IEnumerator AddShowWordPuzzleFlow()
	{
		// Does nothing once the puzzle time has run out.
		if (ClientBase.WordPuzzleLeftTime <= TimeSpan.FromMilliseconds(0))
		{
			yield break;
		}

		ResourceDownloadManager.ResourceType type = ResourceDownloadManager.ResourceType.WordPuzzle;

		if (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
		{
			// The download runs as a coroutine on this behaviour, so OnLoginLoading stops it as
			// well; the loop below polls every second until the resource is there.
			StartCoroutine(ResourceDownloadManager.Instance.DownloadResource(type));
		}

		while (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
		{
			yield return new WaitForSecondsRealtime(1f);
		}

		GameObject WordPuzzle = Instantiate(ResourceDownloadManager.Instance.GetDownloadGameObject(type));
		// Passing false to SetParent keeps the object's local layout instead of preserving its
		// world position.
		WordPuzzle.transform.SetParent(frontTransform, false);
		WordPuzzle.transform.localPosition = Vector3.zero;
		WordPuzzle.transform.localScale = Vector3.one;

		// The children are looked up by name, so the prefab must contain objects named exactly
		// "WordPuzzleView", "WordPuzzleButton" and "WordPuzzleAdView".
		WordPuzzleView_N = WordPuzzle.transform.Find("WordPuzzleView").gameObject.GetComponent<WordPuzzleView>();
		WordPuzzleButton = WordPuzzle.transform.Find("WordPuzzleButton").gameObject;
		WordPuzzleButton.SetActive(ClientBase.WordPuzzleLeftTime > TimeSpan.FromMilliseconds(0));
		WordPuzzleButton.GetComponent<Button>().onClick.AddListener(WordPuzzleView_N.OnShowView);

		WordPuzzleAdView_N = WordPuzzle.transform.Find("WordPuzzleAdView").gameObject.GetComponent<WordPuzzleAdView>();

		while (ClientBase.WordPuzzleCollected_N == null)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		// The ad view is queued only on a login entry and only if time is still left after waiting
		// for the collected data.
		if (ClientBase.WordPuzzleLeftTime > TimeSpan.FromMilliseconds(0) && (LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLogin))
		{
			HomeWorkFlowManager.Instance.AddFlow(WordPuzzleAdView_N, HomeWorkFlowManager.WorkFlowSort.WordPuzzleAdView);
		}

		Dispatcher.Dispatch("ActivityDownloadFinish");
	}

	public IEventData OnAddFirstBuyPromotion(IEventData EventData)
	{
		this.StartCoroutine(AddShowFirstBuyPromotionFlow());
		return null;
	}


	/// <summary>
	/// A non-null event of another type makes the cast throw. The winner view is shown only when
	/// the event is present and carries more than zero chips.
	/// </summary>
	public IEventData OnTournamentEnd(IEventData eventData)
	{
		TournamentEndEventData data = (TournamentEndEventData)eventData;

		if (data != null && data.chips > 0)
		{
			StartCoroutine(SlotsTournamentWinner_N.ShowContent(data.rank, data.chips, data.tournament_id));
		}

		return eventData;
	}

	public IEventData OnReceiveWelcomeBackBonus(IEventData eventData)
	{
		StartCoroutine(AddWelcomeBackBonusFlow());

		return null;
	}

	public IEventData OnReceiveUserAddReward(IEventData eventData)
	{
		StartCoroutine(UserAddRewardFlow());

		return null;
	}

	/// <summary>
	/// Ends at once without a welcome-back response. Otherwise it waits for the chips data and
	/// clears the shared field after taking it, so the next event has to wait for fresh data.
	/// </summary>
	private IEnumerator AddWelcomeBackBonusFlow()
	{
		if (ClientBase.UpdateWelcomeBackBonusResp_N == null)
		{
			yield break;
		}

		while (ClientBase.WelcomeBackBonusUpdateChipsData == null)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		WelcomeBackBonusView_N.ChipsUpdateData = ClientBase.WelcomeBackBonusUpdateChipsData;
		ClientBase.WelcomeBackBonusUpdateChipsData = null;
		HomeWorkFlowManager.Instance.AddFlow(WelcomeBackBonusView_N, HomeWorkFlowManager.WorkFlowSort.WelcomeBackBonus);
	}

	public IEnumerator AddTournamentAdViewFlow()
	{
		if (ClientBase.JoinZoneResp_N.tournament_left_time > 0 && LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLogin)
		{
			HomeWorkFlowManager.Instance.AddFlow(TournamentAdView_N, HomeWorkFlowManager.WorkFlowSort.TournamentAdView);
		}
		yield break;
	}

	/// <summary>
	/// Only type 1 rewards wait for and take chips data; other types are queued without chips data.
	/// </summary>
	public IEnumerator UserAddRewardFlow()
	{
		while (LoadingControllers.IsLoading)
		{
			yield return new WaitForSecondsRealtime(2f);
		}

		if (ClientBase.UpdateUserAddRewardResp_N.type == 1)
		{
			while (ClientBase.UpdateUserAddRewardChipsData == null)
			{
				yield return new WaitForSecondsRealtime(0.5f);
			}

			ReceiveAddRewardView_N.ChipsUpdateData = ClientBase.UpdateUserAddRewardChipsData;
			ClientBase.UpdateUserAddRewardChipsData = null;
		}

		HomeWorkFlowManager.Instance.AddFlow(ReceiveAddRewardView_N, HomeWorkFlowManager.WorkFlowSort.UserAddRewardView);
	}


	//FestivalSale
	private void CheckFesitivalSale(bool isShow)
	{
		if (LoadingControllers.LoadingType != LoadingControllers.ELoadingType.LoadingLogin)
		{
			return;
		}
		if (PromoteController.Instance.CheckCanShowFestivalSale())
		{
			StartCoroutine(GetFestivalSaleResource(isShow));
		}
		else
		{
			UserModel.Instance.FestivalSaleShowCount = 0;
		}
	}

	private IEnumerator GetFestivalSaleResource(bool isShow)
	{
		ResourceDownloadManager.ResourceType type = ResourceDownloadManager.ResourceType.FestivalSale;

		if (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
		{
			// Unlike the word puzzle poll, this yields on the download coroutine itself and
			// continues as soon as it finishes.
			yield return StartCoroutine(ResourceDownloadManager.Instance.DownloadResource(type));
		}

		// The artwork becomes the festival sale view's background and is placed under that view.
		GameObject festivalSale = Instantiate(ResourceDownloadManager.Instance.GetDownloadGameObject(type));
		PromoteController.Instance.FestivalSaleView.ImageBg = festivalSale;
		festivalSale.transform.SetParent(PromoteController.Instance.FestivalSaleView.transform);
		festivalSale.transform.localPosition = Vector3.zero;
		festivalSale.transform.localScale = Vector3.one;
		festivalSale.gameObject.SetActive(true);

		if(!isShow)
		{
			yield break;
		}

		GameObject flowItemObject = new GameObject("flowitem");
		HomeWorkFlowHandlerItem FesitivalFlowItem = flowItemObject.AddComponent<HomeWorkFlowHandlerItem>();
		FesitivalFlowItem.transform.SetParent(this.transform);
		FesitivalFlowItem.OnStartFlowHandler = ShowFesitivalSale;
		HomeWorkFlowManager.Instance.AddFlow(FesitivalFlowItem, HomeWorkFlowManager.WorkFlowSort.FestivalPromotion);
	}

	/// <summary>
	/// Works like ShowLoginSelectedOffer: ends and destroys the flow item PromoteController held
	/// before, then opens the Promote page as the festival sale.
	/// </summary>
	private void ShowFesitivalSale(HomeWorkFlowHandlerItem flowItem)
	{
		if (PromoteController.FlowHandlerItem != null)
		{
			HomeWorkFlowHandlerItem previousFlowItem = PromoteController.FlowHandlerItem;
			PromoteController.FlowHandlerItem = null;
			previousFlowItem.EndFlow();
			if (previousFlowItem.gameObject != null)
			{
				previousFlowItem.gameObject.transform.parent = null;
				UnityEngine.Object.Destroy(previousFlowItem.gameObject);
			}
		}
		PromoteController.FlowHandlerItem = flowItem;
		PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.FESTIVAL_SALE;
		MainController.Instance.NavigateTo("Promote");
	}

	//Activity
	public IEventData OnOpenActivityMainPageMessage(IEventData eventData)
	{
		ActivityType type = CheckCurrentActivity();

		if (type == ActivityType.WORD_PUZZLE)
		{
			WordPuzzleView_N.OnShowView();
		}

		return eventData;
	}

	/// <summary>
	/// Returns WORD_PUZZLE only when time is left, the resource has been downloaded, the collected
	/// data has arrived and the view has been instantiated; otherwise it returns NONE.
	/// </summary>
	public ActivityType CheckCurrentActivity()
	{
		ActivityType type = ActivityType.NONE;

		if (ClientBase.WordPuzzleLeftTime > TimeSpan.FromMilliseconds(0))
		{
			ResourceDownloadManager.ResourceType resourceType = ResourceDownloadManager.ResourceType.WordPuzzle;
			if (ResourceDownloadManager.Instance.GetDownloadGameObject(resourceType) == null || ClientBase.WordPuzzleCollected_N == null || WordPuzzleView_N == null)
			{
				return type;
			}
			type = ActivityType.WORD_PUZZLE;
		}

		return type;
	}

	/// <summary>
	/// Keeps the word puzzle button's visibility in line with the time left, checked every frame
	/// once the button exists.
	/// </summary>
	protected override void Update()
	{
		base.Update();

		if (WordPuzzleButton != null)
		{
			if (WordPuzzleButton.activeSelf && ClientBase.WordPuzzleLeftTime <= TimeSpan.FromMilliseconds(0))
			{
				WordPuzzleButton.SetActive(false);
			}

			if (!WordPuzzleButton.activeSelf && ClientBase.WordPuzzleLeftTime > TimeSpan.FromMilliseconds(0))
			{
				WordPuzzleButton.SetActive(true);
			}
		}
	}
}

/*
 * Decides whether an ad may be shown for a numbered placement, plays it through Heyzap, and
 * applies the cooldowns, daily counts and analytics that follow. Placements 1–99 are
 * interstitials, 100–999 are rewarded videos, and 1000 and up are never fetched. StartSdk
 * registers the display listeners that route a finished video to CompleteVideoAd and a closed or
 * failed interstitial to closeInterstitialAd, so results before it runs are not handled. Daily
 * counts live in UserModel. Update ticks down every countdown and refills the counts when the
 * local date changes.
 */
using UnityEngine;
using System;
using Firebase.Analytics;
using System.Collections.Generic;

public class RewardAdManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so the most recently awakened instance is the one every caller reaches.
	/// </summary>
	public static RewardAdManager Instance;

	public enum ClaimVideoOtherBonusType
	{
		rewarded_addwinning	= 1,
		rewarded_doublenextspin	= 2,
	}
	/// <summary>
	/// The numeric range of a value picks the ad kind, and Enum.GetName of the value doubles as the
	/// Heyzap tag for fetch, availability and show calls.
	/// </summary>
	public enum RewardAdPlace
	{
		none,
		intersititial_daily							= 1,
		intersititial_hourly						= 2,
		intersititial_backhall						= 3,
		rewarded_shop								= 100,
		rewarded_hourly								= 101,
		rewarded_freecoins							= 102,
		rewarded_doublenextspin						= 103,
		rewarded_addwinning							= 104,
		rewarded_backhall							= 105,
		rewarded_daily								= 106,
		rewarded_download							= 107,
		rewarded_closeshop							= 108,
		rewarded_closeoffer							= 109,
		rewarded_inbox								= 110,
		sale_close_store							= 1000,
		sale_remove_ad								= 1001,
		sale_backhall								= 1002,
		sale_speed_levelup							= 1003,
	}
	/// <summary>
	/// Gates the daily refill in Update; until it is set from outside, the counts are never reset
	/// to the per-day values.
	/// </summary>
	public bool hasInitConfig;
	[HideInInspector]
	public int InterstitialAdLeftCount { get { return UserModel.Instance.InterstitialAdLeftCount; } set { UserModel.Instance.InterstitialAdLeftCount = value; } }
	[HideInInspector]
	public int VideoAdLeftCount { get { return UserModel.Instance.VideoAdLeftCount; } set { UserModel.Instance.VideoAdLeftCount = value; } }
	[HideInInspector]
	public int AddWinningAdCount { get { return UserModel.Instance.AddWinningAdCount; } set { UserModel.Instance.AddWinningAdCount = value; } }
	public long AddWinningNumber;
	public bool isForuneBooster;
	public int AddWinningCountMax;
	public int AddWinning_Less1500_Percent = 100;
	public int AddWinning_Less20000_Percent = 50;
	public int AddWinning_Less30000_Percent = 40;


	private const string REWARDED_IMPRESSION		= "rewarded_impression";
	private const string REWARDED_PLAY 				= "rewarded_play";
	private const string REWARDED_FINISH			= "rewarded_finish";
	private const string INTERSTITIAL_PLAY 			= "interstitial_play";
	private const string REWARDED_FORCE_PLAY		= "rewarded_forcePlay";

	/// <summary>
	/// Percent chance used by CheckCanShowAd and closeInterstitialAd; a placement without an entry
	/// counts as 100. For example, rewarded_addwinning at 20 passes only when Random.Range(0, 100)
	/// returns 0–19.
	/// </summary>
	public Dictionary<RewardAdPlace, int> RewardAdPercent = new Dictionary<RewardAdPlace, int>
	{
		{ RewardAdPlace.intersititial_hourly	, 50 },
		{ RewardAdPlace.rewarded_doublenextspin	, 10 },
		{ RewardAdPlace.rewarded_addwinning		, 20 },
		{ RewardAdPlace.rewarded_closeshop		, 50 },
		{ RewardAdPlace.rewarded_closeoffer		, 50 },
	};

	[HideInInspector]
	public TimeSpan InterstitialAdCountdownTime;
	[HideInInspector]
	public TimeSpan VideoAdCountdownTime;
	[HideInInspector]
	public TimeSpan DoubleNextSpinCountdownTime;
	[HideInInspector]
	public TimeSpan InboxVideoCountdownTime;
	[HideInInspector]
	public TimeSpan LevelupBoostCountdownTime;
	[HideInInspector]
	public TimeSpan FortuneBoostAddWinCountdownTime;
	[HideInInspector]
	public int InterstitialAdOpenLevel = 10;
	[HideInInspector]
	public int VideoAdOpenLevel = 6;
	[HideInInspector]
	public int InterstitialAdCountPerDay = 10;
	[HideInInspector]
	public int VideoAdCountPerDay = 10;
	[HideInInspector]
	public TimeSpan InterstitialAdCooldownTime = TimeSpan.FromSeconds(180);
	[HideInInspector]
	public TimeSpan VideoAdCooldownTime = TimeSpan.FromSeconds(60);
	[HideInInspector]
	public TimeSpan DoubleNextSpinCooldownTime = TimeSpan.FromSeconds(300);
	[HideInInspector]
	public TimeSpan InboxVideoCooldownTime = TimeSpan.FromSeconds(60);
	[HideInInspector]
	public TimeSpan LevelupBoostCooldownTime = TimeSpan.FromSeconds(180);
	[HideInInspector]
	public TimeSpan FortuneBoostAddWinCooldownTime = TimeSpan.FromSeconds(600);
	[HideInInspector]
	public int VideoAdCompulsoryDay1 = 3;
	[HideInInspector]
	public int VideoAdCompulsoryDay2 = 7;
	[HideInInspector]
	public int RegisterDay;
	[HideInInspector]
	public int DoubleNextSpinExBonus = 250;

	bool IsSDKStarted;
	/// <summary>
	/// Holds the flag from the latest PlayAd call until CompleteVideoAd resets it, so PlayVideoAd
	/// and CompleteVideoAd both see how the current video was requested.
	/// </summary>
	bool isFroceShowVideoAd;

	void Awake()
	{
		Instance = this;
		// Zeroes the interstitial and video countdowns so the first ads are not blocked.
		initAdConfig ();
	}

	void Start()
	{
	}

	public void StartSdk()
	{
		// Guards against a second start, which would otherwise re-run Start and register the
		// listeners again.
		if (!IsSDKStarted) 
		{
			IsSDKStarted = true;
			Heyzap.HeyzapAds.SetGdprConsent(true);
			Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);

			// FetchAd itself skips none and the sale values, so iterating every value is harmless.
			foreach (RewardAdManager.RewardAdPlace rewardAdPlace in Enum.GetValues( typeof( RewardAdManager.RewardAdPlace ) ))
			{
				FetchAd (rewardAdPlace);
			}

			// Matches the returned tag to an enum name; if no name matches, nothing is completed.
			Heyzap.HZIncentivizedAd.AdDisplayListener listener = (string adState, string adTag) => {
				if (adState.Equals("incentivized_result_complete")){
					foreach (int i in Enum.GetValues( typeof( RewardAdManager.RewardAdPlace ) ))
					{
						string place = Enum.GetName(typeof(RewardAdManager.RewardAdPlace), i);
						if (place == adTag){
							CompleteVideoAd((RewardAdManager.RewardAdPlace)i);
							break;
						}
					}
				}
				if (adState.Equals("incentivized_result_incomplete")){
					// An incomplete video always reports none, and CloseVideoAd does not use the
					// place anyway.
					CloseVideoAd(RewardAdManager.RewardAdPlace.none);
				}
			};
			Heyzap.HZIncentivizedAd.SetDisplayListener(listener);

			Heyzap.HZInterstitialAd.AdDisplayListener interstitialListener = (string adState, string adTag) => {

				if ( adState.Equals( "show" ) )
				{
					// Sent when the ad has been visibly shown to the user
				}
				// Both hide and failed run closeInterstitialAd, so a failed show still starts the
				// cooldown and uses one of the day's interstitials.
				if ( adState.Equals( "hide" ) )
				{
					// Sent when the ad has been dismissed, and focus returned to the game
					closeInterstitialAd();
				}
				if ( adState.Equals( "click" ) )
				{
					// Sent when the user clicks on an interstitial
				}
				if ( adState.Equals( "failed" ) )
				{
					// Sent when the SDK attempts to show an ad, but fails for some reason
					closeInterstitialAd();
				}
				if ( adState.Equals( "available" ) )
				{
					// Sent when the SDK detects that an interstitial ad has loaded and is available to be shown.
				}
				if ( adState.Equals( "fetch_failed" ) )
				{
					// Sent when the SDK attempts to fetch an interstitial from the network, but was unsuccessful
				}
				if ( adState.Equals( "audio_starting" ) )
				{
					// Sent just before the SDK plays any audio
				}
				if ( adState.Equals( "audio_finished" ) )
				{
					// Sent when the SDK is done playing any audio
				}
			};
			Heyzap.HZInterstitialAd.SetDisplayListener(interstitialListener);
		}
	}

	private void initAdConfig()
	{
		InterstitialAdCountdownTime = TimeSpan.Zero;
		VideoAdCountdownTime = TimeSpan.Zero;
	}

	/// <summary>
	/// The interstitial daily count is spent here, while the video count is spent in
	/// CompleteVideoAd.
	/// </summary>
	public void StartInterstitialAdCoolDown()
	{
		InterstitialAdCountdownTime = InterstitialAdCooldownTime;
		InterstitialAdLeftCount--;
	}

	/// <summary>
	/// Dispatches Svr_BonusVideoEnable now, and Update dispatches it again when the countdown
	/// reaches zero.
	/// </summary>
	public void StartVideoAdCoolDown()
	{
		VideoAdCountdownTime = VideoAdCooldownTime;
		Dispatcher.Dispatch( NotifyConst.Svr_BonusVideoEnable );
	}

	public void StartDoubleNextSpinCoolDown()
	{
		DoubleNextSpinCountdownTime = DoubleNextSpinCooldownTime;
		Dispatcher.Dispatch( NotifyConst.Svr_BonusVideoEnable );
	}
	public void StartInboxVideoCoolDown()
	{
		InboxVideoCountdownTime = InboxVideoCooldownTime;
	}
	public void StartLevelupBoostCooldownTime()
	{
		LevelupBoostCountdownTime = LevelupBoostCooldownTime;
	}

	public void StartFortuneBoostAddWinCooldownTime()
	{
		FortuneBoostAddWinCountdownTime = FortuneBoostAddWinCooldownTime;
	}

	/// <summary>
	/// Examples: 3 fetches an interstitial, 105 an incentivized ad, and 0 or 1000 fetch nothing.
	/// </summary>
	public void FetchAd( RewardAdManager.RewardAdPlace place )
	{
		if ( (int)place > 0 && (int)place < 1000 )
		{
			var tag = Enum.GetName (typeof(RewardAdManager.RewardAdPlace), place);
			if (  (int)place < 100 )
			{
				Heyzap.HZInterstitialAd.Fetch( tag );
			}
			else 
			{
				Heyzap.HZIncentivizedAd.Fetch( tag );
			}
		}
	}

	/// <summary>
	/// Eligibility is checked first, then a percent roll. Every call rolls again, so repeated
	/// checks can differ. Values of 100 and up, sale values included, take the video check, and
	/// values below 100 take the interstitial check.
	/// </summary>
	public bool CheckCanShowAd( RewardAdManager.RewardAdPlace place )
	{
		var ret = false;
		if ( ( (int)place >= 100 && CheckCanShowVideoAd (place) )
			||
			( (int)place < 100 && CheckCanShowInterstitialAd (place) ) )
		{
			if ( RewardAdPercent.ContainsKey( place ) )
			{
				ret = UnityEngine.Random.Range( 0, 100 ) < RewardAdPercent[place];
			}
			else
			{
				ret = true;
			}
		}
		return ret;
	}

	public bool CheckCanShowInterstitialAd( RewardAdManager.RewardAdPlace place )
	{
		var ret = false;
		// A missing profile, or is_del_adv set, makes the result false.
		if ( ClientBase.GetUserProfileResp_N != null && !ClientBase.GetUserProfileResp_N.is_del_adv )
		{
			var tag = Enum.GetName (typeof(RewardAdManager.RewardAdPlace), place);
			var showOptions = new Heyzap.HZShowOptions();
			showOptions.Tag = tag;
			// All must hold: an ad is loaded for the tag, interstitials remain today, the cooldown
			// has ended, and the zone level reaches InterstitialAdOpenLevel.
			if ( Heyzap.HZInterstitialAd.IsAvailable( tag )
				&&
				InterstitialAdLeftCount > 0
				&&
				InterstitialAdCountdownTime <= TimeSpan.FromMilliseconds( 0 )
				&&
				ClientBase.JoinZoneResp_N != null
				&&
				ClientBase.JoinZoneResp_N.game_level >= InterstitialAdOpenLevel )
			{
				ret = true;
			}
		}
		return ret;
	}

	/// <summary>
	/// The shared video cooldown always applies. Double-next-spin and inbox also need their own
	/// countdowns to have ended.
	/// </summary>
	public bool CheckCanShowVideoAd( RewardAdManager.RewardAdPlace place )
	{
		var ret = false;
		if ( ClientBase.GetUserProfileResp_N != null && !ClientBase.GetUserProfileResp_N.is_del_adv )
		{
			var tag = Enum.GetName (typeof(RewardAdManager.RewardAdPlace), place);
			var showOptions = new Heyzap.HZIncentivizedShowOptions();
			showOptions.Tag = tag;
			if ( Heyzap.HZIncentivizedAd.IsAvailable( tag )
				&&
				VideoAdLeftCount > 0
				&&
				ClientBase.JoinZoneResp_N != null
				&&
				ClientBase.JoinZoneResp_N.game_level >= VideoAdOpenLevel )
			{
				if ( place == RewardAdManager.RewardAdPlace.rewarded_doublenextspin )
				{
					ret = DoubleNextSpinCountdownTime <= TimeSpan.FromMilliseconds( 0 ) && VideoAdCountdownTime <= TimeSpan.FromMilliseconds( 0 );
				} 
				else if ( place == RewardAdManager.RewardAdPlace.rewarded_inbox )
				{
					ret = InboxVideoCountdownTime <= TimeSpan.FromMilliseconds( 0 ) && VideoAdCountdownTime <= TimeSpan.FromMilliseconds( 0 );
				}
				else
				{
					ret = VideoAdCountdownTime <= TimeSpan.FromMilliseconds( 0 );
				}
			}
		}
		return ret;
	}

	/// <summary>
	/// A rewarded placement shows the RewardAd view first unless it is forced, in which case the
	/// video plays at once. Values 1–99 play an interstitial. none does nothing, and sale values
	/// fall into the rewarded branch.
	/// </summary>
	public void PlayAd( RewardAdManager.RewardAdPlace place ,bool isFroce = false)
	{
		isFroceShowVideoAd = isFroce;
		if ( (int)place >= 100)
		{
			if (isFroceShowVideoAd) 
			{
				PlayVideoAd (place);
			} 
			else 
			{
				ShowRewardAdView (place);
			}

		}
		else if ( (int)place > 0)
		{
			SendFirebaseEvent (INTERSTITIAL_PLAY, place.ToString ());
			PlayInterstitialAd( place );
		}
	}

	public void ShowRewardAdView(RewardAdManager.RewardAdPlace place)
	{
		SendFirebaseEvent (REWARDED_IMPRESSION, place.ToString ());

		var tag = Enum.GetName (typeof(RewardAdManager.RewardAdPlace), place);
		// Set before navigating so the RewardAd view knows which placement it serves.
		RewardAdController.CurPlace = place;
		MainController.Instance.NavigateTo( "RewardAd" );
	}

	private void PlayInterstitialAd( RewardAdManager.RewardAdPlace place )
	{
		var tag = Enum.GetName (typeof(RewardAdManager.RewardAdPlace), place);
		// When no interstitial is loaded, nothing is shown.
		if ( Heyzap.HZInterstitialAd.IsAvailable( tag ) )
		{
			Heyzap.HZInterstitialAd.ShowWithOptions( new Heyzap.HZShowOptions() { Tag = tag } );
		}
	}

	public void closeInterstitialAd()
	{
		// The remove-ads promote appears only if sale_remove_ad is added to RewardAdPercent,
		// because the initial table has no entry for it.
		if ( Instance.RewardAdPercent.ContainsKey( RewardAdManager.RewardAdPlace.sale_remove_ad )
			&& 
			UnityEngine.Random.Range( 0, 100 ) < Instance.RewardAdPercent[RewardAdManager.RewardAdPlace.sale_remove_ad] )
		{
			PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.REMOVE_ADS;
			MainController.Instance.NavigateTo( "Promote" );
		}
		// Runs whether or not the promote was shown.
		StartInterstitialAdCoolDown();
	}

	public void PlayVideoAd( RewardAdManager.RewardAdPlace place )
	{
		var tag = Enum.GetName (typeof(RewardAdManager.RewardAdPlace), place);
		if ( Heyzap.HZIncentivizedAd.IsAvailable( tag ) )
		{
			if ((int)place >= 100)
			{
				if (isFroceShowVideoAd) 
				{
					SendFirebaseEvent (REWARDED_FORCE_PLAY, place.ToString ());
				} 
				else 
				{
					SendFirebaseEvent (REWARDED_PLAY, place.ToString ());
				}
			}
			Heyzap.HZIncentivizedAd.ShowWithOptions( new Heyzap.HZIncentivizedShowOptions() { Tag = tag } );
		}
		// Recorded even when no video was available to show.
		UserModel.Instance.LastVideoAdPlayTime = DateTime.Now;
	}

	public void CompleteVideoAd( RewardAdManager.RewardAdPlace place )
	{
		// These three placements skip the generic Bonus_VideoClaim; the RewardAdComplete dispatch
		// below still carries their place.
		if (place != RewardAdManager.RewardAdPlace.rewarded_doublenextspin
			&& place != RewardAdManager.RewardAdPlace.rewarded_addwinning
			&& place != RewardAdManager.RewardAdPlace.rewarded_daily
			)
		{
			ClientGameSlot.Instance.Bonus_VideoClaim();
		}

		VideoAdLeftCount--;
		// Inbox starts its own cooldown and also claims the inbox at once.
		if ( place == RewardAdManager.RewardAdPlace.rewarded_doublenextspin )
		{
			StartDoubleNextSpinCoolDown();
		} 
		else if ( place == RewardAdManager.RewardAdPlace.rewarded_inbox )
		{
			StartInboxVideoCoolDown();
			ClientGameSlot.Instance.ClaimInbox();
		}
		// The shared video cooldown starts after the placement-specific one, for every placement.
		StartVideoAdCoolDown();

		RewardAdEventData eData = new RewardAdEventData();
		eData.place = (int)place;
		Dispatcher.Dispatch( NotifyConst.RewardAdComplete, eData );
		// Forced plays log _forcePlay at start but no _finish.
		if ((int)place >= 100 && !isFroceShowVideoAd)
		{
			SendFirebaseEvent (REWARDED_FINISH, place.ToString ());
		}
		isFroceShowVideoAd = false;
		AppsFlyerManager.Instance.TrackRewardedVideo ("1");
	}

	public void CloseVideoAd( RewardAdManager.RewardAdPlace place )
	{
		Dispatcher.Dispatch( NotifyConst.RewardAdClose );
	}
		
	/// <summary>
	/// Builds the event name as the place name plus a suffix, e.g. rewarded_shop with REWARDED_PLAY
	/// gives rewarded_shop_play. An unknown event name leaves null, and nothing is logged.
	/// </summary>
	private void SendFirebaseEvent( string eventName, string place)
	{
		string newEventName = null;
		switch (eventName)
		{
		case REWARDED_IMPRESSION:
			newEventName = string.Format ("{0}{1}", place.ToString(), "_impression");
			break;
		case REWARDED_PLAY:
			newEventName = string.Format ("{0}{1}", place.ToString(), "_play");
			break;
		case REWARDED_FINISH:
			newEventName = string.Format ("{0}{1}", place.ToString (), "_finish");
			break;
		case INTERSTITIAL_PLAY:
			newEventName = string.Format ("{0}{1}", place.ToString (), "_play");
			break;
		case REWARDED_FORCE_PLAY:
			newEventName = string.Format ("{0}{1}", place.ToString (), "_forcePlay");
			break;
		default:
			newEventName = null;
			break;
		}

		if (!string.IsNullOrEmpty(newEventName)) 
		{
			FirebaseAnalytics.LogEvent (newEventName);
		}
	}

	/// <summary>
	/// Uses unscaledDeltaTime so cooldowns keep running when Time.timeScale is 0. Each countdown is
	/// reduced only while positive, so it stops at zero or just below.
	/// </summary>
	void Update()
	{
		if ( InterstitialAdCountdownTime > TimeSpan.FromMilliseconds( 0 ) )
		{
			InterstitialAdCountdownTime -= TimeSpan.FromSeconds( Time.unscaledDeltaTime );
			if ( InterstitialAdCountdownTime <= TimeSpan.FromMilliseconds( 0 ) )
			{
			}
		}
		if ( VideoAdCountdownTime > TimeSpan.FromMilliseconds( 0 ) )
		{
			VideoAdCountdownTime -= TimeSpan.FromSeconds( Time.unscaledDeltaTime );
			// Fires once, because on the next frame the countdown is no longer positive and this
			// block is skipped.
			if ( VideoAdCountdownTime <= TimeSpan.FromMilliseconds( 0 ) )
			{
				Dispatcher.Dispatch( NotifyConst.Svr_BonusVideoEnable );
			}
		}
		if ( DoubleNextSpinCountdownTime > TimeSpan.FromMilliseconds( 0 ) )
		{
			DoubleNextSpinCountdownTime -= TimeSpan.FromSeconds( Time.unscaledDeltaTime );
		}
		if ( InboxVideoCountdownTime > TimeSpan.FromMilliseconds( 0 ) )
		{
			InboxVideoCountdownTime -= TimeSpan.FromSeconds( Time.unscaledDeltaTime );
			if ( InboxVideoCountdownTime <= TimeSpan.FromMilliseconds( 0 ) )
			{
				// The inbox is also claimed when its cooldown runs out.
				ClientGameSlot.Instance.ClaimInbox();
			}
		}
		if ( LevelupBoostCountdownTime > TimeSpan.FromMilliseconds( 0 ) )
		{
			LevelupBoostCountdownTime -= TimeSpan.FromSeconds( Time.unscaledDeltaTime );
		}

		if ( FortuneBoostAddWinCountdownTime > TimeSpan.FromMilliseconds( 0 ) )
		{
			FortuneBoostAddWinCountdownTime -= TimeSpan.FromSeconds( Time.unscaledDeltaTime );
		}

		if ( hasInitConfig )
		{
			// Compares local calendar dates. If the stored date was yesterday, it becomes today
			// and both counts refill, to 10 each with the defaults.
			if ( UserModel.Instance.AdLeftCountDate.Date != DateTime.Now.Date )
			{
				UserModel.Instance.AdLeftCountDate = DateTime.Now.Date;
				InterstitialAdLeftCount = InterstitialAdCountPerDay;
				VideoAdLeftCount = VideoAdCountPerDay;
			}
		}
	}

}

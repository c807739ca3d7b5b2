/*
 * Drives a slots game's session with a SmartFox server from a single Unity component.
 * ConnectionProcessStart holds the connect back until the configuration download has finished,
 * OnConnection then sends the login, and the joinZone extension reply seeds the player's chips,
 * experience and timers before it fires a chain of follow-up requests. Most outgoing calls share
 * one shape: dispatch Svr_Send to arm a no-reply watch, check the logged-in flag, wrap a protobuf
 * message under key "b" and send an extension request. OnExitnsion_Response answers with
 * Svr_Receive and a switch on the command name, and many of its cases rely on state that an
 * earlier reply left behind. Update runs the loop each frame: it recomputes the logged-in flag,
 * sends a heartbeat, checks the watch, pumps SmartFox's queued events and counts down bonus and
 * event timers.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using ProtoMessage;
using System.Collections.Generic;

/// <summary>
/// MonoBehaviour that owns the SmartFox client. It connects after the remote config loads, logs in,
/// sends protobuf requests, routes replies to Dispatcher events, and keeps most replies in static
/// fields so screens can read them without a reference to this component. Static state outlives the
/// instance; UnIntial is what resets it.
/// </summary>
public class ClientBase : MonoBehaviour
{
	/// <summary>
	/// When true, ConnectionProcessStart skips the config download and only reads
	/// ConfigSettingModel.Instance before it starts waiting. It still waits on
	/// IsConfigSettingSetFromNet, and in this class only the download coroutine sets that flag, so
	/// on this branch the connect starts only once that flag is already true.
	/// </summary>
	public static bool IsConfigSettingLocal = false;
	/// <summary>
	/// LoadNetConfigSetting sets this to true when the download ends, whether or not the file
	/// parsed, and ConnectionProcessStart polls it. Nothing in this class sets it back to false, so
	/// once it is true, a later ConnectionProcessStart does not wait for its own download.
	/// </summary>
	public static bool IsConfigSettingSetFromNet = false;
    /// <summary>
    /// Cleared at the start of every ConnectionProcessStart. While it is true, Update does not open
    /// the lost view when the logged-in flag drops from true to false.
    /// </summary>
    public static bool IsSwitchToFacebook = false;

    #region URL&Config
    /// <summary>
    /// Format string that takes the platform name as {0} and a config tag as {1}.
    /// ConnectionProcessStart fills it, and LoadNetConfigSetting appends a query string to the
    /// result.
    /// </summary>
    public const string URLConfigSetting = "http://cdn.example/GameConfig/{0}/{1}/ConfigSetting.xml";    
    public const string URLConfigSettingTest = "http://staging.example:91/DorviNia/GameConfig/{0}/{1}/ConfigSetting.xml";   
    public const bool IsTestServer = false;
    public const bool IsLocalResource = false;
    public const bool IsDebugLog = false;
    /// <summary>
    /// A public field, so Unity serializes it and it can be set in the Inspector. Spin reads
    /// TestDataList at this index directly, so a value outside the list throws before any request
    /// is built.
    /// </summary>
    public int TestDataIndex = 0;
    /// <summary>
    /// Optional test inputs for Spin, one string per spin. The list is not read when it is null or
    /// empty, or when the bet carries its own TestData.
    /// </summary>
    public List<string> TestDataList;
    public int TestLotteryIndex = -1;
    protected string ServerUrl = "http://config.example:9091/server-config/get";
    protected string url = "game-server.example";    
    protected int portId = 9871;  
    protected string zoneName = "ae-slots";
    #endregion
        
    #region Client
    /// <summary>
    /// Order request that store code outside this class fills and Store_Order sends; that method
    /// sets only its version. UnIntial sets it to null and nothing here creates a new one, so it
    /// has to be assigned again before the first order after a reset.
    /// </summary>
    public static ProtoMessage.OrderReq OrderReq = new ProtoMessage.OrderReq();
    /// <summary>
    /// Written by IsConnectedLogined_Refresh from Update on each frame, and cleared at once by
    /// LogoutOut. Request methods test it before sending, so between refreshes it can lag the
    /// client's real state by up to a frame.
    /// </summary>
    public bool IsConnectedLogined = false;
	/// <summary>
	/// Seconds left of the reconnection allowance. OnConnection_Retry sets it to RetryDelayDef, and
	/// IsConnectedLogined_Refresh counts it down only while a retry is running.
	/// </summary>
	protected double RetryDelay = 0d;
	/// <summary>
	/// Seconds a reconnection attempt may run before the logged-in flag is forced false.
	/// </summary>
	protected const double RetryDelayDef = 30d;     
    /// <summary>
    /// isRetry and isResume together encode the reconnection phase. Both are false when idle or
    /// after a loss, isRetry alone is true while SmartFox retries, and both are true after a
    /// resume. Only the middle state runs the RetryDelay countdown.
    /// </summary>
    protected bool isRetry = false;
    protected bool isResume = false;
    /// <summary>
    /// Seconds of real time since the last heartbeat, grown in Update only while logged in. Intial
    /// sets it to 60 rather than 0, so it already stands at the limit when the login completes.
    /// </summary>
    protected float KeepConnectionDelay;
    /// <summary>
    /// Heartbeat interval in seconds. Update sends a heartbeat once KeepConnectionDelay is strictly
    /// greater than this.
    /// </summary>
    protected const float KeepConnectionDelay_Default = 60;    
    /// <summary>
    /// Armed by OnSvr_Send and disarmed by OnSvr_Receive. While it is true, OnConnectLostDetect
    /// counts how long no reply has come.
    /// </summary>
    public bool IsConnectLostDetect = false;
    /// <summary>
    /// Seconds of unscaled time since the watch was last armed or reset. A send, a reply and the
    /// opening of the lost view each set it back to 0.
    /// </summary>
    public float ConnectLostDelay = 0f;
    /// <summary>
    /// No-reply limits for lost-connection detection: 30 s in play, and 60 s while a loading screen
    /// is up.
    /// </summary>
    public const float ConnectLostDelaySet = 30f;
    public const float LoginLostDelaySet = 60f;
    /// <summary>
    /// Reset to 0 by Intial, and by OnConnection when a connect succeeds.
    /// </summary>
    public int LoginRetryCount = 0;
    public const int LoginRetryCountSet = 3;
    /// <summary>
    /// Limit chosen on each call of OnConnectLostDetect: 60 while a loading screen is up and 30
    /// otherwise. It is kept as a field but is only read inside that call.
    /// </summary>
    private float maxDelayTime = 0f;
    /// <summary>
    /// IsConnectedLogined as it stood before this frame's refresh. Update compares the two to catch
    /// the frame on which the login is lost.
    /// </summary>
    private bool oldIsConnectedLogined = false;

    /// <summary>
    /// Created by Intial and set to null by UnIntial. Most request methods reach it only after the
    /// IsConnectedLogined check, and the refresh makes that flag true only while this field is
    /// non-null. Unconnection, RoomGet and Room_IsIn use it without that check.
    /// </summary>
    public Sfs2X.SmartFox SmartFox = null;   

    /// <summary>
    /// Set by showConnectLostView just before it hands a relogin to LoginManager: true when a
    /// Facebook user id is stored, false otherwise.
    /// </summary>
    public static bool IsFacebookLogin;
    /// <summary>
    /// Login request that Login(string, string) fills and sends. It has to exist before that call;
    /// UnIntial sets it to null, so after a reset it must be assigned again before the next login.
    /// </summary>
    public static LoginReq LoginReq_N;
    /// <summary>
    /// The joinZone reply, kept as a live mirror of the player. updatechips writes the final chip
    /// count into it, updateexp its level and experience, and editUserInfo its name, avatar and
    /// about. showConnectLostView sets it to null before a relogin, and handlers that check it for
    /// null skip their writes until the next joinZone.
    /// </summary>
    public static JoinZoneResp JoinZoneResp_N;
    public static Svr_UserInfoEventData Svr_UserInfoEventData_N;
    /// <summary>
    /// Replaced on every getUserProfile reply that has a payload, even when parsing gives null.
    /// Only a parsed reply dispatches Svr_UserProfileUpdate.
    /// </summary>
    public static GetUserProfileResp GetUserProfileResp_N;
    /// <summary>
    /// Latest chip update of any command, stored before the command is routed to its branch.
    /// </summary>
    public static UpdateChipsResp UpdateChipsResp_N;
    /// <summary>
    /// Latest updateexp reply. Its level, experience and required experience are also copied into
    /// JoinZoneResp_N.
    /// </summary>
    public static UpdateExpResp UpdateExpResp_N;
    /// <summary>
    /// Shared level-up object. updatechips with the levelUpBonus command sets its chip event, and
    /// updateexp sets its level-up flags and experience event on the same instance.
    /// </summary>
    public static Svr_ExpsLevelUpEventData Svr_ExpsLevelUpEventData_N;
    /// <summary>
    /// Filled when updatechips arrives with the facebookBindingBonus command. The joinZone handler
    /// reads its IsBonusFacebook flag and chip change, and subtracts that change from the starting
    /// chip count.
    /// </summary>
    public static Svr_BonusFacebookEventData Svr_BonusFacebookEventData_N;
    public static bool IsDailyBonusDetect;
    /// <summary>
    /// Latest dailyBonus offer, stored only when the reply parses.
    /// </summary>
    public static DailyBonusResp DailyBonusResp_N;
    /// <summary>
    /// Holds the daily bonus countdown. The joinZone, dailyBonusCollect and bonusLeftTime replies
    /// set its TimeLeft, and Update counts it down to zero.
    /// </summary>
    public static DailyBonusEventData DailyBonusEventData_N;
    /// <summary>
    /// Latest dailyBonusCollect reply, replaced by each one.
    /// </summary>
    public static DailyBonusCollectResp DailyBonusCollectResp_N;
    /// <summary>
    /// Built by updatechips with the dailyBonusCollect command. The dailyBonusCollect reply later
    /// sends it as the payload of Svr_BonusDailyCollect.
    /// </summary>
    public static Svr_BonusDailyCollectEventData Svr_BonusDailyCollectEventData_N;
    /// <summary>
    /// Hourly bonus amounts, step index and countdown. The joinZone reply creates it, and the
    /// hourlyBonus and bonusLeftTime replies write into that same object.
    /// </summary>
    public static BonusHourlyEventData BonusHourlyEventData_N;
    /// <summary>
    /// Carries the chip event of an hourly claim. updatechips with the hourlyBonus command stores
    /// the chips here, and the hourlyBonus reply dispatches the object with Svr_BonusHourlyCollect.
    /// </summary>
    public static Svr_BonusHourlyEventData Svr_BonusHourlyEventData_N;
    public static BonusVideoEventData BonusVideoEventData_N;
    public static Svr_BonusVideoEventData Svr_BonusVideoEventData_N;
    public static Svr_BonusBankruptEventData Svr_BonusBankruptEventData_N;
    public static PromoteInfoResp PromoteInfoResp_N;
    /// <summary>
    /// Latest promotionInfo reply for each promotion type, keyed by the reply's type field.
    /// </summary>
    public static Dictionary<int, PromotionInfoResp> PromotionInfoRespList;
    public static Svr_BonusEmailEventData Svr_BonusEmailEventData_N;
    /// <summary>
    /// Item list from the items reply, stored before IAP is initialised and the store screen is
    /// preloaded.
    /// </summary>
    public static ItemsResp StoreItemsResp_N;
    /// <summary>
    /// Shared purchase object. updatechips with a store command sets its chip event, and the order
    /// reply sets OrderResp_N on the same instance.
    /// </summary>
    public static Svr_StoreBuySucessEventData Svr_StoreBuySucessEventData_N;
    /// <summary>
    /// Latest joinRoom reply. RoonEnter_Intial and UnIntial clear it.
    /// </summary>
    public static JoinRoomResp JoinRoomResp_N;
    /// <summary>
    /// In this class it is read only by the joinRoom reply, where its Version becomes
    /// CurrentRoomId, so it must be set before that reply arrives.
    /// </summary>
    public static SlotMachineConfig SlotMachineConfig_N;
    public static SlotMachineData SlotMachineData_N;
    /// <summary>
    /// Shared by two replies for one spin: updatechips with the spin command sets its chip event,
    /// and the spin reply sets SpinResp_N. The same object is reused from spin to spin.
    /// </summary>
    public static Svr_SpinEventData Svr_SpinEventData_N;
    public static BigWinBroadcastResp BigWinBroadcastResp_N;
    public static BigWinBroadcastResp BigWinBroadcastResp_WaitingForSpin;
    /// <summary>
    /// Recent big-win broadcasts, oldest first, at most 20. Intial creates it empty and UnIntial
    /// sets it to null.
    /// </summary>
    public static List<BroadcastMessage> BroadcastList;
    /// <summary>
    /// Left time of the type 5 promotion, recomputed from its end_time on each such promotionInfo
    /// reply. Update does not count this one down.
    /// </summary>
    public static TimeSpan FullCourtPromotionLeftTime;
    /// <summary>
    /// Collected-puzzle state from the wordPuzzleCollected reply. The wordPuzzleProgress handler
    /// copies total_bet into it, so it has to be loaded before progress arrives.
    /// </summary>
    public static WordPuzzleCollected WordPuzzleCollected_N;
    /// <summary>
    /// Set at joinZone from milliseconds and counted down in Update, which dispatches
    /// WordPuzzleTimeEnd once when it reaches zero.
    /// </summary>
    public static TimeSpan WordPuzzleLeftTime;
    public static WordPuzzleProgress WordPuzzleProgress_N;
    public static TimeSpan ChristmasChallengeLeftTime;
    public static ClaimUserChristmasChallengeResp ClaimUserChristmasChallengeResp_N;
    public static UpdateChristmasChallengeResp UpdateChristmasChallengeResp_N;
    public static ClaimChristmasChallengePrizeResp ClaimChristmasChallengePrizeResp_N;
    /// <summary>
    /// Set at joinZone from milliseconds and counted down in Update. It reaches zero without any
    /// event.
    /// </summary>
    public static TimeSpan TournamentLeftTime;
    public static TimeSpan WinnerChallengeLeftTime;
    public static PlayChristmasBonusResp PlayChristmasBonusResp_N;
    public static MammothMiniGameResp MammothMiniGameResp_N;
    /// <summary>
    /// Set at joinZone from a value in seconds. Update does not count it down.
    /// </summary>
    public static TimeSpan HourlyBonusBoosterLeftTime;
    /// <summary>
    /// Set at joinZone from milliseconds. Update counts it down and dispatches
    /// QuestChallengeTimeEnd once at zero; a positive value at joinZone also triggers the quest
    /// challenge request.
    /// </summary>
    public static TimeSpan QuestChallengeLeftTime;
    public static ClaimUserChallengeResp ClaimUserQuestChallengeResp_N;
    public static UpdateChallengeResp UpdateQuestChallengeResp_N;
    public static ClaimChallengePrizeResp ClaimQuestChallengePrizeResp_N;
    public static UpdateUserAddRewardResp UpdateUserAddRewardResp_N;
    public static ClaimVideoOtherBonusResp ClaimVideoOtherBonusResp;
    public static GetRebuyConfigResp GetRebuyConfigResp;
    public static PlayRebuyResp PlayRebuyResp;
    /// <summary>
    /// Set at joinZone from seconds. Update counts it down and dispatches FestivalSaleTimeEnd at
    /// zero, and buying any festival-sale product dispatches the same event early.
    /// </summary>
    public static TimeSpan FestivalSaleLeftTime;
    public static ClaimRedeemResp ClaimRedeemResp;
    /// <summary>
    /// Replaced on every claimInbox reply that has a payload, even when parsing gives null.
    /// </summary>
    public static ClaimInboxInfo ClaimInboxInfo;

    /// <summary>
    /// Set true by each stored broadcast. In this class only Intial and UnIntial set it back to
    /// false.
    /// </summary>
    public static bool BroadcastHasNew = false;
    /// <summary>
    /// Machine id of the current game room. The joinRoom reply sets it from
    /// SlotMachineData_N.Version, and the joinZone reply and RoomExit_LastJoined set it to 0.
    /// Jackpot wins are recorded against it.
    /// </summary>
    public static int CurrentRoomId = 0;
    /// <summary>
    /// Chip event of the last tournament prize. A new prize first dispatches the held event as a
    /// plain chip update and then replaces it.
    /// </summary>
    public static Svr_ChipsUpdateEventData SlotTournamentChipsUpdateEvent_N = null;
    public static ClaimUserWinnerChallengeResp UserWinnerChallengeResp_N = null;
    /// <summary>
    /// Index into UserWinnerChallengeResp_N.winnerChallenge of the active challenge, or 99 when
    /// none is active. The claimUserWinnerChallenge and claimWinnerChallengePrize replies choose
    /// it, and updatewinnerchallenge writes through it.
    /// </summary>
    public static int UserWinnerChallengeActiveIndex = 0;
    /// <summary>
    /// Chip value from the latest updatewinnerchallenge push, stored as it arrives.
    /// </summary>
    public static int UserWinnerChallengeSpinCollect = 0;
    /// <summary>
    /// Id of the winner-challenge prize whose claim is in flight, or 0 when none is.
    /// ClaimWinnerChallengePrize sets it, and both the success reply and the error reply clear it.
    /// </summary>
    public static int UserWinnerChallengeClaimingId = 0;
    /// <summary>
    /// Chip event of the last winner-challenge prize, held without being dispatched. It is applied
    /// as a plain chip update when the next winner-challenge prize or a userRating chip update
    /// arrives.
    /// </summary>
    public static Svr_ChipsUpdateEventData UserWinnerChallengeChipsUpdateEvent_N = null;
    public static UpdateWelcomeBackBonusResp UpdateWelcomeBackBonusResp_N = null;
    /// <summary>
    /// Chip event from updatechips with the updatewelcomebackbonus command. It is only stored, and
    /// the joinZone handler subtracts its change from the starting chip count.
    /// </summary>
    public static Svr_ChipsUpdateEventData WelcomeBackBonusUpdateChipsData = null;
    /// <summary>
    /// Booster updates whose command is a store order go to the result field below; all others land
    /// here.
    /// </summary>
    public static UpdateFortuneBoosterResp UpdateFortuneBoosterSpinResp_N = null;
    public static UpdateFortuneBoosterResp UpdateFortuneBoosterResultResp_N = null;
    public static JoinLotteryResp JoinLotteryResp = null;
    public static PlayLotteryResp PlayLotteryResp = null;
    public static ClaimFragmentResp ClaimFragmentResp = null;
    public static UpdateLotteryTicketResp UpdateLotteryTicketResp = null;
    /// <summary>
    /// Set by updatechips with the playLottery and claimFragment commands. This class stores them
    /// without dispatching them.
    /// </summary>
    public static Svr_ChipsUpdateEventData PlayLotteryUpdateChipsData = null;
    public static Svr_ChipsUpdateEventData LotteryPuzzleUpdateChipsData = null;
    /// <summary>
    /// Machine id of the last joined machine. The joinRoom reply changes it only when a different
    /// machine is joined, and the userRating chip update adds it to the rated list.
    /// </summary>
    public static int LastJoinMachineId = 0;
    /// <summary>
    /// Spin replies received since the current machine was joined. A join to a different machine
    /// resets it to 0, and a rejoin of the same machine keeps counting.
    /// </summary>
    public static int MachineSpinCount = 0;
    public static Svr_ChipsUpdateEventData SlotsMachineRatingUpdateChipsData = null;
    /// <summary>
    /// Chip event from updatechips with the userAddReward command. It is dispatched at once and
    /// also kept, so the joinZone handler can subtract its change from the starting chip count.
    /// </summary>
    public static Svr_ChipsUpdateEventData UpdateUserAddRewardChipsData = null;
    /// <summary>
    /// Set from broken_bonus_level in the getUserAdvConfig reply.
    /// </summary>
    public static int bankruptMaxLevel = 0;
    /// <summary>
    /// Set from broken_left in each joinZone reply; it starts at 1 before any reply.
    /// </summary>
    public static int bankruptLeftCount = 1;
    /// <summary>
    /// These defaults are also the fallbacks when getUserAdvConfig sends a bet rule value of 0 or
    /// below.
    /// </summary>
    public static int defaultBetConfigMin = 100;
    public static int defaultBetConfigMax = 30;
    /// <summary>
    /// Set from exchange_first_machine in each joinZone reply. When it is true, that handler moves
    /// the machine with code 25 to the front of machine_info.
    /// </summary>
    public static bool changeDefaultMachine = false;
    
    /// <summary>
    /// Awake calls this once. It resets the instance flags and the broadcast list, but leaves the
    /// other static reply fields alone; UnIntial clears those.
    /// </summary>
    public virtual void Intial()
    {
        // Each call creates a new client and subscribes every handler to it. KeepConnectionDelay
        // starts at 60, so the first heartbeat goes out on the first logged-in frame.
        IsConnectedLogined = false;
        isRetry = false;
        isResume = false;
        KeepConnectionDelay = 60;
        LoginRetryCount = 0;
        // A fresh client with no listeners. The subscriptions below route each SFSEvent to a
        // handler on this class, most of them virtual so that a subclass can override them.
        SmartFox = new Sfs2X.SmartFox();
        SmartFox.AddEventListener(SFSEvent.CONNECTION, OnConnection);
        SmartFox.AddEventListener(SFSEvent.CONNECTION_RETRY, OnConnection_Retry);
        SmartFox.AddEventListener(SFSEvent.CONNECTION_RESUME, OnConnection_Resume);
        SmartFox.AddEventListener(SFSEvent.CONNECTION_LOST, OnConnection_Lost);              
        SmartFox.AddEventListener(SFSEvent.LOGIN, OnLogin);
        SmartFox.AddEventListener(SFSEvent.LOGOUT, OnLoginOut);
        SmartFox.AddEventListener(SFSEvent.LOGIN_ERROR, OnLOGIN_ERROR);                
        SmartFox.AddEventListener(SFSEvent.USER_VARIABLES_UPDATE, OnUser_Variables_Update);
        SmartFox.AddEventListener(SFSEvent.ROOM_GROUP_SUBSCRIBE, OnRoom_Group_Subscribe);       
        SmartFox.AddEventListener(SFSEvent.ROOM_ADD, OnRoom_Add);
        SmartFox.AddEventListener(SFSEvent.ROOM_REMOVE, OnRoom_Remove);
        SmartFox.AddEventListener(SFSEvent.ROOM_VARIABLES_UPDATE, OnROOM_VARIABLES_UPDATE);
        SmartFox.AddEventListener(SFSEvent.ROOM_JOIN, OnRoom_Join);
        SmartFox.AddEventListener(SFSEvent.ROOM_JOIN_ERROR, OnRoom_Join_Error);
        SmartFox.AddEventListener(SFSEvent.USER_ENTER_ROOM, OnUser_Enter_Room);
        SmartFox.AddEventListener(SFSEvent.USER_EXIT_ROOM, OnUser_Exit_Room);
        SmartFox.AddEventListener(SFSEvent.PLAYER_TO_SPECTATOR, OnRole_PlayerToSpectator);
        SmartFox.AddEventListener(SFSEvent.PLAYER_TO_SPECTATOR_ERROR, OnRole_PlayerToSpectator_ERROR);
        SmartFox.AddEventListener(SFSEvent.SPECTATOR_TO_PLAYER, OnRole_SpectatorToPlayer);
        SmartFox.AddEventListener(SFSEvent.SPECTATOR_TO_PLAYER_ERROR, OnRole_SpectatorToPlayer_ERROR);
        // Every server command arrives through this one event, so OnExitnsion_Response is the
        // single place where replies are routed.
        SmartFox.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnExitnsion_Response);

        // Broadcasts from before a reset do not carry over, because the list is recreated empty
        // here.
        BroadcastList = new List<BroadcastMessage>();
        BroadcastHasNew = false;
    }

    /// <summary>
    /// Clears the static reply and event fields and then detaches the client. Room fields such as
    /// currentRoom_RoomId, and counters such as MachineSpinCount and LastJoinMachineId, are left as
    /// they are; RoonEnter_Intial resets the room fields separately.
    /// </summary>
    public void UnIntial()
    {
        // A second call returns here at once, because the client reference is dropped at the end.
        if (SmartFox == null)
            return;        
        // With the login request gone, Login(string, string) needs a new LoginReq_N assigned
        // before the next login.
        LoginReq_N = null;
        JoinZoneResp_N = null;
        Svr_UserInfoEventData_N = null;
        GetUserProfileResp_N = null;
        UpdateChipsResp_N = null;
        UpdateExpResp_N = null;
        Svr_ExpsLevelUpEventData_N = null;
        Svr_BonusFacebookEventData_N = null;
        IsDailyBonusDetect = false;
        DailyBonusResp_N = null;
        Svr_BonusDailyCollectEventData_N = null;
        BonusHourlyEventData_N = null;
        Svr_BonusHourlyEventData_N = null;
        BonusVideoEventData_N = null;
        Svr_BonusVideoEventData_N = null;
        Svr_BonusBankruptEventData_N = null;
        // The promotion map is created here on first use and emptied on every later call. The
        // promotionInfo handler writes into it.
        if (PromotionInfoRespList == null)
            PromotionInfoRespList = new Dictionary<int, PromotionInfoResp>();
        PromotionInfoRespList.Clear();
        Svr_BonusEmailEventData_N = null;
        // Needs MainController.Instance to exist.
        MainController.Instance.IsIAPIntial = false;        
        StoreItemsResp_N = null;        
        OrderReq = null;
        Svr_StoreBuySucessEventData_N = null;
        JoinRoomResp_N = null;
        Svr_SpinEventData_N = null;
        BigWinBroadcastResp_N = null;
        BigWinBroadcastResp_WaitingForSpin = null;
        BroadcastList = null;
        BroadcastHasNew = false;
        // TimeSpan.FromMilliseconds(0) equals TimeSpan.Zero, which several lines below use for the
        // same kind of reset.
        FullCourtPromotionLeftTime = TimeSpan.FromMilliseconds(0);
        WordPuzzleCollected_N = null;
        WordPuzzleProgress_N = null;
        WordPuzzleLeftTime = TimeSpan.FromMilliseconds(0);
        ChristmasChallengeLeftTime = TimeSpan.Zero;
        ClaimChristmasChallengePrizeResp_N = null;
        ClaimUserChristmasChallengeResp_N = null;
        UpdateChristmasChallengeResp_N = null;
        QuestChallengeLeftTime = TimeSpan.Zero;
        ClaimQuestChallengePrizeResp_N = null;
        ClaimUserQuestChallengeResp_N = null;
        UpdateQuestChallengeResp_N = null;
        SlotTournamentChipsUpdateEvent_N = null;
        TournamentLeftTime = TimeSpan.Zero;
        WinnerChallengeLeftTime = TimeSpan.Zero;
        UserWinnerChallengeResp_N = null;
        UserWinnerChallengeActiveIndex = 0;
        UserWinnerChallengeSpinCollect = 0;
        UserWinnerChallengeClaimingId = 0;
        UserWinnerChallengeChipsUpdateEvent_N = null;
        PlayChristmasBonusResp_N = null;
        UpdateWelcomeBackBonusResp_N = null;
        WelcomeBackBonusUpdateChipsData = null;
        UpdateFortuneBoosterSpinResp_N = null;
        UpdateFortuneBoosterResultResp_N = null;
        PlayLotteryUpdateChipsData = null;
        LotteryPuzzleUpdateChipsData = null;
        SlotsMachineRatingUpdateChipsData = null;
        UpdateUserAddRewardResp_N = null;
        UpdateUserAddRewardChipsData = null;
        JoinLotteryResp = null;
        PlayLotteryResp = null;
        ClaimFragmentResp = null;
        UpdateLotteryTicketResp = null;
        ClaimVideoOtherBonusResp = null;
        FestivalSaleLeftTime = TimeSpan.FromMilliseconds(0);
        // Listeners are removed before the reference is dropped, so that client no longer calls
        // into this component.
        SmartFox.RemoveAllEventListeners();
        SmartFox = null;
    }

	/// <summary>
	/// Runs when Unity destroys the component. Resources.UnloadUnusedAssets, called first, starts
	/// an asynchronous unload of assets that nothing references any more and is not awaited.
	/// </summary>
	public virtual void OnDestroy()
    {
        // Unregisters only what Awake registered. UnIntial is not called here, so the SmartFox
        // client and the static state stay as they are.
        Resources.UnloadUnusedAssets();                  
        Dispatcher.Unregister("Svr_Send", OnSvr_Send);
        Dispatcher.Unregister("Svr_Receive", OnSvr_Receive);
    }
    #endregion
    
    #region Refresh
    /// <summary>
    /// Recomputes the logged-in flag from the client on every call. It is true only when the socket
    /// is connected, a zone is set and MySelf exists. While a reconnection attempt is running
    /// (isRetry set, isResume not), RetryDelay counts down by deltaTime. Once it reaches zero, the
    /// flag is forced false even if the client still reports a connection. With RetryDelayDef at 30
    /// and frames of about 0.0167 s, that is roughly 1,800 frames. Event handlers pass 0, so they
    /// refresh the flag without spending any of the countdown.
    /// </summary>
    public bool IsConnectedLogined_Refresh(float deltaTime)
    {

    	// Starting from false means that any failed condition below leaves the flag false for this
    	// frame.
    	IsConnectedLogined = false;
        // SmartFox sets CurrentZone and MySelf only after a successful login, so a socket that is
        // connected but not yet logged in counts as not logged in.
        if (SmartFox != null && SmartFox.IsConnected && !string.IsNullOrEmpty(SmartFox.CurrentZone) && SmartFox.MySelf != null)
        {
            IsConnectedLogined = true;
        }

        // The two flags differ only between a CONNECTION_RETRY and its CONNECTION_RESUME. After a
        // resume both are true, and after a loss both are false, so the countdown is skipped in
        // those two states.
        if (isRetry != isResume)
        {
            // Example: with RetryDelay at 0.01 and a delta of 0.0167, it drops to about -0.0067 on
            // this frame and the flag keeps its computed value. On the next retrying frame the
            // else branch sets it to 0 and forces the flag false.
            if (RetryDelay > 0)
            {
                RetryDelay -= deltaTime;
            }
            else
            {
                RetryDelay = 0;
                IsConnectedLogined = false;
            }
        }

        return IsConnectedLogined;
    }    
    #endregion

    #region SmartFox
    /// <summary>
    /// 开始连接
    /// </summary>
    public virtual void Connection()
    {
        // Returns at once. The work runs as a coroutine on this component, so it stops if the
        // GameObject is deactivated or the component is destroyed.
        StartCoroutine(ConnectionProcessStart());
    }


	/// <summary>
	/// Order of steps: arm lost detection, start the config download, poll every 0.1 s of real time
	/// until IsConfigSettingSetFromNet is true, then connect. The local branch waits on the same
	/// flag. WaitForSecondsRealtime ignores Time.timeScale, so a paused game still moves on.
	/// </summary>
	public System.Collections.IEnumerator ConnectionProcessStart()
    {
    	// A new connection ends any suppression left over from a Facebook switch, so the next loss
    	// of login can show the lost view again.
    	IsSwitchToFacebook = false;
        // Arms lost detection before any network step, so the wait also covers the config download
        // and the connect. Login dispatches Svr_Send again to restart it. The first reply that
        // disarms it is the joinZone extension reply, because the connect and LOGIN events do not
        // dispatch Svr_Receive.
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConfigSettingLocal)
        {
			// The download runs as its own coroutine, so this one goes straight on to the polling
			// loop without waiting for the download to end.
			StartCoroutine(LoadNetConfigSetting(string.Format(URLConfigSetting, AssetBundles.Utility.GetPlatformName(), "tag1.1")));
        }
        else
        {
        	ConfigSetting tmp = ConfigSettingModel.Instance;
			yield return new WaitForSecondsRealtime(0.1f);
        }

		// Polls the flag rather than waiting on the download coroutine, so the same loop serves
		// both branches above.
		while(!IsConfigSettingSetFromNet)
		{
			yield return new WaitForSecondsRealtime(0.1f);
		}

        // Connecting is a separate coroutine started only after the flag is true, so a connect
        // never begins before some configuration has been applied.
        StartCoroutine(ConnectionProcess());
    }

	/// <summary>
	/// Runs alongside ConnectionProcessStart's polling loop. The only link between the two is the
	/// static IsConfigSettingSetFromNet flag.
	/// </summary>
	private System.Collections.IEnumerator LoadNetConfigSetting(string path)
	{
        // The tick count makes every request URL different, so HTTP and CDN caches cannot answer
        // with an older copy of the file.
        WWW bundle = new WWW(path + "?nocache=" + DateTime.UtcNow.Ticks);
        // Yielding a WWW resumes this coroutine once the request has finished, whether it
        // succeeded or failed.
        yield return bundle;
		// On a download error or a parse failure, the error is only logged and the default config
		// stays in place; ConfigSettingModel.SetFromNet is the only call made on success.
		if (bundle.error == null && bundle.text != null) 
		{

			try
			{
				ConfigSetting tmpConfigSetting = (ConfigSetting)SerializerHelper.Deserialize(typeof(ConfigSetting),bundle.text);
				// The parsed config is applied before the flag below is set, so the connect that
				// the flag releases already sees the downloaded settings.
				ConfigSettingModel.SetFromNet( tmpConfigSetting);
				
             }
             catch (Exception e)
             {
             	Debug.LogError(string.Format("ConfigSetting error: {0}", e.Message.ToString()));
             }
        }
        // Either way the connection goes on, so ConnectionProcessStart does not wait forever.
        IsConfigSettingSetFromNet = true;
        // Dispose runs on every path after the yield, including after a parse exception, because
        // the catch does not rethrow.
        bundle.Dispose();

	}

    /// <summary>
    /// SmartFox.Connect returns before the socket is open. The outcome arrives later as a
    /// CONNECTION event, which Update pumps through ProcessEvents to OnConnection.
    /// </summary>
    public System.Collections.IEnumerator ConnectionProcess()
    {     
        // The host and port are given here as literals.
        SmartFox.Connect("game-server.example", 9871);
        yield break;
    }  

    /// <summary>
    /// 保持连接
    /// </summary>
    public virtual void KeepConnection()
    {
    	// The heartbeat carries an empty object and does not dispatch Svr_Send, so it never arms
    	// lost-connection detection. With no network it disconnects instead and sends nothing.
    	if (!IsConnectedLogined) { return; }

    	if (!checkInternetIsOpen()) {	return; }

        SFSObject sfsObject = new SFSObject();
        // The heartbeat is an ordinary extension request. If the server answers it, the reply
        // passes through OnExitnsion_Response like any other and dispatches Svr_Receive, which
        // also disarms any pending lost-connection watch.
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("heartbeat", sfsObject));
    }

    /// <summary>
    /// 关断连接
    /// </summary>
    public virtual void Unconnection()
    {
        // Needs SmartFox to be set; after UnIntial it is null. The CONNECTION_LOST event that
        // follows reaches OnConnection_Lost.
        SmartFox.Disconnect();
    }

	/// <summary>
	/// Logs in with the stored UserID and an empty password. Svr_Send is dispatched here, so the
	/// lost-connection wait restarts at the moment the login goes out.
	/// </summary>
	public virtual void Login()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        Login(UserModel.Instance.UserID, string.Empty);
    }

    /// <summary>
    /// 进入服务器
    /// </summary>
    public virtual void Login(string UserId, string Password)
    {
        // LoginReq_N must already exist; this method only fills its fields. The offset is sent in
        // whole hours. Convert.ToInt32 rounds half to even, so +5:30 becomes 6, +4:30 becomes 4,
        // +5:45 becomes 6 and -3:30 becomes -4.
        LoginReq_N.utc_offset = Convert.ToInt32(TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalHours);
        LoginReq_N.country = PreciseLocale.GetRegion();
        LoginReq_N.device = SystemInfo.operatingSystem + "-" + SystemInfo.deviceModel;
        LoginReq_N.device_id = UserModel.Instance.DeviceID;
        // A positive TestDeviceIdPlus changes the device id sent, so the server sees this client
        // as a different device.
        if (UserModel.Instance.TestDeviceIdPlus > 0)
        {
            LoginReq_N.device_id = UserModel.Instance.DeviceID + UserModel.Instance.TestDeviceIdPlus;
        }
        // Store_Order sends the same version string.
        LoginReq_N.version = "120";
        LoginReq_N.app_id = "YOUR_FACEBOOK_APP_ID";
        LoginReq_N.platform = 3;
        SFSObject sfsObject = new SFSObject();
        // Every request carries its protobuf bytes under key "b". Replies use the same key on
        // success, and key "e" for an Error message.
        byte[] bytes = ProtoLoader.SerializeObject(LoginReq_N);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        // In SmartFox's LoginRequest the third argument is the zone name and the fourth an extra
        // params object, which here carries the serialized protobuf. The answer comes as a LOGIN
        // event for OnLogin and as the joinZone extension reply, which issues the follow-up
        // requests of the session.
        SmartFox.Send(new Sfs2X.Requests.LoginRequest(UserModel.Instance.UserID, string.Empty, "ae-slots", sfsObject));
    }

    /// <summary>
    /// 退出服务器
    /// </summary>
    public virtual void LogoutOut()
    {                    
    	// The flag set here lasts only until the next IsConnectedLogined_Refresh recomputes it
    	// from the client.
    	SmartFox.Send(new Sfs2X.Requests.LogoutRequest());
    	// The LOGOUT event that follows runs OnLoginOut, which disconnects. The loss that results
    	// has the manual reason and shows no lost view.
    	IsConnectedLogined = false;
    }         
 
    /// <summary>
    /// Sends an empty request. The reply is stored in GetUserProfileResp_N and announced with
    /// Svr_UserProfileUpdate. The joinZone handler and each confirmed purchase also call this.
    /// </summary>
    public void UInfo_Profile()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("getUserProfile", sfsObject));        
    }

    /// <summary>
    /// The editUserInfo reply copies name, avatar and about back into JoinZoneResp_N.user_info and
    /// dispatches Svr_UserInfoUpdate, but only while that mirror exists.
    /// </summary>
    public void UInfo_Edit(string inName, string inAvatar, string inAbout)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        EditUserInfoReq editUserInfoReq = new EditUserInfoReq();
        editUserInfoReq.name = inName;
        editUserInfoReq.avatar = inAvatar;
        editUserInfoReq.about = inAbout;
        byte[] bytes = ProtoLoader.SerializeObject(editUserInfoReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("editUserInfo", sfsObject));
    }

    /// <summary>
    /// Requested from the joinZone handler. The reply loads RewardAdManager's percentages,
    /// cooldowns and limits and the bet defaults, then dispatches a user-info update.
    /// </summary>
    public void GetUserAdConfig()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();        
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("getUserAdvConfig", sfsObject));
    }


    /// <summary>
    /// The items reply stores the list in StoreItemsResp_N, initialises IAP and preloads the store
    /// screen.
    /// </summary>
    public void Store_Items()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();        
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("items", sfsObject));
    }

    /// <summary>
    /// A successful order brings two replies: updatechips with the androidOrder command stores the
    /// chips on Svr_StoreBuySucessEventData_N, and the androidOrder reply logs the purchase,
    /// dispatches PurchaseSuccess and fetches the inbox.
    /// </summary>
    public void Store_Order()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        // The static OrderReq must be filled by the caller before this call; only its version is
        // set here.
        OrderReq.version = "120";
        byte[] bytes = ProtoLoader.SerializeObject(OrderReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("androidOrder", sfsObject));
        // The restore markers are cleared and saved as soon as the order is sent, not when the
        // reply comes back.
        UserModel.Instance.RestoreItemId = 0;
        UserModel.Instance.RestorePromotionType = 0;
        UserModel.Instance.Save(false);
    }

    /// <summary>
    /// The playRebuy reply is stored in PlayRebuyResp and announced under that same name. The chips
    /// arrive as updatechips with the playRebuy command and go out as
    /// Svr_UpdateUserRePurchaseChips.
    /// </summary>
    public void PlayRebuy(long chips)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }
        SFSObject sfsObject = new SFSObject();
        PlayRebuyReq tmpPlayRebuyReq = new PlayRebuyReq();
        tmpPlayRebuyReq.chips = chips;
        byte[] bytes = ProtoLoader.SerializeObject(tmpPlayRebuyReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("playRebuy", sfsObject));
    }

    /// <summary>
    /// Also requested from the joinZone handler. The reply is stored in GetRebuyConfigResp, and no
    /// event is dispatched for it.
    /// </summary>
    public void GetRebuyConfig()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }
        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("getRebuyConfig", sfsObject));
    }

    /// <summary>
    /// IsVideoBonus is sent as is_watch_video. A refusal comes back as an error reply, which
    /// dispatches Svr_BonusDailyError and asks for fresh left times. A success is stored in
    /// DailyBonusResp_N and announced with Svr_BonusDaily.
    /// </summary>
    public void Bonus_Daily(bool IsVideoBonus = false)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        DailyBonusReq dailyBonusReq = new DailyBonusReq();
        dailyBonusReq.is_watch_video = IsVideoBonus;
        byte[] bytes = ProtoLoader.SerializeObject(dailyBonusReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("dailyBonus", sfsObject));
    }

    /// <summary>
    /// Two replies follow. updatechips with the dailyBonusCollect command fills
    /// Svr_BonusDailyCollectEventData_N, and the dailyBonusCollect reply sets the new daily left
    /// time and dispatches that event.
    /// </summary>
    public void Bonus_DailyCollect(bool IsVideoBonus = false)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        DailyBonusCollectReq dailyBonusCollectReq = new DailyBonusCollectReq();
        dailyBonusCollectReq.is_watch_video = IsVideoBonus;
        byte[] bytes = ProtoLoader.SerializeObject(dailyBonusCollectReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("dailyBonusCollect", sfsObject));
    }

    /// <summary>
    /// A successful claim brings updatechips with the hourlyBonus command, which only stores the
    /// chips, and then the hourlyBonus reply, which resets the countdown, advances the index and
    /// dispatches the stored chip event. A refusal asks for fresh left times.
    /// </summary>
    public void Bonus_Hourly()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject(); ;
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("hourlyBonus", sfsObject));
    }

    public void Bonus_Hourly_Dice_Game()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject(); ;
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("hourlyBonusDiceGame", sfsObject));
    }

    /// <summary>
    /// The chips come back as updatechips with the claimVideoBonus command, which also lowers
    /// vedio_bonus_left_count on JoinZoneResp_N and dispatches Svr_BonusVideoCollect.
    /// </summary>
    public void Bonus_VideoClaim()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject(); ;
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("claimVideoBonus", sfsObject));
    }

    /// <summary>
    /// The reply replaces PromoteInfoResp_N only when it parses, and no event is dispatched.
    /// PromoteInfoGet reads the stored reply.
    /// </summary>
    public void Product_PromoteInfo()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("promoteInfo", sfsObject));
    }

    /// <summary>
    /// The claimInbox reply replaces ClaimInboxInfo. Besides direct calls, this is sent after each
    /// confirmed purchase and whenever the server pushes updateInboxNum.
    /// </summary>
    public void ClaimInbox()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("claimInbox", sfsObject));
    }

    /// <summary>
    /// Chips from reading an inbox item arrive as updatechips with the readInbox command and are
    /// dispatched as InboxUpdateChips.
    /// </summary>
    public void ReadInbox(int inbox_id)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        ReadInboxReq readInboxReq = new ReadInboxReq();
        readInboxReq.inbox_id = inbox_id;
        byte[] bytes = ProtoLoader.SerializeObject(readInboxReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("readInbox", sfsObject));
    }

    /// <summary>
    /// The enum is sent as its int value. Each reply is stored under its type in
    /// PromotionInfoRespList. Type 5 replies drive the full-court countdown, and type 1 replies
    /// dispatch Svr_CommonPromotionInfo.
    /// </summary>
    public void Product_PromotionInfo(PromoteController.PROMOTE_TYPE type = PromoteController.PROMOTE_TYPE.DEFAULT)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        PromotionInfoReq promotionInfoReq = new PromotionInfoReq();
        promotionInfoReq.type = (int)type;
        byte[] bytes = ProtoLoader.SerializeObject(promotionInfoReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("promotionInfo", sfsObject));
    }

    /// <summary>
    /// No reply case matches rateBonus. A chip update carrying that command has no branch of its
    /// own either, so it would fall to the general Svr_ChipsUpdate.
    /// </summary>
    public void Rate_Bonus()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject(); ;
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("rateBonus", sfsObject));
    }

    /// <summary>
    /// Chips come back as updatechips with the emailBonus command and are dispatched as
    /// Svr_BonusEmailCollect.
    /// </summary>
    public void Email_Bonus(string emailStr)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        EmailBonusReq emailBonusReq = new EmailBonusReq();
        emailBonusReq.email = emailStr;
        byte[] bytes = ProtoLoader.SerializeObject(emailBonusReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("emailBonus", sfsObject));
    }

    /// <summary>
    /// The error path sends this when a daily or hourly claim is refused. The reply replaces a
    /// countdown only when its value is positive.
    /// </summary>
    public void GetBonusLeftTime()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject(); ;
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("bonusLeftTime", sfsObject));
    }

    /// <summary>
    /// Does not dispatch Svr_Send, so log traffic never arms lost detection. The request is
    /// serialized as it is given.
    /// </summary>
    public void Send_LogForAnalysis(AnalysisLogReq req)
    {
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        byte[] bytes = ProtoLoader.SerializeObject(req);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("analysisLog", sfsObject));
    }

    /// <summary>
    /// The reply overwrites WordPuzzleProgress_N and writes into WordPuzzleCollected_N, so
    /// Send_WordPuzzleCollected has to have been answered first.
    /// </summary>
    public void Send_WordPuzzleProgress()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("wordPuzzleProgress", sfsObject));
    }

    /// <summary>
    /// Requested from the joinZone handler. The reply replaces WordPuzzleCollected_N and dispatches
    /// Svr_WordPuzzleCollected.
    /// </summary>
    public void Send_WordPuzzleCollected()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("wordPuzzleCollected", sfsObject));
    }

    /// <summary>
    /// The puzzle index goes in the puzzle field. Chips arrive as updatechips with the
    /// wordPuzzleReward command and are dispatched as Svr_WordPuzzleReward.
    /// </summary>
    public void Send_WordPuzzleReward(int index)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        WordPuzzleReward puzzle = new WordPuzzleReward();
        puzzle.puzzle = index;
        byte[] bytes = ProtoLoader.SerializeObject(puzzle);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("wordPuzzleReward", sfsObject));
    }

    public void Send_WordPuzzlePut(string word, int puzzleIndex, int position)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        WordPuzzlePut puzzle = new WordPuzzlePut();
        puzzle.word = word;
        puzzle.puzzle = puzzleIndex;
        puzzle.position = position;
        byte[] bytes = ProtoLoader.SerializeObject(puzzle);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new Sfs2X.Requests.ExtensionRequest("wordPuzzlePut", sfsObject));
    }

    /// <summary>
    /// The reply loads ClaimUserChristmasChallengeResp_N, which the prize and update handlers later
    /// modify in place, so it has to arrive before either of them.
    /// </summary>
    public void Send_ClaimUserChristmasChallenge()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("claimUserChristmasChallenge", sfsObject));
    }

    /// <summary>
    /// taskId is sent as id. Chips arrive through updatechips with the claimChristmasChallengePrize
    /// command, and the prize reply marks the matching challenge rewarded.
    /// </summary>
    public void Send_ClaimChristmasChallengePrize(int taskId)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        ClaimChristmasChallengePrizeReq tmpClaimChristmasChallengePrizeReq = new ClaimChristmasChallengePrizeReq();
        tmpClaimChristmasChallengePrizeReq.id = taskId;
        byte[] bytes = ProtoLoader.SerializeObject(tmpClaimChristmasChallengePrizeReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("claimChristmasChallengePrize", sfsObject));
    }

    /// <summary>
    /// Sent from joinZone only while a quest challenge has time left. Its reply loads
    /// ClaimUserQuestChallengeResp_N, which the claimChallengePrize and updateChallenge replies
    /// index into.
    /// </summary>
    public void Send_ClaimUserQuestChallenge()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("claimUserChallenge", sfsObject));
    }

    /// <summary>
    /// taskId is sent as id. The claimChallengePrize reply marks the quest finished and rewarded,
    /// and updatechips with the same command dispatches Svr_ClaimQuestChallengeUpdateChips.
    /// </summary>
    public void Send_ClaimQuestChallengePrize(int taskId)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        ClaimChallengePrizeReq tmpClaimChallengePrizeReq = new ClaimChallengePrizeReq();
        tmpClaimChallengePrizeReq.id = taskId;
        byte[] bytes = ProtoLoader.SerializeObject(tmpClaimChallengePrizeReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("claimChallengePrize", sfsObject));
    }

    /// <summary>
    /// A rating that earns chips comes back as updatechips with the userRating command, which
    /// dispatches Svr_SlotsMachineRatingSuccess and adds LastJoinMachineId to the rated list.
    /// </summary>
    public void Send_SlotMachineRate(int machineId, int rate, string comment)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        UserRatingReq request = new UserRatingReq();
        request.machine_id = machineId;
        request.rate = rate;
        request.comment = comment;
        byte[] bytes = ProtoLoader.SerializeObject(request);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("userRating", sfsObject));
    }

    public void Send_JoinLottery()
    {
    }

    public void Send_PlayLottery(int type)
    {
    }

    public void Send_ClaimLotteryPuzzle(int type)
    {
    }

    public void Send_ClaimFreeLottery()
    {
    }

    /// <summary>
    /// True only when the name resolves to a room in the client's list and that room is joined; an
    /// unknown name gives false. There is no login check, so SmartFox must be set.
    /// </summary>
    public bool Room_IsIn(string roomName)
    {
        bool Ret = false;
        Room room = RoomGet(roomName);
        if (room != null && room.IsJoined)
        {
            Ret = true;
        }
        return Ret;
    }

    /// <summary>
    /// GetRoomByName returns null for a name the client does not know.
    /// </summary>
    public Room RoomGet(string roomName)
    {
        Room room = SmartFox.RoomManager.GetRoomByName(roomName);        
        return room;
    }

    public void RoomEnter_Id()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        // Uses the static currentRoom_RoomId; an id of 0 or below is treated as "no room" and
        // nothing is sent.
        if (!IsConnectedLogined || currentRoom_RoomId <= 0) { return; }
        Room room = SmartFox.RoomManager.GetRoomById(currentRoom_RoomId);
        if (room == null)
        {
            // If the client no longer lists the room, the id is reset to 0, so later calls return
            // early until a new id is set.
            currentRoom_RoomId = 0;
            return;
        }
        // SmartFox's JoinRoomRequest takes a room id, a password, the id of a room to leave and a
        // spectator flag. Here the password is empty, the negative leave id means no joined room
        // is left, and false joins as a player.
        SmartFox.Send(new JoinRoomRequest(currentRoom_RoomId, string.Empty, -1, false));        
    }

    public void RoomExit_LastJoined()
    {
        if (!IsConnectedLogined || SmartFox == null || SmartFox.LastJoinedRoom == null)
            return;

        SmartFox.Send(new LeaveRoomRequest(SmartFox.LastJoinedRoom));
        // CurrentRoomId is cleared when the leave request is sent, not when it is confirmed.
        CurrentRoomId = 0;
    }

    public bool RoomExit_All()
    {
        // Returns true when there was nothing to leave, including when not logged in. False means
        // leave requests were sent, and the rooms may stay joined until the server confirms.
        bool Ret = true;
        if (!IsConnectedLogined || SmartFox == null || SmartFox.RoomList == null || SmartFox.RoomList.Count <= 0) { return Ret; }

        for (int i = 0; i < SmartFox.RoomList.Count; i++)        
        {
            if (SmartFox.RoomList[i].IsJoined)
            {
                SmartFox.Send(new LeaveRoomRequest(SmartFox.RoomList[i]));
                Ret = false;
            }
        }

        return Ret;
    }

    /// <summary>
    /// Asks the server to turn the player into a spectator in the last joined room. The result
    /// comes back as a PLAYER_TO_SPECTATOR event or its error event.
    /// </summary>
    public void Role_PlayerToSpectator()
    {
    	if (!IsConnectedLogined) { return; }
    	SmartFox.Send(new PlayerToSpectatorRequest(SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// The reverse of Role_PlayerToSpectator, also on the last joined room.
    /// </summary>
    public void Role_SpectatorToPlayer()
    {
    	if (!IsConnectedLogined) { return; }
    	SmartFox.Send(new SpectatorToPlayerRequest(SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Room id that RoomEnter_Id joins. A value of 0 or below means none is set.
    /// </summary>
    public static int currentRoom_RoomId = 0;
    public static string currentRoom_RoomName = string.Empty;
    /// <summary>
    /// Set by OnRoom_Join to the client's LastJoinedRoom.
    /// </summary>
    public static Room RoomSfx_Current = null;
    public static float LastJoinRoomPositionY = 0;

    /// <summary>
    /// Resets the room fields and the last joinRoom reply. UnIntial does not call it, so a full
    /// reset needs both.
    /// </summary>
    public static void RoonEnter_Intial()
    {
        currentRoom_RoomId = 0;
        currentRoom_RoomName = string.Empty;
        RoomSfx_Current = null;
        JoinRoomResp_N = null;
    }

    /// <summary>
    /// Joins a machine through the joinRoom extension rather than a SmartFox JoinRoomRequest. Its
    /// reply sets CurrentRoomId from SlotMachineData_N.Version, so SlotMachineData_N must already
    /// describe this machine when the reply comes back.
    /// </summary>
    public void RoomEnter_SlotId(int machineId)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        JoinRoomReq joinRoomReq = new JoinRoomReq();
        joinRoomReq.machine_id = machineId;
        // Tells the server whether this join is for the player's first machine.
        joinRoomReq.is_default_machine = GamePlayControllers.IsFirstMachine; 
        byte[] bytes = ProtoLoader.SerializeObject(joinRoomReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);            
        SmartFox.Send(new ExtensionRequest("joinRoom", sfsObject));       
    }     
    #endregion

    #region SlotMachine Msg
    /// <summary>
    /// A spin gets two replies. updatechips with the spin command fills the chip event on
    /// Svr_SpinEventData_N and dispatches Svr_UpdateSpinForHall, and the spin reply fills
    /// SpinResp_N and dispatches Svr_SpinResult.
    /// </summary>
    public void Spin(BetEventData betEventData, SpinEventData spinEventData)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();

        // Test data comes from the bet first. Otherwise it comes from TestDataList at
        // TestDataIndex, read as dot-separated integers, so "3.0.7" becomes [3, 0, 7].
        // TestDataIndex must be inside the list when this runs.
        int[] arrTestData = null;
        // Test data from the bet takes precedence, and when it is used TestDataIndex does not
        // move.
        if (betEventData.TestData != null)
        {
            arrTestData = betEventData.TestData;
        }
        else if (TestDataList != null && TestDataList.Count > 0)
        {
            string strTestData = TestDataList[TestDataIndex];
            if (!string.IsNullOrEmpty(strTestData))
            {
                string[] strTestDataSplit = strTestData.Split(new char[] { '.' });
                arrTestData = new int[strTestDataSplit.Length];
                for (int i = 0; i < strTestDataSplit.Length; i++)
                {
                    // A part that is not a number throws FormatException here, and nothing is sent
                    // for this spin.
                    arrTestData[i] = Convert.ToInt32(strTestDataSplit[i]);
                }
                // The index advances after each use but stops at the last entry. With three
                // entries, spins use 0, 1, 2, 2, 2 and so on. An empty entry does not advance it,
                // so the same empty entry is read on every later spin.
                TestDataIndex++;
                if (TestDataIndex >= TestDataList.Count) { TestDataIndex = TestDataList.Count - 1; }
            }
        }
   
        // A new SpinReq is built on each call, so no field carries over from the previous spin.
        SpinReq spinReq = new SpinReq();
        spinReq.bet = betEventData.Bet;
        spinReq.line = betEventData.Line;
        // test_data is cleared first, so an empty or null test array sends no test values.
        spinReq.test_data.Clear();
        if (arrTestData != null && arrTestData.Length > 0)
        {
            for (int i = 0; i < arrTestData.Length; i++)
            {
                spinReq.test_data.Add(arrTestData[i]);
            }
        }
        // A FreeSpinType of 0 or below, or no spin data at all, is sent as feature mode 0.
        if (spinEventData != null && spinEventData.FreeSpinType > 0)
        {
            spinReq.feature_mode = spinEventData.FreeSpinType;
        }
        else
        {
            spinReq.feature_mode = 0;
        }
        byte[] bytes = ProtoLoader.SerializeObject(spinReq);
        ByteArray byteArray = new ByteArray(bytes);

        sfsObject.PutByteArray("b", byteArray);
        // The spin is addressed to the last joined room, so a machine room must be joined first.
        SmartFox.Send(new ExtensionRequest("spin", sfsObject, SmartFox.LastJoinedRoom));
    }
    
    /// <summary>
    /// The reply is stored in SlotJackpotManager.WickedJackpotCurInfo and announced through
    /// Svr_SlotsMachineJackpotList with machine id 22.
    /// </summary>
    public void GetWickedJackpot()
    {
        if (!IsConnectedLogined) { return; }
        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("wickedJackpot", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Two replies follow. The playBonus reply dispatches its tournament_win as
    /// Svr_SlotsUpdateTournamentWin, and updatechips with the playBonus command dispatches the
    /// chips as Svr_SlotsPotBonusGameCollect.
    /// </summary>
    public void Send_PotPlayBonusReq(int position, bool isReward)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        PlayBonusReq tmpPlayBonusReq = new PlayBonusReq();
        tmpPlayBonusReq.position = position;
        tmpPlayBonusReq.is_reward = isReward;
        byte[] bytes = ProtoLoader.SerializeObject(tmpPlayBonusReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("playBonus", sfsObject));
    }

    /// <summary>
    /// tournamentLevel is sent as tournament_id. The tournamentInfo reply updates the level data
    /// from its first tournament and dispatches Svr_SlotsTournamentStart.
    /// </summary>
    public void StartTournament(int tournamentLevel)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        ProtoMessage.TournamentInfoReq tmpTournamentInfoReq = new ProtoMessage.TournamentInfoReq();
        tmpTournamentInfoReq.tournament_id = tournamentLevel;
        byte[] bytes = ProtoLoader.SerializeObject(tmpTournamentInfoReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("tournamentInfo", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// The claimUserTournament reply refreshes all tournament level data and dispatches
    /// Svr_SlotsTournamentInfo.
    /// </summary>
    public void GetTournamentInfo()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("claimUserTournament", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Two replies follow. The claimTournamentPrize reply ends the tournament in TournamentModel
    /// and dispatches reward, rank and id, and updatechips with the same command carries the chips.
    /// </summary>
    public void EndTournament(int tournamentLevel)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        ProtoMessage.ClaimTournamentPrizeReq tmpClaimTournamentPrizeReq = new ProtoMessage.ClaimTournamentPrizeReq();
        tmpClaimTournamentPrizeReq.tournament_id = tournamentLevel;
        byte[] bytes = ProtoLoader.SerializeObject(tmpClaimTournamentPrizeReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);      
        SmartFox.Send(new ExtensionRequest("claimTournamentPrize", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Also sent from every joinZone reply. The reply stores UserWinnerChallengeResp_N and picks
    /// the active challenge.
    /// </summary>
    public void GetWinnerChallengeInfo()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("claimUserWinnerChallenge", sfsObject, SmartFox.LastJoinedRoom));
    }

    public void ClaimWinnerChallengePrize(int id)
    {
        // Only one claim can be in flight at a time. A non-zero UserWinnerChallengeClaimingId
        // blocks further calls until the reply, success or error, resets it to 0. The guard is set
        // only after the logged-in check, so a call made while offline does not leave it stuck. An
        // id of 0 or less never blocks later claims.
        if (UserWinnerChallengeClaimingId > 0)
            return;
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        ClaimWinnerChallengePrizeReq tmpClaimWinnerChallengePrizeReq = new ClaimWinnerChallengePrizeReq();
        tmpClaimWinnerChallengePrizeReq.id = id;
        byte[] bytes = ProtoLoader.SerializeObject(tmpClaimWinnerChallengePrizeReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        UserWinnerChallengeClaimingId = id;       
        SmartFox.Send(new ExtensionRequest("claimWinnerChallengePrize", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// The reply is stored in PlayChristmasBonusResp_N and announced as
    /// Svr_SlotsChristmasBonusGameResult.
    /// </summary>
    public void PlayChristmasBonus()
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("playChristmasBonus", sfsObject, SmartFox.LastJoinedRoom));
    }

    public void EndChristmasBonus()
    {
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("endChristmasBonus", sfsObject, SmartFox.LastJoinedRoom));
    }

    public void GetJackpotInfoByMachineId(int machineId)
    {
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        ClaimJackpotReq tmpClaimJackpotReq = new ClaimJackpotReq();
        // The machine id travels in the room_id field, and the reply is stored under that same
        // room_id.
        tmpClaimJackpotReq.room_id = machineId;
        byte[] bytes = ProtoLoader.SerializeObject(tmpClaimJackpotReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("claimJackpot", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Sends the diamondJackpot command. The reply goes to SlotJackpotManager.DiamondJackpotCurInfo
    /// and is announced with machine id 23.
    /// </summary>
    public void GetPinkStormJackpotInfo()
    {
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("diamondJackpot", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Sends magnetsJackpot. The reply goes to MagnetJackpotCurInfo and is announced with machine
    /// id 25.
    /// </summary>
    public void GetMagnetJackpotInfo()
    {
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("magnetsJackpot", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// Sends mammothJackpot. The reply goes to MammothJackpotCurInfo and is announced with machine
    /// id 24, while a chip update with this command is dispatched separately as
    /// Svr_SlotsMachineWinMammothJackpot.
    /// </summary>
    public void GetMammothJackpotInfo()
    {
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        SmartFox.Send(new ExtensionRequest("mammothJackpot", sfsObject, SmartFox.LastJoinedRoom));
    }
        
    /// <summary>
    /// The reply is stored in MammothMiniGameResp_N and announced as
    /// Svr_SlotsMammothWheelGameResult.
    /// </summary>
    public void SpinMammothBonusWheel(int testCode = -1)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }

        SFSObject sfsObject = new SFSObject();
        MammothMiniGameReq miniGameReq = new MammothMiniGameReq();
        // The default of -1 is what is sent when no test code is given.
        miniGameReq.index = testCode;
        byte[] bytes = ProtoLoader.SerializeObject(miniGameReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("mammothMiniGame", sfsObject, SmartFox.LastJoinedRoom));
    }

    /// <summary>
    /// flag is sent as reward_type. The reply is stored in ClaimVideoOtherBonusResp, and the chips
    /// arrive as updatechips with the claimVideoOtherBonus command, dispatched as
    /// RewardAddWinningComplete.
    /// </summary>
    public void SendClaimVideoOtherBonus(int type,long win = 0,int flag = 0)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }
        SFSObject sfsObject = new SFSObject();
        ClaimVideoOtherBonusReq tmpClaimVideoOtherBonusReq = new ClaimVideoOtherBonusReq();
        tmpClaimVideoOtherBonusReq.type = type;
        tmpClaimVideoOtherBonusReq.win = win;
        tmpClaimVideoOtherBonusReq.reward_type = flag;
        byte[] bytes = ProtoLoader.SerializeObject(tmpClaimVideoOtherBonusReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("claimVideoOtherBonus", sfsObject));
    }

    public void SendBankruptLog(bool isAbsolute)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }
        SFSObject sfsObject = new SFSObject();
        BankruptReq bankruptReq = new BankruptReq();
        bankruptReq.is_absolute_bankrupt = isAbsolute;
        byte[] bytes = ProtoLoader.SerializeObject(bankruptReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("bankrupt", sfsObject));
    }

    /// <summary>
    /// bet is sent in a UserBrokenReq. A success brings updatechips with the userBroken command,
    /// dispatched as BonusBankruptCollect, and a refusal dispatches BonusBankruptCollectFailed.
    /// </summary>
    public void GetBanruptBonus(int bet)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }
        SFSObject sfsObject = new SFSObject();
        UserBrokenReq bankruptReq = new UserBrokenReq();
        bankruptReq.bet = bet;
        byte[] bytes = ProtoLoader.SerializeObject(bankruptReq);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("userBroken", sfsObject));
    }

    /// <summary>
    /// The outcome is split over two replies. The claimRedeem reply reports a refusal through desc,
    /// and the chips of a success come through updatechips with the claimRedeem command.
    /// </summary>
    public void Send_RedeemCode(string code)
    {
        Dispatcher.Dispatch(DispatchKey.Svr_Send);
        if (!IsConnectedLogined) { return; }
        SFSObject sfsObject = new SFSObject();
        ClaimRedeemReq redeem = new ClaimRedeemReq();
        redeem.redeem_code = code;
        byte[] bytes = ProtoLoader.SerializeObject(redeem);
        ByteArray byteArray = new ByteArray(bytes);
        sfsObject.PutByteArray("b", byteArray);
        SmartFox.Send(new ExtensionRequest("claimRedeem", sfsObject));
    }
    
    #endregion

    #region SmartFox Type
    public virtual void OnConnection(BaseEvent e)
    {
        // A successful connect resets the login retry count and sends the login at once. A failed
        // connect goes straight to the lost view without retrying here.
        if ((bool)e.Params["success"])
        {
            LoginRetryCount = 0;
            Login();
        }      
        else
        {
            showConnectLostView();
        }
    }

    public virtual void OnConnection_Retry(BaseEvent e)
    {
        // During a retry, the logged-in flag follows the client for RetryDelayDef seconds before
        // IsConnectedLogined_Refresh forces it false.
        isRetry = true;
        RetryDelay = RetryDelayDef;
        isResume = false;
        IsConnectedLogined_Refresh(0f);
    }

    public virtual void OnConnection_Resume(BaseEvent e)
    {
        // Setting both flags equal stops the retry countdown in IsConnectedLogined_Refresh.
        isRetry = true;
        isResume = true;
        IsConnectedLogined_Refresh(0f);
    }

    public virtual void OnConnection_Lost(BaseEvent e)
    {
        // Both flags go false on a loss, so no retry countdown is left running into the next
        // connection.
        isRetry = false;
        isResume = false;
        // SmartFox reports the reason as a string, such as manual, idle, kick, ban or unknown.
        string reason = (string)e.Params["reason"];
        // "manual" is the SmartFox reason for a disconnect the client asked for, as in
        // Unconnection. Logout and the no-internet disconnect therefore end here without the lost
        // view; only other reasons open it.
        if (reason == "manual") {return;}
        showConnectLostView();
    }
    
    public virtual void OnLogin(BaseEvent e)
    {
    	string zone = (string)e.Params["zone"];
		User user = (User)e.Params["user"];
        // The server's user name is saved as UserID, which the next Login() sends.
        if (user != null)
        {
            UserModel.Instance.UserID = user.Name;
            UserModel.Instance.Save(false);
            MainController.DataSave();
        }
    }

    public virtual void OnLoginOut(BaseEvent e)
    {
        // The disconnect that follows is manual, so OnConnection_Lost shows no lost view for it.
        zoneName = string.Empty;
        Unconnection();
    }

    public virtual void OnLOGIN_ERROR(BaseEvent e)
    {
    }

    public virtual void OnStoreItems(BaseEvent e)
    {
    }
    
    /// <summary>
    /// Filters the stored promoteInfo reply down to promotions whose display scenes include Type,
    /// keeping the reply's order. Type must not be null, since ToLower is called on it for each
    /// scene compared.
    /// </summary>
    public virtual List<PromoteInfo> PromoteInfoGet(string Type)
    {
        List<PromoteInfo> PromoteInfo_List = new List<PromoteInfo>();
        // Returns an empty list when no reply is stored or it holds no promotions.
        if (PromoteInfoResp_N == null || PromoteInfoResp_N.promoteInfos.Count <= 0)
            return PromoteInfo_List;        
        
        for (int i = 0; i < PromoteInfoResp_N.promoteInfos.Count; i++)
        {            
            PromoteInfo t = PromoteInfoResp_N.promoteInfos[i];
            if (t.display_secenes != null && t.display_secenes.Count >= 0)
            {                
                for (int j = 0; j < t.display_secenes.Count; j++)
                {
                    // Scene names match without regard to case. The break adds a promotion once
                    // even if several of its scenes match.
                    if (t.display_secenes[j].ToLower() == Type.ToLower())
                    {                        
                        PromoteInfo_List.Add(t);                        
                        break;
                    }
                }
            }            
        }  
        return PromoteInfo_List;
    }

    public virtual void OnRoom_Group_Subscribe(BaseEvent e)
    {
    }

    public virtual void OnROOM_VARIABLES_UPDATE(BaseEvent e)
    {
    }

    public virtual void OnRoom_Add(BaseEvent e)
    {
    }
    public virtual void OnRoom_Remove(BaseEvent e)
    {
    }

    public virtual void OnRoom_Join(BaseEvent e)
    {
        Room room = (Room)e.Params["room"];
        if (room == null)
            return;
        // Stores LastJoinedRoom rather than the event's room. A null room in the event leaves the
        // current room unchanged.
        RoomSfx_Current = SmartFox.LastJoinedRoom;
    }

    public virtual void OnRoom_Join_Error(BaseEvent e)
    {
    }

    public virtual void OnUser_Enter_Room(BaseEvent e)
    {
    }

    public virtual void OnUser_Exit_Room(BaseEvent e)
    {
    }

    public virtual void OnRole_PlayerToSpectator(BaseEvent e)
    {
    }

    public virtual void OnRole_PlayerToSpectator_ERROR(BaseEvent e)
    {
    }

    public virtual void OnRole_SpectatorToPlayer(BaseEvent e)
    {
    }

    public virtual void OnRole_SpectatorToPlayer_ERROR(BaseEvent e)
    {
    } 

    public void OnUser_Variables_Update(BaseEvent e)
    {
    }



    public virtual void OnExitnsion_Response(BaseEvent e)
    {
        // Every extension reply, success or error, first dispatches Svr_Receive, which disarms
        // lost-connection detection. A reply carrying "e" holds a protobuf Error and never reaches
        // the success switch. Other replies are routed by command and read their protobuf from
        // "b".
        string extCmd = (string)e.Params["cmd"];
        // Replies with neither e nor b still reach the switch. Every case there does nothing
        // without a payload, except claimWinnerChallengePrize, which clears its guard, and
        // updateInboxNum, which fetches the inbox.
        ISFSObject isfsObject = (SFSObject)e.Params["params"];
        Dispatcher.Dispatch(DispatchKey.Svr_Receive);
        if (isfsObject.ContainsKey("e"))
        {
            ByteArray byteArray = isfsObject.GetByteArray("e");
            Error errorMsg = ProtoLoader.DeserializeObject<Error>(byteArray.Bytes);
            if (extCmd == "dailyBonus")
            {
                // A refused daily or hourly claim asks the server for fresh left times, so the
                // countdowns shown can be corrected.
                Dispatcher.Dispatch(DispatchKey.Svr_BonusDailyError);
                GetBonusLeftTime();
            }
            else if (extCmd == "hourlyBonus")
            {
                GetBonusLeftTime();
            }
            else if (extCmd == "claimWinnerChallengePrize")
            {
                // A refused winner-challenge claim clears the in-flight guard, so the player can
                // claim again.
                UserWinnerChallengeClaimingId = 0;
            }
            else if(extCmd == "userBroken")
            {
                Dispatcher.Dispatch("BonusBankruptCollectFailed");
            }
        }
        else
        {
            // Commands without a case are dropped after the Svr_Receive dispatch above.
            switch (extCmd)
            {
			    // Several other handlers read data this reply leaves behind, such as
			    // BonusHourlyEventData_N, JoinZoneResp_N and the follow-up replies it requests.
			    case "joinZone":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        JoinZoneResp joinZoneResp = ProtoLoader.DeserializeObject<JoinZoneResp>(byteArray.Bytes);
                        if (joinZoneResp != null)
                        {   
                            // This is the login reply. It resets the current room, keeps the reply
                            // as the mirror for chips, experience and user info, and then issues
                            // the follow-up requests below in order.
                            CurrentRoomId = 0;
                            // Stored before any dispatch below, so listeners of these events can
                            // already read JoinZoneResp_N.
                            JoinZoneResp_N = joinZoneResp;                            
                            Svr_UserInfoUpdateEventData svr_UserInfoUpdateEventData = new Svr_UserInfoUpdateEventData();
                            svr_UserInfoUpdateEventData.UserInfo_N = JoinZoneResp_N.user_info;
                            Dispatcher.Dispatch(DispatchKey.Svr_UserInfoUpdate, svr_UserInfoUpdateEventData); 
                            // A stored Facebook id is copied to FacebookLoginedUserId, recording
                            // it as the account of this login.
                            if (!string.IsNullOrEmpty(UserModel.Instance.FacebookUserId))
                            {
                                UserModel.Instance.FacebookLoginedUserId = UserModel.Instance.FacebookUserId;
                            }
                            Svr_ChipsUpdateEventData svr_ChipsUpdateEventData = new Svr_ChipsUpdateEventData();
                            svr_ChipsUpdateEventData.IsToTar = true;
                            // The command is empty and changeChips is 0, so the event carries only
                            // the final figure.
                            svr_ChipsUpdateEventData.UpdateChipsResp_N = new UpdateChipsResp();
                            svr_ChipsUpdateEventData.UpdateChipsResp_N.command = string.Empty;
                            svr_ChipsUpdateEventData.UpdateChipsResp_N.changeChips = 0;
                            // The counter is set directly to this value (IsToTar). A new user
                            // starts at 0. A returning user starts at the server total less any
                            // Facebook binding, welcome-back and add-reward bonuses still held
                            // from updatechips. Example: 10,000 chips with a held 2,000 Facebook
                            // bonus and a 500 welcome-back bonus start the counter at 7,500.
                            if (joinZoneResp.is_new_user)
                            {
                                svr_ChipsUpdateEventData.UpdateChipsResp_N.finalChips = 0;
                            }
                            else
                            {
                                if (Svr_BonusFacebookEventData_N != null && Svr_BonusFacebookEventData_N.IsBonusFacebook && Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N != null && Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N != null)
                                {
                                    svr_ChipsUpdateEventData.UpdateChipsResp_N.finalChips = joinZoneResp.chips - Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N.changeChips;
                                }
                                else
                                {
                                    svr_ChipsUpdateEventData.UpdateChipsResp_N.finalChips = joinZoneResp.chips;
                                }
 
                                if (WelcomeBackBonusUpdateChipsData != null)
                                {
                                    svr_ChipsUpdateEventData.UpdateChipsResp_N.finalChips -= WelcomeBackBonusUpdateChipsData.UpdateChipsResp_N.changeChips;
                                }

                                if (UpdateUserAddRewardChipsData != null)
                                {
                                    svr_ChipsUpdateEventData.UpdateChipsResp_N.finalChips -= UpdateUserAddRewardChipsData.UpdateChipsResp_N.changeChips;
                                }
                            }
                            Dispatcher.Dispatch(DispatchKey.Svr_ChipsUpdate, svr_ChipsUpdateEventData);
                            Svr_ExpsUpdateEventData svr_ExpsUpdateEventData = new Svr_ExpsUpdateEventData();
                            // Experience is also set directly from the reply rather than moved by
                            // a change.
                            svr_ExpsUpdateEventData.IsToTar = true;
                            svr_ExpsUpdateEventData.UpdateExpResp_N = new UpdateExpResp();
                            svr_ExpsUpdateEventData.UpdateExpResp_N.isupgrade = false;
                            svr_ExpsUpdateEventData.UpdateExpResp_N.exp = joinZoneResp.exp;
                            svr_ExpsUpdateEventData.UpdateExpResp_N.needexp = joinZoneResp.need_exp;
                            svr_ExpsUpdateEventData.UpdateExpResp_N.gamelevel = joinZoneResp.game_level;
                            // The reward-ad SDK starts here for level 2 or above. The updateexp
                            // handler starts it when a level-up lands exactly on 2.
                            if (joinZoneResp.game_level >= 2)
                            {
                                RewardAdManager.Instance.StartSdk();
                            }
                            Dispatcher.Dispatch(DispatchKey.Svr_ExpsUpdate, svr_ExpsUpdateEventData);
                            BonusHourlyEventData_N = new BonusHourlyEventData();
                            // The hourly amount and the per-step amount list both come from this
                            // reply.
                            BonusHourlyEventData_N.AmountSet = joinZoneResp.hourly_bonus;
                            BonusHourlyEventData_N.SpinAmountSet = joinZoneResp.hourly_bonus_list;
                            // The hourly index is kept in the range 0 to 4. The hourlyBonus reply
                            // advances it and wraps from 4 back to 0.
                            if (joinZoneResp.hourly_bonus_count > 4)
                            {
                                joinZoneResp.hourly_bonus_count = 4;   
                            }
                            // Example: an hourly_bonus_count of 6 was clamped to 4 above, so the
                            // index starts at 4 and the next hourlyBonus reply wraps it to 0. A
                            // negative count is not raised.
                            BonusHourlyEventData_N.Index = joinZoneResp.hourly_bonus_count;
                            // These left times arrive in milliseconds. The hourly double booster
                            // and the holiday gift below arrive in seconds.
                            BonusHourlyEventData_N.TimeLeft = TimeSpan.FromMilliseconds(joinZoneResp.hourly_bonus_left_time);

                            DailyBonusEventData_N = new DailyBonusEventData();
                            // A new object replaces any earlier one, so the daily countdown in
                            // Update restarts from the server's value.
                            DailyBonusEventData_N.TimeLeft = TimeSpan.FromMilliseconds(joinZoneResp.daily_bonus_left_time);
                            
                            // The Facebook event flag is taken from this reply on each login.
                            FBEventManager.Instance.isFBEventOpen = JoinZoneResp_N.FB_event_open;

                            // Both navigations below open their screen with a none selector set
                            // first: the promote view type here and the reward-ad place just
                            // after.
                            PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.NONE;
                            MainController.Instance.NavigateTo(ConstKey.Promote);

                            RewardAdController.CurPlace = RewardAdManager.RewardAdPlace.none;
                            MainController.Instance.NavigateTo(ConstKey.RewardAd);

                            // The follow-up requests start here. UInfo_Profile, the first of them,
                            // dispatches Svr_Send, so lost detection, which this reply has just
                            // disarmed, is armed again until a later reply comes back.
                            UInfo_Profile();
                            Product_PromotionInfo(PromoteController.PROMOTE_TYPE.FULLCOURT);
                            // Word puzzle time arrives in milliseconds and is counted down in
                            // Update, which dispatches WordPuzzleTimeEnd at zero.
                            WordPuzzleLeftTime = TimeSpan.FromMilliseconds(joinZoneResp.word_puzzle_left_time);
                            Send_WordPuzzleCollected();

                            // Winner challenge time is stored here but is not counted down in
                            // Update.
                            WinnerChallengeLeftTime = TimeSpan.FromMilliseconds(joinZoneResp.winner_challenge_left_time);
                            GetWinnerChallengeInfo();

                            QuestChallengeLeftTime = TimeSpan.FromMilliseconds(joinZoneResp.challenge_left_time);
                            // Quest challenges are fetched only while one is running, whereas
                            // winner challenge info above is always fetched.
                            if (joinZoneResp.challenge_left_time > 0)
                            {
                                Send_ClaimUserQuestChallenge();
                            }

                            TournamentLeftTime = TimeSpan.FromMilliseconds(joinZoneResp.tournament_left_time);

                            if (TournamentLeftTime > TimeSpan.Zero)
                            {
                                TournamentPlayerIconConfig config = TournamentPlayerManager.Instance;
                            }

                            HourlyBonusBoosterLeftTime = System.TimeSpan.FromSeconds(JoinZoneResp_N.hourly_bonus_double_left_time);
                            Send_JoinLottery();
                            FestivalSaleLeftTime = System.TimeSpan.FromSeconds(JoinZoneResp_N.holiday_gift_left_time);
                            GetUserAdConfig();
                            GetRebuyConfig();
                            // The bankrupt bonus count and the machine-order flag are refreshed on
                            // each login.
                            bankruptLeftCount = JoinZoneResp_N.broken_left;
                            changeDefaultMachine = JoinZoneResp_N.exchange_first_machine;
                            if (changeDefaultMachine)
                            {
                                // Moves the machine with code 25 to the front of the list.
                                // Removing at i and inserting at 0 leave every later index
                                // unchanged, so the loop still visits each remaining entry: [7,
                                // 25, 9] becomes [25, 7, 9]. If several entries carry code 25, the
                                // last one found ends up first.
                                for (int i = 0; i < JoinZoneResp_N.machine_info.Count; i++)
                                {
                                    if (JoinZoneResp_N.machine_info[i].code == 25)
                                    {
                                        MachineInfo macInfo = JoinZoneResp_N.machine_info[i];
                                        JoinZoneResp_N.machine_info.RemoveAt(i);
                                        JoinZoneResp_N.machine_info.Insert(0, macInfo);
                                    }
                                }
                            }
                        }
                        // Sent whenever the reply has a "b" payload, even if that payload failed
                        // to parse.
                        Dispatcher.Dispatch(DispatchKey.LoginLoadingComplete);
                    }
			    break;
                case "editUserInfo":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        EditUserInfoResp editUserInfoResp = ProtoLoader.DeserializeObject<EditUserInfoResp>(byteArray.Bytes);
                        // When the mirror is absent or the reply does not parse, nothing local
                        // changes and no event is sent.
                        if (editUserInfoResp != null && JoinZoneResp_N != null && JoinZoneResp_N.user_info != null)
                        {
                            JoinZoneResp_N.user_info.name = editUserInfoResp.name;
                            JoinZoneResp_N.user_info.avatar = editUserInfoResp.avatar;
                            JoinZoneResp_N.user_info.about = editUserInfoResp.about;
                            Svr_UserInfoUpdateEventData svr_UserInfoUpdateEventData = new Svr_UserInfoUpdateEventData();
                            svr_UserInfoUpdateEventData.UserInfo_N = JoinZoneResp_N.user_info;
                            Dispatcher.Dispatch(DispatchKey.Svr_UserInfoUpdate, svr_UserInfoUpdateEventData); 
                        }
                    }
                break;
                case "getUserProfile":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        // Replaced even when parsing gives null, but only a parsed reply raises
                        // the event.
                        GetUserProfileResp_N = ProtoLoader.DeserializeObject<GetUserProfileResp>(byteArray.Bytes);
                        if (GetUserProfileResp_N != null)
                        {
                            Dispatcher.Dispatch(DispatchKey.Svr_UserProfileUpdate); 
                        }
                    }
                    break;
                case "getUserAdvConfig":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        GetUserAdvConfigResp getUserAdvConfigResp = ProtoLoader.DeserializeObject<GetUserAdvConfigResp>(byteArray.Bytes);
                        if (getUserAdvConfigResp != null)
                        {
                            // The map is cleared first because Dictionary.Add throws on a key
                            // already present, and this config can arrive more than once. The
                            // server sends fractions, which are stored as whole percents with
                            // truncation: 0.257 becomes 25.
                            RewardAdManager.Instance.RewardAdPercent.Clear();
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.intersititial_daily, (int)(getUserAdvConfigResp.daily_bonus_no_video*100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.intersititial_hourly, (int)(getUserAdvConfigResp.receive_houly_bonus * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.intersititial_backhall, (int)(getUserAdvConfigResp.room_to_zone3 * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.rewarded_backhall, (int)(getUserAdvConfigResp.room_to_zone2 * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.rewarded_doublenextspin, (int)(getUserAdvConfigResp.spin_sale * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.rewarded_addwinning, (int)(getUserAdvConfigResp.big_win_chance * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.rewarded_closeshop, (int)(getUserAdvConfigResp.no_pay_close_store * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.rewarded_closeoffer, (int)(getUserAdvConfigResp.no_pay_close_discount * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.sale_close_store, (int)(getUserAdvConfigResp.no_pay_suc_close_store * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.sale_remove_ad, (int)(getUserAdvConfigResp.del_adv_sale * 100));
                            RewardAdManager.Instance.RewardAdPercent.Add(RewardAdManager.RewardAdPlace.sale_backhall, (int)(getUserAdvConfigResp.room_to_zone1 * 100));

                            // Cooldowns arrive as seconds.
                            RewardAdManager.Instance.InterstitialAdCooldownTime = System.TimeSpan.FromSeconds((double)getUserAdvConfigResp.interstitial_cooldown);
                            RewardAdManager.Instance.VideoAdCooldownTime = System.TimeSpan.FromSeconds((double)getUserAdvConfigResp.excite_cooldown);
                            RewardAdManager.Instance.DoubleNextSpinCooldownTime = System.TimeSpan.FromSeconds((double)getUserAdvConfigResp.spin_sale_times);
                            RewardAdManager.Instance.LevelupBoostCooldownTime = System.TimeSpan.FromSeconds((double)getUserAdvConfigResp.even_number_level);
                            RewardAdManager.Instance.FortuneBoostAddWinCooldownTime = System.TimeSpan.FromSeconds((double)getUserAdvConfigResp.big_win_video_cooldown);
                            // Daily counts and opening levels are stored as sent. open_level2
                            // feeds the interstitial level and open_level1 the video level.
                            RewardAdManager.Instance.InterstitialAdCountPerDay = getUserAdvConfigResp.interstitial_everyday_times;
                            RewardAdManager.Instance.VideoAdCountPerDay = getUserAdvConfigResp.excite_everyday_times;
                            RewardAdManager.Instance.InterstitialAdOpenLevel = getUserAdvConfigResp.open_level2;
                            RewardAdManager.Instance.VideoAdOpenLevel = getUserAdvConfigResp.open_level1;
                            RewardAdManager.Instance.VideoAdCompulsoryDay1 = getUserAdvConfigResp.no_pay_register_day1;
                            RewardAdManager.Instance.VideoAdCompulsoryDay2 = getUserAdvConfigResp.no_pay_register_day2;
                            RewardAdManager.Instance.RegisterDay = getUserAdvConfigResp.register_day;
                            // hasInitConfig is set before the bet rule is parsed, so it is already
                            // true if that parsing throws below.
                            RewardAdManager.Instance.hasInitConfig = true;
                            RewardAdManager.Instance.AddWinningCountMax = getUserAdvConfigResp.big_win_video_count;
                            RewardAdManager.Instance.DoubleNextSpinExBonus = getUserAdvConfigResp.next_spin_bonus;
                            // betrule is "min,max", with or without a space after the comma: "200,
                            // 50" gives a min of 200 and a max of 50. Fewer than two parts keeps
                            // the current values. A parsed value of 0 or below falls back to 100
                            // or 30, the same values as the field defaults. A part that is not a
                            // number throws here, and the user-info update below is not sent.
                            string[] temp = getUserAdvConfigResp.betrule.Replace(", ", ",").Split(new char[] { ',' });
                            if (temp.Length >= 2)
                            {
                                defaultBetConfigMin = Convert.ToInt32(temp[0]);
                                defaultBetConfigMax = Convert.ToInt32(temp[1]);
                                if (defaultBetConfigMin <= 0)
                                    defaultBetConfigMin = 100;
                                if (defaultBetConfigMax <= 0)
                                    defaultBetConfigMax = 30;
                            }

                            // Not reached when betrule parsing throws, so bankruptMaxLevel then
                            // keeps its previous value.
                            bankruptMaxLevel = getUserAdvConfigResp.broken_bonus_level;

                            Svr_UserInfoUpdateEventData svr_UserInfoUpdateEventData = new Svr_UserInfoUpdateEventData();
                            // This reads JoinZoneResp_N.user_info, so this reply must come after
                            // joinZone; it is requested from the joinZone handler.
                            svr_UserInfoUpdateEventData.UserInfo_N = JoinZoneResp_N.user_info;
                            Dispatcher.Dispatch(DispatchKey.Svr_UserInfoUpdate, svr_UserInfoUpdateEventData); 
                        }
                    }
                    break;
                // updatechips carries a command that names what changed the chips. The final count
                // is mirrored first, and then the command picks the event.
                case "updatechips":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateChipsResp updateChipsResp = ProtoLoader.DeserializeObject<UpdateChipsResp>(byteArray.Bytes);
                        if (updateChipsResp != null)
                        {
                            // Stored for every command, before routing.
                            UpdateChipsResp_N = updateChipsResp;
                            if (JoinZoneResp_N != null)
                            {
                                // Keeps the joinZone mirror at the server's final chip count for
                                // every command, before the command is routed.
                                JoinZoneResp_N.chips = updateChipsResp.finalChips;
                            }          
                            
                            // Each command gets its own chip event with IsToTar false, so the
                            // counter moves by the change rather than jumping. Some branches only
                            // store the event, such as hourlyBonus, store orders, levelUpBonus,
                            // welcome-back, playLottery and claimFragment; the matching reply or
                            // screen uses it later. Commands not listed fall through to a general
                            // Svr_ChipsUpdate at the end.
                            if (updateChipsResp.command == "facebookBindingBonus")
                            {
                                if (Svr_BonusFacebookEventData_N == null)
                                {
                                    Svr_BonusFacebookEventData_N = new Svr_BonusFacebookEventData();
                                }
                                // IsBonusFacebook stays true once set, until UnIntial drops the
                                // object. The joinZone handler reads it to subtract this bonus.
                                Svr_BonusFacebookEventData_N.IsBonusFacebook = true;
                                Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                Svr_BonusFacebookEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;                      
                                Dispatcher.Dispatch(DispatchKey.Svr_BonusFacebookCollect, Svr_BonusFacebookEventData_N);
                            }
                            else if (updateChipsResp.command == "dailyBonusCollect")
                            {
                                if (Svr_BonusDailyCollectEventData_N == null)
                                {
                                    Svr_BonusDailyCollectEventData_N = new Svr_BonusDailyCollectEventData();
                                }                                
                                Svr_BonusDailyCollectEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_BonusDailyCollectEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                Svr_BonusDailyCollectEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;
                                // Dispatched now and also kept for the dailyBonusCollect reply,
                                // which sends the same object again with Svr_BonusDailyCollect.
                                Dispatcher.Dispatch(DispatchKey.Svr_BonusDailyUpdateChips, Svr_BonusDailyCollectEventData_N);
                            }
                            else if (updateChipsResp.command == "hourlyBonus")
                            {
                                if (Svr_BonusHourlyEventData_N == null)
                                {
                                    Svr_BonusHourlyEventData_N = new Svr_BonusHourlyEventData();
                                }  
                                Svr_BonusHourlyEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_BonusHourlyEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                Svr_BonusHourlyEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;
                            }
                            else if (updateChipsResp.command == "hourlyBonusDiceGame")
                            {
                                
                            }
                            else if (updateChipsResp.command == "claimVideoBonus")
                            {
                                if (Svr_BonusVideoEventData_N == null)
                                {
                                    Svr_BonusVideoEventData_N = new Svr_BonusVideoEventData();
                                }                               
                                Svr_BonusVideoEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_BonusVideoEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                Svr_BonusVideoEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;
                                // Decrements the remaining video-bonus count on the joinZone
                                // mirror, which must be set.
                                JoinZoneResp_N.vedio_bonus_left_count -= 1;
                                Dispatcher.Dispatch(DispatchKey.Svr_BonusVideoCollect, Svr_BonusVideoEventData_N);
                            }                            
                            else if (updateChipsResp.command == "androidOrder" || updateChipsResp.command == "iosOrder")
                            {
                                if (Svr_StoreBuySucessEventData_N == null)
                                {
                                    Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
                                }
                                Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;

                            }
                            else if (updateChipsResp.command == "spin")
                            {
                                if (Svr_SpinEventData_N == null)
                                {
                                    Svr_SpinEventData_N = new Svr_SpinEventData();
                                }
                                Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;
                                // Only the chip event goes to Svr_UpdateSpinForHall; the spin
                                // reply sends the whole Svr_SpinEventData_N.
                                Dispatcher.Dispatch(DispatchKey.Svr_UpdateSpinForHall, Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N);
                            }
                            else if (updateChipsResp.command == "levelUpBonus")
                            {
                                if (Svr_ExpsLevelUpEventData_N == null)
                                {
                                    Svr_ExpsLevelUpEventData_N = new Svr_ExpsLevelUpEventData();
                                }
                                Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                // updateexp reuses this same object for a level-up, so the bonus
                                // chips and the level-up data end up on one
                                // Svr_ExpsLevelUpEventData_N.
                                Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;
                            }                            
                            else if (updateChipsResp.command == "emailBonus")
                            {
                                if (Svr_BonusEmailEventData_N == null)
                                {
                                    Svr_BonusEmailEventData_N = new Svr_BonusEmailEventData();
                                }
                                Svr_BonusEmailEventData_N.Svr_ChipsUpdateEventData_N = new Svr_ChipsUpdateEventData();
                                Svr_BonusEmailEventData_N.Svr_ChipsUpdateEventData_N.IsToTar = false;
                                Svr_BonusEmailEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N = updateChipsResp;
                                JoinZoneResp_N.vedio_bonus_left_count -= 1;
                                Dispatcher.Dispatch(DispatchKey.Svr_BonusEmailCollect, Svr_BonusEmailEventData_N);
                            }
                            else if (updateChipsResp.command == "wordPuzzleReward")
                            {
                                Svr_ChipsUpdateEventData ss_N = new Svr_ChipsUpdateEventData();
                                ss_N.IsToTar = false;
                                ss_N.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_WordPuzzleReward", ss_N);
                            }
                            else if (updateChipsResp.command == "wordPuzzleExtraReward")
                            {
                                Svr_ChipsUpdateEventData updateChipsEvent = new Svr_ChipsUpdateEventData();
                                updateChipsEvent.IsToTar = false;
                                updateChipsEvent.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_WordPuzzleExtraReward", updateChipsEvent);
                            }
                            else if (updateChipsResp.command == "playBonus")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_SlotsPotBonusGameCollect", tempData);
                            }
                            else if (updateChipsResp.command == "claimTournamentPrize")
                            {
                                // A tournament prize event still held from an earlier claim is
                                // applied as a plain chip update before it is replaced, so two
                                // prizes in a row both reach the counter.
                                if (SlotTournamentChipsUpdateEvent_N != null)
                                {
                                    Dispatcher.Dispatch("Svr_ChipsUpdate", SlotTournamentChipsUpdateEvent_N);
                                }                                
                                SlotTournamentChipsUpdateEvent_N = new Svr_ChipsUpdateEventData();
                                SlotTournamentChipsUpdateEvent_N.IsToTar = false;
                                SlotTournamentChipsUpdateEvent_N.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_SlotsTournamentEndChips", SlotTournamentChipsUpdateEvent_N);
                            }
                            else if (updateChipsResp.command == "claimWinnerChallengePrize")
                            {
                                // Same pattern for winner challenge prizes: a held event is
                                // applied before the new one replaces it.
                                if (UserWinnerChallengeChipsUpdateEvent_N != null)
                                {
                                    Dispatcher.Dispatch("Svr_ChipsUpdate", UserWinnerChallengeChipsUpdateEvent_N);
                                }
                                UserWinnerChallengeChipsUpdateEvent_N = new Svr_ChipsUpdateEventData();
                                UserWinnerChallengeChipsUpdateEvent_N.IsToTar = false;
                                // Stored only. It is applied when the next winner-challenge prize
                                // or a userRating update arrives.
                                UserWinnerChallengeChipsUpdateEvent_N.UpdateChipsResp_N = updateChipsResp;
                            }
                            else if (updateChipsResp.command == "claimChristmasChallengePrize")
                            {
                                Svr_ChipsUpdateEventData updateChipsEvent = new Svr_ChipsUpdateEventData();
                                updateChipsEvent.IsToTar = false;
                                updateChipsEvent.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_ClaimChristmasChallengeUpdateChips", updateChipsEvent);
                            }
                            else if (updateChipsResp.command == "claimChallengePrize")
                            {
                                Svr_ChipsUpdateEventData updateChipsEvent = new Svr_ChipsUpdateEventData();
                                updateChipsEvent.IsToTar = false;
                                updateChipsEvent.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_ClaimQuestChallengeUpdateChips", updateChipsEvent);
                            }
                            else if (updateChipsResp.command == "updatewelcomebackbonus")
                            {
                                WelcomeBackBonusUpdateChipsData = new Svr_ChipsUpdateEventData();
                                WelcomeBackBonusUpdateChipsData.IsToTar = false;
                                WelcomeBackBonusUpdateChipsData.UpdateChipsResp_N = updateChipsResp;                                
                            }
                            else if (updateChipsResp.command == "userRating")
                            {
                                // A held winner-challenge prize is applied first and then dropped,
                                // so it cannot be applied a second time later.
                                if (UserWinnerChallengeChipsUpdateEvent_N != null)
                                {
                                    Dispatcher.Dispatch("Svr_ChipsUpdate", UserWinnerChallengeChipsUpdateEvent_N);
                                    UserWinnerChallengeChipsUpdateEvent_N = null;
                                }
                                SlotsMachineRatingUpdateChipsData = new Svr_ChipsUpdateEventData();
                                SlotsMachineRatingUpdateChipsData.IsToTar = false;
                                SlotsMachineRatingUpdateChipsData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_SlotsMachineRatingSuccess");
                                if(JoinZoneResp_N.user_rated_machines != null)
                                {
                                    // The rating is recorded against LastJoinMachineId, the
                                    // machine the player last joined, and only when the mirror has
                                    // a rated list.
                                    JoinZoneResp_N.user_rated_machines.Add(LastJoinMachineId);
                                }
                            }
                            else if (updateChipsResp.command == "updatefortunebooster")
                            {
                                Svr_ChipsUpdateEventData updateChipsEvent = new Svr_ChipsUpdateEventData();
                                updateChipsEvent.IsToTar = false;
                                updateChipsEvent.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_UpdateFortuneBoosterChips", updateChipsEvent);
                            }
                            else if (updateChipsResp.command == "playLottery")
                            {
                                // The lottery chip events in this branch and the next are stored
                                // without a dispatch.
                                PlayLotteryUpdateChipsData = new Svr_ChipsUpdateEventData();
                                PlayLotteryUpdateChipsData.IsToTar = false;
                                PlayLotteryUpdateChipsData.UpdateChipsResp_N = updateChipsResp;
                            }
                            else if (updateChipsResp.command == "claimFragment")
                            {
                                LotteryPuzzleUpdateChipsData = new Svr_ChipsUpdateEventData();
                                LotteryPuzzleUpdateChipsData.IsToTar = false;
                                LotteryPuzzleUpdateChipsData.UpdateChipsResp_N = updateChipsResp;
                            }
                            else if (updateChipsResp.command == "userAddReward")
                            {
                                UpdateUserAddRewardChipsData = new Svr_ChipsUpdateEventData();
                                UpdateUserAddRewardChipsData.IsToTar = false;
                                UpdateUserAddRewardChipsData.UpdateChipsResp_N = updateChipsResp;
                                // Dispatched now and also kept for the joinZone subtraction.
                                Dispatcher.Dispatch("Svr_UpdateUserAddRewardChips", UpdateUserAddRewardChipsData);
                            }
                            else if (updateChipsResp.command == "playRebuy")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                // playRebuy and claimRedeem chips share the
                                // Svr_UpdateUserRePurchaseChips event.
                                Dispatcher.Dispatch("Svr_UpdateUserRePurchaseChips", tempData);
                            }
                            else if (updateChipsResp.command == "claimVideoOtherBonus")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("RewardAddWinningComplete", tempData);
                            }
                            else if (updateChipsResp.command == "claimRedeem")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_UpdateUserRePurchaseChips", tempData);
                            }
                            else if (updateChipsResp.command == "mammothJackpot")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_SlotsMachineWinMammothJackpot", tempData);
                            }
                            else if (updateChipsResp.command == "updateJackpotBonus")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("Svr_SlotsMachineWinJackpotChipUpdate", tempData);
                            }
                            else if (updateChipsResp.command == "userBroken")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("BonusBankruptCollect", tempData);
                            }
                            else if(updateChipsResp.command == "readInbox")
                            {
                                Svr_ChipsUpdateEventData tempData = new Svr_ChipsUpdateEventData();
                                tempData.IsToTar = false;
                                tempData.UpdateChipsResp_N = updateChipsResp;
                                Dispatcher.Dispatch("InboxUpdateChips", tempData);
                            }
                            else
                            {
                                Svr_ChipsUpdateEventData svr_ChipsUpdateEventData = new Svr_ChipsUpdateEventData();
                                svr_ChipsUpdateEventData.IsToTar = false;
                                svr_ChipsUpdateEventData.UpdateChipsResp_N = updateChipsResp;
                                // Any command without its own branch, including unknown ones, ends
                                // up here as a plain chip update.
                                Dispatcher.Dispatch(DispatchKey.Svr_ChipsUpdate, svr_ChipsUpdateEventData);
                            }
                        }
                    }
                break;
                // Experience updates are mirrored into JoinZoneResp_N before their event goes out.
                case "updateexp":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateExpResp updateExpResp = ProtoLoader.DeserializeObject<UpdateExpResp>(byteArray.Bytes);
                        if (updateExpResp != null)
                        {
                            UpdateExpResp_N = updateExpResp; 
                            // Level and experience are mirrored into the joinZone reply, so later
                            // readers of JoinZoneResp_N see current values.
                            if (JoinZoneResp_N != null)
                            {
                                JoinZoneResp_N.game_level = UpdateExpResp_N.gamelevel;
                                JoinZoneResp_N.exp = UpdateExpResp_N.exp;
                                JoinZoneResp_N.need_exp = UpdateExpResp_N.needexp;
                            }

                            Svr_ExpsUpdateEventData svr_ExpsUpdateEventData = new Svr_ExpsUpdateEventData();
                            // IsToTar is false here, unlike the joinZone experience event, which
                            // sets the values directly.
                            svr_ExpsUpdateEventData.IsToTar = false;
                            svr_ExpsUpdateEventData.UpdateExpResp_N = updateExpResp;
                            Dispatcher.Dispatch(DispatchKey.Svr_ExpsUpdate, svr_ExpsUpdateEventData);
                            if (svr_ExpsUpdateEventData.UpdateExpResp_N.isupgrade)
                            {
                                if (Svr_ExpsLevelUpEventData_N == null)
                                {
                                    Svr_ExpsLevelUpEventData_N = new Svr_ExpsLevelUpEventData();
                                }
                                // IsLevelUpEffect is reset to false on every level-up, and the
                                // experience event of this update is attached to the level-up
                                // data.
                                Svr_ExpsLevelUpEventData_N.IsLevelUp = true;
                                Svr_ExpsLevelUpEventData_N.IsLevelUpEffect = false;
                                Svr_ExpsLevelUpEventData_N.Svr_ExpsUpdateEventData_N = svr_ExpsUpdateEventData;
                                if (UpdateExpResp_N.gamelevel == 2)
                                {
                                    RewardAdManager.Instance.StartSdk();
                                }
                                // The video bonus is enabled only by a level-up landing exactly on
                                // VideoAdOpenLevel. A jump past that level in one update does not
                                // dispatch it.
                                if (UpdateExpResp_N.gamelevel == RewardAdManager.Instance.VideoAdOpenLevel)
                                {
                                    Dispatcher.Dispatch("Svr_BonusVideoEnable");
                                }
                                // Svr_ExpsLevelUp is dispatched with no payload; the level-up data
                                // is in Svr_ExpsLevelUpEventData_N.
                                Dispatcher.Dispatch(DispatchKey.Svr_ExpsLevelUp);
                            }
                        }
                    }
                break;
                case "items":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ItemsResp itemsResp = ProtoLoader.DeserializeObject<ItemsResp>(byteArray.Bytes);
                        if (itemsResp != null)
                        {
                            StoreItemsResp_N = itemsResp;
                            // IAP is initialised before the store screen is preloaded with the new
                            // item list.
                            MainController.Instance.IAPIntial();
                            StoreControllers.ViewType = "Preload";
                            MainController.Instance.NavigateTo(ConstKey.Store);
                        }
                    }
				break;
                case "promoteInfo":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        PromoteInfoResp promoteInfoResp = ProtoLoader.DeserializeObject<PromoteInfoResp>(byteArray.Bytes);
                        if (promoteInfoResp != null)
                        {
                            // Replaced only when the reply parses, and no event is dispatched.
                            PromoteInfoResp_N = promoteInfoResp;                            
                        }
                    }
                break;
                case "promotionInfo":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        PromotionInfoResp promotionInfoResp = ProtoLoader.DeserializeObject<PromotionInfoResp>(byteArray.Bytes);
                        if (promotionInfoResp != null)
                        {                           
                            // Keeps the latest reply per promotion type, replacing any earlier
                            // one. PromotionInfoRespList must already exist; UnIntial creates it.
                            PromotionInfoRespList[promotionInfoResp.type] = promotionInfoResp;

                            if (promotionInfoResp.type == 5)
                            {
                                if (PromoteController.Instance.GetFullCourtPromotionInfo() != null)
                                {
                                    PromoteController.Instance.PreloadBackground(PromoteController.PROMOTE_VIEW_TYPE.FULLCOURT_PROMOTION);
                                    // The open flag and the background preload both depend on
                                    // GetFullCourtPromotionInfo returning an entry.
                                    PromoteController.IsFullCourtPromotionOpen = true;
                                    // end_time is in milliseconds since the Unix epoch. The epoch
                                    // is moved to local time so it can be compared with
                                    // DateTime.Now. An end_time one hour ahead gives a left time
                                    // of 3,600,000 ms.
                                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                                    long now = (long)(DateTime.Now - startTime).TotalMilliseconds;
                                    // An end_time already in the past gives a negative span here,
                                    // and nothing in this handler clamps it.
                                    FullCourtPromotionLeftTime = TimeSpan.FromMilliseconds(PromoteController.Instance.GetFullCourtPromotionInfo().end_time - now);
                                }
                                else
                                {
                                    PromoteController.IsFullCourtPromotionOpen = false;
                                }
                                Dispatcher.Dispatch(DispatchKey.Svr_FullCourtPromotionInfo);
                            }
                            else if (promotionInfoResp.type == 1)
                            {
                                Dispatcher.Dispatch(DispatchKey.Svr_CommonPromotionInfo);
                            }
                            
                        }
                    }
                break;
                // Both store commands share one handler. The Svr_StoreBuySucessEventData_N object
                // may already hold a chip event from updatechips.
                case "androidOrder":
				case "iosOrder":
                    if (isfsObject.ContainsKey("b"))
                    {
                        //收到购买成功消息
                        if (Svr_StoreBuySucessEventData_N == null)
                        {
                            Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
                        }
                        ByteArray buffer = isfsObject.GetByteArray("b");
                        // OrderResp_N is replaced on every reply with a payload, even if parsing
                        // gives null.
                        Svr_StoreBuySucessEventData_N.OrderResp_N = ProtoLoader.DeserializeObject<OrderResp>(buffer.Bytes);
                        if (Svr_StoreBuySucessEventData_N.OrderResp_N != null)
                        {
                            Dictionary<string, object> eventParameters = new Dictionary<string, object>()
                            {
                                { FBLogAppEventParameterName.Item_id, Svr_StoreBuySucessEventData_N.OrderResp_N.item_id.ToString() },
                            };
                            // The purchased item id is logged as a string parameter of the
                            // buy_done app event.
                            FBEventManager.Instance.LogAppEvent(FBLogAppEventName.buy_done, parameters: eventParameters);
                            Dispatcher.Dispatch(DispatchKey.PurchaseSuccess, Svr_StoreBuySucessEventData_N);
                            // Every confirmed purchase is followed by an inbox fetch and, at the
                            // end, a profile refresh.
                            ClientGameSlot.Instance.ClaimInbox();
                            // A restored purchase also applies its chip event here, if updatechips
                            // stored one before this reply.
                            if (Svr_StoreBuySucessEventData_N.IsRestore && Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N != null)
                            {
                                Dispatcher.Dispatch(DispatchKey.Svr_ChipsUpdate, Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N);
                            }
                            // Buying any festival-sale product ends the festival sale at once. The
                            // dictionary must hold the FESTIVAL_SALE key.
                            var products = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.FESTIVAL_SALE];
                            for (int i = 0; i < products.Count; i++)
                            {
                                if (products[i].Id == Svr_StoreBuySucessEventData_N.OrderResp_N.item_id)
                                {
                                    Dispatcher.Dispatch("FestivalSaleTimeEnd");
                                    break;
                                }
                            }
                            UInfo_Profile();
                        }
                    }
				break;
                case "dailyBonus":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        // The daily bonus offer is stored only when it parses.
                        DailyBonusResp dailyBonusResp = ProtoLoader.DeserializeObject<DailyBonusResp>(byteArray.Bytes);
                        if (dailyBonusResp != null)
                        {
                            DailyBonusResp_N = dailyBonusResp;
                            Dispatcher.Dispatch(DispatchKey.Svr_BonusDaily);
                        }
                    }
                break;
                case "dailyBonusCollect":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        DailyBonusCollectResp dailyBonusCollectResp = ProtoLoader.DeserializeObject<DailyBonusCollectResp>(byteArray.Bytes);
                        if (DailyBonusEventData_N == null)
                        {
                            DailyBonusEventData_N = new DailyBonusEventData();
                        }
                        // The left time arrives in milliseconds and replaces the daily countdown.
                        DailyBonusEventData_N.TimeLeft = TimeSpan.FromMilliseconds(dailyBonusCollectResp.left_time);

                        if (DailyBonusCollectResp_N == null)
                        {
                            DailyBonusCollectResp_N = new DailyBonusCollectResp();
                        }
                        // The event sent is the one filled by the dailyBonusCollect chip update,
                        // so it carries chips only if that update arrived first.
                        DailyBonusCollectResp_N = dailyBonusCollectResp;
                        Dispatcher.Dispatch(DispatchKey.Svr_BonusDailyCollect, Svr_BonusDailyCollectEventData_N);
                    }
                break;

                case "hourlyBonus":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        HourlyBonusResp hourlyBonusResp = ProtoLoader.DeserializeObject<HourlyBonusResp>(byteArray.Bytes);
                        if (Svr_BonusHourlyEventData_N == null)
                        {
                            Svr_BonusHourlyEventData_N = new Svr_BonusHourlyEventData();
                        }
                        // Writes to BonusHourlyEventData_N, which only the joinZone handler
                        // creates, so this reply needs joinZone to have run.
                        BonusHourlyEventData_N.TimeLeft = TimeSpan.FromMilliseconds(hourlyBonusResp.left_time);
                        // With the wrap below, the index cycles 0, 1, 2, 3, 4, 0.
                        BonusHourlyEventData_N.Index += 1;
                        if (BonusHourlyEventData_N.Index > 4)
                        {
                            BonusHourlyEventData_N.Index = 0;
                        }
                        // If updatechips with the hourlyBonus command has not arrived yet, a newly
                        // created object is dispatched instead of one filled with chips.
                        Dispatcher.Dispatch(DispatchKey.Svr_BonusHourlyCollect, Svr_BonusHourlyEventData_N);
                    }
                break;

                case "hourlyBonusDiceGame":
                    if (isfsObject.ContainsKey("b"))
                    {
                       

                    }
                break;
           

                case "claimVideoBonus":
                    if (isfsObject.ContainsKey("b"))
                    {
                        
                    }
                break;
                case "claimBankruptBonus":
                    if (isfsObject.ContainsKey("b"))
                    {
                       

                    }
                break;

                case "userBroken":
                    if (isfsObject.ContainsKey("b"))
                    {
                    }
                    break;
                // This reply answers the request sent after a refused daily or hourly claim, and
                // corrects the countdowns.
                case "bonusLeftTime":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        BonusLeftTimeResp bonusLeftTimeResp = ProtoLoader.DeserializeObject<BonusLeftTimeResp>(byteArray.Bytes);   
                        // Only positive left times are applied; a 0 leaves the running countdown
                        // as it is.
                        if (bonusLeftTimeResp.daily_left_time > 0)
                        {
                            if (DailyBonusEventData_N == null)
                            {
                                DailyBonusEventData_N = new DailyBonusEventData();
                            }
                            DailyBonusEventData_N.TimeLeft = TimeSpan.FromMilliseconds(bonusLeftTimeResp.daily_left_time);
                        }
                        if (bonusLeftTimeResp.hourly_left_time > 0)
                        {
                            if (Svr_BonusHourlyEventData_N == null)
                            {
                                Svr_BonusHourlyEventData_N = new Svr_BonusHourlyEventData();
                            }
                            BonusHourlyEventData_N.TimeLeft = TimeSpan.FromMilliseconds(bonusLeftTimeResp.hourly_left_time);
                        }                       

                    }
                break;

                case "joinRoom":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        // JoinRoomResp_N is replaced on every reply with a payload.
                        JoinRoomResp_N = ProtoLoader.DeserializeObject<JoinRoomResp>(byteArray.Bytes);
                        if (JoinRoomResp_N != null)
                        {
                            // CurrentRoomId comes from SlotMachineData_N, which must be set before
                            // the join reply arrives. Joining a different machine resets the
                            // per-machine spin count; rejoining the same machine keeps it.
                            CurrentRoomId = SlotMachineData_N.Version;
                            UserModel.Instance.LastJoinedSlotMachineId = CurrentRoomId;
                            if (LastJoinMachineId != CurrentRoomId)
                            {
                                LastJoinMachineId = CurrentRoomId;
                                MachineSpinCount = 0;
                            }
                            // Svr_GameRoomJoined carries no payload; listeners read the statics
                            // set above.
                            Dispatcher.Dispatch(DispatchKey.Svr_GameRoomJoined);
                        }
                    }
                break;
                case "spin":
                    if (isfsObject.ContainsKey("b"))
                    {
                        if (Svr_SpinEventData_N == null)
                        {
                            Svr_SpinEventData_N = new Svr_SpinEventData();
                        }
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        // A spin reply that fails to parse leaves SpinResp_N null and dispatches
                        // nothing.
                        Svr_SpinEventData_N.SpinResp_N = ProtoLoader.DeserializeObject<SpinResp>(byteArray.Bytes);
                        if (Svr_SpinEventData_N.SpinResp_N != null)
                        {
                            Dispatcher.Dispatch(DispatchKey.Svr_SpinResult, Svr_SpinEventData_N);
                            // Counted after the dispatch, so handlers of Svr_SpinResult still see
                            // the count from before this spin.
                            MachineSpinCount++;
                        }
                        
                    }
                break;

                case "playBonus":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        PlayBonusResp resp = ProtoLoader.DeserializeObject<PlayBonusResp>(byteArray.Bytes);
                        if (resp != null)
                        {
                            Svr_SlotsPotBonusRewardEventData eventDate = new Svr_SlotsPotBonusRewardEventData();
                            // Only tournament_win from the reply is passed on.
                            eventDate.tournament_win = resp.tournament_win;
                            Dispatcher.Dispatch("Svr_SlotsUpdateTournamentWin", eventDate);
                        }
                    }
                    break;

                case "playChristmasBonus":
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        PlayChristmasBonusResp_N = ProtoLoader.DeserializeObject<PlayChristmasBonusResp>(byteArray.Bytes);
                        if (PlayChristmasBonusResp_N != null)
                        {
                            Dispatcher.Dispatch("Svr_SlotsChristmasBonusGameResult");
                        }
                    }
                    break;

                case ConstKey.Server.claimJackpot:                  
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimJackpotResp claimJackpotResp = ProtoLoader.DeserializeObject<ClaimJackpotResp>(byteArray.Bytes);
                        if (claimJackpotResp != null)
                        {
                            // One reply is kept per room id, replacing the previous one for that
                            // machine.
                            if (SlotJackpotManager.ClaimJackpotRespList.ContainsKey(claimJackpotResp.room_id))
                            {
                                SlotJackpotManager.ClaimJackpotRespList[claimJackpotResp.room_id] = claimJackpotResp;
                            }
                            else
                            {
                                SlotJackpotManager.ClaimJackpotRespList.Add(claimJackpotResp.room_id, claimJackpotResp);
                            }
                            SlotEnterMachineEventData eventData = new SlotEnterMachineEventData();
                            eventData.machineId = claimJackpotResp.room_id;
                            // The event names the machine by the room id from the reply.
                            Dispatcher.Dispatch(DispatchKey.Svr_SlotsMachineJackpotList, eventData);
                        }
                    }                   
                    break;
                case ConstKey.Server.diamondJackpot:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        DiamondJackpot claimJackpotResp = ProtoLoader.DeserializeObject<DiamondJackpot>(byteArray.Bytes);
                        if (claimJackpotResp != null)
                        {
                            SlotJackpotManager.DiamondJackpotCurInfo = claimJackpotResp;                            
                            SlotEnterMachineEventData eventData = new SlotEnterMachineEventData();
                            // The machine id for this event is fixed at 23 rather than read from
                            // the reply.
                            eventData.machineId = 23;
                            Dispatcher.Dispatch(DispatchKey.Svr_SlotsMachineDiamondJackpotList, eventData);
                        }
                    }    
                    break;
                case ConstKey.Server.magnetsJackpot:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        MagnetsJackpot claimJackpotResp = ProtoLoader.DeserializeObject<MagnetsJackpot>(byteArray.Bytes);
                        if (claimJackpotResp != null)
                        {
                            SlotJackpotManager.MagnetJackpotCurInfo = claimJackpotResp;
                            SlotEnterMachineEventData eventData = new SlotEnterMachineEventData();
                            // Fixed at 25, as for the other single-machine jackpots.
                            eventData.machineId = 25;
                            Dispatcher.Dispatch(DispatchKey.Svr_SlotsMachineMagnetJackpotList, eventData);
                        }
                    }    
                    break;

                case ConstKey.Server.mammothJackpot:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        MammothJackpot claimJackpotResp = ProtoLoader.DeserializeObject<MammothJackpot>(byteArray.Bytes);
                        if (claimJackpotResp != null)
                        {
                            SlotJackpotManager.MammothJackpotCurInfo = claimJackpotResp;                            
                            SlotEnterMachineEventData eventData = new SlotEnterMachineEventData();
                            // Fixed at 24.
                            eventData.machineId = 24;
                            Dispatcher.Dispatch(DispatchKey.Svr_SlotsMachineMammothJackpotList, eventData);
                        }
                    }    
                    break;
                case ConstKey.Server.mammothMiniGame:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        MammothMiniGameResp resp = ProtoLoader.DeserializeObject<MammothMiniGameResp>(byteArray.Bytes);
                        if(resp != null)
                        {
                            // Stored only when parsed, and then announced.
                            MammothMiniGameResp_N = resp;
                            Dispatcher.Dispatch("Svr_SlotsMammothWheelGameResult");
                        }
                    }
                    break;
                case ConstKey.Server.updateJackpotBonus:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateJackpotResp data = ProtoLoader.DeserializeObject<UpdateJackpotResp>(byteArray.Bytes);
                        if (data != null)
                        {
                            JackpotWinEventData winEventData = new JackpotWinEventData();
                            winEventData.jackpot_type = data.jackpot_type;
                            winEventData.chips = data.win;
                            // The win is recorded against CurrentRoomId, which joinRoom sets and
                            // joinZone resets to 0.
                            SlotJackpotManager.Instance.WonOneJackpot(CurrentRoomId, winEventData);
                            Dispatcher.Dispatch("Svr_SlotsMachineWinJackpot", winEventData);
                        }
                    }
                    break;
                case ConstKey.Server.wickedJackpot:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        WickedJackpot WickedJackpot_N = ProtoLoader.DeserializeObject<WickedJackpot>(byteArray.Bytes);
                        if (WickedJackpot_N != null)
                        {
                            SlotJackpotManager.WickedJackpotCurInfo = WickedJackpot_N;
                            SlotEnterMachineEventData eventData = new SlotEnterMachineEventData();
                            // Fixed at 22, and sent on the same event as the claimJackpot reply.
                            eventData.machineId = 22;
                            Dispatcher.Dispatch(DispatchKey.Svr_SlotsMachineJackpotList, eventData);
                        }
                    }

                    break;

                case ConstKey.Server.tournamentInfo:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        TournamentInfoResp info = ProtoLoader.DeserializeObject<TournamentInfoResp>(byteArray.Bytes);
                        if (info != null)
                        {
                            // Only the first tournament in the reply updates the level data; an
                            // empty list still dispatches the start event.
                            if (info.tournament.Count > 0)
                            {
                                TournamentModel.Instance.UpdateTournamentLevelData(info.tournament[0]);
                            }
                            Dispatcher.Dispatch("Svr_SlotsTournamentStart");
                        }
                    }

                    break;
                case ConstKey.Server.claimUserTournament:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimUserTournamentResp info = ProtoLoader.DeserializeObject<ClaimUserTournamentResp>(byteArray.Bytes);
                        if (info != null)
                        {
                            // Unlike tournamentInfo, this updates all levels from the reply.
                            TournamentModel.Instance.UpdateTournamentLevelDatas(info);
                            Dispatcher.Dispatch("Svr_SlotsTournamentInfo");
                        }
                    }
                    break;
                case ConstKey.Server.claimTournamentPrize:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ProtoMessage.ClaimTournamentPrizeResp info = ProtoLoader.DeserializeObject<ProtoMessage.ClaimTournamentPrizeResp>(byteArray.Bytes);
                        if (info != null)
                        {
                            // TournamentModel records the end before listeners hear of it.
                            TournamentModel.Instance.EndTournament(info);
                            TournamentEndEventData eventData = new TournamentEndEventData();
                            eventData.chips = info.reward;
                            eventData.rank = info.rank;
                            eventData.tournament_id = info.tournament_id;
                            Dispatcher.Dispatch("Svr_SlotsTournamentEnd", eventData);
                        }
                    }

                    break;
                case ConstKey.Server.updatetournament:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateTournamentResp info = ProtoLoader.DeserializeObject<UpdateTournamentResp>(byteArray.Bytes);
                        if (info != null)
                        {
                            // Tournament win updates from this push and from the playBonus reply
                            // share one event.
                            Svr_SlotsPotBonusRewardEventData eventDate = new Svr_SlotsPotBonusRewardEventData();
                            eventDate.tournament_win = info.tournament_win;
                            Dispatcher.Dispatch("Svr_SlotsUpdateTournamentWin", eventDate);
                        }
                    }
                    break;

                case ConstKey.Server.updatewinnerchallenge:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateWinnerChallengeResp info = ProtoLoader.DeserializeObject<UpdateWinnerChallengeResp>(byteArray.Bytes);
                        if (info != null)
                        {
                            // The check skips the update when the active index is the sentinel 99
                            // or past the end of the list.
                            if (UserWinnerChallengeResp_N != null && UserWinnerChallengeActiveIndex < UserWinnerChallengeResp_N.winnerChallenge.Count)
                            {
                                UserWinnerChallengeResp_N.winnerChallenge[UserWinnerChallengeActiveIndex].chip = info.final_chip;
                            }
                            // Stored even when no active challenge was found above.
                            UserWinnerChallengeSpinCollect = info.chip;
                            Dispatcher.Dispatch("Svr_UpdateWinnerChallenge");
                        }
                    }

                    break;

                case ConstKey.Server.claimUserWinnerChallenge:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimUserWinnerChallengeResp info = ProtoLoader.DeserializeObject<ClaimUserWinnerChallengeResp>(byteArray.Bytes);
                        if (info != null)
                        {
                            UserWinnerChallengeResp_N = info;
                            // The active challenge is the unfinished one with the lowest id; 99
                            // means none is active. With ids 1, 2, 3 and id 1 finished, the index
                            // of id 2 is chosen. Ids of 99 or above are never chosen.
                            int minIndex = 99;
                            UserWinnerChallengeActiveIndex = 99;
                            for (int i = 0; i < UserWinnerChallengeResp_N.winnerChallenge.Count; i++)
                            {
                                if (!UserWinnerChallengeResp_N.winnerChallenge[i].is_finish && minIndex > UserWinnerChallengeResp_N.winnerChallenge[i].id)
                                {
                                    minIndex = UserWinnerChallengeResp_N.winnerChallenge[i].id;
                                    UserWinnerChallengeActiveIndex = i;
                                }
                            }
                            Dispatcher.Dispatch("Svr_GetWinnerChallengeInfo");
                        }
                    }

                    break;

                case ConstKey.Server.claimWinnerChallengePrize:
                    // The guard is reset before parsing, so an empty or unreadable reply still
                    // frees the claim.
                    UserWinnerChallengeClaimingId = 0;
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimWinnerChallengePrizeResp info = ProtoLoader.DeserializeObject<ClaimWinnerChallengePrizeResp>(byteArray.Bytes);
                        if (info != null)
                        {
                            int minIndex = 99;
                            UserWinnerChallengeActiveIndex = 99;
                            // Marks the claimed challenge finished and full, then picks the next
                            // active one in the same pass. This needs UserWinnerChallengeResp_N
                            // from an earlier claimUserWinnerChallenge reply.
                            for (int i = 0; i < UserWinnerChallengeResp_N.winnerChallenge.Count; i++)
                            {
                                if (UserWinnerChallengeResp_N.winnerChallenge[i].id == info.id)
                                {
                                    UserWinnerChallengeResp_N.winnerChallenge[i].is_finish = true;
                                    UserWinnerChallengeResp_N.winnerChallenge[i].chip = UserWinnerChallengeResp_N.winnerChallenge[i].need_chip;
                                }
                                if (!UserWinnerChallengeResp_N.winnerChallenge[i].is_finish && minIndex > UserWinnerChallengeResp_N.winnerChallenge[i].id)
                                {
                                    minIndex = UserWinnerChallengeResp_N.winnerChallenge[i].id;
                                    UserWinnerChallengeActiveIndex = i;
                                }
                            }
                            // Dispatched after the list and the active index are updated, so
                            // listeners see the next challenge as active.
                            WinnerChallengeRewardEventData eventDate = new WinnerChallengeRewardEventData();
                            eventDate.id = info.id;
                            eventDate.chips = info.reward;
                            Dispatcher.Dispatch("Svr_ClaimWinnerChallengePrize", eventDate);

                            // fb log
                            Dictionary<string, object> eventParameters = new Dictionary<string, object>()
                            {
                                { "count", info.id },
                            };
                            // The app event's count parameter carries the claimed challenge id.
                            FBEventManager.Instance.LogAppEvent(
                                FBLogAppEventName.winner_challenge_complete,
                                parameters: eventParameters);
                        }
                    }
                    break;

                // No request in this class asks for broadcast; it arrives on its own.
                case ConstKey.Server.broadcast:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        BigWinBroadcastResp_N = ProtoLoader.DeserializeObject<BigWinBroadcastResp>(byteArray.Bytes);
                        if (BigWinBroadcastResp_N != null)
                        {
                            // Each broadcast is wrapped in a new BroadcastMessage, while
                            // BigWinBroadcastResp_N keeps only the latest raw reply.
                            BroadcastList.Add(new BroadcastMessage(BigWinBroadcastResp_N));
                            // Keeps the 20 newest broadcasts, dropping from the front.
                            // BroadcastList is null after UnIntial until Intial runs again.
                            while (BroadcastList.Count > 20)
                            {
                                BroadcastList.RemoveAt(0);
                            }
                            BroadcastHasNew = true;
                            Dispatcher.Dispatch("Svr_BroadcastMessage");
                        }
                    }

                    break;
                case ConstKey.Server.wordPuzzleCollected:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        // Replaced on every reply with a payload.
                        WordPuzzleCollected_N = ProtoLoader.DeserializeObject<WordPuzzleCollected>(byteArray.Bytes);
                        if (WordPuzzleCollected_N != null)
                        {
                            Dispatcher.Dispatch("Svr_WordPuzzleCollected");
                        }
                    }
                    break;
                case ConstKey.Server.wordPuzzleProgress:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        WordPuzzleProgress_N = ProtoLoader.DeserializeObject<WordPuzzleProgress>(byteArray.Bytes);
                        if (WordPuzzleProgress_N != null)
                        {
                            // Needs WordPuzzleCollected_N from the collected reply requested at
                            // joinZone. When the progress carries a word, its total_bet is raised
                            // to max_bet.
                            WordPuzzleCollected_N.total_bet = WordPuzzleProgress_N.total_bet;
                            if (WordPuzzleProgress_N.word != string.Empty)
                            {
                                WordPuzzleProgress_N.total_bet = WordPuzzleCollected_N.max_bet;
                            }
                            Dispatcher.Dispatch("Svr_WordPuzzleProgress");
                        }
                    }
                    break;
                case ConstKey.Server.claimUserChristmasChallenge:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        // Loaded here and later modified in place by the prize and update
                        // handlers.
                        ClaimUserChristmasChallengeResp_N = ProtoLoader.DeserializeObject<ClaimUserChristmasChallengeResp>(byteArray.Bytes);
                        if (ClaimUserChristmasChallengeResp_N != null)
                        {
                            Dispatcher.Dispatch("Svr_ClaimUserChristmasChallenge");
                        }
                    }
                    break;
                case ConstKey.Server.claimChristmasChallengePrize:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimChristmasChallengePrizeResp_N = ProtoLoader.DeserializeObject<ClaimChristmasChallengePrizeResp>(byteArray.Bytes);
                        if (ClaimChristmasChallengePrizeResp_N != null)
                        {
                            //进度修改
                            for (int i = 0; i < ClaimUserChristmasChallengeResp_N.challenge.Count; i++)
                            {
                                // Only the first challenge with a matching id is marked.
                                // ClaimUserChristmasChallengeResp_N must already be loaded.
                                if (ClaimUserChristmasChallengeResp_N.challenge[i].challenge_id == ClaimChristmasChallengePrizeResp_N.id)
                                {
                                    ClaimUserChristmasChallengeResp_N.challenge[i].is_reward = true;
                                    break;
                                }
                            }
                            // Dispatched even if no challenge matched the id.
                            Dispatcher.Dispatch("Svr_ClaimChristmasChallengePrize");
                        }
                    }
                    break;
                case ConstKey.Server.updatechristmaschallenge:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateChristmasChallengeResp_N = ProtoLoader.DeserializeObject<UpdateChristmasChallengeResp>(byteArray.Bytes);
                        if (UpdateChristmasChallengeResp_N != null)
                        {
                            //进度修改
                            for (int i = 0; i < ClaimUserChristmasChallengeResp_N.challenge.Count; i++)
                            {
                                // Copies goal, finish and reward state into the loaded list; only
                                // the first matching id is updated.
                                if (ClaimUserChristmasChallengeResp_N.challenge[i].challenge_id == UpdateChristmasChallengeResp_N.challenge_id)
                                {
                                    ClaimUserChristmasChallengeResp_N.challenge[i].goal_count = UpdateChristmasChallengeResp_N.goal_count;
                                    ClaimUserChristmasChallengeResp_N.challenge[i].is_finish = UpdateChristmasChallengeResp_N.is_finish;
                                    ClaimUserChristmasChallengeResp_N.challenge[i].is_reward = UpdateChristmasChallengeResp_N.is_reward;
                                    break;
                                }
                            }
                            // Dispatched even if no challenge matched the id.
                            Dispatcher.Dispatch("Svr_UpdateChristmasChallenge");
                        }
                    }
                    break;

                case ConstKey.Server.claimUserChallenge:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        // Loaded here and later modified in place by the quest prize and update
                        // handlers.
                        ClaimUserQuestChallengeResp_N = ProtoLoader.DeserializeObject<ClaimUserChallengeResp>(byteArray.Bytes);
                        if (ClaimUserQuestChallengeResp_N != null)
                        {
                            Dispatcher.Dispatch("Svr_ClaimUserQuestChallenge");
                        }
                    }
                    break;
                case ConstKey.Server.claimChallengePrize:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimQuestChallengePrizeResp_N = ProtoLoader.DeserializeObject<ClaimChallengePrizeResp>(byteArray.Bytes);
                        if (ClaimQuestChallengePrizeResp_N != null)
                        {
                            //进度修改
                            for (int i = 0; i < ClaimUserQuestChallengeResp_N.challenge.Count; i++)
                            {
                                // Marks the first matching quest as both finished and rewarded.
                                // ClaimUserQuestChallengeResp_N must already be loaded.
                                if (ClaimUserQuestChallengeResp_N.challenge[i].challenge_id == ClaimQuestChallengePrizeResp_N.id)
                                {
                                    ClaimUserQuestChallengeResp_N.challenge[i].is_finish = true;
                                    ClaimUserQuestChallengeResp_N.challenge[i].is_reward = true;
                                    break;
                                }
                            }
                            // Dispatched even if no quest matched the id.
                            Dispatcher.Dispatch("Svr_ClaimQuestChallengePrize");
                        }
                    }
                    break;

                case ConstKey.Server.updateChallenge:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateQuestChallengeResp_N = ProtoLoader.DeserializeObject<UpdateChallengeResp>(byteArray.Bytes);
                        if (UpdateQuestChallengeResp_N != null)
                        {
                            //进度修改
                            for (int i = 0; i < ClaimUserQuestChallengeResp_N.challenge.Count; i++)
                            {
                                // Copies goal, finish and reward state into the loaded quest list;
                                // only the first matching id is updated.
                                if (ClaimUserQuestChallengeResp_N.challenge[i].challenge_id == UpdateQuestChallengeResp_N.challenge_id)
                                {
                                    ClaimUserQuestChallengeResp_N.challenge[i].goal_count = UpdateQuestChallengeResp_N.goal_count;
                                    ClaimUserQuestChallengeResp_N.challenge[i].is_finish = UpdateQuestChallengeResp_N.is_finish;
                                    ClaimUserQuestChallengeResp_N.challenge[i].is_reward = UpdateQuestChallengeResp_N.is_reward;
                                    break;
                                }
                            }                            
                            // Dispatched even if no quest matched the id.
                            Dispatcher.Dispatch("Svr_UpdateQuestChallenge");
                        }
                    }
                    break;

                case ConstKey.Server.updatewelcomebackbonus:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateWelcomeBackBonusResp_N = ProtoLoader.DeserializeObject<UpdateWelcomeBackBonusResp>(byteArray.Bytes);
                        if (UpdateWelcomeBackBonusResp_N != null)
                        {
                            // Stored and announced. The chips of this bonus come separately
                            // through updatechips, which stores them for the joinZone subtraction.
                            Dispatcher.Dispatch("Svr_UpdateWelcomeBackBonusResp");
                        }
                    }
                    break;

                case ConstKey.Server.updateUserAddReward:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateUserAddRewardResp_N = ProtoLoader.DeserializeObject<UpdateUserAddRewardResp>(byteArray.Bytes);
                        if (UpdateUserAddRewardResp_N != null)
                        {
                            // Stored and announced. Its chips come separately through updatechips
                            // with the userAddReward command.
                            Dispatcher.Dispatch("Svr_UpdateUserAddRewardResp");
                        }
                    }
                    break;

                case ConstKey.Server.updatefortunebooster:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        UpdateFortuneBoosterResp data = ProtoLoader.DeserializeObject<UpdateFortuneBoosterResp>(byteArray.Bytes);
                        if (data != null)
                        {
                            // Booster updates caused by a purchase go to the result slot; all
                            // others are treated as spin updates.
                            if (data.command == "iosOrder" || data.command == "androidOrder")
                            {
                                UpdateFortuneBoosterResultResp_N = data;
                                Dispatcher.Dispatch("Svr_UpdateFortuneBoosterResultResp");
                            }
                            else
                            {
                                UpdateFortuneBoosterSpinResp_N = data;
                                Dispatcher.Dispatch("Svr_UpdateFortuneBoosterResp");
                            }
                        }
                    }
                    break;

                case ConstKey.Server.joinLottery:
                    if (isfsObject.ContainsKey("b"))
                    {
                    }
                    break;
                case ConstKey.Server.playLottery:
                    if (isfsObject.ContainsKey("b"))
                    {
                    }
                    break;
                case ConstKey.Server.claimFragment:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimFragmentResp = ProtoLoader.DeserializeObject<ClaimFragmentResp>(byteArray.Bytes);
                        if(ClaimFragmentResp != null)
                        {
                        }
                    }
                    break;
                case ConstKey.Server.updateLotteryTicket:
                    if (isfsObject.ContainsKey("b"))
                    {
                    }
                    break;
                case ConstKey.Server.claimFreeGiftLottery:
                    if (isfsObject.ContainsKey("b"))
                    {
                        
                    }
                    break;

                case ConstKey.Server.claimVideoOtherBonus:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimVideoOtherBonusResp = ProtoLoader.DeserializeObject<ClaimVideoOtherBonusResp>(byteArray.Bytes);
                        if (ClaimVideoOtherBonusResp != null) {
                        }
                    }
                    break;
                case ConstKey.Server.playRebuy:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        PlayRebuyResp = ProtoLoader.DeserializeObject<PlayRebuyResp>(byteArray.Bytes);
                        if (PlayRebuyResp != null)
                        {
                            Dispatcher.Dispatch("PlayRebuyResp");
                        }
                    }
                    break;
                case ConstKey.Server.getRebuyConfig:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        GetRebuyConfigResp = ProtoLoader.DeserializeObject<GetRebuyConfigResp>(byteArray.Bytes);
                        if (GetRebuyConfigResp != null)
                        {
                            
                        }
                    }
                    break;
                case ConstKey.Server.claimRedeem:
                    if (isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimRedeemResp = ProtoLoader.DeserializeObject<ClaimRedeemResp>(byteArray.Bytes);
                        if (ClaimRedeemResp != null)
                        {
                            // A non-empty desc means the code was refused. A success raises no
                            // event here; its chips come through updatechips with the command
                            // claimRedeem.
                            if (!string.IsNullOrEmpty(ClaimRedeemResp.desc))
                            {
                                Dispatcher.Dispatch("RedeemFailed");
                            }
                        }
                    }
                    break;
                case ConstKey.Server.claimInbox:
                    if(isfsObject.ContainsKey("b"))
                    {
                        ByteArray byteArray = isfsObject.GetByteArray("b");
                        ClaimInboxResp data = ProtoLoader.DeserializeObject<ClaimInboxResp>(byteArray.Bytes);
                        // ClaimInboxInfo is replaced even when the payload fails to parse, which
                        // leaves a null ClaimInboxResp in it.
                        ClaimInboxInfo = new ClaimInboxInfo();
                        ClaimInboxInfo.ClaimInboxResp = data;
                        if(data != null)
                        {
                            Dispatcher.Dispatch("UpdateInboxNumResp");
                        }
                    }
                    break;
                case ConstKey.Server.updateInboxNum:                    
                    // This push carries nothing to read; it only triggers a fresh inbox fetch.
                    ClaimInbox();
                    // Logs a warning on every push.
                    UnityEngine.Debug.LogWarning(string.Format("OnExtension UpdateInboxNumResp Params"));
                    break;
            }
        }
    }
    #endregion

    #region IEventData
    /// <summary>
    /// Every request method dispatches Svr_Send before its logged-in check. This arms
    /// lost-connection detection and restarts its wait, so a request attempted while offline still
    /// starts the watch. Any extension response, error replies included, dispatches Svr_Receive and
    /// disarms it. The heartbeat, the analysis log, the jackpot-info calls and EndChristmasBonus do
    /// not dispatch Svr_Send.
    /// </summary>
    public IEventData OnSvr_Send(IEventData EventData)
    {
        // Each send restarts the wait, so the limit counts from the latest request and not from
        // the first unanswered one. A request at 0 s and another at 25 s, neither answered, open
        // the lost view at about 55 s.
        IsConnectLostDetect = true;
        ConnectLostDelay = 0f;
        return null;
    }

    public IEventData OnSvr_Receive(IEventData EventData)
    {
        // One reply disarms the watch even if other requests are still unanswered.
        IsConnectLostDetect = false;
        ConnectLostDelay = 0f;
        return null;
    }
    #endregion

    #region LostConnectionTo

    /// <summary>
    /// Called every frame. Once armed, it adds unscaled time until no reply has come for 30 s, or
    /// for 60 s while a loading screen is up. It then resets the wait and shows the lost view.
    /// While the login-lost loading screen is already showing it does nothing, so the view is not
    /// opened twice.
    /// </summary>
    public void OnConnectLostDetect()
    {
        // Nothing is counted while no request is waiting.
        if (!IsConnectLostDetect){return;}

        if (LoadingControllers.IsLoading && LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLoginLost){return;}       
        
        // The limit is chosen on every frame, so a loading screen that opens part-way through the
        // wait raises the limit for the time already counted.
        maxDelayTime = LoadingControllers.IsLoading ? LoginLostDelaySet : ConnectLostDelaySet;
        // Example: at 60 frames a second, deltas of about 0.0167 reach 30 s after about 1,800
        // frames, and the next call takes the else branch.
        if (ConnectLostDelay < maxDelayTime)
        {
            ConnectLostDelay += Time.unscaledDeltaTime;
        }
        else
        {
            ConnectLostDelay = 0f;
            showConnectLostView();
        }
    }
    
    /// <summary>
    /// BecomeActiveTime is read as a tick count. If the loss comes more than 1 s after the app
    /// became active, the login-lost loading screen is shown. IsLoginLostNeedLoadingBg records
    /// whether a loading screen was already up. Within that first second, the client logs in again
    /// straight away instead, unless a login loading screen is already showing.
    /// </summary>
    public void showConnectLostView()
    {
        // A BecomeActiveTime of 0 gives the year 1, so the span is far over 1 s and the
        // loading-screen branch runs.
        TimeSpan timeSpan = DateTime.Now - new DateTime(UserModel.Instance.BecomeActiveTime);
        if(timeSpan > TimeSpan.FromSeconds(1))
        {
        	if (LoadingControllers.IsLoading && LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLoginLost) {return;}
            LoadingControllers.IsLoginLostNeedLoadingBg = false;
            if(LoadingControllers.IsLoading) LoadingControllers.IsLoginLostNeedLoadingBg = true;
        	LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingLoginLost;
			LoadingControllers.IsLoading = true;
            MainController.Instance.NavigateTo(ConstKey.Loading);
            // Svr_OnConnectionLost is sent after the loading screen has been requested.
            Dispatcher.Dispatch(DispatchKey.Svr_OnConnectionLost);
        }
        else
        {
            if (LoadingControllers.IsLoading && LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLogin) { return; }
            // JoinZoneResp_N is cleared before the new login. Handlers that check it for null skip
            // their mirror updates until the next joinZone reply stores a fresh one.
            JoinZoneResp_N = null;
            // Facebook login is chosen exactly when a Facebook user id is stored; an empty or null
            // id means a device login.
            if (string.IsNullOrEmpty(UserModel.Instance.FacebookUserId))
            {
                IsFacebookLogin = false;
            }
            else
            {
                IsFacebookLogin = true;
            }
            // The relogin is handed to LoginManager; this class does not reconnect by itself here.
            LoginManager.Instance.Login(true);
        }
    }
    #endregion

    #region checkInternetIsOpen

    public bool checkInternetIsOpen()
    {
        // The disconnect here has the reason "manual", so OnConnection_Lost stays silent; the lost
        // view comes from Update when the logged-in flag drops.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // Unconnection needs SmartFox to be set.
            Unconnection();
            return false;
        }
        return true;
    }
    #endregion
    
    #region UnityEngine
    protected virtual void Awake()
    {
        // Intial creates the client before the Svr_Send and Svr_Receive handlers are registered;
        // OnDestroy removes the same pair.
        Intial();
        Dispatcher.Register("Svr_Send", OnSvr_Send);
        Dispatcher.Register("Svr_Receive", OnSvr_Receive);


    }

    protected virtual void Start()
    {

    }
    
    public virtual void Update()
    {
        // Order matters in this method. The old flag is captured before the refresh, so a
        // true-to-false change in this frame is caught and shows the lost view, unless a switch to
        // Facebook login is under way. Server events are processed further down, after this check,
        // so state they change is only seen by the refresh on the next frame.
        oldIsConnectedLogined = IsConnectedLogined;
        // The refresh gets the real frame delta, so only this call advances the retry countdown;
        // the handlers pass 0.
        IsConnectedLogined_Refresh(Time.unscaledDeltaTime);
        if (IsConnectedLogined)
        {
            // The heartbeat runs only while logged in. KeepConnectionDelay starts at 60 in Intial
            // and must exceed KeepConnectionDelay_Default, so the first logged-in frame with a
            // non-zero delta sends a heartbeat at once. After that, one goes out about every 60 s
            // of real time, reset to 0 each time.
            KeepConnectionDelay += Time.unscaledDeltaTime;
            if (KeepConnectionDelay > KeepConnectionDelay_Default)
            {
                KeepConnectionDelay = 0;
                KeepConnection();
            }
        }
        else if(oldIsConnectedLogined && !IsSwitchToFacebook)
        {
            showConnectLostView();
        }		
        // If the edge check above has just opened the login-lost screen, OnConnectLostDetect
        // returns early on this same frame, so the view is not opened twice.
        OnConnectLostDetect();                 
        if (SmartFox != null)
        {
            // The SmartFox client queues its events and dispatches them here on the main thread.
            // Every listener added in Intial runs from inside this call, so none of them runs
            // while the client is null.
            SmartFox.ProcessEvents();
        }
        // Countdowns use unscaled time, so a changed Time.timeScale neither stops nor speeds them,
        // and each is clamped at zero. The hourly and daily timers stop silently. The timers below
        // dispatch their end event once only, because after clamping the greater-than-zero guard
        // skips them on later frames.
        if (BonusHourlyEventData_N != null && BonusHourlyEventData_N.TimeLeft > TimeSpan.FromMilliseconds(0))
        {
            BonusHourlyEventData_N.TimeLeft -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            if (BonusHourlyEventData_N.TimeLeft < TimeSpan.FromMilliseconds(0))
            {
                BonusHourlyEventData_N.TimeLeft = TimeSpan.FromMilliseconds(0);
            }
        }
        if (DailyBonusEventData_N != null && DailyBonusEventData_N.TimeLeft > TimeSpan.FromMilliseconds(0))
        {
            DailyBonusEventData_N.TimeLeft -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            if (DailyBonusEventData_N.TimeLeft < TimeSpan.FromMilliseconds(0))
            {
                DailyBonusEventData_N.TimeLeft = TimeSpan.FromMilliseconds(0);
            }
        }
        if (WordPuzzleLeftTime > TimeSpan.FromMilliseconds(0))
        {
            WordPuzzleLeftTime -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            if (WordPuzzleLeftTime <= TimeSpan.FromMilliseconds(0))
            {
                WordPuzzleLeftTime = TimeSpan.FromMilliseconds(0);
                Dispatcher.Dispatch("WordPuzzleTimeEnd");
            }
        }


        // Each tournament level entry is advanced by the unscaled delta. TournamentModel.Instance
        // is read on every frame, logged in or not.
        for (int i = 0; i < TournamentModel.Instance.TournamentLevelsData.Count; i++)
        {
            TournamentModel.Instance.TournamentLevelsData[i].update(Time.unscaledDeltaTime);
        }
        // Unlike the puzzle, quest and sale timers, this one reaches zero without an event.
        if (TournamentLeftTime > TimeSpan.FromMilliseconds(0))
        {
            TournamentLeftTime -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            if (TournamentLeftTime <= TimeSpan.FromMilliseconds(0))
            {
                TournamentLeftTime = TimeSpan.FromMilliseconds(0);
            }
        }

        if (QuestChallengeLeftTime > TimeSpan.FromMilliseconds(0))
        {
            QuestChallengeLeftTime -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            if (QuestChallengeLeftTime <= TimeSpan.FromMilliseconds(0))
            {
                QuestChallengeLeftTime = TimeSpan.FromMilliseconds(0);
                Dispatcher.Dispatch("QuestChallengeTimeEnd");
            }
        }

        if (FestivalSaleLeftTime > TimeSpan.FromMilliseconds(0))
        {
            FestivalSaleLeftTime -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            if (FestivalSaleLeftTime <= TimeSpan.FromMilliseconds(0))
            {
                FestivalSaleLeftTime = TimeSpan.FromMilliseconds(0);
                Dispatcher.Dispatch("FestivalSaleTimeEnd");
            }
        }
	}


	/// <summary>
	/// Builds a mail link with a localized subject and an info block of version, user id, linked
	/// account, device, region and language, then asks the OS to open it.
	/// </summary>
	public void GoToSupport()
	{
        // Refreshed first, so the region line shows the current country.
        UserModel.Instance.CountryRefresh();
        // The leading blank lines leave space for the player's message above the info block.
        string title = string.Format("{0} - {1}","Lucky Strip Casino-Free Classic Vegas Slots",Language.LanguageService.Instance.GetFromFile("Common", "Support", "Support", new object[0])); 
    
        // The numbered placeholders pair each localized label with its value. The phone line joins
        // the OS, device type, model and device id with hyphens, and the account line shows the
        // stored email, or a name-based address when no email is stored.
        string body = string.Format("\n\n\n\n\n\n\n\n\n------{0}-------\n{1} : {2} \n{3} : {4} \n{5} : {6} \n{7} : {8}-{9}-{10}-{11}\n{12} : {13} \n{14} : {15} \n", 
        	Language.LanguageService.Instance.GetFromFile("Common", "SupportTitle", "PLEASE DO NOT DELETE THE FOLLOWING", new object[0]), 
        	Language.LanguageService.Instance.GetFromFile("Common", "Version", "Version", new object[0]),
        	"1.2.0",
        	Language.LanguageService.Instance.GetFromFile("Common", "UserID", "UserID", new object[0]),
        	UserModel.Instance.UserID,
            Language.LanguageService.Instance.GetFromFile("Common", "FBInfo", "FB Info", new object[0]),
            string.IsNullOrEmpty(UserModel.Instance.FacebookUserId) ? "unknown" : string.Format("{0}[{1}]", string.IsNullOrEmpty(UserModel.Instance.FacebookEmail) ? string.Format("{0}@facebook.com", UserModel.Instance.FacebookName) : UserModel.Instance.FacebookEmail, UserModel.Instance.FacebookUserId),
            Language.LanguageService.Instance.GetFromFile("Common", "Phone", "Phone", new object[0]),
            SystemInfo.operatingSystem,
            SystemInfo.deviceType,
            SystemInfo.deviceModel,
            UserModel.Instance.DeviceID,
            Language.LanguageService.Instance.GetFromFile("Common", "Region", "Region", new object[0]),
            UserModel.Instance.Country,
            Language.LanguageService.Instance.GetFromFile("Common", "Language", "Language", new object[0]),
            Application.systemLanguage.ToString());

        // EscapeURL turns spaces into '+', which mail clients show literally, so they are changed
        // to %20 in both subject and body.
        Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}", "support@slots-help.example", WWW.EscapeURL(title, Encoding.UTF8).Replace("+", "%20"), WWW.EscapeURL(body, Encoding.UTF8).Replace("+", "%20")));		
	}
    #endregion
}

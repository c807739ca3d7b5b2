/// <summary>
/// Groups string constants that are const, so the compiler replaces every reference with the
/// literal; a changed value reaches only code rebuilt against it. Most values repeat their
/// identifier. The upper-case members carry PascalCase text, and a few members carry different
/// words. Anything compared or searched as text must therefore use the value, not the identifier.
/// Regions group related keys, and the Svr_ prefix appears on some members across several regions.
/// </summary>
public static class GameEvents
{
    /// <summary>
    /// Every value in this opening block repeats its identifier character for character, so
    /// searching for the identifier or for the literal finds the same uses.
    /// </summary>
    public const string Svr_Send                    = "Svr_Send";
    public const string Svr_Receive                 = "Svr_Receive";

    public const string Svr_UserInfo                = "Svr_UserInfo";			
    public const string Svr_UserInfoUpdate          = "Svr_UserInfoUpdate";
    public const string Svr_ChipsUpdate             = "Svr_ChipsUpdate";
    public const string Svr_ExpsUpdate              = "Svr_ExpsUpdate";
    public const string Svr_ExpsLevelUp             = "Svr_ExpsLevelUp";
    public const string Svr_UserProfileUpdate       = "Svr_UserProfileUpdate";
    public const string Svr_BonusFacebookCollect    = "Svr_BonusFacebookCollect";
    public const string Svr_BonusHourlyCollect      = "Svr_BonusHourlyCollect";
    public const string Svr_BonusHourlyDiceGame     = "Svr_BonusHourlyDiceGame";
    public const string Svr_BonusHourlySpinCollect  = "Svr_BonusHourlySpinCollect";
    public const string Svr_BonusDaily              = "Svr_BonusDaily";
    public const string Svr_BonusDailyCollect       = "Svr_BonusDailyCollect";
    public const string Svr_BonusDailyUpdateChips   = "Svr_BonusDailyUpdateChips";
    public const string Svr_BonusDailyError         = "Svr_BonusDailyError";
    public const string Svr_BonusVideoEnable        = "Svr_BonusVideoEnable";
    public const string Svr_BonusVideo              = "Svr_BonusVideo";
    public const string Svr_BonusVideoCollect       = "Svr_BonusVideoCollect";
    public const string Svr_BonusBankruptCollect    = "Svr_BonusBankruptCollect";
    public const string Svr_BonusEmailCollect       = "Svr_BonusEmailCollect";
    public const string Svr_UpdateSpinForHall       = "Svr_UpdateSpinForHall";
    public const string Svr_GameRoomJoined          = "Svr_GameRoomJoined";
    public const string Svr_SpinResult              = "Svr_SpinResult";
    public const string Svr_SpinOutOfChip           = "Svr_SpinOutOfChip";
    public const string Svr_BonusLeftTime           = "Svr_BonusLeftTime";
    public const string Svr_CommonPromotionInfo     = "Svr_CommonPromotionInfo";
    public const string Svr_FullCourtPromotionInfo  = "Svr_FullCourtPromotionInfo";
    public const string Svr_OnConnectionLost        = "Svr_OnConnectionLost";
    public const string Svr_BroadcastMessage        = "Svr_BroadcastMessage";
    public const string Svr_BroadcastMessageForSelf = "Svr_BroadcastMessageForSelf";
    public const string Svr_SlotsPotBonusGameCollect= "Svr_SlotsPotBonusGameCollect";
    /// <summary>
    /// SlotsBonusGameEnd, and OnWheelCompleted further down, sit among Svr_ keys without that
    /// prefix; their values lack it too.
    /// </summary>
    public const string SlotsBonusGameEnd           = "SlotsBonusGameEnd";
    public const string Svr_SlotsTournamentStart    = "Svr_SlotsTournamentStart";
    public const string Svr_SlotsTournamentEnd      = "Svr_SlotsTournamentEnd";
    public const string Svr_SlotsTournamentInfo     = "Svr_SlotsTournamentInfo";
    public const string Svr_SlotsTournamentEndChips = "Svr_SlotsTournamentEndChips";
    public const string Svr_SlotsUpdateTournamentWin= "Svr_SlotsUpdateTournamentWin";
    public const string Svr_UpdateWinnerChallenge   = "Svr_UpdateWinnerChallenge";
    public const string Svr_GetWinnerChallengeInfo   = "Svr_GetWinnerChallengeInfo";
    public const string Svr_ClaimWinnerChallengePrize= "Svr_ClaimWinnerChallengePrize";
    public const string Svr_SlotsChristmasBonusGameResult = "Svr_SlotsChristmasBonusGameResult";
    public const string Svr_SlotsMammothWheelGameResult= "Svr_SlotsMammothWheelGameResult";
    public const string OnWheelCompleted = "OnWheelCompleted";
    public const string Svr_SlotsMachineRatingSuccess = "Svr_SlotsMachineRatingSuccess";
    public const string Svr_SlotsMachineJackpotList = "Svr_SlotsMachineJackpotList";
    public const string Svr_SlotsMachineWinJackpot = "Svr_SlotsMachineWinJackpot";
    public const string Svr_SlotsMachineWinJackpotChipUpdate = "Svr_SlotsMachineWinJackpotChipUpdate";
    public const string Svr_SlotsMachineDiamondJackpotList = "Svr_SlotsMachineDiamondJackpotList";
    public const string Svr_SlotsMachineMammothJackpotList = "Svr_SlotsMachineMammothJackpotList";
    public const string Svr_SlotsMachineWinMammothJackpot = "Svr_SlotsMachineWinMammothJackpot";
    public const string Svr_SlotsMachineMagnetJackpotList = "Svr_SlotsMachineMagnetJackpotList";


    #region
    /// <summary>
    /// These unnamed-region keys also match their identifiers, e.g. BonusBankruptCollectFailed is
    /// the literal "BonusBankruptCollectFailed".
    /// </summary>
    public const string LoginLoading                = "LoginLoading";
    public const string LoginLoadingComplete        = "LoginLoadingComplete";
    public const string EnterGameLoadingComplete    = "EnterGameLoadingComplete";
    public const string SlotMachineBuildDone        = "SlotMachineBuildDone";
    public const string FacebookAvatarMe            = "FacebookAvatarMe";
    public const string BonusHourlyNormalCollect    = "BonusHourlyNormalCollect";
    public const string BonusHourlySpinCollect      = "BonusHourlySpinCollect";
    public const string BonusDailyCollect           = "BonusDailyCollect";
    public const string BonusVideoCollect           = "BonusVideoCollect";
    public const string BonusBankruptCollect        = "BonusBankruptCollect";
    public const string BonusBankruptCollectFailed  = "BonusBankruptCollectFailed";
    #endregion

    #region Purchase
    /// <summary>
    /// Purchase keys pair upper-case identifiers with PascalCase values: PURCHASE_START is
    /// "PurchaseStart", so a text search for the literal will not find the identifier.
    /// </summary>
    public const string PURCHASE_START                      = "PurchaseStart";
    public const string PURCHASE_FAILED                     = "PurchaseFailed";
    public const string PURCHASE_SUCCESS                    = "PurchaseSuccess";
    /// <summary>
    /// The identifier says PANEL_CLOSE but the value reads "PurchaseSuccessViewClosed"; code using
    /// the literal needs the value's wording.
    /// </summary>
    public const string PURCHASE_SUCCESS_PANEL_CLOSE        = "PurchaseSuccessViewClosed";
    public const string ADD_FIRST_BUY_PROMOTION             = "AddFirstBuyPromotion";
    public const string FIRST_BUY_PROMOTION_CLOSE           = "FirstBuyPromotionClose";
    public const string FULL_COURT_PROMOTION_CLOSE          = "FullCourtPromotionClose";
    public const string FULL_COURT_PROMOTION_END            = "FullCourtPromotionEnd";
    public const string COMMON_PROMOTION_CLOSE        = "CommonPromotionClose";
    #endregion

    #region
    /// <summary>
    /// Same pattern as the purchase keys: REWARD_AD_COMPLETE is "RewardAdComplete", and
    /// REWARD_DAILY_COMPLETE is "RewardDailyComplete".
    /// </summary>
    public const string REWARD_AD_COMPLETE                  = "RewardAdComplete";
    public const string REWARD_AD_CLOSE                     = "RewardAdClose";

    public const string REWARD_ADD_WINNING_COMPLETE         = "RewardAddWinningComplete";
    public const string REWARD_AD_COLLECT_CLOSE             = "RewardAdCollectClose";

    public const string REWARD_DAILY_COMPLETE               = "RewardDailyComplete";
    #endregion

    #region Purchase Rebuy
    /// <summary>
    /// The two upper-case rebuy keys follow the PascalCase-value pattern, while the third key keeps
    /// the Svr_ form with a value equal to its name.
    /// </summary>
    public const string GET_REBUY_CONFIG_RESP               = "GetRebuyConfigResp"; 
    public const string PLAY_REBUY_RESP                     = "PlayRebuyResp";
    public const string Svr_UpdateUserRePurchaseChips       = "Svr_UpdateUserRePurchaseChips";
    #endregion

    #region Purchase Redeem
    public const string START_TO_REDEEM                     = "StartToRedeem";
    public const string REDEEM_SUCCESS                      = "RedeemSuccess";
    /// <summary>
    /// The identifier spells FIALED while the value spells "RedeemFailed"; renaming the identifier
    /// changes every reference to it, but text comparisons only ever see the value.
    /// </summary>
    public const string REDEEM_FIALED                       = "RedeemFailed";
    public const string Svr_UpdateUserRedeemCodeChips        = "Svr_UpdateUserRePurchaseChips";
    #endregion

    #region Slot Bottom Op panel
    /// <summary>
    /// From here the identifiers return to PascalCase and the values match them, apart from the
    /// members noted below.
    /// </summary>
    public const string BackToHome                          = "BackToHome";
    public const string BgPress                             = "BgPress";
    public const string BgDrag                              = "BgDrag";
    public const string PayTableStart                       = "PayTableStart";
    public const string PayTableEnd                         = "PayTableEnd";
    #endregion

    #region Top Op Panel
    public const string BottomOpEnable                      = "BottomOpEnable";
    public const string BetConfig                           = "BetConfig";
    public const string BetSet                              = "BetSet";
    public const string Bet                                 = "Bet";
    #endregion

    #region Spin operation panel
    public const string Spin                                = "Spin";
    public const string SpinStart                           = "SpinStart";
    public const string SpinStopEnable                      = "SpinStopEnable";
    public const string SpinStop                            = "SpinStop";
    public const string SpinEnd                             = "SpinEnd";
    public const string SpinAutoHold                        = "SpinAutoHold";
    public const string SpinAuto                            = "SpinAuto";
    public const string SpinAutoStop                        = "SpinAutoStop";
    #endregion

    #region Slot anim operation panel
    public const string SpinFreeStart                       = "SpinFreeStart";
    public const string SpinFreeStartStartTip               = "SpinFreeStartStartTip";
    public const string SpinFreeStartEndTip                 = "SpinFreeStartEndTip";
    public const string SpinFreeEndStartTip                 = "SpinFreeEndStartTip";
    public const string SpinFreeEndEndTip                   = "SpinFreeEndEndTip";
    public const string SpinFreeAddEffect                   = "SpinFreeAddEffect";
    public const string SpinFreeAddEffectEnd                = "SpinFreeAddEffectEnd";
    public const string SpinFreeEndBackToGame               = "SpinFreeEndBackToGame";
    /// <summary>
    /// SpinFreeShowMessageBox carries "SpinFreeMessageEffect", so the identifier and the value
    /// share only their first two words.
    /// </summary>
    public const string SpinFreeShowMessageBox              = "SpinFreeMessageEffect";
    /// <summary>
    /// LineEffectBig carries "LineEffectSymbolBig"; the identifier leaves out Symbol.
    /// </summary>
    public const string LineEffectBig                       = "LineEffectSymbolBig";
    public const string BigWinEffect                        = "BigWinEffect";
    public const string BigWinEffectNumberEnd               = "BigWinEffectNumberEnd";
    public const string BigWinEffectEnd                     = "BigWinEffectEnd";
    public const string ShowIceBonusResult                  = "ShowIceBonusResult";
    public const string PotBonusGameRestore                 = "PotBonusGameRestore";
    public const string JackpotWinEffectEnd                 = "JackpotWinEffectEnd";
    public const string ResetJackpotWinValue                = "ResetJackpotWinValue";
    public const string LevelUpEffect                       = "LevelUpEffect";
    public const string LevelUpCollect                      = "LevelUpCollect";
    public const string LevelUpEffectEnd                    = "LevelUpEffectEnd";
    public const string LevelUpChangeBet                    = "LevelUpChangeBet";
    public const string BankruptCollect                     = "BankruptCollect";
    public const string BankruptEffectEnd                   = "BankruptEffectEnd";
    public const string KeepOnSpinning                      = "KeepOnSpinning";
    public const string RefreshHighestWin                   = "RefreshHighestWin";
    #endregion

    #region WordPuzzle
    /// <summary>
    /// Four Svr_ word-puzzle keys and three without the prefix, each with a value equal to its
    /// identifier.
    /// </summary>
    public const string Svr_WordPuzzleProgress              = "Svr_WordPuzzleProgress";
    public const string Svr_WordPuzzleCollected             = "Svr_WordPuzzleCollected";
    public const string Svr_WordPuzzleReward                = "Svr_WordPuzzleReward";
    public const string Svr_WordPuzzleExtraReward           = "Svr_WordPuzzleExtraReward";
    public const string WordPuzzleTimeEnd                   = "WordPuzzleTimeEnd";
    public const string WordPuzzleLetterBack                = "WordPuzzleLetterBack";
    public const string WordPuzzleLetterPut                 = "WordPuzzleLetterPut";
    #endregion

    public const string Svr_ClaimUserChristmasChallenge      = "Svr_ClaimUserChristmasChallenge";
    public const string Svr_ClaimChristmasChallengePrize     = "Svr_ClaimChristmasChallengePrize";
    public const string Svr_UpdateChristmasChallenge         = "Svr_UpdateChristmasChallenge";
    public const string Svr_ClaimChristmasChallengeUpdateChips       = "Svr_ClaimChristmasChallengeUpdateChips";
    /// <summary>
    /// Both the identifier and the value spell Christams, so a literal typed as Christmas will not
    /// equal it.
    /// </summary>
    public const string ChristamsChallengeTimeEnd            = "ChristamsChallengeTimeEnd";

    #region Welcome Back Bonus
    public const string Svr_UpdateWelcomeBackBonusResp  = "Svr_UpdateWelcomeBackBonusResp";
    #endregion

    #region Add Reward
    public const string Svr_UpdateUserAddRewardResp     = "Svr_UpdateUserAddRewardResp";
    public const string Svr_UpdateUserAddRewardChips    = "Svr_UpdateUserAddRewardChips";

    #endregion

    #region fortune booster
    public const string Svr_UpdateFortuneBoosterResp    = "Svr_UpdateFortuneBoosterResp";

    public const string Svr_UpdateFortuneBoosterResultResp    = "Svr_UpdateFortuneBoosterResultResp";
    public const string Svr_UpdateFortuneBoosterChips    = "Svr_UpdateFortuneBoosterChips";

    #endregion


    #region Hall

    /// <summary>
    /// Hall keys, together with WinnerChallengeTimeEnd, whose values equal their identifiers.
    /// </summary>
    public const string ClickMachineItem                = "ClickMachineItem";
    public const string DownLoadMachineInLoading        = "DownLoadMachineInLoading";
    public const string DownLoadGuideMachine            = "DownLoadGuideMachine";

    public const string WinnerChallengeTimeEnd          = "WinnerChallengeTimeEnd";

    #endregion   

    public const string ChristmasBonusShowEnd           = "ChristmasBonusShowEnd";


    public const string Svr_ClaimUserQuestChallenge         = "Svr_ClaimUserQuestChallenge";
    public const string Svr_ClaimQuestChallengePrize        = "Svr_ClaimQuestChallengePrize";
    public const string Svr_UpdateQuestChallenge            = "Svr_UpdateQuestChallenge";
    public const string Svr_ClaimQuestChallengeUpdateChips  = "Svr_ClaimQuestChallengeUpdateChips";
    public const string QuestChallengeTimeEnd               = "QuestChallengeTimeEnd";

    #region Slots Bonus Game
    public const string PlayBonusGameBgm                = "PlayBonusGameBgm";
    public const string StopBonusGameBgm                = "StopBonusGameBgm";
    public const string OpenActivityMainPage            = "OpenActivityMainPage";
    public const string RefreshWinValue                 = "RefreshWinValue";

    #endregion

    #region festivalsale
    public const string FestivalSaleTimeEnd             = "FestivalSaleTimeEnd";
    #endregion

    #region festivalsale
    /// <summary>
    /// This region carries the same label as the one before it; the label is only an editor marker
    /// and has no effect on the constants.
    /// </summary>
    public const string ActivityDownloadFinish          = "ActivityDownloadFinish";
    #endregion

    #region inbox
    /// <summary>
    /// The inbox keys switch back to upper-case identifiers: INBOX_INIT_COMPLETE is
    /// "InboxInitComplete".
    /// </summary>
    public const string INBOX_INIT_COMPLETE         = "InboxInitComplete";
    /// <summary>
    /// INBOX_UPDATE_NUMBER carries "UpdateInboxNumResp", with reordered words and a Resp suffix, so
    /// neither the identifier nor the PascalCase pattern predicts the value.
    /// </summary>
    public const string INBOX_UPDATE_NUMBER         = "UpdateInboxNumResp";
    /// <summary>
    /// INBOX_UPDATE_CHIP is "InboxUpdateChips"; only the value is plural.
    /// </summary>
    public const string INBOX_UPDATE_CHIP           = "InboxUpdateChips";
    #endregion

    #region Lottery
    /// <summary>
    /// Lottery keys mix Svr_-prefixed and unprefixed names, and every value equals its identifier.
    /// </summary>
    public const string Svr_JoinLotteryResp                     = "Svr_JoinLotteryResp";
    public const string Svr_PlayLotteryResultResp               = "Svr_PlayLotteryResultResp";
    public const string Svr_ClaimFragmentResp                   = "Svr_ClaimFragmentResp";
    public const string Svr_UpdateLotteryTicketResp             = "Svr_UpdateLotteryTicketResp";
    public const string Svr_ClaimFragmentUpdateChips            = "Svr_ClaimFragmentUpdateChips";
    public const string LotteryReceivePrizeViewClosed           = "LotteryReceivePrizeViewClosed";
    public const string LotteryPuzzleCompleteViewClosed         = "LotteryPuzzleCompleteViewClosed";
    public const string LotteryCollectPrizeEffect               = "LotteryCollectPrizeEffect";
    public const string LotteryShopViewClosed                   = "LotteryShopViewClosed";
    #endregion

    #region Tutorial
    /// <summary>
    /// The tutorial animation keys close the list, with values equal to their identifiers.
    /// </summary>
    public const string AnimationStateEnter                     = "AnimationStateEnter";
    public const string AnimationStateExit                      = "AnimationStateExit";
    public const string AnimationComplete                       = "AnimationComplete";

    #endregion

}

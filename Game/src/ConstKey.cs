/// <summary>
/// Scene names passed to MainController.NavigateTo, and the server extension commands.
/// </summary>
public static class ConstKey
{
    /// <summary>
    /// These values are compared as exact strings, so each must match its scene name character for
    /// character. Because they are const, callers compile the literal in and must be rebuilt after
    /// a value changes.
    /// </summary>
    public const string Loading = "Loading";
    public const string Store = "Store";
    public const string Promote = "Promote";
    public const string RewardAd = "RewardAd";

    /// <summary>
    /// Extension command names; each value is the "cmd" string the server sends and receives, and
    /// ClientBase switches on it.
    /// </summary>
    public static class Server
    {
        /// <summary>
        /// Casing is not uniform across the commands (updateJackpotBonus but updatetournament), and
        /// C# string switches are case-sensitive. Each value therefore has to keep the server's
        /// exact spelling, not a normalised form.
        /// </summary>
        public const string claimJackpot = "claimJackpot";
        public const string diamondJackpot = "diamondJackpot";
        public const string magnetsJackpot = "magnetsJackpot";
        public const string mammothJackpot = "mammothJackpot";
        public const string mammothMiniGame = "mammothMiniGame";
        public const string updateJackpotBonus = "updateJackpotBonus";
        public const string wickedJackpot = "wickedJackpot";

        /// <summary>
        /// The tournament, winner challenge, Christmas challenge and challenge groups each pair a
        /// claimUser command with a claim prize command. The ProtoMessage classes such as
        /// ClaimUserTournamentResp and ClaimTournamentPrizeReq carry the same names.
        /// </summary>
        public const string tournamentInfo = "tournamentInfo";
        public const string claimUserTournament = "claimUserTournament";
        public const string claimTournamentPrize = "claimTournamentPrize";
        public const string updatetournament = "updatetournament";

        public const string updatewinnerchallenge = "updatewinnerchallenge";
        public const string claimUserWinnerChallenge = "claimUserWinnerChallenge";
        public const string claimWinnerChallengePrize = "claimWinnerChallengePrize";

        public const string broadcast = "broadcast";

        public const string wordPuzzleCollected = "wordPuzzleCollected";
        public const string wordPuzzleProgress = "wordPuzzleProgress";

        public const string claimUserChristmasChallenge = "claimUserChristmasChallenge";
        public const string claimChristmasChallengePrize = "claimChristmasChallengePrize";
        public const string updatechristmaschallenge = "updatechristmaschallenge";

        public const string claimUserChallenge = "claimUserChallenge";
        public const string claimChallengePrize = "claimChallengePrize";
        public const string updateChallenge = "updateChallenge";

        public const string updatewelcomebackbonus = "updatewelcomebackbonus";
        public const string updateUserAddReward = "updateUserAddReward";
        public const string updatefortunebooster = "updatefortunebooster";

        /// <summary>
        /// Like the others, a lottery value that differs from the server's string by even one
        /// letter will not match its case in ClientBase's switch.
        /// </summary>
        public const string joinLottery = "joinLottery";
        public const string playLottery = "playLottery";
        public const string claimFragment = "claimFragment";
        public const string updateLotteryTicket = "updateLotteryTicket";
        public const string claimFreeGiftLottery = "claimFreeGiftLottery";

        /// <summary>
        /// No two values may be equal, since a duplicate would give the switch two identical case
        /// labels, which does not compile.
        /// </summary>
        public const string claimVideoOtherBonus = "claimVideoOtherBonus";
        public const string playRebuy = "playRebuy";
        public const string getRebuyConfig = "getRebuyConfig";
        public const string claimRedeem = "claimRedeem";
        public const string claimInbox = "claimInbox";
        public const string updateInboxNum = "updateInboxNum";
    }
}

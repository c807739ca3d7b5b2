/// <summary>
/// Event names ClientBase dispatches for server traffic. Each value is the GameEvents string the
/// listeners register with.
/// </summary>
public static class DispatchKey
{
    /// <summary>
    /// Each field copies a GameEvents constant at compile time, so the two names are
    /// interchangeable: a listener registered under GameEvents.Svr_Receive receives a dispatch sent
    /// with DispatchKey.Svr_Receive.
    /// </summary>
    public const string Svr_Send = GameEvents.Svr_Send;
    public const string Svr_Receive = GameEvents.Svr_Receive;
    public const string Svr_OnConnectionLost = GameEvents.Svr_OnConnectionLost;

    public const string LoginLoadingComplete = GameEvents.LoginLoadingComplete;
    public const string Svr_UserInfoUpdate = GameEvents.Svr_UserInfoUpdate;
    public const string Svr_UserProfileUpdate = GameEvents.Svr_UserProfileUpdate;
    public const string Svr_ChipsUpdate = GameEvents.Svr_ChipsUpdate;
    public const string Svr_ExpsUpdate = GameEvents.Svr_ExpsUpdate;
    public const string Svr_ExpsLevelUp = GameEvents.Svr_ExpsLevelUp;

    /// <summary>
    /// Listeners register with the string value, so two fields holding the same string would share
    /// one event.
    /// </summary>
    public const string Svr_BonusFacebookCollect = GameEvents.Svr_BonusFacebookCollect;
    public const string Svr_BonusDaily = GameEvents.Svr_BonusDaily;
    public const string Svr_BonusDailyCollect = GameEvents.Svr_BonusDailyCollect;
    public const string Svr_BonusDailyUpdateChips = GameEvents.Svr_BonusDailyUpdateChips;
    public const string Svr_BonusDailyError = GameEvents.Svr_BonusDailyError;
    public const string Svr_BonusHourlyCollect = GameEvents.Svr_BonusHourlyCollect;
    public const string Svr_BonusVideoCollect = GameEvents.Svr_BonusVideoCollect;
    public const string Svr_BonusEmailCollect = GameEvents.Svr_BonusEmailCollect;

    public const string Svr_FullCourtPromotionInfo = GameEvents.Svr_FullCourtPromotionInfo;
    public const string Svr_CommonPromotionInfo = GameEvents.Svr_CommonPromotionInfo;
    /// <summary>
    /// This is the only entry whose name differs from its source: PurchaseSuccess aliases
    /// GameEvents.PURCHASE_SUCCESS, so a search for one name will not find uses of the other.
    /// </summary>
    public const string PurchaseSuccess = GameEvents.PURCHASE_SUCCESS;

    /// <summary>
    /// Because these are const copies, editing a GameEvents value changes these too once every
    /// referencing assembly is rebuilt. An assembly compiled against the old value keeps the old
    /// string.
    /// </summary>
    public const string Svr_GameRoomJoined = GameEvents.Svr_GameRoomJoined;
    public const string Svr_SpinResult = GameEvents.Svr_SpinResult;
    public const string Svr_UpdateSpinForHall = GameEvents.Svr_UpdateSpinForHall;
    public const string Svr_SlotsMachineJackpotList = GameEvents.Svr_SlotsMachineJackpotList;
    public const string Svr_SlotsMachineDiamondJackpotList = GameEvents.Svr_SlotsMachineDiamondJackpotList;
    public const string Svr_SlotsMachineMagnetJackpotList = GameEvents.Svr_SlotsMachineMagnetJackpotList;
    public const string Svr_SlotsMachineMammothJackpotList = GameEvents.Svr_SlotsMachineMammothJackpotList;
}

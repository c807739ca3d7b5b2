/// <summary>
/// Event names used by views; each value is the GameEvents string the matching dispatch or
/// listener uses.
/// </summary>
public static class DispatchEventName
{
    public const string LoginLoadingComplete = GameEvents.LoginLoadingComplete;
    public const string Svr_BonusVideoEnable = GameEvents.Svr_BonusVideoEnable;
    public const string Svr_BonusVideoCollect = GameEvents.Svr_BonusVideoCollect;
    public const string Svr_UserProfileUpdate = GameEvents.Svr_UserProfileUpdate;
    public const string RewardAdComplete = GameEvents.REWARD_AD_COMPLETE;
    public const string SpinAutoStop = GameEvents.SpinAutoStop;
    public const string PurchaseSuccessViewClosed = GameEvents.PURCHASE_SUCCESS_PANEL_CLOSE;
}

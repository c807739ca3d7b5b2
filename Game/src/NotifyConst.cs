/// <summary>
/// Event names RewardAdManager dispatches; the values are the GameEvents strings listeners use.
/// </summary>
public static class NotifyConst
{
    public const string Svr_BonusVideoEnable = GameEvents.Svr_BonusVideoEnable;
    public const string RewardAdComplete = GameEvents.REWARD_AD_COMPLETE;
    public const string RewardAdClose = GameEvents.REWARD_AD_CLOSE;
}

/// <summary>
/// Event payload carrying only one long tournament_win amount.
/// </summary>
public class Svr_SlotsPotBonusRewardEventData : IEventData
{
    public long tournament_win;
}

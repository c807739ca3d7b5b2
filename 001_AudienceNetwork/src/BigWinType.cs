/// <summary>
/// Big-win tiers kept in SpinEventData.BigWinType: 15, 30 and 50 times the bet give BIG, HUGE and
/// MEGA, the same values as the server's big_win and the tiers TipBigWin plays.
/// </summary>
public enum BigWinType
{
    BIG = 1,
    HUGE = 2,
    MEGA = 3,
}

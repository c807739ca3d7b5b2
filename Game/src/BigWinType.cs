/// <summary>
/// Big-win tiers kept in SpinEventData.BigWinType: 15, 30 and 50 times the bet give BIG, HUGE and
/// MEGA, the tiers TipBigWin plays. A spin's tier is the big_win the server sends; the game
/// tiers a free-spin run's total itself with these multiples (SlotMachineController).
/// </summary>
public enum BigWinType
{
    BIG = 1,
    HUGE = 2,
    MEGA = 3,
}

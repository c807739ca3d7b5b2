/// <summary>
/// Members count from zero: None is 0 and PuzzlePiece is 6.
/// </summary>
public enum RewardType
{
    None,
    BronzeTicket,
    SilverTicket,
    GoldTicket,
    Chips,
    HourlyBonusBooster,
    PuzzlePiece,
}

/// <summary>
/// Symbol types of SymbolData.Type in the SlotData files (0 base, 1 wild, 2 scatter, 12 the
/// second wild kind that also takes multipliers) and the free-spin modes of
/// SpinEventData.InFreeSpinType that swap a wild's look (suffix "_1" and "_2").
/// </summary>
public static class SlotSymbol
{
    public const int SYMBOL_ID_TYPE_BASE = 0;
    public const int SYMBOL_ID_TYPE_WILD = 1;
    public const int SYMBOL_ID_TYPE_SCATER = 2;
    public const int SYMBOL_ID_TYPE_FORCE_WILD = 12;

    public const int IN_FREE_SPIN_REEL_TYPE_WILD = 1;
    public const int IN_FREE_SPIN_REEL_TYPE_OCTOPUS = 2;

    public enum SpinSymbolType
    {
        SCATTER = 2,
        SPECIAL7 = 12,
    }
}

/// <summary>
/// SymbolData.Type values used by the candy and Christmas machines: 1 wild, 2 scatter, 11 bonus
/// and 12 the bomb wild that also takes multipliers.
/// </summary>
public static class ConstSymbolType
{
    public const int WILD = 1;
    public const int SCATTER = 2;
    public const int BONUS = 11;
    public const int WILD_BOMB = 12;
}

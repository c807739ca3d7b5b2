/// <summary>
/// SymbolData.Type values compared by some machines; both spellings of scatter are type 2, and
/// the wild kinds that carry multipliers besides 1 are type 12.
/// </summary>
public static class SymbolType
{
    public const int Wild = 1;
    public const int Scater = 2;
    public const int Scatter = 2;
    public const int Stars = 12;
    public const int Scatter_Wild = 12;
}

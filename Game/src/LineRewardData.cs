using System.Collections.Generic;

/// <summary>
/// Plain field container with no logic; both lists stay null until assigned.
/// </summary>
public class LineRewardData
{
    public List<int> IndexList;
    public int RewardSymbolId;
    public int RewardSymbolCount;
    public int RewardBonusAmount;
    public List<int> WildMultipliers;
} // end class

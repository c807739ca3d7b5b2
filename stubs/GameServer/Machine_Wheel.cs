// Stand-in for the game's server (written for this project): Wheel's wheel bonus.
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// Wheel: three id 9 or more on the middle row (the cells its wheel lights) spin its wheel: a segment of its Bonus row's
        /// multiples drawn at random, sent as bonusInfo (segment and multiple); returns the bet times the multiple, paid with the lines.
        /// </summary>
        long WheelBonus(MachineDef m, int[,] grid, int bet, SpinResp r)
        {
            if (m.Code != 4 || Enumerable.Range(0, m.Strips.Count).Count(i => grid[i, m.Rows / 2] == 9) < 3)
                return 0;
            List<int> multiples = Settings.Ints((string)BonusDef(4).Attribute("multiples"));
            int index = Random.Next(multiples.Count);
            r.bonusInfo.Add(new BonusInfo { index = index, multiple = multiples[index] });
            return (long)bet * multiples[index];
        }
    }
}

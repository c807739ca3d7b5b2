// Stand-in for the game's server (written for this project): PinkStorm's free-spin wild multiple and its lower jackpot levels won by diamonds.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>PinkStorm: the spin's wild_multiplier (its free-spin xN panel) is the most a paying line was multiplied by its wilds (0 when none was).</summary>
        void PinkStormWildMultiplier(MachineDef m, SpinResp r)
        {
            if (m.Code == 23)
                r.wild_multiplier = r.line_pay.Select(p => p.multipliers.Aggregate(1, (a, b) => a * b)).Where(x => x > 1).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// PinkStorm: its top symbol's line wins the grand, else its diamonds (type 3) shown win the lower level of settings' diamonds,
        /// named by the reply's jackpot_type. Returns whether a jackpot is won.
        /// </summary>
        bool PinkStormDiamonds(MachineDef m, int[,] grid, bool hit, SpinResp r)
        {
            XElement j = Settings.Row("Jackpot", m.Code);
            List<int> counts = Settings.Ints((string)j.Attribute("diamonds"));
            int diamonds = grid.Cast<int>().Count(s => m.SymbolType[s] == 3);
            if (hit || diamonds < counts[0])
                return hit;
            r.jackpot_type = counts.Count(c => diamonds >= c);
            return true;
        }
    }
}

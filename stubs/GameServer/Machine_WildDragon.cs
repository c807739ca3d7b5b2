// Stand-in for the game's server (written for this project): WildDragon's respin, which Wolf shares: a wild in the middle of reel 1 holds that reel for a run of free spins.
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>settings.xml's Respin row of a machine (WildDragon, Wolf): the free spins its wild starts, Wolf's wild multiples; else null.</summary>
        XElement RespinDef(int code) { return Settings.Row("Respin", code); }

        /// <summary>
        /// A machine with a Respin row (WildDragon, Wolf): a paid spin with a wild in the middle of reel 1 starts a run of the row's count free spins
        /// that holds reel 1 where it stopped, as their controllers hold it; Wolf's held wild takes its multiple (WolfWild).
        /// </summary>
        void Respin(MachineDef m, bool free, int bet, FreeSpinRun run, int[,] grid, int[,] wildMul, SpinResp r)
        {
            XElement d = RespinDef(m.Code);
            if (d == null)
                return;
            if (!free && m.SymbolType[grid[1, m.Rows / 2]] == 1)
            {
                StartRun(run, bet, (int)d.Attribute("count"), r);
                Hold(run, 1, r);
            }
            if (d.Attribute("multiples") != null)
                WolfWild(d, free, run, wildMul, m.Rows / 2, r);
        }
    }
}

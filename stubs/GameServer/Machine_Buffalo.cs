// Stand-in for the game's server (written for this project): Buffalo's free spins, started by 7s across the middle row, their wilds kept in place.
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>settings' FreeSpinBonus of a machine: its symbol, how many on the middle row start its free spins, how many, the wilds' first multiple.</summary>
        XElement FreeSpinBonusDef(int code) { return Settings.Row("FreeSpinBonus", code); }

        /// <summary>
        /// Buffalo (settings' FreeSpinBonus): on a paid spin, its symbol (or a wild standing in) on minCount cells of the middle row starts
        /// freeSpins free spins, the screen's wilds kept. On a free spin the wilds kept stand again in their cells, the wilds landed join them
        /// (sticky_list: cells 0.. row-major from the top), and every wild pays times its reel's multiple; wild_times sends each reel's multiple:
        /// wildTimes on the first free spin, one more on each next (the game shows the next one over the wilds kept).
        /// </summary>
        void BuffaloFreeSpins(MachineDef m, bool free, FreeSpinRun run, int bet, int[,] grid, int[,] wildMul, SpinResp r)
        {
            XElement d = FreeSpinBonusDef(m.Code);
            if (d == null)
                return;
            int reels = grid.GetLength(0), middle = m.Rows / 2, wild = m.SymbolType.First(s => s.Value == 1).Key;
            if (!free)
            {
                run.Sticky.Clear();
                if (Enumerable.Range(0, reels).Count(i => grid[i, middle] == (int)d.Attribute("symbol") || grid[i, middle] == wild) >= (int)d.Attribute("minCount"))
                {
                    StartRun(run, bet, (int)d.Attribute("freeSpins"), r);
                    for (int cell = 0; cell < reels * m.Rows; cell++)
                        if (grid[cell % reels, cell / reels] == wild)
                            run.Sticky.Add(cell);
                }
            }
            else
                for (int cell = 0; cell < reels * m.Rows; cell++)
                {
                    int i = cell % reels, row = cell / reels;
                    if (run.Sticky.Contains(cell))
                        grid[i, row] = r.element[cell] = wild;
                    else if (grid[i, row] == wild)
                        run.Sticky.Add(cell);
                    if (grid[i, row] == wild)
                        wildMul[i, row] = WildTimes(d, run);
                }
            r.sticky_list.AddRange(run.Sticky.OrderBy(c => c));
            r.wild_times.AddRange(Enumerable.Repeat(free ? WildTimes(d, run) : (int)d.Attribute("wildTimes"), reels));
        }

        /// <summary>The multiple of the run's next free spin: its first one's, and one more for each played.</summary>
        static int WildTimes(XElement d, FreeSpinRun run) { return (int)d.Attribute("wildTimes") + run.Played; }

        /// <summary>A rejoin during Buffalo's free spins: the wilds kept and the next free spin's multiple of each reel.</summary>
        void JoinBuffaloFreeSpins(MachineDef m, FreeSpinRun run, JoinRoomResp r)
        {
            XElement d = FreeSpinBonusDef(m.Code);
            if (d == null || run.Left == 0)
                return;
            r.sticky_list.AddRange(run.Sticky.OrderBy(c => c));
            r.wild_times.AddRange(Enumerable.Repeat(WildTimes(d, run), m.Strips.Count));
        }
    }
}

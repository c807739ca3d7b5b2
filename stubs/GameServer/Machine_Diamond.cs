// Stand-in for the game's server (written for this project): Diamond's respins on its held middle reel.
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>Diamond's respin wild (11..13, the game's SymbolNumberForFake) and reel 1's stop at the trigger.</summary>
        int diamondWild, diamondStop;

        /// <summary>
        /// Diamond: a paid spin that wins free spins (its respins) puts a bonus id 1..3, drawn at random, in the middle cell
        /// (element[4]): the game shows 10 there, then turns it into its wild SymbolNumberForFake[id-1] (10 + id), and the lines are
        /// paid on that wild (reel 1's scatter, if it was there, goes up a row). In the respins reel 1 is held (DiamondHold) with the
        /// same wild in the middle.
        /// </summary>
        void DiamondCells(MachineDef m, FreeSpinRun run, bool free, int[,] grid, SpinResp r)
        {
            int reels = m.Strips.Count;
            if (m.Code != 7 || free && !run.Held.ContainsKey(1))
                return;
            if (free)
            {
                grid[1, 1] = r.element[reels + 1] = diamondWild;
                return;
            }
            if (grid.Cast<int>().Count(s => m.SymbolType[s] == 2) < m.FreeSpinMinCount)
                return;
            int[] strip = m.Strips[1];
            if (m.SymbolType[grid[1, 1]] == 2)
                r.strip_start_indexes[1] = r.strip_start_indexes[1] % strip.Length + 1;
            diamondStop = r.strip_start_indexes[1] - 1;
            for (int row = 0; row < m.Rows; row++)
                grid[1, row] = r.element[row * reels + 1] = strip[(diamondStop + row) % strip.Length];
            int id = Random.Next(1, 4);
            grid[1, 1] = diamondWild = 10 + id;
            r.element[reels + 1] = id;
        }

        /// <summary>Diamond: the spin that starts its respins holds reel 1 at its stop for the run.</summary>
        void DiamondHold(MachineDef m, FreeSpinRun run, bool free, SpinResp r)
        {
            if (m.Code == 7 && !free && r.free_spin_num > 0)
                run.Held[1] = diamondStop;
        }
    }
}

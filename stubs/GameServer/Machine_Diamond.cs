// Stand-in for the game's server (written for this project): Diamond's respins on its held middle reel.
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// Diamond: a paid spin that wins free spins (its respins) draws a bonus id 1..3 and stops reel 1 with its wild
        /// SymbolNumberForFake[id-1] (10 + id, once on the strip, beside a scatter) in the middle, sending the id in that cell
        /// (element[4]): the game shows 10 there, then turns it into the wild, and the lines are paid on it. The respins hold
        /// reel 1 there (HoldReel1), where the game lays it again at a join (DiamondJoin).
        /// </summary>
        void DiamondCells(MachineDef m, bool free, int[,] grid, SpinResp r)
        {
            int reels = m.Strips.Count;
            if (m.Code != 7 || free || grid.Cast<int>().Count(s => m.SymbolType[s] == 2) < m.FreeSpinMinCount)
                return;
            int[] strip = m.Strips[1];
            int id = Random.Next(1, 4);
            int stop = System.Array.IndexOf(strip, 10 + id) - 1;
            r.strip_start_indexes[1] = stop + 1;
            for (int row = 0; row < m.Rows; row++)
                grid[1, row] = r.element[row * reels + 1] = strip[stop + row];
            r.element[reels + 1] = id;
        }

        /// <summary>Diamond joined in its respins: the held reel 1's symbols, top row first, in sticky_list, whose middle (the wild) the game lays in the reel's middle.</summary>
        void JoinDiamond(MachineDef m, FreeSpinRun run, JoinRoomResp r)
        {
            if (m.Code == 7 && run.Held.ContainsKey(1))
                r.sticky_list.AddRange(Enumerable.Range(run.Held[1], m.Rows).Select(i => m.Strips[1][i]));
        }
    }
}

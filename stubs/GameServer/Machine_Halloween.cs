// Stand-in for the game's server (written for this project): Halloween's locked wild reels.
using System.Collections.Generic;
using System.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// Halloween, after each spin, by the game's own rule: every reel with a wild in its middle row is locked (kept at its stop,
        /// FreeSpinRun.Held) for the next spins, unless 3 or more are, or none of them is newly locked (the reels held as this spin
        /// drew them were the locked ones): then every reel is let go.
        /// </summary>
        void HalloweenLocks(MachineDef m, int[,] grid, List<int> held, FreeSpinRun run, SpinResp r)
        {
            if (m.Code != 10)
                return;
            List<int> wilds = Enumerable.Range(0, m.Strips.Count).Where(i => m.SymbolType[grid[i, m.Rows / 2]] == 1).ToList();
            run.Held.Clear();
            if (wilds.Count < 3 && wilds.Any(i => !held.Contains(i)))
                foreach (int i in wilds)
                    Hold(run, i, r);
            r.wild_indexes.AddRange(LockedReels(m, run));
        }

        /// <summary>Halloween's wild_indexes: 1 for each locked reel, 0 for the others.</summary>
        static IEnumerable<int> LockedReels(MachineDef m, FreeSpinRun run) { return Enumerable.Range(0, m.Strips.Count).Select(i => run.Held.ContainsKey(i) ? 1 : 0); }

        /// <summary>Halloween's locks at a join: wild_indexes as a spin sends them, and each locked reel's stop (1-based as a spin's, -1 for a reel not locked).</summary>
        void JoinHalloween(MachineDef m, JoinRoomResp r)
        {
            FreeSpinRun run = m.Code == 10 ? FreeRun(m.Code) : null;
            if (run == null || run.Held.Count == 0)
                return;
            r.wild_indexes.AddRange(LockedReels(m, run));
            r.strip_start_indexes.AddRange(Enumerable.Range(0, m.Strips.Count).Select(i => run.Held.ContainsKey(i) ? run.Held[i] + 1 : -1));
        }
    }
}

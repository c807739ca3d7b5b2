// Stand-in for the game's server (written for this project): HotChili's sticky wilds, earned by the chilis of its free spins.
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>The settings' StickyWild of a machine (HotChili's), else null.</summary>
        XElement StickyWildDef(int code) { return Settings.Row("StickyWild", code); }

        /// <summary>
        /// HotChili's free spins (settings' StickyWild): its sticky cells (0..8, top row first) show its wild and pay as one; the chilis shown
        /// (even ids, as the game counts them) gather over the run, every N of them (N: the row's chilis) earning a sticky wild; these fill the reels from the
        /// left, each from the top, as its wild reels slide in. The reply lists the sticky cells, new ones included (they stick from the next
        /// spin), and in el_count the chilis gathered toward the next one. A paid spin lets them go.
        /// </summary>
        void StickyWilds(MachineDef m, bool free, FreeSpinRun run, int[,] grid, SpinResp r)
        {
            XElement d = StickyWildDef(m.Code);
            if (d == null)
                return;
            if (!free)
            {
                run.Sticky.Clear();
                run.Chilis = 0;
                return;
            }
            int reels = grid.GetLength(0), wild = m.SymbolType.First(s => s.Value == 1).Key;
            foreach (int cell in run.Sticky)
                grid[cell % reels, cell / reels] = wild;
            foreach (int s in grid)
                if (s > 0 && s % 2 == 0)
                    run.Chilis++;
            int earned = run.Chilis / (int)d.Attribute("chilis");
            for (int k = run.Sticky.Count; k < System.Math.Min(earned, grid.Length); k++)
                run.Sticky.Add(k % m.Rows * reels + k / m.Rows);
            r.sticky_list.AddRange(run.Sticky);
            r.el_count = run.Chilis % (int)d.Attribute("chilis");
        }

        /// <summary>HotChili's sticky cells and the chilis gathered, while its free spins go on.</summary>
        void JoinStickyWilds(MachineDef m, FreeSpinRun run, JoinRoomResp r)
        {
            XElement d = StickyWildDef(m.Code);
            if (d == null || run.Left == 0)
                return;
            r.sticky_list.AddRange(run.Sticky);
            r.el_count = run.Chilis % (int)d.Attribute("chilis");
        }
    }
}

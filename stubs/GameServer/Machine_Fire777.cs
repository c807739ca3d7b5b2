// Stand-in for the game's server (written for this project): Fire777's free spins, whose reel 1 stays as the spin that won them stopped it.
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// Fire777 (and Diamond's respins): the game never spins reel 1 in free spins and keeps the symbols the winning spin stopped there,
        /// so a paid spin that wins free spins holds reel 1 at its stop for them (the run's end lets it go).
        /// </summary>
        void HoldReel1(MachineDef m, bool free, FreeSpinRun run, SpinResp r)
        {
            if ((m.Code == 8 || m.Code == 7) && !free && r.free_spin_num > 0)
                Hold(run, 1, r);
        }

        /// <summary>
        /// Fire777 joined in its free spins: the game reads no stop at a join and lays reel 1 with its wild (the strip's last, its
        /// EnterRoomSymbolList) in the middle, then keeps it so; the run holds reel 1 at that stop from then on, so it pays what is shown.
        /// </summary>
        void JoinFire777(MachineDef m, FreeSpinRun run)
        {
            if (m.Code == 8 && run.Held.ContainsKey(1))
                run.Held[1] = System.Array.LastIndexOf(m.Strips[1], 1) - 1;
        }
    }
}

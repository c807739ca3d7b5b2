// Stand-in for the game's server (written for this project): Wolf's held wild and its multiple (its respin is WildDragon's, Machine_WildDragon.cs).
using System.Collections.Generic;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// Wolf: the run's wild takes a multiple drawn from its Respin row's multiples as the run starts, sent in wild_times on that spin and
        /// on each free spin (the game shows it on the wild over reel 1); on a free spin each line through the held wild (reel 1's middle) pays times it.
        /// </summary>
        void WolfWild(XElement d, bool free, FreeSpinRun run, int[,] wildMul, int middle, SpinResp r)
        {
            if (!free && r.free_spin_num == 0)
                return;   // a paid spin that starts no run
            if (!free)
            {
                List<int> multiples = Settings.Ints((string)d.Attribute("multiples"));
                run.WildMultiple = multiples[Random.Next(multiples.Count)];
            }
            else
                wildMul[1, middle] = run.WildMultiple;
            r.wild_times.Add(run.WildMultiple);
        }

        /// <summary>Wolf coming back to its run: the held wild's multiple, which the game shows again at once (JoinRoomResp.wild_times).</summary>
        void JoinWolf(int code, FreeSpinRun run, JoinRoomResp r)
        {
            if (run.Left > 0 && RespinDef(code)?.Attribute("multiples") != null)
                r.wild_times.Add(run.WildMultiple);
        }
    }
}

// Stand-in for the game's server (written for this project): Lucky88's wild multiple.
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// Lucky88: its wild label shows one multiple for the spin (sticky_list[0]), so every wild of a spin takes the first golden
        /// wild's multiple, sent in sticky_list too.
        /// </summary>
        void Lucky88Multiple(MachineDef m, int[,] wildMul, SpinResp r)
        {
            if (m.Code != 14 || r.golden_wild_multipliers.Count == 0)
                return;
            int x = r.golden_wild_multipliers[0];
            for (int i = 0; i < wildMul.GetLength(0); i++)
                for (int row = 0; row < wildMul.GetLength(1); row++)
                    if (wildMul[i, row] > 1)
                        wildMul[i, row] = x;
            for (int k = 0; k < r.golden_wild_multipliers.Count; k++)
                r.golden_wild_multipliers[k] = x;
            r.sticky_list.Add(x);
        }
    }
}

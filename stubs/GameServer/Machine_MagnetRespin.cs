// Stand-in for the game's server (written for this project): MagnetRespin's respins, its outer reels held, and its jackpots.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>settings.xml's MagnetRespin of a machine: its magnet symbols, the respins they start, the weights of its jackpot levels.</summary>
        XElement MagnetRespinDef(int code) { return Settings.Row("MagnetRespin", code); }

        /// <summary>
        /// MagnetRespin: the middle row all magnets wins a jackpot, its level drawn by settings' jackpotWeights and named by the reply's
        /// jackpot_type; no other line wins one. Returns whether a jackpot is won.
        /// </summary>
        bool MagnetJackpot(MachineDef m, int[,] grid, SpinResp r)
        {
            XElement d = MagnetRespinDef(m.Code);
            List<int> magnets = Settings.Ints((string)d.Attribute("symbols")), weights = Settings.Ints((string)d.Attribute("jackpotWeights"));
            if (!Enumerable.Range(0, m.Strips.Count).All(i => magnets.Contains(grid[i, 1])))
                return false;
            int draw = Random.Next(weights.Sum()), k = 0;
            while (draw >= weights[k])
                draw -= weights[k++];
            r.jackpot_type = k + 1;
            return true;
        }

        /// <summary>
        /// MagnetRespin: on a paid spin, a magnet on the middle row of the first and of the last reel starts the settings' respins (free
        /// spins in the reply), those two reels held at their stops while the middle one spins.
        /// </summary>
        void MagnetRespins(MachineDef m, bool free, int bet, int[,] grid, FreeSpinRun run, SpinResp r)
        {
            XElement d = MagnetRespinDef(m.Code);
            int last = m.Strips.Count - 1;
            if (d == null || free || !Settings.Ints((string)d.Attribute("symbols")).Contains(grid[0, 1]) || !Settings.Ints((string)d.Attribute("symbols")).Contains(grid[last, 1]))
                return;
            StartRun(run, bet, (int)d.Attribute("spins"), r);
            Hold(run, 0, r);
            Hold(run, last, r);
        }
    }
}

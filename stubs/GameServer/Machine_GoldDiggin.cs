// Stand-in for the game's server (written for this project): GoldDiggin (21), its free spins' colossal symbol.
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// GoldDiggin's free spins show one colossal symbol over reels 1 to 3 (the game hides reels 1 and 3 and shows reel 2's middle
        /// symbol at full size, blanking its top and bottom): reel 2 stops with a symbol in its middle (its free strip deals each
        /// between two blanks), and the three reels take that symbol on every row, so the lines are paid as shown. A colossal scatter
        /// counts once: the cells around it are blank.
        /// </summary>
        void GoldDigginColossal(MachineDef m, bool free, int[,] grid, SpinResp r)
        {
            if (m.Code != 21 || !free)
                return;
            int[] strip = m.FreeStrips[2];
            int stop = 3 * Random.Next(strip.Length / 3);   // a blank, the symbol, a blank
            r.strip_start_indexes[2] = stop + 1;
            int s = strip[stop + 1];
            for (int i = 1; i <= 3; i++)
                for (int row = 0; row < m.Rows; row++)
                    grid[i, row] = m.SymbolType[s] == 2 && (i != 2 || row != 1) ? 0 : s;
        }
    }
}

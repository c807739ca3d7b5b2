// Stand-in for the game's server (written for this project): SlidingWild's and ThanksGiving's wild sliding into the middle row.
using System.Linq;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>SlidingWild, ThanksGiving: reel 2's strip as their code reads it, with the ids 9.0.1.0.9.0 it appends after the strip's last separator.</summary>
        void SlidingStrip(MachineDef m)
        {
            if (m.Code == 16 || m.Code == 18)
                m.Strips[2] = (m.StripTexts[2] + "9.0.1.0.9.0").Split('.').Select(int.Parse).ToArray();
        }

        /// <summary>
        /// SlidingWild, ThanksGiving: on each reel a wild in the bottom row, else in the top row, takes the middle row too, as their code
        /// moves it once reel 2 stops; the lines are paid on the grid after the slide (the grid sent is the one drawn).
        /// </summary>
        void SlideWilds(MachineDef m, int[,] grid)
        {
            if (m.Code != 16 && m.Code != 18)
                return;
            for (int i = 0; i < grid.GetLength(0); i++)
                if (m.SymbolType[grid[i, m.Rows - 1]] == 1)
                    grid[i, 1] = grid[i, m.Rows - 1];
                else if (m.SymbolType[grid[i, 0]] == 1)
                    grid[i, 1] = grid[i, 0];
        }
    }
}

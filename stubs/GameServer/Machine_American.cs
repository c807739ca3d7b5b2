// Stand-in for the game's server (written for this project): American's full 777 screen.
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// settings' FullScreen of a machine: a screen whose every reel is full of its symbol in the row's reels (American's 777_777_777) pays
        /// the row's multiple times the bet in place of its lines, which the game shows as one whole-screen win; returns the spin's win.
        /// </summary>
        long FullScreen(MachineDef m, int[,] grid, int bet, long win, SpinResp r)
        {
            XElement d = Settings.Row("FullScreen", m.Code);
            if (d == null)
                return win;
            var ids = Settings.Ints((string)d.Attribute("reels"));
            for (int i = 0; i < ids.Count; i++)
                for (int row = 0; row < m.Rows; row++)
                    if (grid[i, row] != ids[i])
                        return win;
            r.line_pay.Clear();
            return (long)bet * (int)d.Attribute("multiple");
        }
    }
}

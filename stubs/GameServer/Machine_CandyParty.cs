// Stand-in for the game's server (written for this project): CandyParty's bonus reel.
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// CandyParty: its fourth reel is the bonus reel (ids 8..11), which the game shows from bonusInfo, not from the elements: the
        /// elements keep reels 0..2, bonusInfo's index is the bonus reel's middle (id 8 + index) and its multiple, the Bonus row's
        /// multiple for that id, multiplies each line's win; returns the spin's win so multiplied.
        /// </summary>
        long CandyPartyReel(MachineDef m, int[,] grid, long win, SpinResp r)
        {
            if (m.Code != 5)
                return win;
            int reels = m.Strips.Count - 1, index = grid[reels, m.Rows / 2] - 8;
            r.element.Clear();
            for (int row = 0; row < m.Rows; row++)
                for (int i = 0; i < reels; i++)
                    r.element.Add(grid[i, row]);
            int multiple = Settings.Ints((string)BonusDef(5).Attribute("multiples"))[index];
            r.bonusInfo.Add(new BonusInfo { index = index, multiple = multiple });
            foreach (LinePay pay in r.line_pay)
                pay.value *= multiple;
            return win * multiple;
        }
    }
}

// Stand-in for the game's server (written for this project): IceRiches' ice bonus.
using System;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>The multiples of the ice panel's columns (SlotsIceRichesPanel), one column per ice cell from the first.</summary>
        static readonly int[][] IceColumns = { new[] { 2, 3, 5 }, new[] { 3, 10, 20 }, new[] { 5, 15, 40 }, new[] { 20, 50, 100 }, new[] { 50, 100, 200 } };

        /// <summary>
        /// IceRiches (settings' IceBonus): each cell takes ice by its reel's chance (iceIndexes, pos = reels x row + reel, row 0 the
        /// bottom, as the game reads them). From three ice cells each of the first five draws a multiple of its column (iceMultiplier),
        /// and the bonus pays their sum times the bet, ten times that from six ice cells (the game's bonus and its win view's x10).
        /// Returns the bonus, paid with the lines.
        /// </summary>
        long IceBonus(MachineDef m, int bet, SpinResp r)
        {
            XElement d = Settings.Row("IceBonus", m.Code);
            if (d == null)
                return 0;
            int reels = m.Strips.Count;
            double[] chances = ((string)d.Attribute("chances")).Split(',').Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            for (int row = 0; row < m.Rows; row++)
                for (int i = 0; i < reels; i++)
                    if (Random.NextDouble() < chances[i])
                        r.iceIndexes.Add(reels * row + i);
            if (r.iceIndexes.Count < 3)
                return 0;
            for (int k = 0; k < Math.Min(r.iceIndexes.Count, IceColumns.Length); k++)
                r.iceMultiplier.Add(IceColumns[k][Random.Next(IceColumns[k].Length)]);
            return (long)r.iceMultiplier.Sum() * bet * (r.iceIndexes.Count >= 6 ? 10 : 1);
        }
    }
}

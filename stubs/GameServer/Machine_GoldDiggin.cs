// Stand-in for the game's server (written for this project): GoldDiggin (21), its free spins' colossal symbol and its chip bonus.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    /// <summary>GoldDiggin's chip bonus under way: its bet, the respins left, and each chip's multiple by its cell (the element index, row-major from the top).</summary>
    public class ChipBonusRun
    {
        public int Bet, Left;
        public SortedDictionary<int, int> Chips = new SortedDictionary<int, int>();
    }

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

        /// <summary>
        /// GoldDiggin's chips (id 12, the game shows its bet's tier): a paid spin showing settings' ChipBonus minCount of them starts the
        /// chip bonus, each chip taking a multiple of the bet from its multiples (997..999 the mini, minor and major coins; the major's below
        /// its level's bet is 5, as the game draws them), sent in chipInfo with the row's respins; returns what it pays at once (all 15 cells).
        /// </summary>
        long GoldDigginChips(MachineDef m, bool free, int bet, int[,] grid, SpinResp r)
        {
            XElement d = Settings.Row("ChipBonus", m.Code);
            if (d == null || free || grid.Cast<int>().Count(s => s == 12) < (int)d.Attribute("minCount"))
                return 0;
            Player.ChipBonus = new ChipBonusRun { Bet = bet, Left = (int)d.Attribute("respins") };
            return NewChips(m, d, grid, r);
        }

        /// <summary>Adds the chips the grid shows beyond the bonus's to it, sends them all and the respins left, and ends the bonus when none are left or all 15 cells are chips.</summary>
        long NewChips(MachineDef m, XElement d, int[,] grid, SpinResp r)
        {
            ChipBonusRun b = Player.ChipBonus;
            List<int> multiples = Settings.Ints((string)d.Attribute("multiples"));
            for (int row = 0; row < m.Rows; row++)
                for (int i = 0; i < grid.GetLength(0); i++)
                    if (grid[i, row] == 12 && !b.Chips.ContainsKey(row * 5 + i))
                    {
                        int mul = multiples[Random.Next(multiples.Count)];
                        b.Chips[row * 5 + i] = mul == 999 && b.Bet < LevelMinBet(m.Code, 1) ? 5 : mul;
                        b.Left = (int)d.Attribute("respins");
                    }
            r.chipInfo.AddRange(ChipInfos(b));
            r.chip_bonus_left_spin_num = b.Chips.Count < 15 ? b.Left : 0;
            if (r.chip_bonus_left_spin_num > 0)
                return 0;
            // The bonus pays each chip its multiple times the bet, a coin its jackpot's pool times the bet's multiple (as its label shows it,
            // the pool starting again), and all 15 cells the grand from its level's bet (pushed with its own updatechips, as the game shows it).
            Player.ChipBonus = null;
            List<long> pools = Pools(m.Code), inits = Inits(m.Code);
            long win = 0;
            foreach (int mul in b.Chips.Values)
            {
                if (mul < 997)
                {
                    win += (long)mul * b.Bet;
                    continue;
                }
                int k = 1000 - mul;   // 997 the mini (type 4), 998 the minor (3), 999 the major (2)
                long won = pools[k] * JackpotMultiple(b.Bet);
                pools[k] = inits[k];
                r.chip_jackpot_win.Add(won);
                Send("updateJackpotBonus", new UpdateJackpotResp { jackpot_type = k + 1, win = won });
                win += won;
            }
            if (b.Chips.Count == 15 && b.Bet >= LevelMinBet(m.Code, 0))
            {
                long grand = pools[0] * JackpotMultiple(b.Bet);
                pools[0] = inits[0];
                Send("updateJackpotBonus", new UpdateJackpotResp { jackpot_type = 1, win = grand });
                AddChips("updateJackpotBonus", grand);
            }
            return win;
        }

        /// <summary>
        /// A spin during GoldDiggin's chip bonus is one of its respins, at no bet: the reels stop on the base strips, each chip already
        /// won staying where it is (a reel full of them held), and only chips are paid, when the bonus ends; false when no bonus runs.
        /// </summary>
        bool GoldDigginRespin(MachineDef m)
        {
            if (m.Code != 21 || Player.ChipBonus == null)
                return false;
            var r = new SpinResp();
            var grid = new int[5, m.Rows];
            for (int i = 0; i < 5; i++)
            {
                int stop = Random.Next(m.Strips[i].Length);
                r.strip_start_indexes.Add(stop + 1);
                for (int row = 0; row < m.Rows; row++)
                    grid[i, row] = Player.ChipBonus.Chips.ContainsKey(row * 5 + i) ? 12 : m.Strips[i][(stop + row) % m.Strips[i].Length];
            }
            for (int row = 0; row < m.Rows; row++)
                for (int i = 0; i < 5; i++)
                    r.element.Add(grid[i, row]);
            int bet = Player.ChipBonus.Bet;
            Player.ChipBonus.Left--;
            long win = r.win_sum = NewChips(m, Settings.Row("ChipBonus", m.Code), grid, r);
            r.big_win = BigWin(win, bet);
            Player.SpinTimes++;
            r.tournament_win = AddTournamentWin(win, bet);
            AddChips("spin", win);
            Send("spin", r);
            return true;
        }

        /// <summary>The chip bonus's chips as the game reads them: each cell with its multiple.</summary>
        static IEnumerable<ChipInfo> ChipInfos(ChipBonusRun b) { return b.Chips.Select(c => new ChipInfo { position = c.Key, mul = c.Value }); }

        /// <summary>A room joined during GoldDiggin's chip bonus: its chips and the respins left (the game keeps the bet it had).</summary>
        void JoinGoldDiggin(MachineDef m, JoinRoomResp r)
        {
            if (m.Code != 21 || Player.ChipBonus == null)
                return;
            r.chip_bonus_left_spin_num = Player.ChipBonus.Left;
            r.chipInfo.AddRange(ChipInfos(Player.ChipBonus));
        }
    }
}

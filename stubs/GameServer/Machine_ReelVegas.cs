// Stand-in for the game's server (written for this project): ReelVegas (22), its bonus reel and the jackpots it stops on, its respins.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>
        /// The reels the server stops and pays: all of a machine's, but ReelVegas's bonus reel (its last), whose symbols the game
        /// deals itself around the spin's jackpot level.
        /// </summary>
        int MainReels(MachineDef m) { return m.Code == 22 ? m.Strips.Count - 1 : m.Strips.Count; }

        /// <summary>A paying line's LinePay.type: its symbol, but the count of reels it pays on for GoldDiggin, ReelVegas and PinkStorm, whose line highlights read it so.</summary>
        static int LinePayType(MachineDef m, int sym, int count) { return m.Code == 21 || m.Code == 22 || m.Code == 23 ? count : sym; }

        /// <summary>ReelVegas's jackpot multiple for a bet, as its labels show the pools (the game's betMultiDictionary: 1, 10 or 100 by bet group).</summary>
        static int ReelVegasBetMul(int bet) { return bet >= 100000 ? 100 : bet >= 5000 ? 10 : 1; }

        /// <summary>
        /// ReelVegas's bonus reel: a jackpot hit stops it on one of its six levels at random (the middle row, 17 + level - 1), which
        /// pays that pool times the bet's multiple, as the label shows it; otherwise it stops anywhere (the game shows it between two
        /// symbols). Its stop goes last in strip_start_indexes; returns the win, the level in the reply.
        /// </summary>
        long ReelVegasJackpot(MachineDef m, int bet, bool hit, SpinResp r)
        {
            List<long> pools = Pools(m.Code);
            int strip = m.Strips[m.Strips.Count - 1].Length;
            if (!hit)
            {
                r.strip_start_indexes.Add(Random.Next(strip) + 1);
                return 0;
            }
            int k = Random.Next(pools.Count);
            r.strip_start_indexes.Add((k + strip - 1) % strip + 1);   // the top row one before the middle
            long won = pools[k] * ReelVegasBetMul(bet);
            r.jackpot_type = k + 1;
            r.jackpot_value.Add(won);
            pools[k] = Inits(m.Code)[k];
            return won;
        }

        /// <summary>
        /// ReelVegas's respin (settings' StackRespin): a spin showing any of the row's reels full of its symbol holds those reels (and the game its bonus
        /// reel) for one respin, a free spin at the same bet counted in free_spin_num, the held reels in sticky_list, in feature mode.
        /// The respin itself neither starts another nor wins a jackpot (its bonus reel is held): it returns true, and its held reels go.
        /// </summary>
        bool ReelVegasRespin(MachineDef m, bool free, int bet, int[,] grid, FreeSpinRun run, SpinResp r)
        {
            XElement d = Settings.Row("StackRespin", m.Code);
            if (d == null)
                return false;
            if (free && run.Held.Count > 0)
            {
                run.Held.Clear();
                return true;
            }
            int symbol = (int)d.Attribute("symbol");
            List<int> held = Settings.Ints((string)d.Attribute("reels")).Where(i => Enumerable.Range(0, m.Rows).All(row => grid[i, row] == symbol)).ToList();
            if (held.Count == 0)
                return false;
            if (!free && r.free_spin_num == 0)
                run.Start(bet);
            foreach (int i in held)
                Hold(run, i, r);
            r.sticky_list.AddRange(held);
            r.free_spin_num++;
            r.feature_mode = 1;
            run.Left++;
            return false;
        }

        /// <summary>ReelVegas joined in a respin: the reels it holds, in sticky_list (left_free_spin_number counts the respin).</summary>
        void JoinReelVegas(MachineDef m, FreeSpinRun run, JoinRoomResp r)
        {
            if (m.Code == 22)
                r.sticky_list.AddRange(run.Held.Keys.OrderBy(i => i));
        }
    }
}

// Stand-in for the game's server (written for this project): machine rooms, the spin, jackpots and tournaments.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public partial class SlotServer
    {
        void RegisterGameHandlers()
        {
            handlers["joinRoom"] = JoinRoom;
            handlers["spin"] = Spin;
            handlers["claimJackpot"] = p =>
            {
                ClaimJackpotReq q = Read<ClaimJackpotReq>(p) ?? new ClaimJackpotReq();
                Send("claimJackpot", ClaimJackpot(q.room_id));
            };
            handlers["diamondJackpot"] = p => { var r = new DiamondJackpot { min_bet = Settings.Bets[0] }; r.jackpot_list.AddRange(Gathered(23)); r.init_list.AddRange(Inits(23)); Send("diamondJackpot", r); };
            handlers["wickedJackpot"] = p => { var r = new WickedJackpot(); r.jackpot_list.AddRange(Pools(22)); Send("wickedJackpot", r); };
            handlers["mammothJackpot"] = p => { var r = new MammothJackpot { min_bet = Settings.Bets[0] }; r.jackpot_list.AddRange(Pools(24)); Send("mammothJackpot", r); };
            handlers["magnetsJackpot"] = p => { var r = new MagnetsJackpot { min_bet = Settings.Bets[0] }; r.jackpot_list.AddRange(Gathered(25).Select(x => (double)x)); r.init_list.AddRange(Inits(25)); Send("magnetsJackpot", r); };
            handlers["tournamentInfo"] = StartTournament;
            handlers["claimUserTournament"] = p =>
            {
                var r = new ClaimUserTournamentResp();
                r.tournament.AddRange(Player.Tournaments.Values.Select(TournamentMsg));
                Send("claimUserTournament", r);
            };
            handlers["claimTournamentPrize"] = ClaimTournamentPrize;
            // The bankruptcy log is answered with its command and an empty body (the client only needs a reply).
            handlers["bankrupt"] = p => Client.Enqueue(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, new Dictionary<string, object> { { "cmd", "bankrupt" }, { "params", new SFSObject() } });
        }

        List<long> Pools(int code) { List<long> l; return Jackpots.TryGetValue(code, out l) ? l : new List<long>(); }

        /// <summary>What each pool holds beyond its start: PinkStorm and the magnets machine show it beside the start times bet/min_bet.</summary>
        List<long> Gathered(int code) { return Pools(code).Zip(Inits(code), (pool, init) => pool - init).ToList(); }

        List<long> Inits(int code)
        {
            XElement j = Settings.Row("Jackpot", code);
            return j == null ? new List<long>() : ((string)j.Attribute("init")).Split(',').Select(long.Parse).ToList();
        }

        /// <summary>The bet from which a machine's jackpot level (0-based) is won: its Jackpot's levelMinBets, else any bet.</summary>
        int LevelMinBet(int code, int k)
        {
            XElement j = Settings.Root.Elements("Jackpot").FirstOrDefault(x => (int)x.Attribute("code") == code && x.Attribute("levelMinBets") != null);
            return j == null ? 0 : Settings.Ints((string)j.Attribute("levelMinBets"))[k];
        }

        /// <summary>The multiple by which a bet wins a jackpot level's pool: a hundred's of it, at least 1.</summary>
        static int JackpotMultiple(int bet) { return Math.Max(1, bet / 100); }

        /// <summary>A win's big-win tier at a bet, the game's (BigWinType): 3 from 50 times the bet, 2 from 30, 1 from 15, else 0.</summary>
        static int BigWin(long win, int bet) { return win >= 50L * bet ? 3 : win >= 30L * bet ? 2 : win >= 15L * bet ? 1 : 0; }

        /// <summary>Jackpot levels of a machine: the pool's start as the base, what it gathered since as the win, and a multiplier per bet (the game shows the pool times it; 0 below the level's bet).</summary>
        ClaimJackpotResp ClaimJackpot(int code)
        {
            var r = new ClaimJackpotResp { room_id = code };
            List<long> pools = Pools(code), inits = Inits(code);
            for (int k = 0; k < pools.Count; k++)
            {
                var t = new JackpotType { type = k + 1, basics_mul = (int)inits[k], jackpot_win = pools[k] - inits[k] };
                for (int b = 0; b < Settings.Bets.Count; b++)
                    t.jackpotConfig.Add(new JackpotConfig { bet = Settings.Bets[b], unlock_level = Settings.BetLevels[b], mul = Settings.Bets[b] < LevelMinBet(code, k) ? 0 : JackpotMultiple(Settings.Bets[b]) });
                r.jackpotType.Add(t);
            }
            return r;
        }

        void JoinRoom(ISFSObject prm)
        {
            JoinRoomReq q = Read<JoinRoomReq>(prm);
            MachineDef m = q == null ? null : Machine(q.machine_id);
            if (m == null)
            {
                SendError("joinRoom", "no such machine");
                return;
            }
            JoinRoomEvent(m);
            SlidingStrip(m);
            // Free spins left from an earlier visit go on with their bet, mode and win so far.
            FreeSpinRun run = FreeRun(m.Code);
            List<int> bets = BetsOf(m), levels = m.BetLevels ?? Settings.BetLevels;
            var r = new JoinRoomResp
            {
                bet_config = new BetConfig { default_bet = int.Parse(Settings.Attr("defaultBet")) }, line = m.Lines, left_free_spin_number = run.Left,
                pay_table_values = string.Join(",", m.Pays.Values.SelectMany(p => p.Values)),   // each paying symbol's amounts, in the SlotData's order
                already_free_spin_number = run.Played, feature_mode = run.Mode, win_sum = run.Win, bet_index = Math.Max(0, bets.IndexOf(run.Bet))
            };
            for (int b = 0; b < bets.Count; b++)
                r.bet_config.bet_option.Add(new BetOption { bet = bets[b], level = levels[b] });
            // strip_info[0]: the base strips, [1]: the free-spin strips of a machine that has them.
            var strips = new StripInfo();
            strips.strip.AddRange(m.StripTexts);
            r.strip_info.Add(strips);
            if (m.FreeStrips.Count == m.Strips.Count)
            {
                strips = new StripInfo();
                strips.strip.AddRange(m.FreeStripTexts);
                r.strip_info.Add(strips);
            }
            r.jackpot_info = JackpotInfoOf(m.Code);
            JoinStickyWilds(m, run, r);
            if (m.Code == 9)
                mineCarts = new List<int> { 2, 2, 2, 2 };   // GoldRush's carts as its panel starts them
            JoinBonus(m.Code, r);
            JoinWolf(m.Code, run, r);
            JoinHalloween(m, r);
            JoinBuffaloFreeSpins(m, run, r);
            JoinReelVegas(m, run, r);
            JoinDiamond(m, run, r);
            JoinFire777(m, run);
            JoinGoldDiggin(m, r);
            Send("joinRoom", r);
        }

        List<int> BetsOf(MachineDef m) { return m.Bets ?? Settings.Bets; }

        /// <summary>GoldRush's mine carts, the multiple of each as its cart panel shows them (the last one leaving).</summary>
        List<int> mineCarts;

        /// <summary>
        /// Golden wilds (settings' GoldenWild): each wild shown takes a multiple of its multiples, listed reel by reel from the bottom row up
        /// as the game reads them; returns each cell's multiple for the lines (1 but on a golden wild). GoldRush's wilds take the multiple
        /// of the cart over their reel: its first golden wild brings in a cart, the carts moved on doubling as its cart panel does.
        /// </summary>
        int[,] GoldenWilds(MachineDef m, bool free, int[,] grid, SpinResp r)
        {
            var mul = new int[grid.GetLength(0), m.Rows];
            XElement g = Settings.Root.Elements("GoldenWild").FirstOrDefault(x => (int)x.Attribute("code") == m.Code && (free || x.Attribute("freeSpins") == null));
            for (int i = 0; i < mul.GetLength(0); i++)
                for (int row = m.Rows - 1; row >= 0; row--)
                {
                    int type = m.SymbolType[grid[i, row]];
                    mul[i, row] = 1;
                    if (g == null || (type != 1 && type != 12))
                        continue;
                    List<int> multiples = Settings.Ints((string)g.Attribute("multiples"));
                    r.golden_wild_multipliers.Add(mul[i, row] = multiples[Random.Next(multiples.Count)]);
                }
            if (m.Code == 9 && r.golden_wild_multipliers.Count > 0)
            {
                mineCarts = new List<int> { r.golden_wild_multipliers[0], mineCarts[0] * 2, mineCarts[1] * 2, mineCarts[2] };
                for (int i = 0; i < mul.GetLength(0); i++)
                    for (int row = 0; row < m.Rows; row++)
                        mul[i, row] = mul[i, row] > 1 ? mineCarts[i] : 1;
            }
            return mul;
        }

        /// <summary>A feature of a paid spin starts a run of spins at its bet: the reply names them, in free-spin mode.</summary>
        static void StartRun(FreeSpinRun run, int bet, int spins, SpinResp r)
        {
            run.Start(bet);
            run.Left = r.free_spin_num = spins;
            r.feature_mode = 1;
        }

        /// <summary>Holds a reel where this spin stopped it.</summary>
        static void Hold(FreeSpinRun run, int reel, SpinResp r) { run.Held[reel] = r.strip_start_indexes[reel] - 1; }

        FreeSpinRun FreeRun(int code)
        {
            FreeSpinRun run;
            if (!Player.FreeSpins.TryGetValue(code, out run))
                Player.FreeSpins[code] = run = new FreeSpinRun();
            return run;
        }

        /// <summary>A machine with one pool shown as pool + bet * betMul (from minBet up): its jackpot_info, else null.</summary>
        JackpotInfo JackpotInfoOf(int code)
        {
            XElement j = Settings.Root.Elements("Jackpot").FirstOrDefault(x => (int)x.Attribute("code") == code && x.Attribute("minBet") != null);
            if (j == null)
                return null;
            return new JackpotInfo { init = (int)j.Attribute("betMul"), max = (int)j.Attribute("max"), value = Pools(code)[0], minBet = (int)j.Attribute("minBet") };
        }

        /// <summary>
        /// Takes the bet (not on a free spin), stops each reel at random on its strip (a held reel where it is held), pays every
        /// line left to right by the pay table (wilds stand in, win = amount * bet / BaseBet times its golden wilds' multiples),
        /// awards free spins for scatters (a held reel's counted when it stopped, not again), then pushes updatechips and updateexp before the reply.
        /// </summary>
        void Spin(ISFSObject prm)
        {
            SpinReq q = Read<SpinReq>(prm);
            MachineDef m = Machine(Player.Machine);
            // A spin while free spins are left is one of them (played at the bet that won them), whatever mode the client names.
            FreeSpinRun run = m == null ? null : FreeRun(m.Code);
            bool free = run != null && run.Left > 0 && q != null;
            if (m != null && q != null && GoldDigginRespin(m))
                return;
            if (free)
                q.bet = run.Bet;
            int betIndex = q == null || m == null ? -1 : BetsOf(m).IndexOf(q.bet);
            if (m == null || betIndex < 0 || (m.BetLevels ?? Settings.BetLevels)[betIndex] > Player.Level || (!free && Player.Chips < q.bet))
            {
                SendError("spin", m == null ? "no machine joined" : "bet not allowed");
                return;
            }
            int reels = MainReels(m);
            var grid = new int[reels, m.Rows];
            var r = new SpinResp { feature_mode = free ? run.Mode : 0 };
            var heldReels = run.Held.Keys.ToList();   // the reels this spin keeps where they stood
            for (int i = 0; i < reels; i++)
            {
                // A reel the game holds keeps its stop, so the lines are paid on what it shows.
                bool held = run.Held.ContainsKey(i);
                int[] strip = free && m.FreeStrips.Count == reels && !held ? m.FreeStrips[i] : m.Strips[i];
                int stop = held ? run.Held[i] : Random.Next(strip.Length);
                r.strip_start_indexes.Add(stop + 1);
                for (int row = 0; row < m.Rows; row++)
                    grid[i, row] = strip[(stop + row) % strip.Length];
            }
            StickyWilds(m, free, run, grid, r);
            GoldDigginColossal(m, free, grid, r);
            for (int row = 0; row < m.Rows; row++)
                for (int i = 0; i < reels; i++)
                    r.element.Add(grid[i, row]);
            DiamondCells(m, free, grid, r);
            SlideWilds(m, grid);   // the lines are read after a wild slides (SlidingWild, ThanksGiving)
            int[,] wildMul = GoldenWilds(m, free, grid, r);
            Respin(m, free, q.bet, run, grid, wildMul, r);
            Lucky88Multiple(m, wildMul, r);
            BuffaloFreeSpins(m, free, run, q.bet, grid, wildMul, r);

            long win = 0;
            win += IceBonus(m, q.bet, r);
            bool jackpotHit = false;
            int lines = Math.Min(m.LineRows.Count, q.line > 0 ? q.line : m.Lines);
            for (int li = 0; li < lines; li++)
            {
                int[] rows = m.LineRows[li];
                int sym = 0, count = 0, mul = 1;
                var wildMuls = new List<int>();   // the multiples of the line's wilds, in their order along it
                for (int i = 0; i < reels; i++)
                {
                    int s = grid[i, rows[i]];
                    int type = m.SymbolType[s];
                    if (type == 2 || type == -1)   // a scatter or a blank ends the line
                        break;
                    bool wild = type == 1 || type == 12;
                    if (wild)
                    {
                        wildMuls.Add(wildMul[i, rows[i]]);
                        mul *= wildMul[i, rows[i]];
                    }
                    if (!wild && sym == 0)
                        sym = s;
                    else if (!wild && s != sym)
                        break;
                    count++;
                }
                int amount;
                if (sym == 0 || !m.Pays[sym].TryGetValue(count, out amount))
                    continue;
                jackpotHit |= sym == m.TopSymbol && count == reels;
                long lineWin = (long)amount * q.bet / m.BaseBet * mul;
                win += lineWin;
                var pay = new LinePay { type = LinePayType(m, sym, count), value = lineWin, index = li };
                if (wildMuls.Any(x => x > 1))
                    pay.multipliers.AddRange(wildMuls);   // the game shows each wild's multiple on a paying line
                r.line_pay.Add(pay);
            }
            win += WheelBonus(m, grid, q.bet, r);
            win = CandyPartyReel(m, grid, win, r);
            win = FullScreen(m, grid, q.bet, win, r);
            PinkStormWildMultiplier(m, r);
            jackpotHit = m.Code == 23 ? PinkStormDiamonds(m, grid, jackpotHit, r) : m.Code == 25 ? MagnetJackpot(m, grid, r) : jackpotHit && m.Code != 24;   // Mammoth's jackpots come from its wheel only
            win += GoldDigginChips(m, free, q.bet, grid, r);
            int scatters = 0;
            foreach (int s in grid)
                if (m.SymbolType[s] == 2)
                    scatters++;
            scatters -= heldReels.Sum(i => Enumerable.Range(0, m.Rows).Count(row => m.SymbolType[grid[i, row]] == 2));   // a held reel's scatters counted when it stopped
            if (free)
            {
                run.Left--;
                run.Played++;
                run.Win += win;
            }
            if (scatters >= m.FreeSpinMinCount && m.ScatterFreeSpins.Count > 0 && !MammothTrigger(m, free, q.bet, scatters))
            {
                r.free_spin_num = m.ScatterFreeSpins[Math.Min(scatters, m.ScatterFreeSpins.Keys.Max())];
                r.feature_mode = 1;
                if (!free)
                    run.Start(q.bet);
                run.Left += r.free_spin_num;
            }
            jackpotHit &= !ReelVegasRespin(m, free, q.bet, grid, run, r);
            MagnetRespins(m, free, q.bet, grid, run, r);
            r.left_free_spin_num = run.Left;
            if (free && run.Left == 0)
                run.Held.Clear();   // the run's last spin lets its held reels go
            HoldReel1(m, free, run, r);
            HalloweenLocks(m, grid, heldReels, run, r);
            if (!free || m.Code == 15)   // PotOfLuck deals its pots on free spins too
                SpinBonus(m, grid, q.bet, r);
            r.win_sum = win;

            List<long> pools;
            if (!free && Jackpots.TryGetValue(m.Code, out pools))
                for (int k = 0; k < pools.Count; k++)
                    pools[k] += (long)(q.bet * double.Parse(Settings.Attr("jackpotShare"), System.Globalization.CultureInfo.InvariantCulture));
            long jackpotWin = Jackpot(m, q.bet, jackpotHit, r);
            if (jackpotWin > 0 && r.jackpot_type == 0)
                win = r.win_sum = jackpotWin;   // a one-pool jackpot is the spin's whole win
            r.big_win = BigWin(win, q.bet);
            Player.SpinTimes++;
            int n;
            Player.MachineSpins[m.Code] = (Player.MachineSpins.TryGetValue(m.Code, out n) ? n : 0) + 1;
            Player.GreatestWin = Math.Max(Player.GreatestWin, win);
            r.tournament_win = AddTournamentWin(win, q.bet);

            // The jackpot's chips go first, so the spin's update, which the game shows as the reels stop, holds them too; the jackpot's
            // total holds the spin's change as well, for a game that shows it later (GoldDiggin, once its view closes).
            long change = win - (free ? 0 : q.bet);
            if (jackpotWin > 0 && r.jackpot_type > 0)
            {
                Send("updateJackpotBonus", new UpdateJackpotResp { jackpot_type = r.jackpot_type, win = jackpotWin });
                Player.Chips += jackpotWin;
                Send("updatechips", new UpdateChipsResp { command = "updateJackpotBonus", changeChips = jackpotWin, finalChips = Player.Chips + change });
            }
            AddChips("spin", change);
            if (!free)
                AddExp(Math.Max(1, (int)(q.bet * Settings.ExpPerBet)));
            Send("spin", r);
            BigWinPushes(m, q.bet, free, run, win, r.big_win);

            WinnerChallenge w = Player.WinnerChallenges.Where(x => !x.is_finish).OrderBy(x => x.id).FirstOrDefault();
            if (w != null && win > 0 && LeftMs(Player.WinnerChallengeEnd) > 0)
            {
                w.chip = (int)Math.Min(w.need_chip, w.chip + win);
                Send("updatewinnerchallenge", new UpdateWinnerChallengeResp { chip = (int)Math.Min(int.MaxValue, win), final_chip = w.chip });
            }
            SpinEvents(free ? 0 : q.bet, win);
        }

        /// <summary>
        /// A line of the machine's top symbol on every reel wins its jackpot (the game's own rule is in features
        /// not played here): a machine with one pool (jackpot_info) pays pool + bet * betMul from minBet up as a
        /// win without lines; a machine with levels pays its top level's pool (GoldDiggin's type 1, its grand) times the bet multiplier (from the level's bet), or for
        /// PinkStorm and the magnets machine what their label shows (the start times bet/min_bet, plus what the pool gathered), pushed as
        /// updateJackpotBonus (ReelVegas: the level its bonus reel stops on, ReelVegasJackpot); a level their own rule named in the reply's jackpot_type
        /// is won instead of the top one (Mammoth's come from its wheel only). The pool starts again; a one-pool machine's reply carries its pool.
        /// </summary>
        long Jackpot(MachineDef m, int bet, bool hit, SpinResp r)
        {
            if (m.Code == 22)
                return ReelVegasJackpot(m, bet, hit, r);
            List<long> pools = Pools(m.Code), inits = Inits(m.Code);
            JackpotInfo info = JackpotInfoOf(m.Code);
            int top = m.Code == 21 ? 0 : pools.Count - 1;   // the top level: GoldDiggin's grand is its type 1
            long won = 0;
            if (hit && info != null && bet >= info.minBet)
            {
                won = pools[0] + (long)bet * info.init;
                r.line_pay.Clear();
                pools[0] = inits[0];
            }
            else if (hit && info == null && pools.Count > 0 && bet >= LevelMinBet(m.Code, top))
            {
                int k = r.jackpot_type > 0 ? r.jackpot_type - 1 : top;   // the level a machine's own rule named, else the top one
                won = m.Code == 23 || m.Code == 25 ? inits[k] * bet / Settings.Bets[0] + pools[k] - inits[k] : pools[k] * JackpotMultiple(bet);
                r.jackpot_type = k + 1;
                r.jackpot_value.Add(won);
                pools[k] = inits[k];
            }
            if (info != null)
                r.jackpot_value.Add(pools[0]);
            return won;
        }

        Tournament TournamentMsg(TournamentRun t)
        {
            return new Tournament { tournament_id = t.Id, end_time = (long)(t.End - Clock()).TotalSeconds, win_sum = t.WinSum, tournament_jackpot = t.Jackpot };
        }

        /// <summary>Adds a win to the tournament of its bet's tier (the game's: 500 or less the first, up to 5,000 the second, else the third) while it runs; returns its sum for the reply (0 when none runs).</summary>
        long AddTournamentWin(long win, int bet)
        {
            TournamentRun t;
            if (!Player.Tournaments.TryGetValue(bet <= 500 ? 1 : bet <= 5000 ? 2 : 3, out t) || t.End <= Clock())
                return 0;
            return t.WinSum += win;
        }

        void StartTournament(ISFSObject prm)
        {
            TournamentInfoReq q = Read<TournamentInfoReq>(prm) ?? new TournamentInfoReq();
            TournamentRun t;
            if (!Player.Tournaments.TryGetValue(q.tournament_id, out t))
                Player.Tournaments[q.tournament_id] = t = new TournamentRun
                {
                    Id = q.tournament_id, End = Clock().AddSeconds(double.Parse(Settings.Attr("tournamentSeconds"))),
                    Jackpot = long.Parse(Settings.Attr("tournamentJackpot")) * Math.Max(1, q.tournament_id)
                };
            var r = new TournamentInfoResp();
            r.tournament.Add(TournamentMsg(t));
            Send("tournamentInfo", r);
        }

        /// <summary>
        /// An ended tournament ranks the player by the share of its pool won (10% first, 5% second, 2% third) and pays half
        /// the pool first, a quarter second, a tenth third; an unknown or running one is answered with an error.
        /// </summary>
        void ClaimTournamentPrize(ISFSObject prm)
        {
            ClaimTournamentPrizeReq q = Read<ClaimTournamentPrizeReq>(prm) ?? new ClaimTournamentPrizeReq();
            TournamentRun t;
            if (!Player.Tournaments.TryGetValue(q.tournament_id, out t) || t.End > Clock())
            {
                SendError("claimTournamentPrize", "tournament not over");
                return;
            }
            Player.Tournaments.Remove(t.Id);
            int rank = t.WinSum * 10 >= t.Jackpot ? 1 : t.WinSum * 20 >= t.Jackpot ? 2 : t.WinSum * 50 >= t.Jackpot ? 3 : 4;
            long reward = rank == 1 ? t.Jackpot / 2 : rank == 2 ? t.Jackpot / 4 : rank == 3 ? t.Jackpot / 10 : 0;
            if (reward > 0)
                AddChips("claimTournamentPrize", reward);
            Send("claimTournamentPrize", new ClaimTournamentPrizeResp { rank = rank, reward = reward, tournament_id = t.Id });
        }
    }
}

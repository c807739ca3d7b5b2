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
        /// <summary>Free spins won and not yet played, per machine code.</summary>
        public readonly Dictionary<int, int> FreeSpins = new Dictionary<int, int>();

        void RegisterGameHandlers()
        {
            handlers["joinRoom"] = JoinRoom;
            handlers["spin"] = Spin;
            handlers["claimJackpot"] = p =>
            {
                ClaimJackpotReq q = Read<ClaimJackpotReq>(p) ?? new ClaimJackpotReq();
                Send("claimJackpot", ClaimJackpot(q.room_id));
            };
            handlers["diamondJackpot"] = p => { var r = new DiamondJackpot { min_bet = Settings.Bets[0] }; r.jackpot_list.AddRange(Pools(23)); r.init_list.AddRange(Inits(23)); Send("diamondJackpot", r); };
            handlers["wickedJackpot"] = p => { var r = new WickedJackpot(); r.jackpot_list.AddRange(Pools(22)); Send("wickedJackpot", r); };
            handlers["mammothJackpot"] = p => { var r = new MammothJackpot { min_bet = Settings.Bets[0] }; r.jackpot_list.AddRange(Pools(24)); Send("mammothJackpot", r); };
            handlers["magnetsJackpot"] = p => { var r = new MagnetsJackpot { min_bet = Settings.Bets[0] }; r.jackpot_list.AddRange(Pools(25).Select(x => (double)x)); r.init_list.AddRange(Inits(25)); Send("magnetsJackpot", r); };
            handlers["tournamentInfo"] = StartTournament;
            handlers["claimUserTournament"] = p =>
            {
                var r = new ClaimUserTournamentResp();
                r.tournament.AddRange(Player.Tournaments.Values.Select(TournamentMsg));
                Send("claimUserTournament", r);
            };
            handlers["claimTournamentPrize"] = ClaimTournamentPrize;
        }

        List<long> Pools(int code) { List<long> l; return Jackpots.TryGetValue(code, out l) ? l : new List<long>(); }

        List<long> Inits(int code)
        {
            XElement j = Settings.Root.Elements("Jackpot").FirstOrDefault(x => (int)x.Attribute("code") == code);
            return j == null ? new List<long>() : ((string)j.Attribute("init")).Split(',').Select(long.Parse).ToList();
        }

        /// <summary>Jackpot levels of a machine: the pool's start as the base, what it gathered since as the win, and a multiplier per bet.</summary>
        ClaimJackpotResp ClaimJackpot(int code)
        {
            var r = new ClaimJackpotResp { room_id = code };
            List<long> pools = Pools(code), inits = Inits(code);
            for (int k = 0; k < pools.Count; k++)
            {
                var t = new JackpotType { type = k + 1, basics_mul = (int)(inits[k] / 100), jackpot_win = pools[k] - inits[k] };
                for (int b = 0; b < Settings.Bets.Count; b++)
                    t.jackpotConfig.Add(new JackpotConfig { bet = Settings.Bets[b], unlock_level = Settings.BetLevels[b], mul = Math.Max(1, Settings.Bets[b] / 100) });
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
            var r = new JoinRoomResp { bet_config = new BetConfig { default_bet = int.Parse(Settings.Attr("defaultBet")) }, line = m.Lines, left_free_spin_number = FreeSpinsOf(m.Code) };
            for (int b = 0; b < Settings.Bets.Count; b++)
                r.bet_config.bet_option.Add(new BetOption { bet = Settings.Bets[b], level = Settings.BetLevels[b] });
            var strips = new StripInfo();
            strips.strip.AddRange(m.StripTexts);
            r.strip_info.Add(strips);
            Send("joinRoom", r);
        }

        int FreeSpinsOf(int code) { int n; return FreeSpins.TryGetValue(code, out n) ? n : 0; }

        /// <summary>
        /// Takes the bet (not on a free spin), stops each reel at random on its strip, pays every
        /// line left to right by the pay table (wilds stand in, win = amount * bet / BaseBet),
        /// awards free spins for scatters, then pushes updatechips and updateexp before the reply.
        /// </summary>
        void Spin(ISFSObject prm)
        {
            SpinReq q = Read<SpinReq>(prm);
            MachineDef m = Machine(Player.Machine);
            int betIndex = q == null ? -1 : Settings.Bets.IndexOf(q.bet);
            bool free = m != null && q != null && q.feature_mode > 0 && FreeSpinsOf(m.Code) > 0;
            if (m == null || betIndex < 0 || Settings.BetLevels[betIndex] > Player.Level || (!free && Player.Chips < q.bet))
            {
                SendError("spin", m == null ? "no machine joined" : "bet not allowed");
                return;
            }
            int reels = m.Strips.Count;
            var grid = new int[reels, m.Rows];
            var r = new SpinResp { feature_mode = free ? q.feature_mode : 0 };
            for (int i = 0; i < reels; i++)
            {
                int[] strip = m.Strips[i];
                int stop = Random.Next(strip.Length);
                r.strip_start_indexes.Add(stop + 1);
                for (int row = 0; row < m.Rows; row++)
                    grid[i, row] = strip[(stop + row) % strip.Length];
            }
            for (int row = 0; row < m.Rows; row++)
                for (int i = 0; i < reels; i++)
                    r.element.Add(grid[i, row]);

            long win = 0;
            int lines = Math.Min(m.LineRows.Count, q.line > 0 ? q.line : m.Lines);
            for (int li = 0; li < lines; li++)
            {
                int[] rows = m.LineRows[li];
                int sym = 0, count = 0;
                for (int i = 0; i < reels; i++)
                {
                    int s = grid[i, rows[i]];
                    int type = m.SymbolType[s];
                    if (type == 2)
                        break;
                    bool wild = type == 1 || type == 12;
                    if (!wild && sym == 0)
                        sym = s;
                    else if (!wild && s != sym)
                        break;
                    count++;
                }
                int amount;
                if (sym == 0 || !m.Pays[sym].TryGetValue(count, out amount))
                    continue;
                long lineWin = (long)amount * q.bet / m.BaseBet;
                win += lineWin;
                r.line_pay.Add(new LinePay { type = sym, value = lineWin, index = li });
            }
            int scatters = 0;
            foreach (int s in grid)
                if (m.SymbolType[s] == 2)
                    scatters++;
            if (scatters >= m.FreeSpinMinCount && m.ScatterFreeSpins.Count > 0)
            {
                r.free_spin_num = m.ScatterFreeSpins[Math.Min(scatters, m.ScatterFreeSpins.Keys.Max())];
                r.feature_mode = 1;
                FreeSpins[m.Code] = FreeSpinsOf(m.Code) + r.free_spin_num;
            }
            if (free)
                FreeSpins[m.Code] = FreeSpinsOf(m.Code) - 1;
            r.left_free_spin_num = FreeSpinsOf(m.Code);
            r.win_sum = win;
            r.big_win = win >= 50L * q.bet ? 3 : win >= 25L * q.bet ? 2 : win >= 10L * q.bet ? 1 : 0;

            Player.SpinTimes++;
            int n;
            Player.MachineSpins[m.Code] = (Player.MachineSpins.TryGetValue(m.Code, out n) ? n : 0) + 1;
            Player.GreatestWin = Math.Max(Player.GreatestWin, win);
            List<long> pools;
            if (!free && Jackpots.TryGetValue(m.Code, out pools))
                for (int k = 0; k < pools.Count; k++)
                    pools[k] += (long)(q.bet * double.Parse(Settings.Attr("jackpotShare"), System.Globalization.CultureInfo.InvariantCulture));
            foreach (TournamentRun t in Player.Tournaments.Values)
                if (t.End > Clock())
                {
                    t.WinSum += win;
                    r.tournament_win = t.WinSum;
                }

            AddChips("spin", win - (free ? 0 : q.bet));
            if (!free)
                AddExp(Math.Max(1, (int)(q.bet * Settings.ExpPerBet)));
            Send("spin", r);

            WinnerChallenge w = Player.WinnerChallenges.Where(x => !x.is_finish).OrderBy(x => x.id).FirstOrDefault();
            if (w != null && win > 0 && LeftMs(Player.WinnerChallengeEnd) > 0)
            {
                w.chip = (int)Math.Min(w.need_chip, w.chip + win);
                Send("updatewinnerchallenge", new UpdateWinnerChallengeResp { chip = (int)Math.Min(int.MaxValue, win), final_chip = w.chip });
            }
            SpinEvents(free ? 0 : q.bet, win);
        }

        Tournament TournamentMsg(TournamentRun t)
        {
            return new Tournament { tournament_id = t.Id, end_time = (long)(t.End - Clock()).TotalSeconds, win_sum = t.WinSum, tournament_jackpot = t.Jackpot };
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

        /// <summary>An ended tournament pays by the share of its pool the player won: 10% first, 5% second, 2% third.</summary>
        void ClaimTournamentPrize(ISFSObject prm)
        {
            ClaimTournamentPrizeReq q = Read<ClaimTournamentPrizeReq>(prm) ?? new ClaimTournamentPrizeReq();
            TournamentRun t;
            if (!Player.Tournaments.TryGetValue(q.tournament_id, out t) || t.End > Clock())
                return;
            Player.Tournaments.Remove(t.Id);
            int rank = t.WinSum * 10 >= t.Jackpot ? 1 : t.WinSum * 20 >= t.Jackpot ? 2 : t.WinSum * 50 >= t.Jackpot ? 3 : 4;
            long reward = rank == 1 ? t.Jackpot / 2 : rank == 2 ? t.Jackpot / 4 : rank == 3 ? t.Jackpot / 10 : 0;
            if (reward > 0)
                AddChips("claimTournamentPrize", reward);
            Send("claimTournamentPrize", new ClaimTournamentPrizeResp { rank = rank, reward = reward, tournament_id = t.Id });
        }
    }
}

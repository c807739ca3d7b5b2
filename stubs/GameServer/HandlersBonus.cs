// Stand-in for the game's server (written for this project): the machines' own bonus games (PotOfLuck's pots, Christmas's boxes, Mammoth's wheel).
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;
using Sfs2X.Entities.Data;

namespace GameServer
{
    /// <summary>A bonus game won on a spin: its machine and bet, the prizes dealt (multiples of the bet), the pots picked, tries left and the reward.</summary>
    public class BonusGame
    {
        public int Machine, Bet, Mul = 1, Surplus;
        public List<int> Prizes = new List<int>(), Positions = new List<int>();
        public long Reward;
        public bool Ended;
    }

    public partial class SlotServer
    {
        void RegisterBonusHandlers()
        {
            handlers["playBonus"] = PlayBonus;
            handlers["playChristmasBonus"] = p => PlayChristmasBonus();
            handlers["mammothMiniGame"] = p => MammothWheel();
            handlers["endChristmasBonus"] = p => { if (Player.Bonus != null && Player.Bonus.Machine == 6) Player.Bonus.Ended = true; };
        }

        /// <summary>settings.xml's Bonus of a machine: its symbol, how many on the middle row start it, the prizes in multiples of the bet.</summary>
        XElement BonusDef(int code) { return Settings.Row("Bonus", code); }

        /// <summary>
        /// On a paid spin (PotOfLuck's free spins too), the machine's bonus symbol on the middle row at least minCount times starts its bonus game:
        /// PotOfLuck deals one prize per symbol from its pots (sticky_list), Christmas opens its boxes (bonus).
        /// </summary>
        void SpinBonus(MachineDef m, int[,] grid, int bet, SpinResp r)
        {
            XElement d = BonusDef(m.Code);
            if (d == null || d.Attribute("symbol") == null || m.Rows < 3)
                return;
            int count = Enumerable.Range(0, m.Strips.Count).Count(i => grid[i, m.Rows / 2] == (int)d.Attribute("symbol"));
            if (count < (int)d.Attribute("minCount"))
                return;
            var game = Player.Bonus = new BonusGame { Machine = m.Code, Bet = bet, Surplus = (int?)d.Attribute("tries") ?? 0 };
            if (m.Code == 15)
            {
                Deal(Settings.Ints((string)d.Attribute("multiples")), count, game.Prizes);
                game.Reward = game.Prizes.Sum() * (long)bet;
                r.sticky_list.AddRange(game.Prizes);
            }
            else
                r.bonus = count;
        }

        /// <summary>Deals count values drawn at random from values (each drawn once) into dealt.</summary>
        void Deal(List<int> values, int count, List<int> dealt)
        {
            for (int k = 0; k < count; k++)
            {
                int i = Random.Next(values.Count);
                dealt.Add(values[i]);
                values.RemoveAt(i);
            }
        }

        /// <summary>The machine's pot prizes, and a bonus game left unfinished there: its prizes and picks, or its last play.</summary>
        void JoinBonus(int code, JoinRoomResp r)
        {
            XElement d = BonusDef(code);
            if (d != null)
                r.bonus_multiple = (string)d.Attribute("multiples");
            BonusGame game = Player.Bonus;
            if (game == null || game.Machine != code)
                return;
            if (code == 24)
            {
                r.mammoth_mini_game_resp = new MammothMiniGameResp { index = game.Mul == 0 ? game.Positions[0] : -1, scatter_num = game.Surplus, jackpot = game.Reward };
                return;
            }
            r.sticky_list.AddRange(game.Prizes);
            r.postion_list.AddRange(game.Positions);
            r.mul = game.Mul;
            r.reward = game.Reward;
            r.surplus = game.Surplus;
        }

        /// <summary>A pot picked (its prize is the next one dealt), or the bonus collected (is_reward): its reward paid by updatechips.</summary>
        void PlayBonus(ISFSObject prm)
        {
            PlayBonusReq q = Read<PlayBonusReq>(prm) ?? new PlayBonusReq();
            BonusGame game = Player.Bonus;
            if (game == null || game.Machine != Player.Machine)
                return;
            if (!q.is_reward)
            {
                if (game.Positions.Count < game.Prizes.Count && !game.Positions.Contains(q.position))
                    game.Positions.Add(q.position);
                Send("playBonus", new PlayBonusResp { reward_chips = game.Reward });
                return;
            }
            if (game.Machine == 15 ? game.Positions.Count < game.Prizes.Count : !game.Ended)
                return;
            Player.Bonus = null;
            var r = new PlayBonusResp { reward_chips = game.Reward };
            r.tournament_win = AddTournamentWin(game.Reward, game.Bet);
            Send("playBonus", r);
            AddChips("playBonus", game.Reward);
        }

        /// <summary>
        /// Mammoth: scatters on a paid spin start its wheel instead of free spins (Surplus keeps the scatter count). The first wheel stops at
        /// 0..4 (a jackpot pool, the grand one only from grandBet), 5..8 (a pool kept for the second wheel's multiple) or 9..14 (free spins by
        /// the scatter count); jackpots are paid by updatechips mammothJackpot and the pool starts again.
        /// </summary>
        bool MammothTrigger(MachineDef m, bool free, int bet, int scatters)
        {
            if (m.Code != 24 || free)
                return false;
            Player.Bonus = new BonusGame { Machine = 24, Bet = bet, Surplus = scatters };
            return true;
        }

        void MammothWheel()
        {
            BonusGame game = Player.Bonus;
            if (game == null || game.Machine != 24 || Player.Machine != 24)
                return;
            XElement d = BonusDef(24);
            var r = new MammothMiniGameResp { scatter_num = game.Surplus };
            List<long> pools = Pools(24), inits = Inits(24);
            if (game.Mul == 0)
            {
                // The second wheel: a multiple of the pool kept from the first.
                r.index = Random.Next(15);
                r.jackpot = game.Reward;
                Player.Bonus = null;
                Send("mammothMiniGame", r);
                AddChips("mammothJackpot", game.Reward * Settings.Ints((string)d.Attribute("wheelMults"))[r.index]);
                return;
            }
            r.index = Random.Next(game.Bet >= (int)d.Attribute("grandBet") ? 0 : 1, 15);
            if (r.index >= 9)
            {
                FreeSpinRun run = FreeRun(24);
                run.Left = Settings.Ints((string)d.Attribute("freeSpins" + System.Math.Min(game.Surplus, 5)))[r.index - 9];
                run.Start(game.Bet);
                Player.Bonus = null;
                Send("mammothMiniGame", r);
                return;
            }
            int type = r.index < 5 ? 4 - r.index : 4 - (r.index - 4);
            r.jackpot = game.Reward = (long)(pools[type] * (1.0f * game.Bet / Settings.Bets[0]));   // as its label shows it: the pool times bet/min_bet
            pools[type] = inits[type];
            Send("mammothMiniGame", r);
            if (r.index < 5)
            {
                Player.Bonus = null;
                AddChips("mammothJackpot", r.jackpot);
            }
            else
            {
                game.Mul = 0;
                game.Positions.Add(r.index);
            }
        }

        /// <summary>Christmas: each play opens boxes (one to three of the box values), sometimes doubled (mul 2); a try is used each time and the last play's reward counts.</summary>
        void PlayChristmasBonus()
        {
            BonusGame game = Player.Bonus;
            if (game == null || game.Machine != 6 || game.Ended || game.Surplus <= 0)
                return;
            XElement d = BonusDef(6);
            game.Surplus--;
            game.Prizes.Clear();
            Deal(Settings.Ints((string)d.Attribute("multiples")), Random.Next(1, 4), game.Prizes);
            game.Mul = Random.Next(4) == 0 ? 2 : 1;
            game.Reward = game.Prizes.Sum() * game.Mul * (long)game.Bet;
            var r = new PlayChristmasBonusResp { mul = game.Mul, reward = game.Reward, surplus = game.Surplus };
            r.stick_list.AddRange(game.Prizes);
            Send("playChristmasBonus", r);
        }
    }
}

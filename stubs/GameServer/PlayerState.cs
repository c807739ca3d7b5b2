// Stand-in for the game's server (written for this project): the player's state, the machine table and the settings read from the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    /// <summary>One player's state, kept in memory and in the save folder's accounts file.</summary>
    public class PlayerState
    {
        public int Id;
        public string UserName;          // the numeric id as text: the SmartFox user name the client saves as UserModel.UserID
        public string FacebookId;
        public string Name = string.Empty, Avatar = "1", About = string.Empty;
        public string Email = string.Empty;   // left for the e-mail bonus
        public int VideoBonusLeft, BrokenLeft;
        public bool IsNew = true;
        public long Chips;
        public int Exp, NeedExp, Level;
        public DateTime Registered, DailyReadyAt, HourlyReadyAt, WinnerChallengeEnd, ChallengeEnd;
        public int DailyIndex = -1;      // wheel slot of the pending daily bonus, -1 when none was spun
        public int ContinueDays, HourlyCount;
        public DateTime LastDailyCollect;
        public DateTime LastSeen;        // the last request heard or the link closed, on the server's clock
        public List<int> AddRewards = new List<int>();   // ids of the settings' add-rewards pushed
        public int SpinTimes;
        public long GreatestWin;
        public int PayTimes, RebuysPaid, RebuysPlayed;   // RebuysPaid: paid rebuy wheel orders, one spin each
        public long LastOrderChips;      // chips of the last paid order other than a rebuy wheel's, which the wheel multiplies
        public List<string> Redeemed = new List<string>();   // redeem codes used
        public double PayTotal, MaxPay;
        public Dictionary<int, int> MachineSpins = new Dictionary<int, int>();
        public int Machine;              // code of the machine room joined, 0 in the lobby
        public List<InboxInfo> Inbox = new List<InboxInfo>();
        public Dictionary<int, DateTime> InboxEnds = new Dictionary<int, DateTime>();   // inbox id -> when the mail expires
        public List<WinnerChallenge> WinnerChallenges = new List<WinnerChallenge>();
        public List<UserChallenge> Challenges = new List<UserChallenge>();
        public WordPuzzleCollected WordPuzzle;   // the word puzzle's boards, letters held and the bet toward the next letter (made on first use)
        public Dictionary<int, TournamentRun> Tournaments = new Dictionary<int, TournamentRun>();
        public BonusGame Bonus;          // a machine's bonus game won and not yet collected
        public long BoosterWin;          // the big win the fortune booster was offered for, 0 when none
        public ChipBonusRun ChipBonus;   // GoldDiggin's chip bonus under way, null when none
        public Dictionary<int, FreeSpinRun> FreeSpins = new Dictionary<int, FreeSpinRun>();   // machine code -> free spins won and not yet played
    }

    /// <summary>A machine's free spins: left to play, played, their win so far, and the bet and mode that won them; the reels its feature holds still.</summary>
    public class FreeSpinRun
    {
        public int Left, Played, Bet, Mode;
        public int WildMultiple;   // Wolf: the multiple of the wild its run holds
        public long Win;
        public Dictionary<int, int> Held = new Dictionary<int, int>();   // reel -> the stop it keeps (0-based on its base strip) while the game holds it
        public List<int> Sticky = new List<int>();   // the cells (0.., row-major from the top) whose wilds the run keeps in place (HotChili, Buffalo)
        public int Chilis;                           // HotChili: the chilis gathered over the run

        /// <summary>A new run won at this bet: nothing played or won yet, in free-spin mode.</summary>
        public void Start(int bet)
        {
            Played = 0;
            Win = 0;
            Bet = bet;
            Mode = 1;
            Held.Clear();
        }
    }

    public class TournamentRun
    {
        public int Id;
        public DateTime End;
        public long WinSum, Jackpot;
    }

    /// <summary>A machine of machines.xml with the reels, symbols, pay table and lines of its SlotData file.</summary>
    public class MachineDef
    {
        public int Code;
        public string Name;
        public int Rows, BaseBet, Lines, FreeSpinMinCount, TopSymbol;   // TopSymbol: the best paying symbol
        public List<int[]> Strips = new List<int[]>();
        public List<string> StripTexts = new List<string>();
        public List<int[]> FreeStrips = new List<int[]>();                                                  // free-spin strips (ValueFreeSpin), if any
        public List<string> FreeStripTexts = new List<string>();
        public List<int> Bets, BetLevels;                                                                   // the machine's own bets, else the settings'
        public Dictionary<int, int> SymbolType = new Dictionary<int, int>();
        public Dictionary<int, Dictionary<int, int>> Pays = new Dictionary<int, Dictionary<int, int>>();   // symbol -> count -> amount
        public Dictionary<int, int> ScatterFreeSpins = new Dictionary<int, int>();                         // scatter count -> free spins
        public List<int[]> LineRows = new List<int[]>();                                                    // 0-based rows from the top

        public static MachineDef Load(XElement m, string slotDataDir)
        {
            var d = new MachineDef { Code = (int)m.Attribute("code"), Name = (string)m.Attribute("name") };
            XElement s = XDocument.Load(Path.Combine(slotDataDir, (string)m.Attribute("slotData"))).Root;
            XElement bet = s.Element("BetData");
            d.BaseBet = Math.Max(1, (int)bet.Attribute("BaseBet"));
            foreach (XElement sym in s.Element("SymbolsData").Elements("SymbolData"))
            {
                int id = (int)sym.Attribute("Id");
                d.SymbolType[id] = (int)sym.Attribute("Type");
                d.Pays[id] = sym.Elements("SymbolRewardData").ToDictionary(r => (int)r.Attribute("Count"), r => (int)r.Attribute("BonusAmount"));
            }
            d.TopSymbol = d.Pays.Where(p => p.Value.Count > 0).OrderByDescending(p => p.Value.Values.Max()).First().Key;
            XElement sc = s.Element("ScatersData");
            d.FreeSpinMinCount = sc == null ? int.MaxValue : (int)sc.Attribute("FreeSpinMinCount");
            if (sc != null)
                foreach (XElement e in sc.Elements("ScaterData"))
                    d.ScatterFreeSpins[(int)e.Attribute("Count")] = (int)e.Attribute("FreeSpinCount");
            foreach (XElement r in s.Element("ReelsData").Elements("ReelData"))
            {
                d.Rows = (int)r.Attribute("Count");
                d.StripTexts.Add((string)r.Attribute("Value"));
                d.Strips.Add(((string)r.Attribute("Value")).Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray());   // a strip may end with a separator
                if (r.Attribute("ValueFreeSpin") != null)
                {
                    d.FreeStripTexts.Add((string)r.Attribute("ValueFreeSpin"));
                    d.FreeStrips.Add(((string)r.Attribute("ValueFreeSpin")).Split('.').Select(int.Parse).ToArray());
                }
            }
            if (m.Attribute("bets") != null)
            {
                d.Bets = Settings.Ints((string)m.Attribute("bets"));
                d.BetLevels = Settings.Ints((string)m.Attribute("betLevels"));
            }
            foreach (XElement r in s.Element("RewardsData").Elements("RewardData"))
                d.LineRows.Add(((string)r.Attribute("Line")).Split('.').Select(x => int.Parse(x) - 1).ToArray());
            d.Lines = (int)bet.Attribute("BetLineDefault");
            return d;
        }
    }

    /// <summary>settings.xml: start values, bonuses, level curve, bets, store items, activities.</summary>
    public class Settings
    {
        public XElement Root;
        public long StartChips;
        public int NeedExpBase, LevelUpBonus, HourlyBonus, HourlyMinutes, DailyHours;
        public double ExpPerBet;
        public List<int> DailyBonus, HourlyBonusList, Bets, BetLevels;
        public List<double> StreakMul;
        public List<Item> Items = new List<Item>();

        public string Attr(string name) { return (string)Root.Attribute(name); }
        /// <summary>A machine's row of that name (by its code), else null.</summary>
        public XElement Row(string name, int code) { return Root.Elements(name).FirstOrDefault(x => (int)x.Attribute("code") == code); }
        public static List<int> Ints(string s) { return s.Split(',').Select(x => int.Parse(x.Trim())).ToList(); }

        public static Settings Load(string path)
        {
            XElement r = XDocument.Load(path).Root;
            var s = new Settings { Root = r };
            s.StartChips = (long)r.Attribute("startChips");
            s.NeedExpBase = (int)r.Attribute("needExpBase");
            s.LevelUpBonus = (int)r.Attribute("levelUpBonus");
            s.ExpPerBet = (double)r.Attribute("expPerBet");
            s.DailyBonus = Ints((string)r.Attribute("dailyBonus"));
            s.DailyHours = (int)r.Attribute("dailyHours");
            s.StreakMul = ((string)r.Attribute("dailyStreakMul")).Split(',').Select(x => double.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToList();
            s.HourlyBonus = (int)r.Attribute("hourlyBonus");
            s.HourlyBonusList = Ints((string)r.Attribute("hourlyBonusList"));
            s.HourlyMinutes = (int)r.Attribute("hourlyMinutes");
            s.Bets = Ints((string)r.Attribute("bets"));
            s.BetLevels = Ints((string)r.Attribute("betLevels"));
            foreach (XElement i in r.Element("Store").Elements("Item"))
                s.Items.Add(new Item
                {
                    id = (int)i.Attribute("id"), iap_id = (string)i.Attribute("iap"), desc = (string)i.Attribute("desc") ?? string.Empty,
                    price = (double)i.Attribute("price"), amount = (int)i.Attribute("amount"), show_type = (int)i.Attribute("showType"),
                    tag_type = (int?)i.Attribute("tag") ?? 0, is_enabled = true,
                    original_price = (double?)i.Attribute("originalPrice") ?? (double)i.Attribute("price"),
                    original_amount = (int?)i.Attribute("originalAmount") ?? (int)i.Attribute("amount")
                });
            return s;
        }

        public int NeedExp(int level) { return NeedExpBase * level; }
    }
}

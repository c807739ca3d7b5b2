// Stand-in for the game's server (written for this project): the events' commands (quest challenge, word puzzle, tournament updates) and their spin progress.
using System;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public partial class SlotServer
    {
        void RegisterEventHandlers()
        {
            handlers["claimUserChallenge"] = p => Send("claimUserChallenge", Quests());
            handlers["claimChallengePrize"] = ClaimQuestPrize;
            handlers["wordPuzzleCollected"] = p => Send("wordPuzzleCollected", WordPuzzle());
            handlers["wordPuzzlePut"] = PutLetter;
            handlers["wordPuzzleReward"] = ClaimWordPuzzle;
        }

        /// <summary>When an event the settings run for a number of hours from the player's start ends ("tournament" -> tournamentHours).</summary>
        DateTime EventEnd(string name)
        {
            return Player.Registered.AddHours(double.Parse(Settings.Attr(name + "Hours"), System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>After a spin's reply: the events' progress pushes (bet is 0 on a free spin).</summary>
        void SpinEvents(long bet, long win)
        {
            UserChallenge task = CurrentQuest();
            if (task != null && task.type != 0 && LeftMs(Player.ChallengeEnd) > 0)
            {
                // A task's condition is "goal#kind": spins, chips won or chips bet.
                string[] c = task.condition.Split('#');
                string kind = c.Length > 1 ? c[1] : string.Empty;
                long step = kind == "spin" ? 1 : kind == "win" ? win : kind == "bet" ? bet : 0;
                if (step > 0)
                {
                    task.goal_count = (int)Math.Min(int.Parse(c[0]), task.goal_count + step);
                    task.is_finish = task.goal_count >= int.Parse(c[0]);
                    Send("updateChallenge", new UpdateChallengeResp
                    {
                        challenge_id = task.challenge_id, desc = task.desc, condition = task.condition, goal_count = task.goal_count,
                        reward1 = task.reward1, reward2 = task.reward2, is_finish = task.is_finish, is_reward = task.is_reward
                    });
                }
            }
            WordPuzzleCollected puzzle = WordPuzzle();
            if (bet >= puzzle.min_bet && bet > 0 && LeftMs(EventEnd("wordPuzzle")) > 0 && puzzle.puzzles.Any(b => !b.is_collected))
            {
                // Each max_bet chips bet deal a letter that the first open board still needs (if it holds all it needs: one of its letters).
                puzzle.total_bet += (int)bet;
                string word = string.Empty;
                if (puzzle.total_bet >= puzzle.max_bet)
                {
                    puzzle.total_bet -= puzzle.max_bet;
                    int board = puzzle.puzzles.FindIndex(b => !b.is_collected);
                    string[] cells = Letters(board);
                    var open = Enumerable.Range(0, cells.Length).Where(i => cells[i] != string.Empty && !puzzle.puzzles[board].collcted_positions.Contains(i)).Select(i => cells[i]).ToList();
                    var needed = open.Where(l => open.Count(x => x == l) > HeldCount(l)).ToList();
                    word = (needed.Count > 0 ? needed : open)[Random.Next((needed.Count > 0 ? needed : open).Count)];
                    if (!puzzle.collected_words.Any(x => x.word == word))
                        puzzle.collected_words.Add(new CollectedWord { word = word });
                    puzzle.collected_words.First(x => x.word == word).count++;
                }
                Send("wordPuzzleProgress", new WordPuzzleProgress { word = word, total_bet = puzzle.total_bet });
            }
        }

        /// <summary>The player's word puzzle (boards from settings' WordPuzzle list on first use), with the bets of the settings.</summary>
        WordPuzzleCollected WordPuzzle()
        {
            if (Player.WordPuzzle == null)
            {
                Player.WordPuzzle = new WordPuzzleCollected();
                foreach (XElement b in Settings.Root.Elements("WordPuzzle"))
                    Player.WordPuzzle.puzzles.Add(new Puzzle { reward = (int)b.Attribute("reward") });
            }
            Player.WordPuzzle.min_bet = int.Parse(Settings.Attr("wordPuzzleMinBet"));
            Player.WordPuzzle.max_bet = int.Parse(Settings.Attr("wordPuzzleMaxBet"));
            return Player.WordPuzzle;
        }

        string[] Letters(int board) { return ((string)Settings.Root.Elements("WordPuzzle").ElementAt(board).Attribute("letters")).Split(','); }

        int HeldCount(string letter) { return WordPuzzle().collected_words.Where(x => x.word == letter).Sum(x => x.count); }

        /// <summary>A held letter put on its open position of a board not yet collected (the client waits for no reply).</summary>
        void PutLetter(ISFSObject prm)
        {
            WordPuzzlePut q = Read<WordPuzzlePut>(prm);
            WordPuzzleCollected puzzle = WordPuzzle();
            if (q == null || q.puzzle < 0 || q.puzzle >= puzzle.puzzles.Count || puzzle.puzzles[q.puzzle].is_collected || LeftMs(EventEnd("wordPuzzle")) == 0)
                return;
            string[] cells = Letters(q.puzzle);
            Puzzle board = puzzle.puzzles[q.puzzle];
            if (q.position < 0 || q.position >= cells.Length || cells[q.position] != q.word || board.collcted_positions.Contains(q.position) || HeldCount(q.word) <= 0)
                return;
            puzzle.collected_words.First(x => x.word == q.word && x.count > 0).count--;
            board.collcted_positions.Add(q.position);
        }

        /// <summary>A board with every letter put pays its reward; the last one also pays the letters left over (updatechips only, as the client reads).</summary>
        void ClaimWordPuzzle(ISFSObject prm)
        {
            WordPuzzleReward q = Read<WordPuzzleReward>(prm);
            WordPuzzleCollected puzzle = WordPuzzle();
            if (q == null || q.puzzle < 0 || q.puzzle >= puzzle.puzzles.Count || puzzle.puzzles[q.puzzle].is_collected)
                return;
            string[] cells = Letters(q.puzzle);
            Puzzle board = puzzle.puzzles[q.puzzle];
            if (Enumerable.Range(0, cells.Length).Any(i => cells[i] != string.Empty && !board.collcted_positions.Contains(i)))
                return;
            board.is_collected = true;
            AddChips("wordPuzzleReward", board.reward);
            if (puzzle.puzzles.All(b => b.is_collected))
            {
                long extra = puzzle.collected_words.Sum(w => (long)w.count) * int.Parse(Settings.Attr("wordPuzzleLetterReward"));
                puzzle.collected_words.Clear();
                AddChips("wordPuzzleExtraReward", extra);
            }
        }

        /// <summary>The quest's tasks (from settings' Quest list on first use), while the quest runs.</summary>
        ClaimUserChallengeResp Quests()
        {
            if (Player.Challenges.Count == 0)
                foreach (XElement q in Settings.Root.Elements("Quest"))
                    Player.Challenges.Add(new UserChallenge
                    {
                        challenge_id = (int)q.Attribute("id"), desc = (string)q.Attribute("desc"), condition = (string)q.Attribute("condition"),
                        reward1 = (int)q.Attribute("reward"), reward1_type = 1, type = (int)q.Attribute("type")
                    });
            var r = new ClaimUserChallengeResp();
            if (LeftMs(Player.ChallengeEnd) > 0)
                r.challenge.AddRange(Player.Challenges);
            return r;
        }

        /// <summary>The task the player is on: the first one not done (done = finished with its prize taken or without one).</summary>
        UserChallenge CurrentQuest()
        {
            return Quests().challenge.FirstOrDefault(t => !(t.is_finish && (t.reward1 <= 0 || t.is_reward)));
        }

        /// <summary>The current task's prize, once it is finished (a prize stop, type 0, needs no task).</summary>
        void ClaimQuestPrize(ISFSObject prm)
        {
            ClaimChallengePrizeReq q = Read<ClaimChallengePrizeReq>(prm);
            UserChallenge task = CurrentQuest();
            if (q == null || task == null || task.challenge_id != q.id || (task.type != 0 && !task.is_finish))
            {
                SendError("claimChallengePrize", "task not finished");
                return;
            }
            task.is_finish = task.is_reward = true;
            AddChips("claimChallengePrize", task.reward1);
            Send("claimChallengePrize", new ClaimChallengePrizeResp { id = task.challenge_id, reward1 = task.reward1, reward1_type = task.reward1_type });
        }
    }
}

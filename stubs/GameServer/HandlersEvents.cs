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

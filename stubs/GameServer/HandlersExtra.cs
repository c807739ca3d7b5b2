// Stand-in for the game's server (written for this project): video-ad bonuses, the rebuy wheel and redeem codes.
using System;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public partial class SlotServer
    {
        void RegisterExtraHandlers()
        {
            handlers["claimVideoOtherBonus"] = VideoOtherBonus;
            handlers["playRebuy"] = PlayRebuy;
            handlers["claimRedeem"] = ClaimRedeem;
        }

        /// <summary>
        /// A watched video's other bonuses: type 1 adds a share of the big win just shown (reward_type 1..3
        /// picks the share from addWinningPercents, the win no more than the greatest win), type 2 pays the
        /// guaranteed bonus of the doubled next spin (next_spin_bonus of the ad config).
        /// </summary>
        void VideoOtherBonus(ISFSObject prm)
        {
            ClaimVideoOtherBonusReq q = Read<ClaimVideoOtherBonusReq>(prm);
            long win = 0;
            if (q != null && q.type == 1 && q.reward_type >= 1 && q.reward_type <= 3)
                win = Math.Min(q.win, Player.GreatestWin) * Settings.Ints(Settings.Attr("addWinningPercents"))[q.reward_type - 1] / 100;
            else if (q != null && q.type == 2)
                win = (int)Settings.Root.Element("AdvConfig").Attribute("next_spin_bonus");
            if (win <= 0)
            {
                SendError("claimVideoOtherBonus", "no video bonus");
                return;
            }
            AddChips("claimVideoOtherBonus", win);
            Send("claimVideoOtherBonus", new ClaimVideoOtherBonusResp { other_win = win });
        }

        /// <summary>Show type of the rebuy wheel's own items (the offer after a purchase).</summary>
        const int RebuyShowType = 6;

        /// <summary>
        /// The rebuy wheel after a paid rebuy offer: one spin per paid wheel order, the chips of the last paid order the
        /// offer followed (held by the server, not the chips the client sends) times the multiple it stops on.
        /// </summary>
        void PlayRebuy(ISFSObject prm)
        {
            if (Player.LastOrderChips <= 0 || Player.RebuysPlayed >= Player.RebuysPaid)
            {
                SendError("playRebuy", "no rebuy to play");
                return;
            }
            Player.RebuysPlayed++;
            GetRebuyConfigResp wheel = RebuyConfig();
            int k = Random.Next(wheel.positions.Count);
            long win = (long)(Player.LastOrderChips * wheel.multiples[k]);
            AddChips("playRebuy", win);
            Send("playRebuy", new PlayRebuyResp { mul = wheel.multiples[k], position = wheel.positions[k], win = win });
        }

        /// <summary>A code of the settings' Redeem list pays its reward once per player; any other code is refused with a reason.</summary>
        void ClaimRedeem(ISFSObject prm)
        {
            ClaimRedeemReq q = Read<ClaimRedeemReq>(prm);
            string code = q == null ? null : q.redeem_code;
            XElement r = Settings.Root.Elements("Redeem").FirstOrDefault(x => string.Equals((string)x.Attribute("code"), code, StringComparison.OrdinalIgnoreCase));
            if (r == null || Player.Redeemed.Contains((string)r.Attribute("code")))
            {
                Send("claimRedeem", new ClaimRedeemResp { desc = r == null ? "This code is not valid." : "You have already redeemed this code." });
                return;
            }
            Player.Redeemed.Add((string)r.Attribute("code"));
            AddChips("claimRedeem", (long)r.Attribute("reward"));
            Send("claimRedeem", new ClaimRedeemResp());
        }
    }
}

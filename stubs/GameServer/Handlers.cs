// Stand-in for the game's server (written for this project): the zone, profile, bonus, store, inbox and activity commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public partial class SlotServer
    {
        void RegisterHandlers()
        {
            handlers["heartbeat"] = p => { };
            handlers["analysisLog"] = p => { };
            handlers["getUserProfile"] = p => Send("getUserProfile", Profile());
            handlers["editUserInfo"] = EditUserInfo;
            handlers["getUserAdvConfig"] = p => Send("getUserAdvConfig", AdvConfig());
            handlers["getRebuyConfig"] = p => Send("getRebuyConfig", RebuyConfig());
            handlers["items"] = p => Send("items", Items());
            handlers["androidOrder"] = Order;
            handlers["promoteInfo"] = PromoteInfoReply;
            handlers["promotionInfo"] = PromotionInfoReply;
            handlers["claimUserWinnerChallenge"] = p => Send("claimUserWinnerChallenge", WinnerChallenges());
            handlers["claimWinnerChallengePrize"] = ClaimWinnerChallengePrize;
            handlers["claimInbox"] = p => Send("claimInbox", Inbox());
            handlers["readInbox"] = ReadInbox;
            handlers["bonusLeftTime"] = p => Send("bonusLeftTime", new BonusLeftTimeResp { daily_left_time = LeftMs(Player.DailyReadyAt), hourly_left_time = LeftMs(Player.HourlyReadyAt) });
            handlers["dailyBonus"] = DailyBonus;
            handlers["dailyBonusCollect"] = DailyBonusCollect;
            handlers["hourlyBonus"] = HourlyBonus;
            handlers["emailBonus"] = EmailBonus;
            handlers["claimVideoBonus"] = VideoBonus;
            handlers["userBroken"] = UserBroken;
            RegisterGameHandlers();
            RegisterExtraHandlers();
            RegisterEventHandlers();
            RegisterBonusHandlers();
        }

        void JoinZone()
        {
            PlayerState p = Player;
            LoginRewards();
            var r = new JoinZoneResp
            {
                facebook_binding_bonus = int.Parse(Settings.Attr("facebookBindingBonus")), FB_event_open = bool.Parse(Settings.Attr("fbEventOpen")),
                user_info = new UserInfo { name = p.Name, avatar = p.Avatar, about = p.About },
                chips = p.Chips, exp = p.Exp, need_exp = p.NeedExp, game_level = p.Level,
                is_new_user = p.IsNew, sns_user_id = p.FacebookId ?? string.Empty,
                daily_bonus_left_time = LeftMs(p.DailyReadyAt), continue_days = p.ContinueDays,
                hourly_bonus = Settings.HourlyBonus, hourly_bonus_count = p.HourlyCount, hourly_bonus_cycle = Settings.HourlyMinutes * 60,
                hourly_bonus_left_time = LeftMs(p.HourlyReadyAt),
                winner_challenge_left_time = LeftMs(p.WinnerChallengeEnd), challenge_left_time = LeftMs(p.ChallengeEnd),
                tournament_left_time = LeftMs(EventEnd("tournament")),
                word_puzzle_left_time = LeftMs(EventEnd("wordPuzzle")), holiday_gift_left_time = LeftMs(EventEnd("festivalSale")) / 1000, holiday_gift_model = int.Parse(Settings.Attr("holidayGiftModel")),
                holiday_price = double.Parse(Settings.Attr("holidayPrice"), CultureInfo.InvariantCulture), holiday_interval_days = int.Parse(Settings.Attr("holidayIntervalDays")),
                email = p.Email, email_bonus = int.Parse(Settings.Attr("emailBonus")),
                vedio_bonus = int.Parse(Settings.Attr("videoBonus")), vedio_bonus_left_count = p.VideoBonusLeft,
                broken_left = p.BrokenLeft, isRedeem = Settings.Root.Elements("Redeem").Any(), guide_machine_id = Machines[0].Code
            };
            r.daily_bonus.AddRange(Settings.DailyBonus);
            r.hourly_bonus_list.AddRange(Settings.HourlyBonusList);
            r.banner_info.AddRange(Banners());
            foreach (MachineDef m in Machines)
                r.machine_info.Add(new MachineInfo { id = m.Code, code = m.Code, name = m.Name, status = 0 });
            p.IsNew = false;
            Send("joinZone", r);
        }

        GetUserProfileResp Profile()
        {
            PlayerState p = Player;
            int fav = p.MachineSpins.Count > 0 ? p.MachineSpins.OrderByDescending(x => x.Value).First().Key : 0;
            return new GetUserProfileResp
            {
                greatest_win = p.GreatestWin, spin_times = p.SpinTimes, favorite_game = fav > 0 ? Machine(fav).Name : string.Empty,
                start_date = p.Registered.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), greatest_chips = p.Chips,
                pay_times = p.PayTimes, pay_total = p.PayTotal, max_pay = p.MaxPay
            };
        }

        void EditUserInfo(ISFSObject prm)
        {
            EditUserInfoReq q = Read<EditUserInfoReq>(prm);
            if (q == null)
                return;
            Player.Name = q.name ?? Player.Name;
            Player.Avatar = q.avatar ?? Player.Avatar;
            Player.About = q.about ?? Player.About;
            Send("editUserInfo", new EditUserInfoResp { name = Player.Name, avatar = Player.Avatar, about = Player.About });
        }

        GetUserAdvConfigResp AdvConfig()
        {
            XElement a = Settings.Root.Element("AdvConfig");
            Func<string, double> d = n => (double)a.Attribute(n);
            Func<string, int> i = n => (int)a.Attribute(n);
            return new GetUserAdvConfigResp
            {
                daily_bonus_no_video = d("daily_bonus_no_video"), receive_houly_bonus = d("receive_houly_bonus"), room_to_zone1 = d("room_to_zone1"),
                room_to_zone2 = d("room_to_zone2"), room_to_zone3 = d("room_to_zone3"), spin_sale = d("spin_sale"), big_win_chance = d("big_win_chance"),
                no_pay_close_store = d("no_pay_close_store"), no_pay_close_discount = d("no_pay_close_discount"), no_pay_suc_close_store = d("no_pay_suc_close_store"),
                del_adv_sale = d("del_adv_sale"), interstitial_cooldown = i("interstitial_cooldown"), excite_cooldown = i("excite_cooldown"),
                spin_sale_times = i("spin_sale_times"), even_number_level = i("even_number_level"), big_win_video_cooldown = d("big_win_video_cooldown"),
                interstitial_everyday_times = i("interstitial_everyday_times"), excite_everyday_times = i("excite_everyday_times"),
                open_level1 = i("open_level1"), open_level2 = i("open_level2"), no_pay_register_day1 = i("no_pay_register_day1"),
                no_pay_register_day2 = i("no_pay_register_day2"), register_day = (int)(Clock() - Player.Registered).TotalDays,
                big_win_video_count = i("big_win_video_count"), next_spin_bonus = i("next_spin_bonus"), broken_bonus_level = i("broken_bonus_level"),
                betrule = Settings.Attr("betrule"), initial_chpis = (int)Settings.StartChips, default_bet = int.Parse(Settings.Attr("defaultBet"))
            };
        }

        GetRebuyConfigResp RebuyConfig()
        {
            var r = new GetRebuyConfigResp();
            r.positions.AddRange(Settings.Ints(Settings.Attr("rebuyPositions")));
            r.multiples.AddRange(Settings.Attr("rebuyMultiples").Split(',').Select(x => double.Parse(x, CultureInfo.InvariantCulture)));
            return r;
        }

        ItemsResp Items()
        {
            var r = new ItemsResp();
            r.items.AddRange(Settings.Items);
            return r;
        }

        /// <summary>
        /// A purchase the billing stand-in paid: the item's chips, then the order reply. The order's id must be a
        /// transaction the billing issued for that item's product, and is paid once.
        /// </summary>
        void Order(ISFSObject prm)
        {
            OrderReq q = Read<OrderReq>(prm);
            Item item = q == null ? null : Settings.Items.FirstOrDefault(i => i.id == q.item_id);
            if (item == null)
                return;
            if (!UnityEngine.Purchasing.StandInBilling.Issued(q.order_id, item.id.ToString()) || !PaidOrders.Add(q.order_id))
            {
                SendError("androidOrder", "order not paid");
                return;
            }
            long chips = OrderChips(q, item);
            if (item.show_type == RebuyShowType)
            {
                Player.RebuysPaid++;
                chips = 0;   // a rebuy wheel order pays the wheel's win (playRebuy), which is all its view shows
            }
            else
                Player.LastOrderChips = chips;
            Player.PayTimes++;
            Player.PayTotal += item.price;
            Player.MaxPay = Math.Max(Player.MaxPay, item.price);
            AddChips("androidOrder", chips);
            Send("androidOrder", new OrderResp { item_id = item.id });
            FortuneBoosterOrder(item);
        }

        ClaimUserWinnerChallengeResp WinnerChallenges()
        {
            var r = new ClaimUserWinnerChallengeResp();
            if (LeftMs(Player.WinnerChallengeEnd) > 0)
                r.winnerChallenge.AddRange(Player.WinnerChallenges);
            return r;
        }

        void ClaimWinnerChallengePrize(ISFSObject prm)
        {
            ClaimWinnerChallengePrizeReq q = Read<ClaimWinnerChallengePrizeReq>(prm);
            WinnerChallenge w = q == null ? null : Player.WinnerChallenges.FirstOrDefault(x => x.id == q.id);
            if (w == null || w.is_finish || w.chip < w.need_chip)
            {
                SendError("claimWinnerChallengePrize", "challenge not complete");
                return;
            }
            w.is_finish = true;
            AddChips("claimWinnerChallengePrize", w.reward);
            Send("claimWinnerChallengePrize", new ClaimWinnerChallengePrizeResp { id = w.id, reward = w.reward });
        }

        ClaimInboxResp Inbox()
        {
            var r = new ClaimInboxResp();
            Player.Inbox.RemoveAll(i => LeftMs(Player.InboxEnds[i.inbox_id]) == 0);
            foreach (InboxInfo i in Player.Inbox)
                i.left_time = LeftMs(Player.InboxEnds[i.inbox_id]) / 1000;   // the inbox counts down in seconds
            r.inboxInfo.AddRange(Player.Inbox);
            return r;
        }

        void ReadInbox(ISFSObject prm)
        {
            ReadInboxReq q = Read<ReadInboxReq>(prm);
            InboxInfo i = q == null ? null : Player.Inbox.FirstOrDefault(x => x.inbox_id == q.inbox_id);
            if (i == null)
                return;
            Player.Inbox.Remove(i);
            if (i.reward > 0)
                AddChips("readInbox", i.reward);
            Send("updateInboxNum", new UpdateInboxNumResp { inbox_num = Player.Inbox.Count });
        }

        /// <summary>Daily wheel: picks the prize slot; the collect pays it times the streak multiplier.</summary>
        void DailyBonus(ISFSObject prm)
        {
            if (LeftMs(Player.DailyReadyAt) > 0)
            {
                SendError("dailyBonus", "daily bonus not ready");
                return;
            }
            Player.DailyIndex = Random.Next(Settings.DailyBonus.Count);
            Send("dailyBonus", new DailyBonusResp { bonus_index = Player.DailyIndex, continue_days = Player.ContinueDays });
        }

        void DailyBonusCollect(ISFSObject prm)
        {
            if (LeftMs(Player.DailyReadyAt) > 0 || Player.DailyIndex < 0)
            {
                SendError("dailyBonusCollect", "daily bonus not ready");
                return;
            }
            DateTime now = Clock();
            // The streak goes on when the last collect was within two periods, else starts again.
            Player.ContinueDays = Player.LastDailyCollect != default(DateTime) && now - Player.LastDailyCollect < TimeSpan.FromHours(2 * Settings.DailyHours)
                ? Math.Min(Player.ContinueDays + 1, Settings.StreakMul.Count) : 1;
            double mul = Settings.StreakMul[Player.ContinueDays - 1];
            AddChips("dailyBonusCollect", (long)(Settings.DailyBonus[Player.DailyIndex] * mul));
            Player.DailyIndex = -1;
            Player.LastDailyCollect = now;
            Player.DailyReadyAt = now.AddHours(Settings.DailyHours);
            Send("dailyBonusCollect", new DailyBonusCollectResp { left_time = LeftMs(Player.DailyReadyAt), mul = mul });
        }

        void HourlyBonus(ISFSObject prm)
        {
            if (LeftMs(Player.HourlyReadyAt) > 0)
            {
                SendError("hourlyBonus", "hourly bonus not ready");
                return;
            }
            Player.HourlyReadyAt = Clock().AddMinutes(Settings.HourlyMinutes);
            AddChips("hourlyBonus", Settings.HourlyBonus);
            Player.HourlyCount = Player.HourlyCount >= 4 ? 0 : Player.HourlyCount + 1;
            Send("hourlyBonus", new HourlyBonusResp { left_time = LeftMs(Player.HourlyReadyAt) });
        }

        /// <summary>The first e-mail address left pays the e-mail bonus (the client reads the updatechips push).</summary>
        void EmailBonus(ISFSObject prm)
        {
            EmailBonusReq q = Read<EmailBonusReq>(prm);
            if (q == null || string.IsNullOrEmpty(q.email) || Player.Email != string.Empty)
            {
                SendError("emailBonus", "no e-mail bonus");
                return;
            }
            Player.Email = q.email;
            AddChips("emailBonus", int.Parse(Settings.Attr("emailBonus")));
        }

        /// <summary>A watched video pays the video bonus while the player has some left.</summary>
        void VideoBonus(ISFSObject prm)
        {
            if (Player.VideoBonusLeft <= 0 || Player.Level < (int)Settings.Root.Element("AdvConfig").Attribute("open_level1"))
            {
                SendError("claimVideoBonus", "no video bonus left");
                return;
            }
            Player.VideoBonusLeft--;
            AddChips("claimVideoBonus", int.Parse(Settings.Attr("videoBonus")));
        }

        /// <summary>A player who cannot cover the bet gets the bankrupt bonus (a number of such bets) while claims are left.</summary>
        void UserBroken(ISFSObject prm)
        {
            UserBrokenReq q = Read<UserBrokenReq>(prm);
            if (q == null || q.bet <= 0 || Player.BrokenLeft <= 0 || Player.Chips >= q.bet)
            {
                SendError("userBroken", "no bankrupt bonus");
                return;
            }
            Player.BrokenLeft--;
            AddChips("userBroken", (long)q.bet * int.Parse(Settings.Attr("brokenBets")));
        }
    }
}

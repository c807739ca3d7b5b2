// Stand-in for the game's server (written for this project): promotions, the lobby's banners, big-win broadcasts and the fortune booster.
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
        /// <summary>settings.xml's Promotion of a type (1 common, 5 full-court, as promotionInfo and OrderReq.type name them) while it runs, else null.</summary>
        XElement RunningPromotion(int type)
        {
            return Settings.Root.Elements("Promotion").FirstOrDefault(x => (int)x.Attribute("type") == type && LeftMs(PromotionEnd(x)) > 0);
        }

        DateTime PromotionEnd(XElement x) { return Player.Registered.AddHours((double)x.Attribute("hours")); }

        List<Item> PromotionItems(XElement x) { return Settings.Items.Where(i => i.show_type == (int)x.Attribute("showType")).ToList(); }

        static long UnixMs(DateTime t) { return (long)(t - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds; }

        /// <summary>The running promotion of the type asked for, with its store items (the client shows their chips times the multiple).</summary>
        void PromotionInfoReply(ISFSObject prm)
        {
            var r = new PromotionInfoResp { type = (Read<PromotionInfoReq>(prm) ?? new PromotionInfoReq()).type };
            XElement x = RunningPromotion(r.type);
            if (x != null)
            {
                var info = new PromotionInfo
                {
                    count = (int?)x.Attribute("count") ?? 0, left_time = LeftMs(PromotionEnd(x)), multiple = (double)x.Attribute("multiple"),
                    condition = (string)x.Attribute("condition") ?? string.Empty, pic_url = (string)x.Attribute("pic") ?? string.Empty,
                    eject_times = (int?)x.Attribute("eject") ?? 0, begin_time = UnixMs(Player.Registered.Date), end_time = UnixMs(PromotionEnd(x))   // from the registration day: the client checks it on the wall clock
                };
                info.item.AddRange(PromotionItems(x));
                r.promotionInfos.Add(info);
            }
            Send("promotionInfo", r);
        }

        /// <summary>Each running promotion's items, one entry each, for the scenes the promotion names.</summary>
        void PromoteInfoReply(ISFSObject prm)
        {
            var r = new PromoteInfoResp();
            foreach (XElement x in Settings.Root.Elements("Promotion").Where(p => LeftMs(PromotionEnd(p)) > 0))
                foreach (Item i in PromotionItems(x))
                {
                    var info = new PromoteInfo { item = i, count = (int?)x.Attribute("count") ?? 0, left_time = LeftMs(PromotionEnd(x)) };
                    info.display_secenes.AddRange(((string)x.Attribute("scenes")).Split(','));
                    r.promoteInfos.Add(info);
                }
            Send("promoteInfo", r);
        }

        /// <summary>The chips an order pays: the item's, times the multiple of the running promotion of the order's type that holds it.</summary>
        long OrderChips(OrderReq q, Item item)
        {
            XElement x = RunningPromotion(q.type);
            return x != null && PromotionItems(x).Contains(item) ? (long)(item.amount * (double)x.Attribute("multiple")) : item.amount;
        }

        /// <summary>The join-zone reply's rolling banner entries, from settings.xml's Banner list.</summary>
        IEnumerable<BannerInfo> Banners()
        {
            return Settings.Root.Elements("Banner").Select(b => new BannerInfo { type = (int)b.Attribute("type"), url = (string)b.Attribute("url"), machine_id = (int?)b.Attribute("machine") ?? 0 });
        }

        /// <summary>
        /// After a spin's reply: a big win (a paid spin's big_win, or a free-spin run's total of 15 times the bet or more
        /// once its last spin is played, as the game tiers it) is broadcast. A paid spin's big win of the FortuneBooster's
        /// tier or more is offered the booster (the store item of showType 13); any other spin takes the offer back.
        /// </summary>
        void BigWinPushes(MachineDef m, int bet, bool free, FreeSpinRun run, long win, int bigWin)
        {
            long shown = free ? run.Win : win;
            if (free ? run.Left == 0 && run.Win >= 15L * bet : bigWin > 0)
                Send("broadcast", new BigWinBroadcastResp
                {
                    avatar = Player.Avatar, user_name = Player.Name, win = shown.ToString("N0", CultureInfo.InvariantCulture), machine = m.Code, user_id = Player.Id
                });
            Item booster = Settings.Items.FirstOrDefault(i => i.show_type == 13);
            Player.BoosterWin = !free && booster != null && bigWin >= (int)Settings.Root.Element("FortuneBooster").Attribute("tier") ? win : 0;
            if (Player.BoosterWin > 0)
                Send("updatefortunebooster", new UpdateFortuneBoosterResp { item = booster.iap_id, win_sum = win, command = "spin" });
        }

        /// <summary>A paid fortune booster for the big win offered: the win times a stop of its wheel (the FortuneBooster's multiples), less the win already paid.</summary>
        void FortuneBoosterOrder(Item item)
        {
            if (item.show_type != 13 || Player.BoosterWin <= 0)
                return;
            List<int> muls = Settings.Ints((string)Settings.Root.Element("FortuneBooster").Attribute("multiples"));
            int mul = muls[Random.Next(muls.Count)];
            Send("updatefortunebooster", new UpdateFortuneBoosterResp { item = item.iap_id, win_sum = Player.BoosterWin, mul = mul, command = "androidOrder" });
            AddChips("updatefortunebooster", Player.BoosterWin * (mul - 1));
            Player.BoosterWin = 0;
        }
    }
}

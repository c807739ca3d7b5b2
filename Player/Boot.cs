// The host's part of the start: what the Unity player and the boot scene (not in the code) would hold.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GameServer;
using Sfs2X;
using UnityEngine;

namespace Player
{
    /// <summary>Builds the boot scene, registers the scenes and prefabs the code loads by name, links the server stand-in.</summary>
    public static class Boot
    {
        public static SlotServer Server;
        public static GameObject Main;

        /// <summary>The managers that the boot scene holds on one object kept across scene loads.</summary>
        static readonly Type[] Managers =
        {
            typeof(MainController), typeof(ClientGameSlot), typeof(LoginManager), typeof(NetConfigSettingManager),
            typeof(RewardAdManager), typeof(TimeManager), typeof(WebImageManager), typeof(SlotJackpotManager),
            typeof(NotificationManager), typeof(AppsFlyerManager), typeof(CatchException), typeof(AudioManager),
            typeof(MusicManager), typeof(FBEventManager), typeof(DataAnalysisManager), typeof(ResourceDownloadManager),
            typeof(HomeWorkFlowManager),
        };

        /// <summary>Machines whose prefab draws the pay lines (a LineContainer).</summary>
        static readonly string[] LineMachines = { "1", "3", "9", "11", "13", "19", "21" };

        /// <summary>What a machine's prefab holds beyond the common parts: the lists and children its controller reads.</summary>
        static readonly System.Collections.Generic.Dictionary<string, Action<GameObject, SlotMachineController>> MachineExtras =
            new System.Collections.Generic.Dictionary<string, Action<GameObject, SlotMachineController>>
        {
            // BeadDash: nine one-symbol reels, each with its own symbol parent; reels 4..8 have an anticipation effect; the free-spin count shows on its tip, hidden with it.
            { "2", (go, slot) =>
                {
                    Set(slot, "curSlotReelParentList", Enumerable.Range(0, 9).Select(i => Node(go.transform.Find("Reels").gameObject, "Reel" + i).transform).ToList());
                    Set(slot, "nervousSpinEffectList", Children<Spine.Unity.SkeletonGraphic>(go, 5, false));
                    var tip = Node(go, "freeSpinTipTransform");
                    Set(slot, "freeSpinTipTransform", tip.transform);
                    Set(slot, "freeSpinTipText", Named<UnityEngine.UI.Text>(tip, "freeSpinTipText", true));
                    tip.SetActive(false);
                } },
            // Wheel, HundredPay, Wolf: the wheel game, the jackpot win tip and the free-spin wild, held hidden until shown.
            { "4", (go, slot) =>
                {
                    var wheel = ((SlotMachineController_Wheel)slot).MiniGameLayer = Named<SlotsMiniGame_Wheel>(go, "MiniGameLayer", false);
                    wheel.ValueTextList = Labels(wheel.gameObject, 12);   // a label per segment
                    // The multiple won and the chips won count on their own texts.
                    wheel.TextPrize = Named<NumberStepWin>(wheel.gameObject, "TextPrize", true); wheel.TextPrize.CurText = wheel.TextPrize.GetComponent<UnityEngine.UI.Text>();
                    wheel.TextWin = Named<NumberStepWin>(wheel.gameObject, "TextWin", true); wheel.TextWin.CurText = wheel.TextWin.GetComponent<UnityEngine.UI.Text>();
                } },
            { "12", (go, slot) => ((SlotMachineController_HundredPay)slot).JackpotWinTip = Named<SlotsJackpotWin>(go, "JackpotWinTip", false) },
            { "26", (go, slot) =>
                {
                    ((SlotMachineController_Wolf)slot).FreeSpinWildItem_Wolf_N = Named<FreeSpinWildItem_Wolf>(go, "FreeSpinWildItem_Wolf_N", false);
                    slot.EnterRoomSymbolList = new System.Collections.Generic.List<int> { 0, 1 };   // reel 1 laid with its wild in the middle, as its run holds it (reel 0 at random)
                } },
            // WildDragon: reel 1 laid with its wild in the middle, as its run holds it (reel 0 at random).
            { "20", (go, slot) => slot.EnterRoomSymbolList = new System.Collections.Generic.List<int> { 0, 1 } },
            // Diamond: the three respin wilds its fake reel shows (bonus ids 1..3); the symbol each reel shows on entering (reel 1 a respin
            // wild in the middle, reels 0 and 2 at random), reel 1's replaced by the middle of sticky_list on a join during its respins.
            { "7", (go, slot) =>
                {
                    ((SlotMachineController_Diamond)slot).SymbolNumberForFake = new System.Collections.Generic.List<int> { 11, 12, 13 };
                    slot.EnterRoomSymbolList = new System.Collections.Generic.List<int> { 0, 11, 0 };
                } },
            // Fire777: reel 1 laid with its wild in the middle (reel 0 at random), which its free spins keep on a join during them.
            { "8", (go, slot) => slot.EnterRoomSymbolList = new System.Collections.Generic.List<int> { 0, 1 } },
            // Lucky88: its wild's win effect (the data's Effect), whose label shows the spin's multiple.
            { "14", (go, slot) => go.GetComponent<ABSlotEffectPrefab>().SymbolPrefabs = new System.Collections.Generic.List<GameObject> { Named<SymbolEffectController_Lucky88>(go, "WildEffect", false).gameObject } },
            // SuperFruit: its wild's win effect (the data's Effect), a graphic for each multiple it shows, the one of the line's multiple up.
            { "17", (go, slot) => go.GetComponent<ABSlotEffectPrefab>().SymbolPrefabs = new System.Collections.Generic.List<GameObject> { WildMultipleEffect(go) } },
            // Buffalo: its free-spin wild panel, up, with a wild item per cell (0..8, row-major from the top) on its own animation, held hidden; a start animation per reel, held hidden.
            { "3", (go, slot) =>
                {
                    var buffalo = (SlotMachineController_Buffalo)slot;
                    buffalo.FreeSpinWildPanel = Node(go, "FreeSpinWildPanel");
                    buffalo.FreeSpinWildList = Children<BuffaloFreeSpinWildItem>(buffalo.FreeSpinWildPanel, 9, false);
                    buffalo.FreeSpinWildList.ForEach(w => w.WildEffect = Child<Spine.Unity.SkeletonGraphic>(w.gameObject, true));
                    buffalo.FreespinStartAnimation = Children<Spine.Unity.SkeletonGraphic>(go, 3, false);
                } },
            // GoldDiggin: its free-spin start/end and chip bonus views, held hidden until shown, with the free spins' count, the free spins' total and the bonus's animation on them.
            { "21", (go, slot) =>
                {
                    var gold = (SlotMachineController_GoldDiggin)slot;
                    gold.FreespinStartView = Named<UnityEngine.UI.Image>(go, "FreespinStartView", false); gold.FreespineEndView = Named<UnityEngine.UI.Image>(go, "FreespineEndView", false); gold.ChipBonusStartView = Named<UnityEngine.UI.Image>(go, "ChipBonusStartView", false);
                    gold.FreespinStartViewCountText = Child<UnityEngine.UI.Text>(gold.FreespinStartView.gameObject, true);
                    gold.FreespinEndViewText = Child<NumberStepWin>(gold.FreespineEndView.gameObject, true);
                    gold.FreespinEndViewText.CurText = gold.FreespinEndViewText.GetComponent<UnityEngine.UI.Text>();
                    gold.ChipBonusStartViewAnimtion = Child<Spine.Unity.SkeletonGraphic>(gold.ChipBonusStartView.gameObject, true);
                    gold.FreespinTipBg = Named<UnityEngine.UI.Image>(go, "FreespinTipBg", false);   // the free-spin tip shows on its background, hidden with it
                    gold.FreespinTipText = Child<UnityEngine.UI.Text>(gold.FreespinTipBg.gameObject, true);
                    // Its jackpot win view, hidden with its panel and background, the count-up number on its own text; a label per jackpot level.
                    gold.JackpotWinView = JackpotWinView(go);
                    gold.JackpotValue1 = Child<NumberStepJackpot>(go, true); gold.JackpotValue2 = Child<NumberStepJackpot>(go, true);
                    gold.JackpotValue3 = Child<NumberStepJackpot>(go, true); gold.JackpotValue4 = Child<NumberStepJackpot>(go, true);
                } },
            // PotOfLuck: its pot game (nine pots made from the pot template) and its end view, held hidden; the totals count on their own texts;
            // its wild's win effect as SuperFruit's.
            { "15", (go, slot) =>
                {
                    var pot = (SlotMachineController_PotOfLuck)slot;
                    go.GetComponent<ABSlotEffectPrefab>().SymbolPrefabs = new System.Collections.Generic.List<GameObject> { WildMultipleEffect(go) };
                    pot.MiniGameLayer = Child<SlotsMiniGame_PotOfLuck>(go, false);
                    pot.MiniGameLayer.PotItemPrefab = Resources.Load<SlotsMiniGame_PotOfLuck_Item>("SlotMachines/PotOfLuckItem");
                    pot.MiniGameLayer.TextTotalWin = Child<NumberStepWin>(pot.MiniGameLayer.gameObject, true);
                    pot.MiniGameLayer.TextTotalWin.CurText = pot.MiniGameLayer.TextTotalWin.GetComponent<UnityEngine.UI.Text>();
                    pot.MiniGameLayer.EndView = pot.MiniGameEndLayer = Child<SlotsMiniGame_PotOfLuck_End>(go, false);
                    pot.MiniGameEndLayer.TextTotalWin = Child<NumberStepWin>(pot.MiniGameEndLayer.gameObject, true);
                    pot.MiniGameEndLayer.TextTotalWin.CurText = pot.MiniGameEndLayer.TextTotalWin.GetComponent<UnityEngine.UI.Text>();
                } },
            // Christmas: its intro, box game (five boxes with their multiples) and end view, held hidden; the end total counts on its own text.
            { "6", (go, slot) =>
                {
                    var xmas = (SlotMachineController_Christmas)slot;
                    xmas.MiniGameEnter = Child<SlotsMiniGame_Christmas_Enter>(go, false);
                    xmas.MiniGameLayer = Child<SlotsMiniGame_Christmas>(go, false);
                    xmas.MiniGameLayer.BoxList = new[] { 1, 2, 3, 5, 10 }.Select(v => { var box = Child<SlotsMiniGame_ChristmasBox>(xmas.MiniGameLayer.gameObject, true); box.MultValue = v; return box; }).ToList();
                    xmas.MiniGameLayer.EndView = xmas.MiniGameEndLayer = Child<SlotsMiniGame_Christmas_End>(go, false);
                    xmas.MiniGameEndLayer.TextTotalWin = Child<NumberStepWin>(xmas.MiniGameEndLayer.gameObject, true);
                    xmas.MiniGameEndLayer.TextTotalWin.CurText = xmas.MiniGameEndLayer.TextTotalWin.GetComponent<UnityEngine.UI.Text>();
                } },
            // Halloween: the symbol each reel shows on entering, which its controller replaces by a locked reel's stop on a join during its locks.
            { "10", (go, slot) => slot.EnterRoomSymbolList = new System.Collections.Generic.List<int> { 3, 4, 5, 8, 9 } },
            // Mammoth: its wheel game in place of the free-spin start tip, its wheel tip and free-spin start tip, and the jackpot win view they share, held hidden.
            { "24", (go, slot) =>
                {
                    var mammoth = (SlotMachineController_Mammoth)slot;
                    var wheel = Child<SlotsMiniGame_Mammoth>(go, false);
                    slot.FreeSpinStartStartTip = wheel.gameObject;
                    wheel.Wheel1Bg = Child<UnityEngine.UI.Image>(wheel.gameObject, true).gameObject; wheel.Wheel1Bg.AddComponent<RectTransform>();
                    wheel.Wheel2Bg = Child<UnityEngine.UI.Image>(wheel.gameObject, true).gameObject; wheel.Wheel2Bg.AddComponent<RectTransform>();
                    var view = wheel.JackpotWinView = mammoth.JackpotWinView = Child<TipJackpotWin_Mammoth>(go, false);
                    view.MainPanel = Node(view.gameObject, "MainPanel"); view.MainPanel.SetActive(false);
                    view.WinNumberText = Child<NumberStepBigWin>(view.MainPanel, true);
                    view.WinNumberText.CurText = view.WinNumberText.GetComponent<UnityEngine.UI.Text>();
                    view.CoinParticle = Child<ParticleSystem>(view.gameObject, true).gameObject;   // the coins it plays
                    mammoth.FreespinTipBg = Node(go, "FreespinTipBg"); mammoth.FreespinTipBg.SetActive(false);   // the free-spin count shows on its background, hidden with it
                    mammoth.FreespinTipText = Child<UnityEngine.UI.Text>(mammoth.FreespinTipBg, true);
                    mammoth.FreeSpinWheelStartTip = Node(go, "FreeSpinWheelStartTip"); mammoth.FreeSpinWheelStartTip.SetActive(false);
                    mammoth.FreeSpinWheelStartTipAnimaiton = Child<Spine.Unity.SkeletonGraphic>(mammoth.FreeSpinWheelStartTip, true);   // the wheel tip's animation plays on it
                    mammoth.FreeSpinWithMultTip = Child<TipFreeSpinStartStart>(go, false).gameObject;
                    mammoth.FreeSpinRetriggerTip = Node(go, "FreeSpinRetriggerTip");   // the added free spins show on it, hidden with it
                    mammoth.FreeSpinRetriggerTipText = Child<UnityEngine.UI.Text>(mammoth.FreeSpinRetriggerTip, true);
                    mammoth.FreeSpinRetriggerTip.SetActive(false);
                    mammoth.JackpotValueTextList = Children<NumberStepJackpot>(go, 5, true);   // a label per pool
                    // Its scatter's (12) get effect is effect art, not here (as the machines' effect prefabs): left empty on its symbol.
                    go.GetComponent<ABSlotSymbolPrefab>().Symbol.GetComponent<SymbolController_Mammoth>().ScaterGetPrefab1 = null;
                } },
            // ReelVegas: a jackpot odd picture and arrow per odd tier (0..2); a jackpot label per pool (1..6, as the spin's jackpot type counts them);
            // its jackpot win tip, held hidden; its tuning data on the machine; its symbol's picture per bonus reel level (ids 17..22).
            { "22", (go, slot) =>
                {
                    slot.EnterRoomSymbolList = new System.Collections.Generic.List<int> { 0, 0, 0, 0, 0, 0 };   // where each reel starts when the room is joined (a held reel where it holds)
                    Set(go.GetComponent<ABSlotSymbolPrefab>().Symbol.GetComponent<SymbolController_ReelVegas>(), "jackpotSpriteList", Enumerable.Range(17, 6).Select(i => new Sprite { name = "jackpot_" + i }).ToList());
                    Set(slot, "NumberStepReelVegasJackpotValueTextList", Children<NumberStepReelVegasJackpot>(go, 7, true));
                    Set(slot, "jackpotOddSpriteList", Enumerable.Range(0, 3).Select(i => new Sprite { name = "jackpot_odd" + i }).ToList());
                    Set(slot, "jackpotArrowSpriteList", Enumerable.Range(0, 3).Select(i => new Sprite { name = "jackpot_arrow" + i }).ToList());
                    Set(slot, "tipReelVegasJackpotWin", Named<TipReelVegasJackpotWin>(go, "tipReelVegasJackpotWin", false));
                    Set(slot, "slotMachineConsoleData", go.AddComponent<SlotMachineConsoleData>());
                    Set(slot, "jackpotTextEffect", Child<CanvasGroup>(go, false).gameObject.AddComponent<UnityEngine.UI.Image>());   // the jackpot text fades as a group
                } },
            // MagnetRespin: a label per pool (three, as its win highlight has three places), on the reels and in the feature (on its panel, held hidden); its jackpot win view, held hidden.
            { "25", (go, slot) =>
                {
                    var magnet = (SlotMachineController_MagnetRespin)slot;
                    magnet.JackpotValueTextList = Children<NumberStepDiamondJackpot>(go, 3, true);
                    magnet.FeatureJackpotPanel = Node(go, "FeatureJackpotPanel");
                    magnet.FeatureJackpotValueTextList = Children<NumberStepDiamondJackpot>(magnet.FeatureJackpotPanel, 3, true);
                    magnet.FeatureJackpotPanel.SetActive(false);
                    // Its jackpot win view as GoldDiggin's: its panel and background hidden, the count-up number on its own text.
                    magnet.JackpotWinView = JackpotWinView(go);
                } },
            // PinkStorm: a label per pool with its highlight (hidden); its own free-spin start tip, whose button is the machine's
            // OnFreeSpinStartEndTipButtonClicked (not TipFreeSpinStartStart, which it never Shows), and a diamond column effect per reel, held hidden.
            { "23", (go, slot) =>
                {
                    var pink = (SlotMachineController_PinkStorm)slot;
                    pink.JackpotValueTextList = Children<NumberStepDiamondJackpot>(go, 5, true);
                    pink.JackpotHighLightEffectList = Hidden(go, "JackpotHighLight", 5);
                    slot.FreeSpinStartStartTip = Hidden(go, "FreeSpinStartTip", 1)[0];
                    Child<UnityEngine.UI.Button>(slot.FreeSpinStartStartTip, true).onClick.AddListener(pink.OnFreeSpinStartEndTipButtonClicked);
                    // Its jackpot win view, held hidden until a jackpot shows it, built as GoldDiggin's: its panel and background hidden, the count-up number on its own text.
                    pink.JackpotWinView = JackpotWinView(go);
                    pink.AddDiamondColumnEffectList = Hidden(go, "AddDiamondColumnEffect", 5);
                    pink.FreespinTip = Node(go, "FreespinTip");   // the free-spin count shows on its tip, hidden with it
                    pink.FreespinTipText = Child<UnityEngine.UI.Text>(pink.FreespinTip, true);
                    pink.FreespinTip.SetActive(false);
                } },
            // HotChili: the free spins' wild panel with a wild per cell (top row first), held hidden until free spins; a chili tip per FeatureTipType, on its art.
            { "11", (go, slot) =>
                {
                    var chili = (SlotMachineController_HotChili)slot;
                    chili.FreeSpinWildPanel = Node(go, "FreeSpinWildPanel");
                    chili.FreeSpinWildList = Children<HotChiliFreeSpinWildItem>(chili.FreeSpinWildPanel, 9, true);
                    chili.FreeSpinWildPanel.SetActive(false);
                    chili.FeatureTipList = "ThreeChili TwoChili OneMoreChili OneChili".Split(' ').Select(n => Child<UnityEngine.UI.Image>(Node(go, n + "Tip"), true).transform.parent.gameObject).ToList();
                } },
            // IceRiches: the ice panel with six icons/panels/effects, five multiplier columns of three and the total; its win view, held hidden.
            { "13", (go, slot) =>
                {
                    var ice = Child<SlotsIceRichesPanel>(go, true);
                    ((SlotMachineController_IceRiches)slot).SlotsIceRichesPanel_N = ice;
                    ((SlotMachineController_IceRiches)slot).SlotsIceRichesWin_N = Named<SlotsIceRichesWin>(go, "SlotsIceRichesWin_N", false);
                    ice.IceRichesIconList = Children<UnityEngine.UI.Image>(ice.gameObject, 6, true);
                    ice.IceRichesPanelList = Children<UnityEngine.UI.Image>(ice.gameObject, 6, true);
                    ice.IceRichesPanelEffectList = Children<Animator>(ice.gameObject, 6, false);
                    ice.IceRichesTextList1 = Labels(ice.gameObject, 3); ice.IceRichesTextList2 = Labels(ice.gameObject, 3); ice.IceRichesTextList3 = Labels(ice.gameObject, 3);
                    ice.IceRichesTextList4 = Labels(ice.gameObject, 3); ice.IceRichesTextList5 = Labels(ice.gameObject, 3);
                } },
        };

        /// <summary>The folder holding Slots.sln, found upwards from the working folder or the program.</summary>
        public static string FindRoot()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Slots.sln"))) return d.FullName;
            throw new DirectoryNotFoundException("Slots.sln not found above " + Directory.GetCurrentDirectory());
        }

        /// <summary>Sets the stand-ins' settings (environment first), registers what the code loads, builds the boot scene.</summary>
        public static void Start(string root)
        {
            Host.Reset();
            string game = Path.Combine(root, "Game");
            Host.CdnRoot = Environment.GetEnvironmentVariable("UNITY_CDN_DIR") ?? Path.Combine(game, "Cdn");
            Host.DataPath = Environment.GetEnvironmentVariable("UNITY_DATA_DIR") ?? Path.Combine(root, "Player", "data");
            Host.ResourcesRoot = Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(game, "Resources");
            string serverData = Path.Combine(root, "stubs", "GameServer", "Data");
            Server = new SlotServer(serverData, Host.DataPath);
            // The server's clock goes with the game's, on from when its saved accounts were last seen (never back).
            DateTime t0 = Server.Accounts.Values.Select(p => p.LastSeen).Concat(new[] { Server.Clock() }).Max();
            Server.Clock = () => t0.AddSeconds(Time.realtimeSinceStartup);
            SmartFox.ServerLink = Server;

            // What each scene file holds: its root named after the scene with its controller (popups open over the
            // others), the objects no field points to, and the views kept hidden until the game opens them.
            Scene<HomeControllers>("Home", false, root =>
            {
                Bar(root);
                var items = Child<SlotMachineItemManager>(root, true);
                items.ItemGo = Resources.Load<GameObject>("Home/SlotMachineItem");
                items.MachineUpdateVersionTip_N = Named<MachineUpdateVersionTip>(items.gameObject, "MachineUpdateVersionTip_N", false);   // held hidden until a tap opens it
                Child<SettingsView>(root, false);
                Redeem(root);
                Child<TournamentAdView>(root, false);
                var update = Child<UpdateNotificationView>(root, false);
                update.ImageBg = Child<UnityEngine.UI.Image>(update.gameObject, true).rectTransform;   // its background, an image
                Child<WelcomeBackBonusView>(root, false);
                Child<ReceiveAddRewardView>(root, false);
                Child<SlotsTournamentWinner>(root, false);
                // The daily wheel, hidden until opened, with its 12 prize labels and its streak row: a day image per streak day (1..5), each with its off and on art.
                var daily = Child<BonusDaily>(root, false);
                daily.BonusTexList = Labels(daily.gameObject, 12);
                Set(daily, "continueDaysImageList", Children<UnityEngine.UI.Image>(daily.gameObject, 5, true));
                Set(daily, "continueDaysOffSpriteList", Enumerable.Range(0, 5).Select(i => new Sprite { name = "day_off" + i }).ToList());
                Set(daily, "continueDaysOnSpriteList", Enumerable.Range(0, 5).Select(i => new Sprite { name = "day_on" + i }).ToList());
                Child<EmailBonusView>(root, false);
                Child<InboxView>(root, false).InboxItemView = Resources.Load<GameObject>("Home/InboxItemView");
                // The rolling banner, shown by the lobby: a page per banner the zone reply lists, made from the banner button.
                var banner = Child<RollingBannerView>(root, false);
                root.GetComponent<HomeControllers>().RollingBannerView = banner.gameObject;
                banner.BannerPageView = Child<PageView>(banner.gameObject, true);
                banner.BannerPageView.Content = Node(banner.BannerPageView.gameObject, "Content").GetComponent<RectTransform>();
                banner.BannerItem = Resources.Load<UnityEngine.UI.Button>("Home/BannerItem");
                Child<ProfileIcon>(root, false).HeadIcon = Resources.Load<UnityEngine.UI.Button>("Home/ProfileHeadIcon");
                // The lobby's bottom bar: the hourly bonus's amount on its ready and not-ready panels, its countdown on the not-ready one,
                // the daily countdown on its button; its big-win ticker.
                var bottom = root.GetComponent<HomeControllers>().BottomBarHome_N = Named<BottomBarHome>(root, "BottomBarHome_N", true);
                Broadcast(bottom.BroadcastPanel_N = Named<BroadcastPanel>(bottom.gameObject, "BroadcastPanel_N", true));
                bottom.NotReadyBH = Node(bottom.gameObject, "NotReadyBH");
                bottom.HourlyCreditsTextNotReady = Named<UnityEngine.UI.Text>(bottom.NotReadyBH, "HourlyCreditsTextNotReady", true);
                bottom.TimeTexBH = Named<UnityEngine.UI.Text>(bottom.NotReadyBH, "TimeTexBH", true);
                bottom.BtnDailyBonus = Node(bottom.gameObject, "BtnDailyBonus");
                bottom.DailyBonusLeftTime = Named<UnityEngine.UI.Text>(bottom.BtnDailyBonus, "DailyBonusLeftTime", true);
                bottom.ReadyBH = Node(bottom.gameObject, "ReadyBH");
                bottom.HourlyCreditsTextReady = Named<UnityEngine.UI.Text>(bottom.ReadyBH, "HourlyCreditsTextReady", true);
                // The hourly bonus's video button: shown while the hourly timer runs and a video can play.
                var video = VideoButton(root);
                video.CurPlace = RewardAdManager.RewardAdPlace.rewarded_hourly;
                video.CurEntrance = DataAnalysisManager.POSITION_TYPE.lobby_bottom;
            });
            // The loading bar's texts, hidden with it; the lost-link and Facebook-failed prompts, each on its panel, held hidden until one is up.
            Scene<LoadingControllers>("Loading", true, root =>
            {
                var loading = root.GetComponent<LoadingControllers>();
                loading.LoadingProcessGo = Node(root, "LoadingProcessGo");
                loading.LoadingProgressText = Named<UnityEngine.UI.Text>(loading.LoadingProcessGo, "LoadingProgressText", true);
                loading.LoadingText = Named<UnityEngine.UI.Text>(loading.LoadingProcessGo, "LoadingText", true);
                loading.LoginLostGo = Node(root, "LoginLostGo");
                loading.LoginLostbgRect = Node(loading.LoginLostGo, "LoginLostbgRect").GetComponent<RectTransform>();
                loading.FBLoginFailedView = Node(root, "FBLoginFailedView");
                loading.FBLoginFailedRect = Node(loading.FBLoginFailedView, "FBLoginFailedRect").GetComponent<RectTransform>();
                loading.LoginLostGo.SetActive(false);
                loading.FBLoginFailedView.SetActive(false);
            });
            Scene<GamePlayControllers>("GamePlay", false, root =>
            {
                var game = root.GetComponent<GamePlayControllers>();
                game.Bg = Node(root, "Bg");
                game.Bg.AddComponent<SlotBgController>();
                game.Middle = Node(root, "Middle");
                game.Bottom = Node(root, "Bottom");
                var slot = Node(game.Bottom, "BottomBarSlot");
                Set(game, "winBar", Node(slot, "WinBar").transform);
                var bar = Child<BottomBar>(slot, true);
                game.BottomBar = bar.gameObject;
                bar.SpinEffect = Node(bar.gameObject, "SpinEffect");
                bar.SpinEffect.AddComponent<Animator>();
                // The spin button: one control pressed, released and clicked (a click spins, a long hold starts auto-spin).
                bar.BtnSpin = Named<UnityEngine.UI.Button>(bar.gameObject, "BtnSpin", true);
                bar.BtnSpin.gameObject.AddComponent<UnityEngine.UI.Image>();
                bar.BtnSpinPress = bar.BtnSpin.gameObject.AddComponent<Button_Press>(); bar.BtnSpinPress.Type = "Spin";
                bar.BtnSpinRelease = bar.BtnSpin.gameObject.AddComponent<Button_Release>(); bar.BtnSpinRelease.Type = "Spin";
                bar.BtnSpin.onClick.AddListener(bar.OnSpin);
                bar.WinAnimationSprite = Node(bar.gameObject, "WinAnimationSprite").AddComponent<UnityEngine.UI.Image>();
                bar.WinAnimationSprite.gameObject.AddComponent<Animator>();
                Set(bar, "winAuList", Clips(4));    // one per win tier
                Set(bar, "betAuList", Clips(10));   // one per bet level
                game.Top = Node(root, "Top");
                Bar(game.Top);
                Child<SettingsView>(root, false);
                Redeem(root);
                game.Front = Node(root, "Front");
                Node(game.Front, "FrontEffect");
                Child<BankruptBonus>(root, false);
                game.MaxBetUp_N = Child<MaxBetUp>(root, false);   // the level-up popups, held hidden until a level-up shows one
                game.RecommendedSlotMachine_N = Child<RecommendedSlotMachine>(root, false);
                game.FortuneBoosterView_N = Child<FortuneBoosterView>(root, false);   // held hidden until a big win offers it
                // The big-win tip, held hidden with its three tier animations off until a big win plays one.
                var big = game.TipBigWin_N = Child<TipBigWin>(root, false);
                big.BigWin_1_Animation = Node(big.gameObject, "BigWin_1_Animation"); big.BigWin_2_Animation = Node(big.gameObject, "BigWin_2_Animation"); big.BigWin_3_Animation = Node(big.gameObject, "BigWin_3_Animation");
                foreach (var tier in new[] { big.BigWin_1_Animation, big.BigWin_2_Animation, big.BigWin_3_Animation }) tier.SetActive(false);
                Child<SlotsTournamentWinner>(root, false);
                // The tournament panel starts on no tier: the first bet picks one and asks for its round.
                game.SlotsTournamentPanel_N = Child<SlotsTournamentPanel>(root, true);
                game.SlotsTournamentPanel_N.TournamentLevel = 0;
                game.SlotsTournamentPanel_N.MyHeadIcon = Child<UserInfoPanel>(game.SlotsTournamentPanel_N.gameObject, true);   // the player's own icon and name
                // The round's time left on its playing panel, the next round's on its result panel.
                game.SlotsTournamentPanel_N.PlayingPanel = Node(game.SlotsTournamentPanel_N.gameObject, "PlayingPanel");
                game.SlotsTournamentPanel_N.LeftTime = Named<UnityEngine.UI.Text>(game.SlotsTournamentPanel_N.PlayingPanel, "LeftTime", true);
                game.SlotsTournamentPanel_N.ResultPanel = Node(game.SlotsTournamentPanel_N.gameObject, "ResultPanel");
                game.SlotsTournamentPanel_N.NextTime = Named<UnityEngine.UI.Text>(game.SlotsTournamentPanel_N.ResultPanel, "NextTime", true);
                game.SlotsTournamentPanel_N.PlayerItem = Resources.Load<SlotsTournamentPlayerItem>("Tournament/PlayerItem");   // the row template
                // The out-of-chips offers: three price/chips/old-chips labels.
                var keep = Child<KeepOnSpinningView>(root, false);
                keep.PrizeText = Labels(keep.gameObject, 3); keep.ChipsText = Labels(keep.gameObject, 3); keep.OldChipsText = Labels(keep.gameObject, 3);
                // The free-coins video button that slides in over the machine while a video can play.
                var video = VideoButton(game.Front);
                video.CurPlace = RewardAdManager.RewardAdPlace.rewarded_freecoins;
                video.CurEntrance = DataAnalysisManager.POSITION_TYPE.slotRoom;
                game.VideoButton = video.gameObject;
            });
            Scene<StoreControllers>("Store", true, root =>
            {
                // The shop's view, hidden until opened, with the item slots listed in its manager's serialized list.
                var store = root.GetComponent<StoreControllers>().StoreView = Node(root, "StoreView");
                store.SetActive(false);
                var slots = Child<StoreItemManageBe>(store, true);
                Set(slots, "storeItemBeList", Children<StoreItemBe>(slots.gameObject, 6, true));
                Child<PurchaseSuccessful>(root, false);
                Child<PurchaseFailedView>(root, false);
                var rebuy = Child<RePurchaseView>(root, false);
                Set(rebuy, "wheelPanelTextList", Labels(rebuy.gameObject, 16));   // the rebuy wheel's 16 multiples
                Child<RePurchaseQuitView>(root, false);
                // The items' loading overlay, its panel hidden until it shows; the "waiting for purchase" panel with its text, shown while a purchase is under way.
                var loading = root.GetComponent<StoreControllers>().LoadingItemPanel = Named<LoadingView>(root, "LoadingItemPanel", true);
                loading.LoadingPanel = Node(loading.gameObject, "LoadingPanel");
                loading.LoadingIcon = Node(loading.LoadingPanel, "LoadingIcon");
                loading.LoadingText = Named<UnityEngine.UI.Text>(loading.LoadingPanel, "LoadingText", true);
                loading.LoadingPanel.SetActive(false);
                root.GetComponent<StoreControllers>().LoadingPanel = Node(root, "LoadingPanel");
                root.GetComponent<StoreControllers>().LoadingText = Named<UnityEngine.UI.Text>(root.GetComponent<StoreControllers>().LoadingPanel, "LoadingText", true);
                root.GetComponent<StoreControllers>().LoadingPanel.SetActive(false);
            });
            Scene<PromoteController>("Promote", true, root =>
            {
                // The offers' backgrounds are images the views change.
                var special = Child<SpecialOfferView>(root, false);
                special.ImageBg = Child<UnityEngine.UI.Image>(special.gameObject, true).gameObject;
                var removeAds = Child<RemoveAdsView>(root, false);
                removeAds.ImageBg = Child<UnityEngine.UI.Image>(removeAds.gameObject, true).gameObject;
                var pick = Child<LoginPickSaleView>(root, false);
                pick.ImageBg = Child<UnityEngine.UI.Image>(pick.gameObject, true).gameObject;
                var court = Child<FullCourtPromotionView>(root, false);   // its background is the one the lobby waits for
                court.ImageBg = root.GetComponent<PromoteController>().FullCourtBackgroud = Child<UnityEngine.UI.Image>(court.gameObject, true);
                var festival = Child<FestivalSaleView>(root, false);   // its art is the lobby's festival add-on
                festival.MaskLayer = Child<UnityEngine.UI.Image>(festival.gameObject, true);
                festival.MaskLayer.gameObject.AddComponent<UnityEngine.UI.Button>();   // a tap on the sale buys it
                Child<MachineSaleView>(root, false);
                root.GetComponent<PromoteController>().LoadingPanel = Node(root, "LoadingPanel");
                root.GetComponent<PromoteController>().LoadingText = Named<UnityEngine.UI.Text>(root.GetComponent<PromoteController>().LoadingPanel, "LoadingText", true);
                root.GetComponent<PromoteController>().LoadingPanel.SetActive(false);
            });
            Scene<RewardAdController>("RewardAd", true, root => root.GetComponent<RewardAdController>().RewardAdView = Child<RewardAdView>(root, false));
            Scene<RateControllers>("Rate", true, root => Set(root.GetComponent<RateControllers>(), "starsImageList",
                Children<UnityEngine.UI.Image>(root, 5, true)));   // the five rating stars
            Host.EmptyFields.Add("SlotMachineItem.ABSlotMachineItem_N");
            // A symbol's effects are made at run time; the snow marker is only in the machines that show it.
            foreach (var field in "SymbolWildGetEffect SymbolScaterGetEffect SymbolScaterGetEffectExtra SymbolStickyEffect SymbolEffect SymbolFrameEffect SnowIcon".Split(' '))
                Host.EmptyFields.Add("SymbolController." + field);
            // A machine takes the big-win tip and the fortune booster of the GamePlay scene when it starts.
            Host.EmptyFields.Add("SlotMachineController.TipBigWin_N");
            Host.EmptyFields.Add("SlotMachineController.FortuneBoosterView_N");
            Host.EmptyFields.Add("SlotMachineController_ReelVegas.curJackPotSymbolController");   // the jackpot symbol it hides, found at run time
            // The machines' effect art is not here: their optional effect prefabs stay empty.
            foreach (var field in "WildGetPrefab ScaterGetPrefab ScaterGetExtraPrefab SymbolRewardFrameEffect".Split(' '))
                Host.EmptyFields.Add("ABSlotEffectPrefab." + field);
            RegisterPrefabs(XDocument.Load(Path.Combine(serverData, "machines.xml")));

            Host.RegisterScene("Boot", () =>
            {
                Main = new GameObject("Main");
                foreach (var type in Managers) Main.AddComponent(type);
            });
            UnityEngine.SceneManagement.SceneManager.LoadScene("Boot");
        }

        static void Scene<T>(string name, bool popup, Action<GameObject> content) where T : BaseSceneController
        {
            Host.RegisterScene(name, () =>
            {
                var root = new GameObject(name);
                root.AddComponent<T>().IsPopup = popup;
                if (content != null) content(root);
            });
        }

        static T Child<T>(GameObject parent, bool active) where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go.AddComponent<T>();
        }

        /// <summary>A wild's win effect held hidden: name list k (the wild's multiple) plays only its graphic k (Wild, WildX2, WildX3).</summary>
        static GameObject WildMultipleEffect(GameObject parent)
        {
            var effect = Named<SymbolEffectController>(parent, "WildEffect", false);
            effect.EffectList = new[] { "Wild", "WildX2", "WildX3" }.Select(n => Named<Spine.Unity.SkeletonGraphic>(effect.gameObject, n, false)).ToList();
            effect.EffectNameList1 = new System.Collections.Generic.List<string> { "win", "", "" };
            effect.EffectNameList2 = new System.Collections.Generic.List<string> { "", "win", "" };
            effect.EffectNameList3 = new System.Collections.Generic.List<string> { "", "", "win" };
            return effect.gameObject;
        }

        static T Named<T>(GameObject parent, string name, bool active) where T : Component
        {
            var c = Child<T>(parent, active);
            c.gameObject.name = name;
            return c;
        }

        static System.Collections.Generic.List<UnityEngine.UI.Text> Labels(GameObject parent, int count)
        {
            return Children<UnityEngine.UI.Text>(parent, count, true);
        }

        static System.Collections.Generic.List<T> Children<T>(GameObject parent, int count, bool active) where T : Component
        {
            return Enumerable.Range(0, count).Select(i => Child<T>(parent, active)).ToList();
        }

        /// <summary>Objects held hidden until the game shows them, numbered after a name.</summary>
        static System.Collections.Generic.List<GameObject> Hidden(GameObject parent, string name, int count)
        {
            var list = Enumerable.Range(0, count).Select(i => Node(parent, name + i)).ToList();
            list.ForEach(go => go.SetActive(false));
            return list;
        }

        /// <summary>
        /// The top bar, its chips counter counting on its own text from the start (as its Start would take it); the test
        /// panel's input and text, and its big-win broadcast's, on the panels the game hides.
        /// </summary>
        static void Bar(GameObject parent)
        {
            var bar = Child<TopBar>(parent, true);
            bar.CoinNumberStep = Named<NumberStep>(bar.gameObject, "CoinNumberStep", true);
            bar.CoinNumberStep.CurText = bar.CoinNumberStep.GetComponent<UnityEngine.UI.Text>();
            bar.TestPanel = Node(bar.gameObject, "TestPanel");
            bar.TestInputField = Named<UnityEngine.UI.InputField>(bar.TestPanel, "TestInputField", true);
            bar.TextForUserType = Named<UnityEngine.UI.Text>(bar.TestPanel, "TextForUserType", true);
            Broadcast(bar.BroadcastPanel_N = Named<BroadcastPanelInSlot>(bar.gameObject, "BroadcastPanel_N", true));
        }

        /// <summary>A machine's jackpot win view, held hidden with its panel and background; the count-up number and the close button on its panel.</summary>
        static TipJackpotWin JackpotWinView(GameObject machine)
        {
            var view = Child<TipJackpotWin>(machine, false);
            view.MainPanel = Node(view.gameObject, "MainPanel"); view.MainPanel.SetActive(false);
            view.BgImage = Child<UnityEngine.UI.Image>(view.gameObject, false);
            view.WinNumberText = Child<NumberStepBigWin>(view.MainPanel, true);
            view.WinNumberText.CurText = view.WinNumberText.GetComponent<UnityEngine.UI.Text>();
            view.CloseButton = Child<UnityEngine.UI.Button>(view.MainPanel, true);
            return view;
        }

        /// <summary>A video bonus panel: the button the game shows and hides on it, the reward on the button.</summary>
        static ShowRewardedVideo VideoButton(GameObject parent)
        {
            var video = Child<ShowRewardedVideo>(parent, true);
            video.VideoBonusPanel = video.gameObject;
            video.BonusVideoBtn = Node(video.gameObject, "BonusVideoBtn");
            video.RewardText = Named<UnityEngine.UI.Text>(video.BonusVideoBtn, "RewardText", true);
            return video;
        }

        /// <summary>A big-win broadcast panel (the top bar's or the lobby's): its texts and the winner on its content panel, which the game hides.</summary>
        static void Broadcast(MonoBehaviour panel)
        {
            var content = Node(panel.gameObject, "ContentPanel");
            panel.GetType().GetField("ContentPanel").SetValue(panel, content);
            foreach (var name in "Text_Win Text_Machine".Split(' '))
                if (panel.GetType().GetField(name) != null) panel.GetType().GetField(name).SetValue(panel, Named<UnityEngine.UI.Text>(content, name, true));
            panel.GetType().GetField("userInfoPanel").SetValue(panel, Named<UserInfoPanel>(content, "userInfoPanel", true));
        }

        /// <summary>The redeem view, held hidden: its success and fail texts on their panels.</summary>
        static void Redeem(GameObject root)
        {
            var redeem = Child<RedeemView>(root, false);   // a sibling: the settings view hides itself, then opens it
            var success = Node(redeem.gameObject, "redeemSuccessPanel");
            var fail = Node(redeem.gameObject, "redeemFailPanel");
            Set(redeem, "redeemSuccessPanel", success.transform);
            Set(redeem, "redeemFailPanel", fail.transform);
            Set(redeem, "redeemSuccessText", Named<UnityEngine.UI.Text>(success, "redeemSuccessText", true));
            Set(redeem, "redeemFailText", Named<UnityEngine.UI.Text>(fail, "redeemFailText", true));
        }

        static System.Collections.Generic.List<Sprite> Sprites(string name)
        {
            return new System.Collections.Generic.List<Sprite> { new Sprite { name = name } };
        }

        static System.Collections.Generic.List<AudioClip> Clips(int count)
        {
            return Enumerable.Range(0, count).Select(i => new AudioClip { name = "clip" + i }).ToList();
        }

        /// <summary>Sets a private serialized field, as the scene file does.</summary>
        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
        }

        static GameObject Node(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        static void RegisterPrefabs(XDocument machines)
        {
            foreach (var machine in machines.Root.Elements("Machine"))
            {
                string code = (string)machine.Attribute("code");
                Type controller = typeof(MainController).Assembly.GetType((string)machine.Attribute("controller"));
                Type symbol = typeof(MainController).Assembly.GetType("SymbolController_" + (string)machine.Attribute("name")) ?? typeof(SymbolController);
                Host.RegisterPrefab("SlotMachines/Symbol_" + code, go => go.AddComponent(symbol));
                Host.RegisterPrefab("SlotMachines/SlotMachine_" + code, go =>
                {
                    go.name = "SlotMachine_" + code;
                    go.AddComponent<RectTransform>();
                    var data = go.AddComponent<ABSlotData>().SlotData = Resources.Load<TextAsset>("SlotData/SlotData_" + code);
                    var art = go.AddComponent<ABSlotSprite>();
                    art.BgSprite = Sprites("bg"); art.FrameBgSprite = Sprites("frame_bg"); art.FrameSprite = Sprites("frame");
                    art.BgFreeSprite = Sprites("bg_free"); art.FrameFreeBgSprite = Sprites("frame_free_bg"); art.FrameFreeSprite = Sprites("frame_free");
                    go.AddComponent<ABSlotSound>();
                    go.AddComponent<ABSlotSymbolPrefab>().Symbol = Resources.Load<GameObject>("SlotMachines/Symbol_" + code);
                    go.AddComponent<ABSlotEffectPrefab>();
                    Node(go, "Reels").AddComponent<SlotReelsController>();
                    if (LineMachines.Contains(code)) Node(go, "LineContainer").AddComponent<LineContainer>();
                    var win = Node(go, "WinEffect");
                    win.SetActive(false);
                    var slot = (SlotMachineController)go.AddComponent(controller);
                    slot.WinEffectList = new System.Collections.Generic.List<Spine.Unity.SkeletonGraphic> { win.AddComponent<Spine.Unity.SkeletonGraphic>() };
                    // The free-spin tips, held hidden, each with its view.
                    slot.FreeSpinStartStartTip = Child<TipFreeSpinStartStart>(go, false).gameObject;
                    slot.FreeSpinEndStartTip = Child<TipFreeSpinEndStart>(go, false).gameObject;
                    // The pay table, held hidden: a label per pay of the machine's symbols.
                    var pay = Child<PayTable>(go, false);
                    pay.multipleTextList = Labels(pay.gameObject, XDocument.Parse(data.text).Descendants("SymbolRewardData").Count());
                    slot.PayTableTip = pay.gameObject;
                    // Its sale offer (mega offer, level-up booster, happy hour), held hidden: a panel per sale layout.
                    var sale = Named<MachineSaleView>(go, "MachineSaleView", false);
                    sale.TypePanelList = Enumerable.Range(1, 3).Select(i => Node(sale.gameObject, "SaleType" + i)).ToList();
                    go.GetComponent<ABSlotSound>().BonusStopAuList = Clips(5);   // a bonus stop sound per reel
                    Action<GameObject, SlotMachineController> extra;
                    if (MachineExtras.TryGetValue(code, out extra)) extra(go, slot);
                });
                Host.RegisterPrefab("SlotMachines/SlotMachineItem_" + code, go =>
                {
                    go.name = "SlotMachineItem_" + code;
                    go.AddComponent<RectTransform>();
                    var banner = Node(go, "BannerItemAnimation");
                    banner.AddComponent<Spine.Unity.SkeletonGraphic>();
                    go.AddComponent<ABSlotMachineItem>().BannerItemAnimation = banner;
                });
            }
            Host.RegisterPrefab("Home/SlotMachineItem", go =>   // a lobby tile: its download progress on its downloading panel
            {
                var tile = go.AddComponent<SlotMachineItem>();
                tile.DownloadingPanel = Node(go, "DownloadingPanel");
                tile.ProgressText = Named<UnityEngine.UI.Text>(tile.DownloadingPanel, "ProgressText", true);
                tile.DownloadLoadingText = Named<UnityEngine.UI.Text>(tile.DownloadingPanel, "DownloadLoadingText", true);
            });
            Host.RegisterPrefab("Home/BannerItem", go => go.AddComponent<UnityEngine.UI.Image>().gameObject.AddComponent<UnityEngine.UI.Button>());   // a banner page: its picture, tapped
            Host.RegisterPrefab("Tournament/PlayerItem", go => go.AddComponent<SlotsTournamentPlayerItem>().gameObject.AddComponent<UnityEngine.UI.Image>());   // a rank row, on its background
            // PotOfLuck's pot, tapped as a button.
            Host.RegisterPrefab("SlotMachines/PotOfLuckItem", go => go.AddComponent<SlotsMiniGame_PotOfLuck_Item>().ItemButton = go.AddComponent<UnityEngine.UI.Button>());
            Host.RegisterPrefab("Home/ProfileHeadIcon", go =>
            {
                go.AddComponent<UnityEngine.UI.Image>();
                go.AddComponent<UnityEngine.UI.Button>();
                Node(go, "SelectFrame").SetActive(false);
            });
            Host.RegisterPrefab("Home/InboxItemView", go =>
            {
                var card = Child<UnityEngine.UI.Image>(go, true);   // the mail's card: its picture, tapped as a button
                card.gameObject.AddComponent<UnityEngine.UI.Button>();
                Set(go.AddComponent<InboxItemView>(), "inboxItemTransform", card.transform);
            });
            Host.RegisterPrefab("OneShotPrefabs/WelcomeBonus", go => go.AddComponent<WelcomeBonus>());
            Host.RegisterPrefab("OneShotPrefabs/TryToFacebookLogin", go => go.AddComponent<TryToFBLoginView>());
            Host.RegisterPrefab("OneShotPrefabs/FacebookLoginBonus", go => go.AddComponent<FBLoginBonusView>());
            // The event add-ons ResourceDownloadManager loads: the main view on the root, the named parts the game finds, popups held hidden.
            Host.RegisterPrefab("Activity/WinnerChallenge", go =>
            {
                var main = go.AddComponent<WinnerChallengeMainController>();
                Named<WinnerChallengeProgressView>(go, "WinnerChallengeProgressPanel", true);
                main.WinnerChallengeView_N = Named<WinnerChallengeView>(go, "WinnerChallengeView", false);
                main.WinnerChallengeView_N.ProgressItemList = Children<WinnerChallengeProgressItem>(main.WinnerChallengeView_N.gameObject, 3, true);
                main.WinnerChallengeRewardView_N = Child<WinnerChallengeRewardView>(go, false);
                main.WinnerChallengeAdView_N = Child<WinnerChallengeAdView>(go, false);
            });
            Host.RegisterPrefab("Activity/QuestChallenge", go =>
            {
                var view = Named<QuestChallengeView>(go, "QuestChallengeView", false);
                var progress = Named<QuestChallengeProgressView>(go, "QuestChallengeProgressPanel", true);
                progress.QuestChallengeView_N = view;
                progress.PercentBg = Node(progress.gameObject, "PercentBg");   // the percent shows on its background, hidden with it
                progress.PercentText = Child<UnityEngine.UI.Text>(progress.PercentBg, true);
                // The route's task points, its light line (a share per point) and the prize icons, tapped as buttons.
                view.RouteItemList = Children<UnityEngine.UI.Image>(view.gameObject, 4, true);
                var light = Child<QuestChallengeRouteItem>(view.gameObject, true);
                light.gameObject.AddComponent<UnityEngine.UI.Image>();
                light.ItemPercentList = new System.Collections.Generic.List<float> { 0.25f, 0.5f, 0.75f, 1f };
                view.RouteLightList = new System.Collections.Generic.List<QuestChallengeRouteItem> { light };
                view.BigRewardItem = Child<UnityEngine.UI.Image>(view.gameObject, false);
                Named<UnityEngine.UI.Text>(view.BigRewardItem.gameObject, "Text", true);
                view.FinalRewardItem = Child<UnityEngine.UI.Image>(view.gameObject, true);
                view.StartBtn = Child<UnityEngine.UI.Image>(view.gameObject, true).gameObject;
                foreach (var button in new[] { view.BigRewardItem.gameObject, view.FinalRewardItem.gameObject, view.StartBtn }) button.AddComponent<UnityEngine.UI.Button>();
                view.QuestFinalPrizeView_N = Child<QuestFinalPrizeView>(view.gameObject, false);
            });
            // The word puzzle: the puzzle view (three boards as the pages of its page view, the letter row made from the letter
            // template, the dragged letter, effects and the guide held hidden), the lobby's button and ad, the machine's progress bar.
            Host.RegisterPrefab("Activity/WordPuzzle", go =>
            {
                var view = Named<WordPuzzleView>(go, "WordPuzzleView", false);
                view.PuzzlePageView = Child<PageView>(view.gameObject, true);
                view.PuzzlePageView.Content = view.ContentRectTransform = Node(view.PuzzlePageView.gameObject, "Content").AddComponent<RectTransform>();
                view.LetterMoveItem = Child<WordLetterMoveItem>(view.gameObject, false);
                view.PuzzlePanelList = Children<WordPuzzlePanel>(view.ContentRectTransform.gameObject, 3, true);
                foreach (var panel in view.PuzzlePanelList)
                {
                    panel.puzzleItemPrefab = Resources.Load<WordPuzzlePanelItem>("Activity/WordPuzzlePanelItem");
                    panel.WordMoveItem = view.LetterMoveItem;
                }
                view.PageIndexList = Enumerable.Range(0, 3).Select(i => Node(view.gameObject, "PageIndex" + i)).ToList();
                view.WordLetterItemPrefab = Resources.Load<WordLetterItem>("Activity/WordLetterItem");
                view.Title = Child<UnityEngine.UI.Image>(view.gameObject, true).gameObject;
                view.BtnCollect = Child<UnityEngine.UI.Button>(view.gameObject, false);
                view.BtnCollect.gameObject.AddComponent<UnityEngine.UI.Image>();
                view.FireWorksSpine = Child<Spine.Unity.SkeletonGraphic>(view.gameObject, false);
                view.TextExtraReward = Child<UnityEngine.UI.Text>(view.gameObject, false);
                foreach (var name in "ImageComplete GuideView CompleteBoardAnimation CompleteAnimationTouchPanel".Split(' '))
                {
                    var hidden = Node(view.gameObject, name);
                    hidden.SetActive(false);
                    view.GetType().GetField(name).SetValue(view, hidden);
                }
                view.CoinCollectEffect_WordPuzzle = Child<CoinCollectEffect>(view.gameObject, true);
                view.CoinCollectEffect_WordPuzzle.CoinItem = Node(view.CoinCollectEffect_WordPuzzle.gameObject, "Coin");
                view.CoinCollectEffect_WordPuzzle.CoinItem.SetActive(false);
                Named<UnityEngine.UI.Button>(go, "WordPuzzleButton", true).gameObject.AddComponent<UnityEngine.UI.Image>();
                Named<WordPuzzleAdView>(go, "WordPuzzleAdView", false);
                var progress = Named<WordPuzzleProgressView>(go, "WordPuzzleProgressPanel", true);
                progress.WordPuzzleView_N = view;
                progress.ReceiveLetterBlock = Node(progress.gameObject, "ReceiveLetterBlock");
                progress.ReceiveLetterText = Child<UnityEngine.UI.Text>(progress.ReceiveLetterBlock, true);
                progress.ReceiveLetterBlock.SetActive(false);
                progress.TouchPanel = Node(progress.gameObject, "TouchPanel");
                progress.TouchPanel.SetActive(false);
            });
            // A board's letter slot (its letter to put, or its letter done) and a tile of the letter row.
            Host.RegisterPrefab("Activity/WordPuzzlePanelItem", go =>
            {
                var item = go.AddComponent<WordPuzzlePanelItem>();
                item.UndonePanel = Node(go, "UndonePanel");
                item.TextLetterUndone = Child<UnityEngine.UI.Text>(item.UndonePanel, true);
                item.DonePanel = Node(go, "DonePanel");
                item.ImageLetterDone = Child<UnityEngine.UI.Image>(item.DonePanel, true);
                item.UndonePanel.SetActive(false);
                item.DonePanel.SetActive(false);
            });
            Host.RegisterPrefab("Activity/WordLetterItem", go => go.AddComponent<WordLetterItem>());
            Host.EmptyFields.Add("WordPuzzlePanelItem.MoveItem");   // the board's dragged letter, set by the board
            Host.EmptyFields.Add("WordLetterItem.LetterMoveItem");
            // The festival sale's art, made the sale view's background by the lobby: a picture per offer price, then its close button.
            Host.RegisterPrefab("Activity/FestivalSale", go =>
            {
                for (int i = 0; i < 4; i++) Child<UnityEngine.UI.Image>(go, false);
                Child<UnityEngine.UI.Button>(go, true).gameObject.AddComponent<UnityEngine.UI.Image>();
            });
        }
    }
}

// Slot machine features: scatters win free spins that the game plays and the server pays; the jackpots shown follow the server's pools.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static SlotMachineTests;

public class SlotFeatureTests
{
    [Fact]
    public void ScattersWinFreeSpinsPlayedWithoutBetsAndPaidThenNormalSpinsReturn()
    {
        var bar = Enter(1, 136);   // seed 136: the first spin stops three scatters on machine 1
        var server = Player.Boot.Server;
        bar.OnSpin();
        GameRun.Until(() => GameRun.Active<TipFreeSpinStartStart>() != null);
        var run = server.Player.FreeSpins[1];
        Assert.Equal(5, run.Left);   // SlotData_1: three scatters give five free spins
        long chips = server.Player.Chips;
        GameRun.Active<TipFreeSpinStartStart>().OnOk();

        // The game plays them by itself; the server counts them down and pays each win, taking no bet.
        GameRun.Until(() => GameRun.Active<TipFreeSpinEndStart>() != null, 6000);
        Assert.Equal(new[] { 0, 5, 6 }, new[] { run.Left, run.Played, server.Player.SpinTimes });
        Assert.Equal(chips + run.Win, server.Player.Chips);
        Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        var tip = GameRun.Active<TipFreeSpinEndStart>();
        GameRun.Until(() => { tip.OnBackToGame(); return !tip.gameObject.activeSelf; });
        Assert.Equal(run.Win.ToString("N0"), tip.WinAmountText.text);

        // Back to normal spins: the next one takes the bet again.
        chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 7 && !bar.IsSpining);
        Assert.Equal(chips - bar.BetEventData.Bet + ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum, server.Player.Chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void TheJackpotsShownFollowTheServersPools()
    {
        var bar = Enter(21, 8);
        GameRun.Until(() => SlotJackpotManager.ClaimJackpotRespList?.ContainsKey(21) == true);
        // The mini jackpot (type 4, bet multiplier 1 at this bet) shows its pool as the game holds it from the last refresh.
        var mini = ((SlotMachineController_GoldDiggin)SlotMachineController.Instance).JackpotValue4;
        var text = NumberText(mini);
        GameRun.Until(() => text.text == Pool(4).ToString("N0"));
        long first = Pool(4);
        bar.OnSpin();   // a bet feeds every pool, which the next refresh brings
        GameRun.Until(() => Pool(4) > first && text.text == Pool(4).ToString("N0"), 4000);
    }

    /// <summary>Taps PotOfLuck's pots as a player would and waits for its end view to count up to the game's reward; returns the pots.</summary>
    internal static System.Collections.Generic.List<SlotsMiniGame_PotOfLuck_Item> PickPots(SlotsMiniGame_PotOfLuck pots, GameServer.BonusGame game, params int[] picks)
    {
        var items = Host.AllObjects.Select(g => g.GetComponent<SlotsMiniGame_PotOfLuck_Item>()).Where(i => i != null).ToList();
        foreach (int pick in picks)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(items[pick].gameObject);
            items[pick].ItemButton.onClick.Invoke();
        }
        GameRun.Until(() => pots.EndView.gameObject.activeInHierarchy && pots.EndView.TextTotalWin.CurNumber == game.Reward);
        return items;
    }

    /// <summary>The text a jackpot label (NumberStep…Jackpot) counts on.</summary>
    internal static UnityEngine.UI.Text NumberText(object label)
    {
        return (UnityEngine.UI.Text)label.GetType().GetField("numberText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(label);
    }

    /// <summary>A GoldDiggin pool (type 1 its grand, 4 its mini) as the game holds it: its start and what it gathered.</summary>
    internal static long Pool(int type)
    {
        var pool = SlotJackpotManager.ClaimJackpotRespList[21].jackpotType[type - 1];
        return (long)pool.jackpot_win + pool.basics_mul;
    }

    [Theory, InlineData(22), InlineData(23), InlineData(24), InlineData(25)]
    public void AMachinesJackpotLabelsShowItsPools(int code)
    {
        Enter(code, 8);   // at the machine's first bet: its jackpots' multiple 1 (bet = min_bet)
        var labels = SlotMachineController.Instance.GetComponentsInChildren<MonoBehaviour>().Where(c => c.GetType().Name.StartsWith("NumberStep") && c.GetType().Name.EndsWith("Jackpot"))
            .Select(c => NumberText(c)).ToList();
        // The pools as the game holds them: PinkStorm's and the magnets' start plus what they gathered; Mammoth's grand at its 10,000 bet (100 times).
        Func<long[]> pools = () => code == 22 ? SlotJackpotManager.WickedJackpotCurInfo?.jackpot_list.ToArray()
            : code == 23 ? SlotJackpotManager.DiamondJackpotCurInfo?.init_list.Zip(SlotJackpotManager.DiamondJackpotCurInfo.jackpot_list, (i, j) => i + j).ToArray()
            : code == 24 ? SlotJackpotManager.MammothJackpotCurInfo?.jackpot_list.Select((p, i) => i == 4 ? p * 100 : p).ToArray()
            : SlotJackpotManager.MagnetJackpotCurInfo?.init_list.Zip(SlotJackpotManager.MagnetJackpotCurInfo.jackpot_list, (i, j) => i + (long)j).ToArray();
        GameRun.Until(() => pools() != null && pools().All(p => labels.Any(t => t.text == p.ToString("N0"))));   // each pool on a label
    }

    [Fact]
    public void AOnePoolJackpotShowsThePoolPlusTheQualifyingBet()
    {
        var bar = Enter(12, 8);
        var server = Player.Boot.Server;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining);
        long pool = ClientBase.Svr_SpinEventData_N.SpinResp_N.jackpot_value[0];
        // Bets under minBet (1000) count as minBet, times betMul (100), as settings.xml gives them.
        var shown = ((SlotMachineController_HundredPay)SlotMachineController.Instance).JackpotText;
        GameRun.Until(() => shown.CurNumber == pool + 1000 * 100);
    }

    [Fact]
    public void TheTopSymbolOnEveryReelWinsTheGrandJackpotShownInItsView()
    {
        var bar = Enter(21, 507, p => p.Level = 5);   // seed 507: the first spin stops the top symbol on every reel of a line; level 5 opens the 5,000 bet
        var server = Player.Boot.Server;
        GameRun.Until(() => SlotJackpotManager.ClaimJackpotRespList?.ContainsKey(21) == true);
        bar.BetMax();   // the grand (type 1) opens at 5,000, where the labels show the pools times 50
        long chips = server.Player.Chips, grand = (Pool(1) + 50) * 50;   // the pool as this spin's bet feeds it, as its label shows it
        bar.OnSpin();
        var view = ((SlotMachineController_GoldDiggin)SlotMachineController.Instance).JackpotWinView;
        GameRun.Until(() => view.MainPanel.activeInHierarchy);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(1, reply.jackpot_type);
        Assert.Equal(chips - bar.BetEventData.Bet + reply.win_sum + grand, server.Player.Chips);

        // The view counts up to the win; closed, the game's chips are the server's.
        GameRun.Until(() => view.IsJackpotEnd);
        Assert.Equal(grand.ToString("N0"), view.WinNumberText.CurText.text);
        view.OnJackpotEffectEnd();
        GameRun.Until(() => !view.MainPanel.activeInHierarchy && !bar.IsSpining);
        Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void PotsOnTheMiddleRowOpenThePotGameWhosePicksThePlayerCollects()
    {
        var bar = Enter(15, 705);   // seed 705: the first spin stops three pot symbols on the middle row
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        var pots = ((SlotMachineController_PotOfLuck)SlotMachineController.Instance).MiniGameLayer;
        GameRun.Until(() => pots.gameObject.activeInHierarchy);
        var game = server.Player.Bonus;
        Assert.Equal(game.Prizes, ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list);

        // The player taps three pots: each shows the next prize dealt, the server notes the pot.
        var items = PickPots(pots, game, 4, 0, 7);
        Assert.Equal(new[] { 4, 0, 7 }, game.Positions);
        Assert.Equal((bar.BetEventData.Bet * game.Prizes[1]).NormalNumberString(10), items[0].TextChecked.text);

        // Collected, the server pays the pots; the game's chips are the server's.
        pots.EndView.OnGetCredits();
        GameRun.Until(() => !pots.EndView.gameObject.activeInHierarchy && !bar.IsSpining);
        Assert.Null(server.Player.Bonus);
        Assert.Equal(chips - bar.BetEventData.Bet + ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum + game.Reward, server.Player.Chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void ChristmasBoxesOpenTheServersMultiplesAgainOnATryAndTheLastPlayIsCollected()
    {
        var bar = Enter(6, 337);   // seed 337: the first spin stops three bonus symbols on the middle row
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        var boxes = ((SlotMachineController_Christmas)SlotMachineController.Instance).MiniGameLayer;
        GameRun.Until(() => boxes.gameObject.activeInHierarchy && boxes.TryAgainBtn.interactable);
        var game = server.Player.Bonus;
        Assert.Equal(new[] { "x" + game.Prizes.Sum(), "2" }, new[] { boxes.TextCurrentOffer.text, boxes.TextOfferLeft.text });

        // Another try deals again; collected, its reward is shown and then paid by the server.
        boxes.OnRetry();
        GameRun.Until(() => boxes.TryAgainBtn.interactable);
        Assert.Equal(new[] { "x" + game.Prizes.Sum(), "1" }, new[] { boxes.TextCurrentOffer.text, boxes.TextOfferLeft.text });
        boxes.OnCollect();
        GameRun.Until(() => game.Ended && boxes.EndView.TextTotalWin.CurNumber == game.Reward);
        Assert.Equal(game.Prizes.Sum() * game.Mul * bar.BetEventData.Bet, game.Reward);
        boxes.EndView.OnGetCredits();
        GameRun.Until(() => !boxes.EndView.gameObject.activeInHierarchy && !bar.IsSpining);
        Assert.Equal(chips - bar.BetEventData.Bet + ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum + game.Reward, server.Player.Chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void MammothScattersOpenItsWheelWhoseFreeSpinsTheServerPlays()
    {
        var bar = Enter(24, 600);   // seed 600: three scatters on the first spin, then the wheel stops on free spins (stop 13)
        var server = Player.Boot.Server;
        var mammoth = (SlotMachineController_Mammoth)SlotMachineController.Instance;
        var wheel = mammoth.FreeSpinStartStartTip.GetComponent<SlotsMiniGame_Mammoth>();
        bar.OnSpin();
        GameRun.Until(() => mammoth.FreeSpinWheelStartTip.activeInHierarchy);
        Assert.Equal(3, server.Player.Bonus.Surplus);
        GameRun.Until(() => { mammoth.OnOpenWheelTip(); return wheel.gameObject.activeInHierarchy; });
        GameRun.Until(() => wheel.SpinButton1.interactable);
        wheel.OnSpin();

        // The wheel stops where the server says: eight free spins for three scatters, which the game then plays without bets.
        GameRun.Until(() => mammoth.FreeSpinWithMultTip.activeInHierarchy && mammoth.FreeSpinWithMultTipText.color.a >= 0.9f);
        var run = server.Player.FreeSpins[24];
        Assert.Equal(new[] { 13, 8, 8 }, new[] { ClientBase.MammothMiniGameResp_N.index, run.Left, wheel.SpinEventDataN.FreeSpinCount });
        long chips = server.Player.Chips;
        mammoth.OnClickFreeSpinStartView();
        GameRun.Until(() => run.Left == 0 && GameRun.Active<TipFreeSpinEndStart>() != null, 8000);
        Assert.Equal(new[] { 8, 9 }, new[] { run.Played, server.Player.SpinTimes });
        Assert.Equal(chips + run.Win, server.Player.Chips);
        var tip = GameRun.Active<TipFreeSpinEndStart>();
        GameRun.Until(() => { tip.OnBackToGame(); return !tip.gameObject.activeSelf; });
        Assert.False(mammoth.FreespinTipText.gameObject.activeInHierarchy);   // the count hides with its background
    }

    [Fact]
    public void MammothsWheelAtAHigherBetPaysTheJackpotItsLabelShowedTimesItsSecondWheel()
    {
        var bar = Enter(24, 112);   // seed 112: three scatters on the first spin; the wheel stops on a pool kept for the second wheel (stop 7: type 1), which stops on x10
        var mammoth = (SlotMachineController_Mammoth)SlotMachineController.Instance;
        var wheel = mammoth.FreeSpinStartStartTip.GetComponent<SlotsMiniGame_Mammoth>();
        var view = mammoth.JackpotWinView;
        var label = NumberText(mammoth.JackpotValueTextList[1]);
        long before = SlotJackpotManager.MammothJackpotCurInfo.jackpot_list[1];
        bar.BetMax();   // 500, five times min_bet
        bar.OnSpin();
        GameRun.Until(() => mammoth.FreeSpinWheelStartTip.activeInHierarchy);
        // The label shows the pool that the spin fed, as the next refresh brings it, times five.
        GameRun.Until(() => SlotJackpotManager.MammothJackpotCurInfo.jackpot_list[1] > before && label.text == (SlotJackpotManager.MammothJackpotCurInfo.jackpot_list[1] * 5).ToString("N0"), 2000);
        string shown = label.text;
        GameRun.Until(() => { mammoth.OnOpenWheelTip(); return wheel.gameObject.activeInHierarchy; });
        GameRun.Until(() => wheel.SpinButton1.interactable);
        long chips = ClientBase.JoinZoneResp_N.chips;
        Assert.Empty(GameRun.Faults(() =>
        {
            wheel.OnSpin();
            GameRun.Until(() => !view.CloseButton.interactable);   // the win view counts to the pool, then the player goes on to the second wheel
            GameRun.Until(() => view.CloseButton.interactable);
            GameRun.Until(() => { wheel.OnClickClose(); return !view.CloseButton.interactable; });   // taps on to the second wheel and spins it: the view counts on to the multiplied win
            GameRun.Until(() => view.CloseButton.interactable);   // and plays its coins
        }));
        Assert.Equal(shown, ClientBase.MammothMiniGameResp_N.jackpot.ToString("N0"));
        Assert.Equal(ClientBase.MammothMiniGameResp_N.jackpot * 10, ClientBase.JoinZoneResp_N.chips - chips);
    }

    [Fact]
    public void PinkStormsOwnFreeSpinStartTipStartsTheFreeSpinsTheServerPlays()
    {
        var bar = Enter(23, 127);   // seed 127: four scatters on the first spin, ten free spins
        var server = Player.Boot.Server;
        var pink = (SlotMachineController_PinkStorm)SlotMachineController.Instance;
        bar.OnSpin();
        GameRun.Until(() => pink.FreeSpinStartStartTip.activeInHierarchy);
        var run = server.Player.FreeSpins[23];
        Assert.Equal(10, run.Left);
        Assert.Null(GameRun.Active<TipFreeSpinStartStart>());   // its own tip, not the common one (whose OK needs Show)
        long chips = server.Player.Chips;
        pink.FreeSpinStartStartTip.GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();   // the tip's button, as the prefab set it
        GameRun.Until(() => pink.AddDiamondColumnEffectList.Any(e => e.activeSelf));   // the diamonds drop column by column
        GameRun.Until(() => run.Left == 0 && GameRun.Active<TipFreeSpinEndStart>() != null, 8000);
        Assert.Equal(25, run.Played);   // with the spins its free spins won again
        Assert.False(pink.FreespinTipText.gameObject.activeInHierarchy);   // the count hides with its tip
        Assert.Equal(run.Played + 1, server.Player.SpinTimes);
        Assert.Equal(chips + run.Win, server.Player.Chips);
    }

    [Fact]
    public void PinkStormsTopSymbolOnEveryReelPaysTheJackpotItsLabelShowed()
    {
        var bar = Enter(23, 144);   // seed 144: the first spin stops the top symbol on every reel of a line
        var pink = (SlotMachineController_PinkStorm)SlotMachineController.Instance;
        var label = NumberText(pink.JackpotValueTextList[4]);
        var held = new Func<ProtoMessage.DiamondJackpot>(() => SlotJackpotManager.DiamondJackpotCurInfo);
        GameRun.Until(() => held() != null && label.text == (held().init_list[4] + held().jackpot_list[4]).ToString("N0"));   // at bet 100 (min_bet) the grand shows its pool
        long shown = long.Parse(label.text, System.Globalization.NumberStyles.AllowThousands), chips = ClientBase.JoinZoneResp_N.chips;
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && ClientBase.Svr_SpinEventData_N != null);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(shown + 1, reply.jackpot_value[0]);   // the pool as this spin's bet feeds it
        GameRun.Until(() => ClientBase.JoinZoneResp_N.chips == chips - 100 + reply.win_sum + reply.jackpot_value[0]);
    }

    [Fact]
    public void AGoldenWildBringsGoldRushANewCartAndItsLineWinsTimesTheCartOverItsReel()
    {
        var bar = Enter(9, 61);   // seed 61: the first spin's one wild (on the last reel) is on its one winning line, three 6s (8 x bet / 20)
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        var carts = SlotMachineController.Instance.GetComponentsInChildren<SlotsGoldRushMineCar>().Where(c => c.name == "Car").OrderBy(c => c.transform.localPosition.x).ToList();
        // The carts moved on: the new one holds the golden wild's multiple, the next two doubled theirs (x2).
        GameRun.Until(() => carts.Select(c => c.MultText.text).SequenceEqual(new[] { reply.golden_wild_multipliers[0], 4, 4, 2 }.Select(m => "x<size=40>" + m + "</size>")));
        Assert.Equal(8 * 100 / 20 * 4, reply.win_sum);
    }

    [Fact]
    public void AReelVegasBetAcrossAJackpotGroupFadesItsTextAndTheGameGoesOn()
    {
        var bar = Enter(22, 8, p => p.Level = 3);   // level 3 opens the 5,000 bet
        var effect = (UnityEngine.UI.Image)typeof(SlotMachineController_ReelVegas).GetField("jackpotTextEffect", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(SlotMachineController.Instance);
        Assert.Empty(GameRun.Faults(() =>
        {
            bar.BetMax();   // 200 to 5,000: the jackpots' multiple goes from 1 to 10
            GameRun.Until(() => effect.gameObject.activeSelf);
            GameRun.Until(() => effect.GetComponent<CanvasGroup>().alpha == 0);   // shown, then faded out
            bar.OnSpin();
            GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        }));
    }

    [Fact]
    public void TheLevel8BoosterShowsItsOfferInTheMachineWhichSpinsOnOnceItIsClosed()
    {
        var bar = Enter(1, 8, p => { p.Level = 7; p.NeedExp = 7000; p.Exp = 6990; });   // the first spin's exp reaches level 8
        var server = Player.Boot.Server;
        Assert.Null(GameRun.Active<MaxBetUp>());   // held hidden until a level opens a bet
        bar.OnSpin();
        GameRun.Until(() => GameRun.Active<MaxBetUp>() != null);   // level 8 opens a bet, then the booster
        GameRun.Active<MaxBetUp>().OnOK();
        var sale = PromoteController.Instance.MachineSaleView;
        GameRun.Until(() => sale.gameObject.activeInHierarchy);
        Assert.Equal(new[] { "300,000", "FOR ONLY $1.99", "$3.99", "+50%" }, new[] { sale.ChipsText.text, sale.PriceText.text, sale.OldPrice.text, sale.SaleText.text });   // settings' level booster
        sale.OnCloseBtnClick();
        GameRun.Until(() => !sale.gameObject.activeSelf);
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 2 && !bar.IsSpining);
    }
}

// Machines 23 (PinkStorm), 24 (Mammoth) and 25 (MagnetRespin): their features as the game plays them, paid as it shows them.
using System;
using System.Linq;
using Xunit;
using static SlotMachineTests;

public class MachinePinkStormMagnetRespinMammothTests
{
    [Fact]
    public void MagnetsOnTheOuterReelsRespinTheMiddleOneWhileTheServerKeepsThemHeld()
    {
        var bar = Enter(25, 9);   // seed 9: the first spin stops a magnet on the middle row of reels 0 and 2
        var server = Player.Boot.Server;
        var magnet = (SlotMachineController_MagnetRespin)SlotMachineController.Instance;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining);
        var run = server.Player.FreeSpins[25];
        Assert.Equal(new[] { 3, 3 }, new[] { run.Left, ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num });
        int[][] first = Reels();
        Assert.Equal(new[] { 8, 9 }, new[] { first[0][1], first[2][1] });
        long chips = server.Player.Chips;

        // The game respins the middle reel by itself; the outer reels show what they held, each line paid on what is shown.
        GameRun.Until(() => server.Player.SpinTimes == 2 && !bar.IsSpining, 4000);
        int[][] shown = Reels();
        Assert.Equal(new[] { first[0], first[2] }, new[] { shown[0], shown[2] });
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(reply.line_pay.Sum(p => p.value), reply.win_sum);
        Assert.Equal(TablePay(shown[1][1], 3, bar.BetEventData.Bet), reply.win_sum);   // magnets stand in: three of the middle symbol, as the game's pay table has it
        GameRun.Until(() => run.Left == 0 && run.Held.Count == 0 && !magnet.FeatureJackpotPanel.activeSelf && !bar.IsSpining, 9000);
        Assert.Equal(chips + run.Win, server.Player.Chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void AMagnetRowWinsTheJackpotItsLabelShowedInItsViewTheTopBarAndTheChips()
    {
        var bar = Enter(25, 991);   // seed 991: the first spin stops magnets all along the middle row (and on the outer reels: respins follow)
        var magnet = (SlotMachineController_MagnetRespin)SlotMachineController.Instance;
        var labels = magnet.JackpotValueTextList.Select(l => SlotFeatureTests.NumberText(l)).ToList();
        GameRun.Until(() => SlotJackpotManager.MagnetJackpotCurInfo != null && labels[0].text == (SlotJackpotManager.MagnetJackpotCurInfo.init_list[0] + SlotJackpotManager.MagnetJackpotCurInfo.jackpot_list[0]).ToString("N0"));
        var shown = labels.Select(l => long.Parse(l.text, System.Globalization.NumberStyles.AllowThousands)).ToList();
        long chips = ClientBase.JoinZoneResp_N.chips;
        bar.OnSpin();
        GameRun.Until(() => magnet.JackpotWinView.MainPanel.activeInHierarchy, 4000);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(shown[reply.jackpot_type - 1] + 1, reply.jackpot_value[0]);   // the label's pool as this spin's bet feeds it
        // The view counts to it; closed, the top bar and the game's chips are the server's, and the respins go on.
        GameRun.Until(() => magnet.JackpotWinView.IsJackpotEnd, 4000);
        Assert.Equal(reply.jackpot_value[0].ToString("N0"), magnet.JackpotWinView.WinNumberText.CurText.text);
        magnet.JackpotWinView.OnJackpotEffectEnd();
        GameRun.Until(() => !magnet.JackpotWinView.MainPanel.activeInHierarchy);
        Assert.Equal(chips - 100 + reply.win_sum + reply.jackpot_value[0], ClientBase.JoinZoneResp_N.chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == Player.Boot.Server.Player.Chips);
        var run = Player.Boot.Server.Player.FreeSpins[25];
        GameRun.Until(() => { if (magnet.JackpotWinView.MainPanel.activeSelf && magnet.JackpotWinView.IsJackpotEnd) magnet.JackpotWinView.OnJackpotEffectEnd(); return run.Left == 0 && !bar.IsSpining; }, 9000);   // another magnet row in a respin opens the view again
    }

    [Fact]
    public void PinkStormsDiamondsWinALowerJackpotShownByItsLabelItsViewTheTopBarAndTheChips()
    {
        var bar = Enter(23, 18);   // seed 18: the first spin shows four diamonds (settings' diamonds: type 2)
        var pink = (SlotMachineController_PinkStorm)SlotMachineController.Instance;
        var label = SlotFeatureTests.NumberText(pink.JackpotValueTextList[1]);
        var held = new Func<ProtoMessage.DiamondJackpot>(() => SlotJackpotManager.DiamondJackpotCurInfo);
        GameRun.Until(() => held() != null && label.text == (held().init_list[1] + held().jackpot_list[1]).ToString("N0"));
        long shown = long.Parse(label.text, System.Globalization.NumberStyles.AllowThousands), chips = ClientBase.JoinZoneResp_N.chips;
        bar.OnSpin();
        GameRun.Until(() => pink.JackpotWinView.MainPanel.activeInHierarchy, 4000);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(4, Reels().SelectMany(reel => reel).Count(id => id == 10));
        Assert.Equal(new long[] { 2, shown + 1 }, new[] { reply.jackpot_type, reply.jackpot_value[0] });   // the pool as this spin's bet feeds it
        GameRun.Until(() => pink.JackpotWinView.IsJackpotEnd, 4000);
        Assert.Equal((shown + 1).ToString("N0"), pink.JackpotWinView.WinNumberText.CurText.text);
        pink.JackpotWinView.OnJackpotEffectEnd();
        GameRun.Until(() => !pink.JackpotWinView.MainPanel.activeInHierarchy && !bar.IsSpining);
        Assert.Equal(chips - 100 + reply.win_sum + shown + 1, ClientBase.JoinZoneResp_N.chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == Player.Boot.Server.Player.Chips);
    }

    [Fact]
    public void PinkStormsFreeSpinWildsPayTimesTheirMultipleWhichItsPanelShows()
    {
        var bar = Enter(23, 1, p => p.FreeSpins[23] = new GameServer.FreeSpinRun { Left = 10, Bet = 100, Mode = 1 });   // free spins left from an earlier visit
        var pink = (SlotMachineController_PinkStorm)SlotMachineController.Instance;
        var server = Player.Boot.Server;
        GameRun.Until(() => server.Player.SpinTimes > 0 && ClientBase.Svr_SpinEventData_N.SpinResp_N.wild_multiplier > 0 && !bar.IsSpining, 9000);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        var pay = reply.line_pay.First(p => p.multipliers.Count > 0);
        Assert.Equal(Reels().SelectMany(reel => reel).Count(id => id == 1), reply.golden_wild_multipliers.Count);
        GameRun.Until(() => pink.FreespinMultiText.text == "x" + reply.wild_multiplier && pink.FreespinMultiplePanel.activeInHierarchy);
        Assert.Equal(reply.line_pay.Max(p => p.multipliers.Aggregate(1, (a, b) => a * b)), reply.wild_multiplier);
    }

    [Fact]
    public void AMammothWildOnAPayingLineTurnsIntoItsWonWild()
    {
        var bar = Enter(24, 8);   // seed 8: the first spin's wild on reel 0 starts a paying line
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        Assert.Contains(1, Reels()[0]);
        // After the lines' first round the game draws it again as its symbol 15, a wild of the data.
        GameRun.Until(() => Reels().Any(reel => reel.Contains(15)), 600);
        var won = SlotMachineController.Instance.CurReelSymbolResultListDic.Values.SelectMany(r => r).First(c => c.CurSymbolData.Id == 15);
        Assert.Equal(1, won.CurSymbolData.Type);
    }

    [Fact]
    public void MammothsWheelJackpotStartsItsPoolAgainWhereItsLabelDoes()
    {
        var bar = Enter(24, 112);   // seed 112: three scatters on the first spin; the wheel stops on a pool kept for the second wheel (type 1)
        var mammoth = (SlotMachineController_Mammoth)SlotMachineController.Instance;
        var wheel = mammoth.FreeSpinStartStartTip.GetComponent<SlotsMiniGame_Mammoth>();
        var label = SlotFeatureTests.NumberText(mammoth.JackpotValueTextList[1]);
        bar.OnSpin();
        GameRun.Until(() => mammoth.FreeSpinWheelStartTip.activeInHierarchy);
        GameRun.Until(() => { mammoth.OnOpenWheelTip(); return wheel.gameObject.activeInHierarchy; });
        GameRun.Until(() => wheel.SpinButton1.interactable);
        wheel.OnSpin();
        GameRun.Until(() => mammoth.JackpotWinView.CloseButton.interactable, 4000);
        GameRun.Until(() => { wheel.OnClickClose(); return !mammoth.JackpotWinView.CloseButton.interactable; });
        GameRun.Until(() => mammoth.JackpotWinView.CloseButton.interactable, 4000);
        // The game sets the label to 100 times min_bet; the server's pool starts there too, so the next refresh keeps it there.
        GameRun.Until(() => label.text == "10,000");
        GameRun.Run(600);   // the next refreshes bring the server's pool
        Assert.Equal(new[] { 10000d, 10000d }, new[] { SlotJackpotManager.MammothJackpotCurInfo.jackpot_list[1], double.Parse(label.text, System.Globalization.NumberStyles.AllowThousands) });
    }
}

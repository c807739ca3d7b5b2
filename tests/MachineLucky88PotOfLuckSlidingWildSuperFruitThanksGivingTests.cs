// Machines 14 to 18: wild multiples shown and paid (Lucky88, PotOfLuck, SuperFruit), PotOfLuck's pots in free spins, the sliding wild (SlidingWild, ThanksGiving).
using System.Linq;
using UnityEngine;
using Xunit;
using static SlotMachineTests;

public class MachineLucky88PotOfLuckSlidingWildSuperFruitThanksGivingTests
{
    [Theory, InlineData(16, 13), InlineData(18, 4)]
    public void AWildSlidesIntoTheMiddleRowWhoseLineIsPaidAfterTheSlide(int code, int seed)
    {
        var bar = Enter(code, seed);   // seeds 13, 4: the first spin's wild slides into the middle row and makes its line
        long chips = Player.Boot.Server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        var slot = SlotMachineController.Instance;
        var middle = Enumerable.Range(0, 3).Select(i => slot.CurReelSymbolResultDataListDic[i][1]).ToList();   // the middle row as the game reads it after the slide
        Assert.NotEqual(middle.Select(s => s.Id), reply.element.Skip(3).Take(3));   // the grid sent is the one drawn, before the slide
        var line = reply.line_pay.Single(p => p.index == 0);   // the middle line
        Assert.Contains(middle, s => s.Type == 1);
        Assert.All(middle, s => Assert.True(s.Type == 1 || s.Id == line.type));
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == chips - bar.BetEventData.Bet + reply.win_sum);
    }

    [Fact]
    public void SlidingWildsReelTwoShowsTheIdsItsCodeAppendsToTheStrip()
    {
        var bar = Enter(16, 3);   // seed 3: reel 2 stops on the appended 0.1.0 (blank, wild, blank)
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        var reel = SlotMachineController.Instance.CurReelSymbolResultDataListDic[2].Select(s => s.Id).Reverse();   // top row first
        Assert.Equal(new[] { 0, 1, 0 }, reel);
        Assert.Equal(new[] { reply.element[2], reply.element[5], reply.element[8] }, reel);   // what the server drew
    }

    [Theory, InlineData(14, 6), InlineData(15, 2), InlineData(17, 10)]
    public void AWildOnAPayingLineShowsItsMultipleAndTheLinePaysTimesIt(int code, int seed)
    {
        var bar = Enter(code, seed);   // seeds 6, 2, 10: the first spin pays a line through a wild
        long chips = Player.Boot.Server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        var slot = SlotMachineController.Instance;
        var pay = reply.line_pay.First(p => p.multipliers.Count > 0);
        var line = slot.CurLineRewardDataDic[pay.index];
        Assert.Equal(pay.multipliers, line.WildMultipliers);   // the multiples the game puts on the line's wilds
        var cells = line.IndexList.Select((row, reel) => slot.CurReelSymbolResultDataListDic[reel][row]).ToList();
        int count = cells.TakeWhile(s => s.Type == 1 || s.Id == pay.type).Count();
        Assert.Equal(pay.multipliers.Count, cells.Take(count).Count(s => s.Type == 1));
        Assert.Equal(TablePay(pay.type, count, bar.BetEventData.Bet) * pay.multipliers.Aggregate(1, (a, b) => a * b), pay.value);   // the game's pay table times the multiples
        if (code == 14)   // Lucky88's wild label shows it
            GameRun.Until(() => Host.AllObjects.Select(g => g.GetComponent<SymbolEffectController_Lucky88>()).Any(e => e != null && e.gameObject.activeInHierarchy && e.MultiText.text == "x" + pay.multipliers[0]));
        else   // PotOfLuck's and SuperFruit's wild effect puts up its graphic for that multiple
            GameRun.Until(() => Host.AllObjects.Select(g => g.GetComponent<SymbolEffectController>()).Any(e => e != null && e.gameObject.activeInHierarchy && e.EffectList[pay.multipliers[0] - 1].gameObject.activeSelf));
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == chips - bar.BetEventData.Bet + reply.win_sum);
    }

    [Fact]
    public void PotOfLucksPotsOnAFreeSpinOpenThePotGameWhichPaysWhatItShows()
    {
        Enter(15, 705, p => p.FreeSpins[15] = new GameServer.FreeSpinRun { Left = 1, Bet = 100, Mode = 1 });   // a free spin left from an earlier visit; seed 705: the spin stops three pot symbols on the middle row
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        GameRun.Until(() => GameRun.Active<TipFreeSpinStartStart>() != null);
        GameRun.Active<TipFreeSpinStartStart>().OnOk();
        var pots = ((SlotMachineController_PotOfLuck)SlotMachineController.Instance).MiniGameLayer;
        GameRun.Until(() => pots.gameObject.activeInHierarchy);
        var game = server.Player.Bonus;
        Assert.Equal(game.Prizes, ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list);
        SlotFeatureTests.PickPots(pots, game, 1, 2, 3);
        pots.EndView.OnGetCredits();
        GameRun.Until(() => !pots.EndView.gameObject.activeInHierarchy && server.Player.Bonus == null);
        GameRun.Until(() => GameRun.IsOpen("Rate"));   // the first big win's end (the pots) asks for a rating
        RateControllers.Instance.OnCloseButtonClicked();
        GameRun.Until(() => GameRun.Active<TipFreeSpinEndStart>() != null);
        Assert.Equal(chips + ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum + game.Reward, server.Player.Chips);
        var tip = GameRun.Active<TipFreeSpinEndStart>();
        GameRun.Until(() => { tip.OnBackToGame(); return !tip.gameObject.activeSelf; });
        Assert.Equal((ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum + game.Reward).ToString("N0"), tip.WinAmountText.text);   // the free spins' win shown: the line wins and the pots
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }
}

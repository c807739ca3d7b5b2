// Machines 4, 5 and 7: Wheel's wheel bonus, CandyParty's bonus reel, Diamond's respins on its held middle reel.
using System.Linq;
using Xunit;
using static SlotMachineTests;

public class MachineWheelCandyPartyDiamondTests
{
    [Fact]
    public void ThreeNinesOnTheMiddleRowSpinTheWheelWhichPaysTheBetTimesItsSegment()
    {
        var bar = Enter(4, 16);   // seed 16: the spin stops three 9s on the middle row
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        var wheel = ((SlotMachineController_Wheel)SlotMachineController.Instance).MiniGameLayer;
        GameRun.Until(() => wheel.gameObject.activeSelf);
        var resp = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        var bonus = resp.bonusInfo.Single();
        // Its twelve labels are the Bonus row's multiples; the segment drawn holds the multiple paid.
        Assert.Equal(new[] { 2, 3, 5, 2, 3, 10, 2, 3, 5, 2, 3, 20 }.Select(x => x.ToString()), wheel.ValueTextList.Select(t => t.text));
        Assert.Equal(wheel.ValueTextList[bonus.index].text, bonus.multiple.ToString());
        Assert.Equal(resp.line_pay.Sum(p => p.value) + 100L * bonus.multiple, resp.win_sum);
        Assert.Equal(chips - 100 + (long)resp.win_sum, server.Player.Chips);
        wheel.OpSpin();
        GameRun.Until(() => wheel.TextWin.CurText.text == (100 * bonus.multiple).ToString("N0"), 6000);   // the wheel's win: the bet times its segment
        GameRun.Until(() => !wheel.gameObject.activeSelf, 6000);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips, 3000);
    }

    [Fact]
    public void TheBonusReelShowsItsStopAndMultipliesTheLineWins()
    {
        var bar = Enter(5, 41);   // seed 41: 7 7 7 on the middle row, the bonus reel 9 10 11 (10: three times)
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reels = SlotMachineController.Instance.CurReelSymbolResultListDic;
        Assert.Equal(new[] { 11, 10, 9 }, reels[3].Select(s => s.CurSymbolData.Id));   // bottom first
        Assert.Equal(new[] { 7, 7, 7 }, Enumerable.Range(0, 3).Select(i => reels[i][1].CurSymbolData.Id));
        var pay = ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Single();
        Assert.Equal(5 * 100 / 20 * 3, pay.value);   // symbol 7's three times the bonus reel's multiple
        Assert.Equal(chips - 100 + 75, server.Player.Chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void TheRespinsHoldTheMiddleReelWithItsWildAndEnd()
    {
        var bar = Enter(7, 347);   // seed 347: three scatters start the respins
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1);
        var run = server.Player.FreeSpins[7];
        long triggerWin = server.Player.Chips - chips + 100;
        Assert.Equal(new[] { 1 }, run.Held.Keys);
        // The middle cell shows 10, then the wild of the bonus id; reel 1 stays so through the respins, on the server too.
        var reels = SlotMachineController.Instance.CurReelSymbolResultListDic;
        GameRun.Until(() => !bar.IsSpining && reels[1][1].CurSymbolData.Id > 10);
        int[] held = reels[1].Select(s => s.CurSymbolData.Id).ToArray();
        Assert.Equal(new[] { 2, 12, 8 }, held);   // bottom first: reel 1 stopped at its wild 12, its scatter kept below it
        GameRun.Until(() => run.Left == 0 && !bar.IsSpining, 20000);
        var last = ClientBase.Svr_SpinEventData_N.SpinResp_N.element;
        Assert.Equal(new[] { 5, 6 }, new[] { run.Played, server.Player.SpinTimes });
        Assert.Equal(held, reels[1].Select(s => s.CurSymbolData.Id));
        Assert.Equal(held.Reverse(), new[] { last[1], last[4], last[7] });
        Assert.Empty(run.Held);   // let go at the run's end
        Assert.Equal(chips - 100 + triggerWin + run.Win, server.Player.Chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }
}

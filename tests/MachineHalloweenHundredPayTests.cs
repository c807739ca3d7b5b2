// Machines 10 and 12: Halloween's wilds lock their reels (also across a restart), HundredPay's jackpot is tiered as a whole win.
using UnityEngine;
using Xunit;
using static SlotMachineTests;

public class MachineHalloweenHundredPayTests
{
    [Fact]
    public void AHalloweenWildInTheMiddleRowLocksItsReelForTheNextSpinsAlsoAfterARestart()
    {
        var bar = Enter(10, 2);   // seed 2: the first spin stops a wild in the middle row of reel 2 only
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var first = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(new[] { 0, 0, 1, 0, 0 }, first.wild_indexes);

        // A new start on the same save: the join brings the lock back, the bet held.
        bar = Enter(10, 4, dataDir: Host.DataPath);   // seed 4: a new wild in the middle row of reel 1, on a line with reel 2's
        var server = Player.Boot.Server;
        Assert.False(bar.BtnBetAdd.interactable);
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 2 && !bar.IsSpining);
        var next = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(Reel(first, 2), Reel(next, 2));   // the locked reel kept its stop
        Assert.Equal(new[] { 0, 1, 1, 0, 0 }, next.wild_indexes);
        Assert.Contains(next.line_pay, p => p.index == 0);   // the middle row, through both wilds
        Assert.Equal(Shown(5), next.element);   // the reels shown are the ones paid
    }

    [Fact]
    public void AHundredPayJackpotIsTieredAsTheWholeWin()
    {
        var bar = Enter(12, 1213, p => p.Level = 2);   // seed 1213: the first spin stops the top symbol on every reel of a line; level 2 opens the 1,000 bet
        bar.BetMax();
        Assert.Equal(1000, bar.BetEventData.Bet);   // the jackpot's minBet
        bar.OnSpin();
        var machine = (SlotMachineController_HundredPay)SlotMachineController.Instance;
        GameRun.Until(() => machine.JackpotWinTip.gameObject.activeSelf, 4000);   // its jackpot view, which a big win opens
        Assert.True(ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum >= 100 * 1000);   // the pool plus the bet times betMul, not the line's 15 times the bet
        Assert.Equal((int)BigWinType.MEGA, machine.SpinEventDataN.BigWinType);   // 50 times the bet or more
    }
}

// Machines 1-3: American's full 777 screen, BeadDash's scatters and free spins that end, Buffalo's middle-row 7s and sticky wilds.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MachineAmericanBeadDashBuffaloTests
{
    [Fact]
    public void AmericansFull777ScreenPaysItsSettingsMultipleShownOnTheWholeScreen()
    {
        var bar = Enter(1, 36423);   // seed 36423: the first spin stops reel 0 full of 1s, reel 1 of 2s, reel 2 of 3s
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && ClientBase.Svr_SpinEventData_N != null);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(Enumerable.Repeat(new[] { 1, 2, 3 }, 3).SelectMany(x => x), reply.element);
        Assert.Equal(100 * bar.BetEventData.Bet, reply.win_sum);   // settings' FullScreen: 100 times the bet, no line
        Assert.Empty(reply.line_pay);
        Assert.Equal(chips - bar.BetEventData.Bet + reply.win_sum, server.Player.Chips);
        // The game lights every symbol of the screen as the win.
        var reels = SlotMachineController.Instance.CurReelSymbolResultListDic;
        GameRun.Until(() => reels.Values.Sum(r => r.Count) == 9 && reels.Values.SelectMany(r => r).All(s => s.IsLineRewardEffect));
        Assert.Equal(new[] { 1, 2, 3 }, reels.OrderBy(r => r.Key).Select(r => r.Value.Select(s => s.CurSymbolData.Id).Distinct().Single()));
    }

    [Fact]
    public void BeadDashsScatterBeadsWinFreeSpinsThatEndAndPaidSpinsGoOn()
    {
        var bar = Enter(2, 45);   // seed 45: the first spin stops five scatter beads (ids 6 and 7)
        var server = Player.Boot.Server;
        bar.OnSpin();
        GameRun.Until(() => ClientBase.Svr_SpinEventData_N != null && server.Player.FreeSpins[2].Left > 0);
        Assert.Equal(5, ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count(id => id == 6 || id == 7));
        var run = server.Player.FreeSpins[2];
        long chips = server.Player.Chips;

        // The game plays them by itself; after the last one its end tip comes, and closed, the next spin takes the bet.
        GameRun.Until(() => GameRun.Active<TipFreeSpinEndStart>() != null, 9000);
        Assert.Equal(0, run.Left);
        Assert.Equal(chips + run.Win, server.Player.Chips);
        var tip = GameRun.Active<TipFreeSpinEndStart>();
        GameRun.Until(() => { tip.OnBackToGame(); return !tip.gameObject.activeSelf; });
        int spins = server.Player.SpinTimes;
        chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == spins + 1 && !bar.IsSpining);
        Assert.Equal(chips - bar.BetEventData.Bet + ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum, server.Player.Chips);
    }

    /// <summary>Enters the machine from its lobby tile, with the server's random numbers seeded.</summary>
    static BottomBar Enter(int code, int seed)
    {
        GameRun.ToLobby();
        Player.Boot.Server.Random = new System.Random(seed);
        return SlotMachineTests.Enter(code);
    }
}

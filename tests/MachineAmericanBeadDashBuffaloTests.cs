// Machines 1-3: American's full 777 screen, BeadDash's scatters and free spins that end, Buffalo's middle-row 7s and sticky wilds.
using System.Linq;
using UnityEngine;
using Xunit;
using static SlotMachineTests;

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

    [Fact]
    public void BuffalosMiddleRow7sStartFreeSpinsWhoseWildsStayAndPayTimesTheirReelsGrowingMultiple()
    {
        var bar = Enter(3, 303);   // seed 303: the first spin stops 7, wild, 7 across the middle row; a wild lands top left on the second free spin
        var server = Player.Boot.Server;
        var buffalo = (SlotMachineController_Buffalo)SlotMachineController.Instance;
        long chips = server.Player.Chips;
        bar.OnSpin();
        // Each reply as it comes (the game changes its lists later), until the free spins are over.
        var replies = new System.Collections.Generic.List<ProtoMessage.SpinResp>();
        var seen = new System.Collections.Generic.List<string>();
        GameRun.Until(() =>
        {
            var r = ClientBase.Svr_SpinEventData_N?.SpinResp_N;
            if (r != null && !replies.Contains(r))
            {
                replies.Add(r);
                seen.Add(r.free_spin_num + " " + r.element[4] + " [" + string.Join(",", r.sticky_list) + "] x" + string.Join(",", r.wild_times.Distinct())
                    + " " + string.Join(" ", r.line_pay.Where(l => l.multipliers.Count > 0).Select(l => string.Join("*", l.multipliers))));
            }
            return replies.Count == 4 && !buffalo.SpinEventDataN.IsFreeSpin && !bar.IsSpining;
        }, 3000);
        // Settings' FreeSpinBonus: three free spins. The middle wild stays on every free spin, the one landed joins it;
        // each free spin's wilds pay times its multiple, one more each spin, listed on their lines.
        Assert.Equal(new[] { "3 1 [4] x1 ", "0 1 [4] x1 ", "0 1 [0,4] x2 2 2*2", "0 1 [0,4] x3 3*3" }, seen);
        Assert.Equal(chips - bar.BetEventData.Bet + replies.Sum(r => r.win_sum), server.Player.Chips);
        // The game shows the wilds kept over their cells.
        Assert.Equal("100010000", string.Concat(buffalo.FreeSpinWildList.Select(w => w.gameObject.activeInHierarchy ? 1 : 0)));
    }

    [Fact]
    public void ARejoinDuringBuffalosFreeSpinsShowsItsWildsKeptAtTheirNextMultiple()
    {
        var bar = Enter(3, 303);   // as above: the middle wild kept from the start
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.FreeSpins[3].Played == 1 && !bar.IsSpining);

        // Restarted and back in the machine: the wild kept stands over its cell at the second free spin's multiple, and the spins go on.
        GameRun.ToLobby(Host.DataPath);
        Enter(3);
        Assert.Equal(new[] { 4 }, ClientBase.JoinRoomResp_N.sticky_list);
        Assert.Equal(new[] { 2, 2, 2 }, ClientBase.JoinRoomResp_N.wild_times);
        var items = ((SlotMachineController_Buffalo)SlotMachineController.Instance).FreeSpinWildList;
        Assert.Equal("000010000", string.Concat(items.Select(w => w.gameObject.activeInHierarchy ? 1 : 0)));
        Assert.Equal("animation2", typeof(BuffaloFreeSpinWildItem).GetField("CurAnimationName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(items[4]));
        GameRun.Until(() => Player.Boot.Server.Player.FreeSpins[3].Left == 0);
    }
}

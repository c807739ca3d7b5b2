// Machines 23 (PinkStorm), 24 (Mammoth) and 25 (MagnetRespin): their features as the game plays them, paid as it shows them.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MachinePinkStormMagnetRespinMammothTests
{
    /// <summary>The reels as show prints them: each row's symbol ids, top row first.</summary>
    static int[][] Reels()
    {
        var reels = SlotMachineController.Instance.CurReelSymbolResultListDic.OrderBy(r => r.Key).Select(r => r.Value).ToList();
        return Enumerable.Range(0, reels[0].Count).Reverse().Select(row => reels.Select(r => r[row].CurSymbolData.Id).ToArray()).ToArray();
    }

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
        Assert.Equal(new[] { 8, 9 }, new[] { first[1][0], first[1][2] });
        long chips = server.Player.Chips;

        // The game respins the middle reel by itself; the outer reels show what they held, each line paid on what is shown.
        GameRun.Until(() => server.Player.SpinTimes == 2 && !bar.IsSpining, 4000);
        int[][] shown = Reels();
        Assert.Equal(first.Select(row => new[] { row[0], row[2] }), shown.Select(row => new[] { row[0], row[2] }));
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(reply.line_pay.Sum(p => p.value), reply.win_sum);
        if (shown[1][1] != 8)
            Assert.Equal(new[] { 10, 5, 3, 2, 1 }[shown[1][1] - 3] * 100, reply.win_sum);   // magnets stand in: the middle symbol's three pays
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

    /// <summary>Enters the machine from its lobby tile, with the server's random numbers seeded.</summary>
    static BottomBar Enter(int code, int seed)
    {
        GameRun.ToLobby();
        Player.Boot.Server.Random = new System.Random(seed);
        return SlotMachineTests.Enter(code);
    }
}

// Jobs of a slot machine: enter it from a lobby tile, spin from the bottom bar, the server takes the bet and pays.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SlotMachineTests
{
    [Fact]
    public void SpinInTheFirstMachineTakesTheBetAndShowsTheServersReels()
    {
        var reply = EnterAndSpinOnce(1);
        Assert.IsType<SlotMachineController_American>(SlotMachineController.Instance);

        // The reply names the stopped symbols row by row from the top; each reel's results run from the bottom row.
        var reels = SlotMachineController.Instance.CurReelSymbolResultListDic;
        for (int reel = 0; reel < reels.Count; reel++)
            for (int row = 0; row < reels[reel].Count; row++)
                Assert.Equal(reply.element[(reels[reel].Count - 1 - row) * reels.Count + reel], reels[reel][row].CurSymbolData.Id);
    }

    [Fact]
    public void AServerMachineLoadsThroughItsBundleAfterItsDownload()
    {
        EnterAndSpinOnce(21);
        Assert.False(GamePlayControllers.IsSlotMachineInLocal);
        Assert.IsType<SlotMachineController_GoldDiggin>(SlotMachineController.Instance);
    }

    /// <summary>Taps the machine's lobby tile (twice for a machine still to download), spins once and checks the chips.</summary>
    static ProtoMessage.SpinResp EnterAndSpinOnce(int code)
    {
        GameRun.ToLobby();
        var server = Player.Boot.Server;
        server.Random = new System.Random(8);   // a first spin with a line win on machines 1 and 21
        var tile = Host.AllObjects.Select(g => g.GetComponent<SlotMachineItem>()).First(t => t != null && t.MachineInfo_N != null && t.MachineInfo_N.code == code);
        tile.OnClick();
        GameRun.Until(() => tile.SlotMachineData_N.MachineDownloadVersion == tile.SlotMachineConfig_N.MachineDownloadVersion);
        if (!tile.SlotMachineData_N.IsLocal)
            tile.OnClick();
        GameRun.Until(() => GamePlayControllers.IsGameStartComplete && !GameRun.IsOpen("Loading"));
        Assert.Equal(code, server.Player.Machine);
        GameRun.Run(60);

        long before = server.Player.Chips;
        var bar = GameRun.Active<BottomBar>();
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.True(reply.win_sum > 0);
        Assert.Equal(before - bar.BetEventData.Bet + reply.win_sum, server.Player.Chips);
        Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
        return reply;
    }
}

// WildDragon (20) and Wolf (26): a wild in the middle of reel 1 starts a respin run that holds reel 1; Wolf's held wild multiplies its lines; a restart comes back to the run.
using Xunit;
using static SlotMachineTests;

public class MachineWildDragonWolfTests
{
    [Fact]
    public void AWildInTheMiddleOfReelOneStartsARunThatHoldsTheReelAndPaysWhatItShows()
    {
        var bar = Enter(20, 18);   // seed 18: the first spin stops the wild in the middle of reel 1
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1);
        var run = server.Player.FreeSpins[20];
        Assert.Equal(3, run.Left);   // settings' Respin count
        GameRun.Until(() => Column(1).Length == 3 && !Spinning());
        long triggerWin = ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
        int[] held = Column(1);
        Assert.Equal(1, held[1]);   // the wild, in the middle row

        // The game plays the run by itself; reel 1 stays as it stopped and each spin pays the reels shown.
        for (int k = 2; k <= 4; k++)
        {
            GameRun.Until(() => server.Player.SpinTimes == k, 4000);
            GameRun.Until(() => !Spinning());
            Assert.Equal(held, Column(1));
            Assert.Equal(Shown(3), ClientBase.Svr_SpinEventData_N.SpinResp_N.element);
        }
        GameRun.Until(() => !SlotMachineController.Instance.SpinEventDataN.IsFreeSpin, 4000);
        Assert.Empty(run.Held);
        Assert.Equal(chips - bar.BetEventData.Bet + triggerWin + run.Win, server.Player.Chips);
        Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
    }

    [Fact]
    public void WolfsHeldWildMultipliesTheLinesThroughItByTheMultipleTheGameShows()
    {
        var bar = Enter(26, 24);   // seed 24: the first spin stops the wild in the middle of reel 1
        var server = Player.Boot.Server;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 2, 4000);   // the first spin of the run
        GameRun.Until(() => !Spinning());
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        int multiple = server.Player.FreeSpins[26].WildMultiple;
        Assert.Equal(new[] { multiple }, reply.wild_times);
        var wolf = (SlotMachineController_Wolf)SlotMachineController.Instance;
        Assert.True(wolf.FreeSpinWildItem_Wolf_N.gameObject.activeInHierarchy);
        Assert.Equal(multiple, typeof(SlotMachineController_Wolf).GetField("CurWildMultiple", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(wolf));
        // Every line paid runs through reel 1; through its middle (the held wild) it pays times the multiple, elsewhere as the game's pay table says.
        Assert.NotEmpty(reply.line_pay);
        foreach (var pay in reply.line_pay)
        {
            int times = wolf.CurSlotData.RewardsData.RewardData[pay.index].Line.Split('.')[1] == "2" ? multiple : 1;   // the line's rows from the top, from 1
            Assert.Equal(TablePay(pay.type, 3, bar.BetEventData.Bet) * times, pay.value);
        }
    }

    [Theory, InlineData(20, 18), InlineData(26, 24)]
    public void ARestartDuringTheRunComesBackToItAndEndsIt(int code, int seed)
    {
        var bar = Enter(code, seed);
        var server = Player.Boot.Server;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 2, 4000);   // the trigger and one spin of the run played
        var faults = GameRun.Faults(() =>
        {
            GameRun.ToLobby(UnityEngine.Host.DataPath);   // the game started again on the same folder
            server = Player.Boot.Server;
            var run = server.Player.FreeSpins[code];
            Assert.Equal(2, run.Left);
            int multiple = run.WildMultiple;
            Enter(code);
            GameRun.Until(() => server.Player.SpinTimes == 4 && !Spinning(), 4000);
            // The game held reel 1 as the server did: what it shows is what the last spin paid.
            Assert.Equal(Shown(3), ClientBase.Svr_SpinEventData_N.SpinResp_N.element);
            Assert.Equal(1, Column(1)[1]);
            if (code == 26)
                Assert.Equal(multiple, typeof(SlotMachineController_Wolf).GetField("CurWildMultiple", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(SlotMachineController.Instance));
            GameRun.Until(() => !SlotMachineController.Instance.SpinEventDataN.IsFreeSpin, 4000);
            Assert.Equal(0, run.Left);
            Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        });
        Assert.Empty(faults);
    }
}

// Fire777 (8) and Diamond (7): the run that holds reel 1 shows what it pays; a restart during it comes back to it, the held reel shown as the server pays it, and ends it.
using System.Linq;
using Xunit;
using static SlotMachineTests;

public class MachineRestartFire777DiamondTests
{
    [Fact]
    public void ARestartDuringFire777sFreeSpinsComesBackToTheHeldReelAndEndsThem()
    {
        var run = PlayAndRestart(8, 390);   // seed 390: the first spin's scatters win 10 free spins
        Assert.Equal(Reel(won, 1), held);   // the first free spin kept reel 1 as the spin that won them stopped it
        var server = Player.Boot.Server;
        var faults = GameRun.Faults(() =>
        {
            int[] laid = null;   // reel 1 as the game lays it on entering: its wild in the middle
            for (int k = run.Left; k > 0; k--)
            {
                NextStop();
                laid = laid ?? Column(1);
                Assert.Equal(new[] { 3, 1, 6 }, laid);
                Assert.Equal(laid, Column(1));   // held through the run, and paid as shown
                Assert.Equal(Shown(5), ClientBase.Svr_SpinEventData_N.SpinResp_N.element);
            }
            GameRun.Until(() => !SlotMachineController.Instance.SpinEventDataN.IsFreeSpin, 4000);
            Assert.Equal(0, run.Left);
            Assert.Empty(run.Held);
            Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        });
        Assert.Empty(faults);
    }

    [Fact]
    public void ARestartDuringDiamondsRespinsComesBackToTheHeldWildReelAndEndsThem()
    {
        var run = PlayAndRestart(7, 347);   // seed 347: three scatters start 5 respins
        var server = Player.Boot.Server;
        var music = MusicManager.Instance.GetComponents<UnityEngine.AudioSource>().Last();
        GameRun.Until(() => music.isPlaying && music.clip == ABSlotSound.Instance.BgFreeSpinAu, 60);   // the run's music, as before the restart
        var faults = GameRun.Faults(() =>
        {
            for (int k = run.Left; k > 0; k--)
            {
                NextStop();
                Assert.Equal(held, Column(1));   // the reel as it stood before the restart, its wild in the middle
                Assert.Equal(Shown(3), ClientBase.Svr_SpinEventData_N.SpinResp_N.element);
            }
            GameRun.Until(() => !SlotMachineController.Instance.SpinEventDataN.IsFreeSpin, 4000);
            Assert.Equal(0, run.Left);
            Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        });
        Assert.Empty(faults);
    }

    /// <summary>The reply to the spin that started the run, and reel 1 as the game showed it after the run's first spin, before the restart (top row first).</summary>
    static ProtoMessage.SpinResp won;
    static int[] held;

    /// <summary>Enters a machine on a new save, plays the spin that starts its run and one spin of it (shown as paid), then starts the game again on the same folder and enters it again.</summary>
    static GameServer.FreeSpinRun PlayAndRestart(int code, int seed)
    {
        var bar = Enter(code, seed);
        var server = Player.Boot.Server;
        bar.OnSpin();
        GameRun.Until(() => ClientBase.Svr_SpinEventData_N != null);
        won = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        GameRun.Until(() => server.Player.SpinTimes == 2 && ClientBase.Svr_SpinEventData_N.SpinResp_N != won && !Spinning(), 6000);   // the game plays the run's first spin by itself
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        GameRun.Until(() => Shown(reply.strip_start_indexes.Count).SequenceEqual(reply.element));   // shown as paid
        held = Column(1);
        GameRun.ToLobby(UnityEngine.Host.DataPath);   // the game started again on the same folder
        Enter(code);
        return Player.Boot.Server.Player.FreeSpins[code];
    }

    /// <summary>Runs until the game has stopped the reels on a spin reply it had not yet (the run plays its spins by itself).</summary>
    static void NextStop()
    {
        var before = ClientBase.Svr_SpinEventData_N == null ? null : ClientBase.Svr_SpinEventData_N.SpinResp_N;
        GameRun.Until(() => ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != before && !Spinning(), 6000);
    }
}

// Jobs of the start: boot to the lobby, the server clock.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLogsInAsGuestAndShowsTheLobby()
    {
        Assert.Empty(GameRun.Faults(GameRun.ToLobby));
        var server = Player.Boot.Server.Player;
        var zone = ClientBase.JoinZoneResp_N;
        Assert.Equal(server.Chips, zone.chips);
        Assert.Equal("LEVEL  " + server.Level, GameRun.Texts("LevelTex").Single());
        Assert.Equal(zone.machine_info.Count, Host.AllObjects.Count(g => g.name == "SlotMachineItem" && g.activeInHierarchy));

        // A new player's top bar counts the starting chips in once the welcome bonus is collected.
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        Assert.Equal(0, coins.CurNumber);
        GameRun.Until(() => GameRun.Active<WelcomeBonus>() != null);
        GameRun.Active<WelcomeBonus>().OnCollect();
        GameRun.Until(() => coins.CurNumber == server.Chips);
        Assert.Equal(server.Chips.ToString("N0"), coins.CurText.text);
    }

    [Fact]
    public void ClockSyncsWithTheTimeService()
    {
        GameRun.Boot();
        GameRun.Until(() => TimeManager.Instance != null && TimeManager.Instance.Sync);
        Assert.InRange((TimeManager.Instance.Now() - DateTime.Now).TotalSeconds, -5, 5);
    }
}

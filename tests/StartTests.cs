// Jobs of the start: boot to the lobby, the server clock, the engine's quit and pause.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void BootLogsInAsGuestAndShowsTheLobby()
    {
        GameRun.ToLobby();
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

    [Fact]
    public void QuitSavesTheMusicSwitchForTheNextStart()
    {
        GameRun.ToLobby();
        GameRun.Active<TopBar>().OnShowSettingsView();
        GameRun.Active<SettingsView>().OnMusic();
        Assert.False(UserModel.Instance.IsMusic);
        Host.Quit();
        string save = Host.DataPath;
        Host.DataPath = Path.Combine(Path.GetTempPath(), "slots-test-" + Guid.NewGuid().ToString("N"));   // nothing after the quit writes to its save
        GameRun.Boot(save);
        GameRun.Until(() => GameRun.IsOpen("Home"));
        Assert.False(UserModel.Instance.IsMusic);
        Assert.False(MusicManager.Instance.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PauseSchedulesTheRemindersAndResumeCancelsThem()
    {
        GameRun.ToLobby();
        LocalNotification.Scheduled.Clear();
        GameRun.Active<BottomBarHome>().OnBonusHourlyCollect();
        GameRun.Until(() => ClientBase.BonusHourlyEventData_N != null && ClientBase.BonusHourlyEventData_N.TimeLeft.TotalMinutes > 59);
        Host.Pause(true);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, LocalNotification.Scheduled.Select(n => n.Id).OrderBy(i => i));
        Assert.InRange(LocalNotification.Scheduled.Single(n => n.Id == 1).DelayMs, 59 * 60000, 3600000);   // when the hourly bonus is ready again
        Host.Pause(false);
        Assert.Empty(LocalNotification.Scheduled);
    }
}

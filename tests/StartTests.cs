// Jobs of the start: boot to the lobby, a restart on the same save folder, welcome back, the server clock, the engine's quit and pause.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Boots the game against a stub server and checks the start: a guest login reaching the lobby with
/// the server's chips, level and machine tiles; a restart on the same save folder keeping the
/// player; welcome-back and add-reward payouts after days away; lobby popups after a machine visit;
/// time sync; the music switch kept across a quit; reminders on pause; and the event dispatcher
/// when a handler unregisters mid-dispatch. Tests move server time by replacing
/// Player.Boot.Server.Clock with a lambda. They act as a returning player by booting again on
/// Host.DataPath.
/// </summary>
public class StartTests
{
    [Fact]
    public void BootLogsInAsGuestAndShowsTheLobby()
    {
        // Faults gathers what the action raises, so an empty result means reaching the lobby
        // raised nothing.
        Assert.Empty(GameRun.Faults(() => GameRun.ToLobby()));
        var server = Player.Boot.Server.Player;
        var zone = ClientBase.JoinZoneResp_N;
        Assert.Equal(server.Chips, zone.chips);
        Assert.Equal("LEVEL  " + server.Level, GameRun.Texts("LevelTex").Single());
        // Each machine listed in the join reply must have exactly one active lobby tile.
        Assert.Equal(zone.machine_info.Count, Host.AllObjects.Count(g => g.name == "SlotMachineItem" && g.activeInHierarchy));

        // A new player's top bar counts the starting chips in once the welcome bonus is collected.
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        // The server already holds the starting chips, but the counter stays at zero until the
        // welcome bonus is collected.
        Assert.Equal(0, coins.CurNumber);
        GameRun.Until(() => GameRun.Active<WelcomeBonus>() != null);
        GameRun.Active<WelcomeBonus>().OnCollect();
        GameRun.Until(() => coins.CurNumber == server.Chips);
        Assert.Equal(server.Chips.ToString("N0"), coins.CurText.text);
    }

    [Fact]
    public void ARestartOnTheSameFolderLogsTheSamePlayerBackIn()
    {
        GameRun.ToLobby();
        var first = Player.Boot.Server.Player;
        DateTime later = Player.Boot.Server.Clock().AddHours(2);   // two hours of game time played (`run 216000`)
        // The lambda returns a fixed instant, so server time stays at those two hours ahead
        // instead of advancing.
        Player.Boot.Server.Clock = () => later;
        GameRun.Until(() => GameRun.Active<WelcomeBonus>() != null);
        GameRun.Active<WelcomeBonus>().OnCollect();
        var bar = GameRun.Active<BottomBarHome>();
        GameRun.Until(() => bar.ReadyBH.activeSelf);
        bar.OnBonusHourlyCollect();   // play that changes the chips
        // This waits on the first login's player object until the hourly bonus lifts its chips
        // above the settings' start.
        GameRun.Until(() => first.Chips > Player.Boot.Server.Settings.StartChips);
        GameRun.Active<TopBar>().OnShowSettingsView();
        Assert.Equal("USER ID: " + first.Id, GameRun.Texts("UIDValueTex").Single());   // the server's user name is the id

        // Booting again on the same save folder yields a new player object, so it is compared with
        // the first by id and chips.
        GameRun.ToLobby(Host.DataPath);
        var again = Player.Boot.Server.Player;
        Assert.Equal(first.Id, again.Id);
        Assert.Equal(first.Chips, ClientBase.JoinZoneResp_N.chips);
        Assert.False(ClientBase.JoinZoneResp_N.is_new_user);
        // The server's clock goes on from there: the hourly bonus collected is an hour away at most.
        Assert.InRange(ClientBase.BonusHourlyEventData_N.TimeLeft, TimeSpan.FromSeconds(1), TimeSpan.FromHours(1));
        // 300 frames give any queued popup time to appear; a returning player must get neither
        // bonus view.
        GameRun.Run(300);
        Assert.Null(GameRun.Active<WelcomeBonus>());
        Assert.Null(GameRun.Active<WelcomeBackBonusView>());
    }

    [Fact]
    public void AfterTheSettingsDaysAwayALoginPaysWelcomeBackAndTheAddReward()
    {
        GameRun.ToLobby();
        var settings = Player.Boot.Server.Settings;
        int days = int.Parse(settings.Attr("welcomeBackDays"));
        var add = settings.Root.Element("AddReward");
        long chips = Player.Boot.Server.Player.Chips;
        // Both reboots set their clocks from this last-seen time. With welcomeBackDays of 7, the
        // first is 8 days on, and TextDays must read "8".
        DateTime left = Player.Boot.Server.Clock();   // last seen on the game's clock

        GameRun.Boot(Host.DataPath);
        var server = Player.Boot.Server;
        server.Clock = () => left.AddDays(days + 1);
        GameRun.Until(() => GameRun.Active<WelcomeBackBonusView>() != null);
        Assert.Equal((days + 1).ToString(), GameRun.Texts("TextDays").Single());
        long bonus = long.Parse(settings.Attr("welcomeBackBonus"));
        // The server has paid both the welcome-back bonus and the AddReward num at login, before
        // either view is collected.
        Assert.Equal(chips + bonus + (int)add.Attribute("num"), server.Player.Chips);
        GameRun.Active<WelcomeBackBonusView>().OnCollectClick();
        GameRun.Until(() => GameRun.Active<ReceiveAddRewardView>() != null);
        Assert.Equal(((int)add.Attribute("num")).ToString("N0"), GameRun.Texts("TextBonus").Single());
        GameRun.Active<ReceiveAddRewardView>().OnCollectClick();
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        GameRun.Until(() => coins.CurNumber == server.Player.Chips);

        // Back a day later: neither again.
        GameRun.Boot(Host.DataPath);
        // This is one day after the previous login at days + 1, well inside the away gap, so chips
        // stay as the first payout left them.
        Player.Boot.Server.Clock = () => left.AddDays(days + 2);
        GameRun.Until(() => ClientBase.JoinZoneResp_N != null);
        GameRun.Run(300);
        Assert.Null(GameRun.Active<WelcomeBackBonusView>());
        Assert.Equal(chips + bonus + (int)add.Attribute("num"), Player.Boot.Server.Player.Chips);
    }

    [Fact]
    public void AfterAReturnFromAMachineTheLobbysPopupsStillShow()
    {
        GameRun.ToLobby();
        // The first ToLobby makes a new player; the second reuses its save, so the lobby treats
        // the player as returning.
        GameRun.ToLobby(Host.DataPath);   // a returning player: the lobby queues its popups
        SlotMachineTests.Enter(1);
        GameRun.Active<TopBar>().OnToHome();
        GameRun.Until(() => GameRun.IsOpen("Home") && !GameRun.IsOpen("Loading"));
        GameRun.Run(300);

        // The server gives the player chips while the lobby is up.
        Player.Boot.Server.Send("updateUserAddReward", new ProtoMessage.UpdateUserAddRewardResp { num = 7000, type = 1, desc = "gift" });
        // Send only delivers the message to the game; AddChips credits the same 7000 to the
        // server's balance, so both agree.
        Player.Boot.Server.AddChips("userAddReward", 7000);
        GameRun.Until(() => GameRun.Active<ReceiveAddRewardView>() != null);
        Assert.Equal("7,000", GameRun.Texts("TextBonus").Single());
    }

    [Fact]
    public void ClockSyncsWithTheTimeService()
    {
        GameRun.Boot();
        GameRun.Until(() => TimeManager.Instance != null && TimeManager.Instance.Sync);
        // The synced time must be within five seconds of the machine's local clock.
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
        // Pointing DataPath at a new temp folder keeps the earlier save, held in save, untouched
        // for the reboot.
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
        // Waiting for more than 59 minutes left ensures the hourly timer restarted before the
        // pause.
        GameRun.Until(() => ClientBase.BonusHourlyEventData_N != null && ClientBase.BonusHourlyEventData_N.TimeLeft.TotalMinutes > 59);
        int width = Screen.width;
        Host.Pause(true);
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, LocalNotification.Scheduled.Select(n => n.Id).OrderBy(i => i));
        // 59 * 60000 ms is 3,540,000, so the reminder must fall between 59 and 60 minutes.
        Assert.InRange(LocalNotification.Scheduled.Single(n => n.Id == 1).DelayMs, 59 * 60000, 3600000);   // when the hourly bonus is ready again
        Host.Pause(false);
        Assert.Empty(LocalNotification.Scheduled);
        Assert.Equal(width, Screen.width);   // the start's render width, even, is kept on resume
        Assert.Equal(0, width % 2);
    }

    [Fact]
    public void AHandlerThatDispatchesAnotherEventAndThenUnregistersLeavesTheNextHandlerToRun()
    {
        int nextRan = 0;
        Dispatcher.DispatchEventHandler inner = d => null, next = d => { nextRan++; return null; }, first = null;
        // first is declared null before it is assigned, so the lambda can pass itself to
        // Unregister.
        first = d => { Dispatcher.Dispatch("TestInner"); Dispatcher.Unregister("TestOuter", first); return null; };
        Dispatcher.Register("TestInner", inner);
        Dispatcher.Register("TestOuter", first);
        Dispatcher.Register("TestOuter", next);
        // first dispatches TestInner and unregisters itself while TestOuter's handlers run; next
        // must still run exactly once.
        Dispatcher.Dispatch("TestOuter");
        Dispatcher.Unregister("TestOuter", next);
        Dispatcher.Unregister("TestInner", inner);
        Assert.Equal(1, nextRan);
        // After next is also removed, TestOuter has no handler left registered.
        Assert.False(Dispatcher.IsEventRegistered("TestOuter"));
    }
}

// Jobs of the lobby bonuses: the hourly collect, the e-mail offer after it, the daily wheel, a refused daily spin.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test boots a fresh game and presses the bonus views by calling their handlers directly. It
/// then compares three things: the server's player record, the client's last zone reply and the top
/// bar's animated coin counter.
/// </summary>
public class BonusTests
{
    /// <summary>To the lobby as a new player, with the welcome bonus collected and counted in.</summary>
    static GameServer.PlayerState Lobby(Action<GameServer.Settings> settings = null)
    {
        // Boot resets the game's static fields and picks a new data folder, so every call starts
        // as a new player.
        GameRun.Boot();
        // Settings change right after boot and before any frame runs, so the server uses them from
        // the first frame.
        if (settings != null) settings(Player.Boot.Server.Settings);
        GameRun.Until(() => GameRun.IsOpen("Home") && !GameRun.IsOpen("Loading") && ClientBase.JoinZoneResp_N != null);
        GameRun.Until(() => GameRun.Active<WelcomeBonus>() != null);
        GameRun.Active<WelcomeBonus>().OnCollect();
        var player = Player.Boot.Server.Player;
        // Waiting until the animated counter reaches the server's chip count lets later chip
        // comparisons start from a settled display.
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == player.Chips);
        return player;
    }

    /// <summary>Lets time pass in big frames (the server's clock goes with the game's).</summary>
    static void Pass(TimeSpan span)
    {
        // Each frame advances 120 seconds of game time. For example, 60 minutes gives 3600 / 120 +
        // 1 = 31 frames; the extra frame covers the truncated remainder. The finally block
        // restores the 1/30 step even if Run throws, so later waits use normal frames.
        Host.FrameStep = 120;
        try { GameRun.Run((int)(span.TotalSeconds / 120) + 1); }
        finally { Host.FrameStep = 1 / 30f; }
    }

    /// <summary>Collects the hourly bonus from the bottom bar once it shows ready, until it counts down again.</summary>
    static void CollectHourly(BottomBarHome bar)
    {
        // Both flags are checked, so a half-switched bar does not count as ready.
        GameRun.Until(() => bar.ReadyBH.activeSelf && !bar.NotReadyBH.activeSelf);
        bar.OnBonusHourlyCollect();
        // The not-ready state coming back shows that the collect has been answered.
        GameRun.Until(() => bar.NotReadyBH.activeSelf);
    }

    [Fact]
    public void HourlyCollectPaysAndRestartsTheTimer()
    {
        var player = Lobby();
        var settings = Player.Boot.Server.Settings;
        var bar = GameRun.Active<BottomBarHome>();
        for (int hour = 0; hour < 2; hour++)
        {
            // Only the second round needs the wait; the first collect is ready right after the
            // welcome bonus.
            if (hour > 0) Pass(TimeSpan.FromMinutes(settings.HourlyMinutes));   // ready again by both clocks
            long chips = player.Chips;
            CollectHourly(bar);
            Assert.Equal(chips + settings.HourlyBonus, player.Chips);
            // The client's zone reply must carry the same chip count as the server, not just the
            // server's record.
            Assert.Equal(player.Chips, ClientBase.JoinZoneResp_N.chips);
            Assert.False(bar.ReadyBH.activeSelf);
            // For example, HourlyMinutes 60 gives "IN 59:", which is exactly the six characters
            // compared.
            Assert.Equal("IN " + (settings.HourlyMinutes - 1) + ":", bar.TimeTexBH.text.Substring(0, 6));
            var coins = GameRun.Active<TopBar>().CoinNumberStep;
            GameRun.Until(() => coins.CurNumber == player.Chips);
            // The "N0" format uses the current culture's group separator, the same one the counter
            // text is expected to use.
            Assert.Equal(player.Chips.ToString("N0"), coins.CurText.text);
        }
    }

    [Fact]
    public void TheSecondHourlyCollectOffersTheEmailBonus()
    {
        var player = Lobby();
        var server = Player.Boot.Server;
        var bar = GameRun.Active<BottomBarHome>();
        CollectHourly(bar);
        Pass(TimeSpan.FromMinutes(server.Settings.HourlyMinutes));
        CollectHourly(bar);
        GameRun.Until(() => GameRun.Active<EmailBonusView>() != null);
        var view = GameRun.Active<EmailBonusView>();
        // The bonus comes from the settings attribute "emailBonus"; int.Parse throws if the
        // attribute is missing or not a number.
        int bonus = int.Parse(server.Settings.Attr("emailBonus"));
        Assert.Equal(bonus.ToString("N0"), view.BonusText.text);
        long chips = player.Chips;
        view.EmailInput.text = "player@example.com";
        view.OnSubmitClick();
        // The view deactivating is taken as the sign that the submit round trip is finished.
        GameRun.Until(() => !view.gameObject.activeSelf);
        Assert.Equal("player@example.com", player.Email);
        Assert.Equal(chips + bonus, player.Chips);
        Assert.Equal(player.Chips, ClientBase.JoinZoneResp_N.chips);
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        GameRun.Until(() => coins.CurNumber == player.Chips);
    }

    /// <summary>Opens the wheel from the bottom bar's daily button, spins it and waits until it closes.</summary>
    static BonusDaily SpinDaily()
    {
        var bar = GameRun.Active<BottomBarHome>();
        GameRun.Until(() => bar.BtnDailyBonusReady.gameObject.activeSelf);
        bar.OnBonusDaily();
        var wheel = GameRun.Active<BonusDaily>();
        // The wheel gets two frames after it opens before the spin is pressed.
        GameRun.Run(2);
        wheel.OnSpin();
        GameRun.Until(() => !wheel.gameObject.activeSelf);
        return wheel;
    }

    [Fact]
    public void DailyWheelStopsOnTheServersSlotAndPaysWithTheStreak()
    {
        var player = Lobby();
        var settings = Player.Boot.Server.Settings;
        for (int day = 1; day <= 2; day++)
        {
            if (day > 1)   // the next day, in a new start on the same save: the zone reply carries the streak, which the wheel's row shows
            {
                Pass(TimeSpan.FromHours(settings.DailyHours));
                // This reboots on the same data folder, so the save and the server's streak carry
                // over. The player reference must be fetched again after the boot.
                GameRun.ToLobby(Host.DataPath);
                player = Player.Boot.Server.Player;
            }
            long chips = player.Chips;
            BonusDaily wheel = null;
            // Faults captures console output during the spin; an empty result means no exception
            // or stack-trace line was logged.
            Assert.Empty(GameRun.Faults(() => wheel = SpinDaily()));
            int index = ClientBase.DailyBonusResp_N.bonus_index;
            // StreakMul is indexed by day - 1, so day 1 uses the first multiplier and day 2 the
            // second.
            double mul = settings.StreakMul[day - 1];
            Assert.Equal(day, player.ContinueDays);
            Assert.Equal(mul, ClientBase.DailyBonusCollectResp_N.mul);
            // Each slot sits 30 degrees apart. For example, index 3 with a wheel at z = 450 gives
            // 450 - 90 = 360, which IEEERemainder folds to 0. That is within the half-degree
            // allowed.
            Assert.InRange(Math.IEEERemainder(wheel.MiddleGo.transform.localEulerAngles.z - index * 30, 360), -0.5, 0.5);
            Assert.Equal(Color.red, wheel.BonusTexList[index].color);
            // The payout is truncated by the int cast. For example, a slot of 1500 with mul 1.5
            // pays 2250.
            Assert.Equal((int)(settings.DailyBonus[index] * mul), wheel.BonusCollectNum);
            Assert.Equal(chips + (long)(settings.DailyBonus[index] * mul), player.Chips);
            Assert.Equal(player.Chips, ClientBase.JoinZoneResp_N.chips);
            var coins = GameRun.Active<TopBar>().CoinNumberStep;
            GameRun.Until(() => coins.CurNumber == player.Chips);
        }
    }

    [Fact]
    public void ADailySpinTheServerRefusesClosesTheWheelUnpaid()
    {
        var player = Lobby();
        var server = Player.Boot.Server;
        server.Clock = () => DateTime.UtcNow.AddHours(-1);   // the server's day began an hour later than the game counted
        long chips = player.Chips;
        var wheel = SpinDaily();
        Assert.Equal(chips, player.Chips);
        Assert.Equal(chips, ClientBase.JoinZoneResp_N.chips);
        // Waits until the client's daily countdown shows more than 59 minutes left.
        GameRun.Until(() => ClientBase.DailyBonusEventData_N.TimeLeft > TimeSpan.FromMinutes(59));
    }

    [Fact]
    public void APlayerWhoCannotCoverTheBetGetsTheBankruptBonus()
    {
        var player = Lobby(s => s.StartChips = s.Bets[0] / 2);   // a new player starts below the lowest bet
        var server = Player.Boot.Server;
        GameRun.Active<SlotMachineItem>().OnClick();
        GameRun.Until(() => GameRun.Active<BottomBar>() != null && SlotMachineController.Instance != null);
        // Runs 200 frames in the machine before the first spin is pressed.
        GameRun.Run(200);
        long chips = player.Chips;
        GameRun.Active<BottomBar>().OnSpin();
        GameRun.Until(() => GameRun.Active<BankruptBonus>() != null);
        // The expected bonus is the current bet times the "brokenBets" attribute, multiplied in
        // long. For example, bet 100 with brokenBets 10 gives 1000. It is checked before
        // OnCollect, so the server has already paid it.
        long bonus = (long)SlotMachineController.Instance.BetEventDataN.Bet * int.Parse(server.Settings.Attr("brokenBets"));
        Assert.Equal(chips + bonus, player.Chips);
        Assert.Equal(bonus.ToString("N0"), GameRun.Active<BankruptBonus>().ChipsText.text);
        GameRun.Active<BankruptBonus>().OnCollect();
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        // Both conditions must hold: the counter settled and the bonus view closed.
        GameRun.Until(() => coins.CurNumber == player.Chips && GameRun.Active<BankruptBonus>() == null);
    }
}

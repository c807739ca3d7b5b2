// ReelVegas (22) and GoldDiggin (21): ReelVegas's bonus reel and its jackpots, its respins; GoldDiggin's jackpot tiers, free spins and chips.
using System;
using System.Linq;
using Xunit;
using static SlotMachineTests;

public class MachineReelVegasGoldDigginTests
{
    [Fact]
    public void AJackpotPoolThatFellSinceTheLastRefreshStandsStillWhileAnEarlierOneEasesUp()
    {
        GameRun.ToLobby();
        var manager = SlotJackpotManager.Instance;
        SlotJackpotManager.WickedJackpotOldInfo = new ProtoMessage.WickedJackpot { jackpot_list = { 1000, 5000 } };
        SlotJackpotManager.WickedJackpotCurInfo = new ProtoMessage.WickedJackpot { jackpot_list = { 1300, 100 } };   // the second pool was won and began again
        manager.JackpotRefreshCountdown = TimeSpan.FromSeconds(20);
        var pools = manager.GetWickJackpotCurrentInfoDictionary();
        Assert.Equal(10, pools[0].speed);   // 1100 to 1300 in the 20 s left
        Assert.Equal(0, pools[1].speed);
        Assert.Equal(100, pools[1].curValue);
    }

    [Fact]
    public void AReelVegasJackpotStopsItsBonusReelOnTheLevelAndPaysWhatTheLabelShowed()
    {
        var bar = Enter(22, 3);
        var server = Player.Boot.Server;
        var machine = server.Machine(22);
        for (int i = 0; i < 5; i++)
            machine.Strips[i] = Enumerable.Repeat(3, 10).ToArray();   // the top symbol everywhere: a line of it on every reel
        var game = (SlotMachineController_ReelVegas)SlotMachineController.Instance;
        var labels = (System.Collections.Generic.List<NumberStepReelVegasJackpot>)typeof(SlotMachineController_ReelVegas).GetField("NumberStepReelVegasJackpotValueTextList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(game);
        var texts = labels.Skip(1).Select(l => SlotFeatureTests.NumberText(l)).ToList();   // types 1 to 6
        GameRun.Until(() => SlotJackpotManager.WickedJackpotCurInfo != null && Enumerable.Range(0, 6).All(k => texts[k].text == SlotJackpotManager.WickedJackpotCurInfo.jackpot_list[k].ToString("N0")));
        var shown = texts.Select(t => long.Parse(t.text, System.Globalization.NumberStyles.AllowThousands)).ToList();
        long chips = server.Player.Chips;
        bar.OnSpin();
        var view = (TipReelVegasJackpotWin)typeof(SlotMachineController_ReelVegas).GetField("tipReelVegasJackpotWin", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(game);
        GameRun.Until(() => view.BgImage.gameObject.activeInHierarchy);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        int type = reply.jackpot_type;
        long won = reply.jackpot_value[0];
        // The bonus reel stops its level's symbol in the middle row; the pool paid is the one its label showed (multiple 1 at bet 200).
        Assert.Equal(16 + type, Reels()[5][1]);
        Assert.Equal(shown[type - 1] + 2, won);   // the label's pool and this bet's share
        Assert.Equal(chips - 200 + reply.win_sum + won, server.Player.Chips);
        GameRun.Until(() => view.IsJackpotEndAuto);
        Assert.Equal(won.ToString("N0"), view.WinNumberText.CurText.text);
        view.OnJackpotEffectEnd();
        GameRun.Until(() => !view.BgImage.gameObject.activeInHierarchy && !bar.IsSpining);
        // The label restarts where the pool does.
        Assert.Equal(server.Jackpots[22][type - 1].ToString("N0"), texts[type - 1].text);
        Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
    }

    [Theory, InlineData(21, 9), InlineData(22, 9), InlineData(23, 8)]
    public void AWinningLineLightsOnlyTheReelsItPaysOn(int code, int other)
    {
        var bar = Enter(code, 3);
        var machine = Player.Boot.Server.Machine(code);
        for (int i = 0; i < 5; i++)
            machine.Strips[i] = Enumerable.Repeat(i < 3 ? 7 : other, 10).ToArray();   // every line pays three 7s, then another symbol
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reels = SlotMachineController.Instance.CurReelSymbolResultListDic;
        GameRun.Until(() => reels[0].All(s => s.IsLineRewardEffect));
        Assert.True(reels[1].Concat(reels[2]).All(s => s.IsLineRewardEffect));
        Assert.DoesNotContain(reels.Where(r => r.Key >= 3).SelectMany(r => r.Value), s => s.IsLineRewardEffect);
    }

    [Fact]
    public void GoldDigginsFreeSpinsPayTheColossalSymbolTheyShow()
    {
        var bar = Enter(21, 3);
        var server = Player.Boot.Server;
        var machine = server.Machine(21);
        for (int i = 0; i < 5; i++)
        {
            machine.Strips[i] = i % 2 == 0 ? new[] { 2, 5, 6 } : new[] { 7, 8, 9 };   // a scatter on reels 0, 2 and 4: five free spins
            machine.FreeStrips[i] = i == 0 ? new[] { 11, 9, 8 } : i == 2 ? new[] { 0, 11, 0 } : new[] { 9, 9, 9 };
        }
        var gold = (SlotMachineController_GoldDiggin)SlotMachineController.Instance;
        bar.OnSpin();
        GameRun.Until(() => gold.FreespinStartView.gameObject.activeInHierarchy);
        var run = server.Player.FreeSpins[21];
        Assert.Equal(5, run.Left);
        gold.OnClickFreespinStart();
        // Each free spin shows an 11 on reel 0 and a colossal 11 on reels 1 to 3 (reel 2's middle, reels 1 and 3 hidden):
        // each line from the 11's row pays four 11s (5 times bet/BaseBet), whatever the hidden reels' strips hold.
        long win = 0;
        for (int n = 1; n <= 5; n++)
        {
            GameRun.Until(() => run.Played == n && !bar.IsSpining);
            int row = Array.IndexOf(Reels()[0], 11);
            Assert.Equal(11, Reels()[2][1]);
            Assert.Equal(machine.LineRows.Count(l => l[0] == row) * 5 * 100 / 20, ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum);
            win += ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
        }
        GameRun.Until(() => gold.FreespineEndView.gameObject.activeInHierarchy);
        Assert.Equal(win, run.Win);
        GameRun.Until(() => { gold.OnClickFreeSpinEnd(); return !gold.FreespineEndView.gameObject.activeInHierarchy && !bar.IsSpining; });
        Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
    }

    [Fact]
    public void AReelOfWildsHoldsReelVegasForARespinThatPaysOnIt()
    {
        var bar = Enter(22, 72);   // seed 72: the first spin stops reel 1 on its three wilds
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => ClientBase.Svr_SpinEventData_N != null);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(new[] { 1 }, reply.sticky_list);
        Assert.Equal(1, reply.free_spin_num);
        long first = reply.win_sum;
        var run = server.Player.FreeSpins[22];
        // The game plays the respin by itself, its reel 1 held: the server pays it as shown, at no bet.
        GameRun.Until(() => server.Player.SpinTimes == 2 && !bar.IsSpining, 6000);
        Assert.Equal(new[] { 1, 1, 1 }, Reels()[1]);
        reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(new[] { 1, 1, 1 }, new[] { reply.element[1], reply.element[6], reply.element[11] });
        Assert.Equal(new[] { 0, 0 }, new[] { run.Left, run.Held.Count });
        Assert.Equal(chips - 200 + first + reply.win_sum, server.Player.Chips);
        GameRun.Until(() => !bar.IsSpining && server.Player.SpinTimes == 2 && ClientBase.JoinZoneResp_N.chips == server.Player.Chips);
    }

    [Fact]
    public void ReelVegasJoinedInARespinShowsItsHeldReelAndPlaysIt()
    {
        GameRun.ToLobby();
        var server = Player.Boot.Server;
        var run = new GameServer.FreeSpinRun { Left = 1, Bet = 200, Mode = 1 };
        run.Held[3] = 12;   // reel 3 held on its three wilds
        server.Player.FreeSpins[22] = run;
        var bar = Enter(22);
        Assert.Equal(new[] { 3 }, ClientBase.JoinRoomResp_N.sticky_list);
        var reel = SlotMachineController.Instance.CurReelSymbolListDic[3];
        Assert.Equal(new[] { 1, 1, 1 }, reel.Skip(1).Take(3).Select(x => x.CurSymbolData.Id));   // its rows, above the one below them
        string[] faults = GameRun.Faults(() => { bar.OnSpin(); GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining, 6000); });   // the player spins the respin
        Assert.Empty(faults);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(new[] { 1, 1, 1 }, Reels()[3]);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { reply.element[3], reply.element[8], reply.element[13] });
        Assert.Equal(new[] { 0, 0 }, new[] { run.Left, run.Held.Count });
    }
}

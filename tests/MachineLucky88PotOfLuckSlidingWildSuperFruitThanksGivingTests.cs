// Machines 14 to 18: wild multiples shown and paid (Lucky88, PotOfLuck, SuperFruit), PotOfLuck's pots in free spins, the sliding wild (SlidingWild, ThanksGiving).
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MachineLucky88PotOfLuckSlidingWildSuperFruitThanksGivingTests
{
    [Theory, InlineData(16, 13), InlineData(18, 4)]
    public void AWildSlidesIntoTheMiddleRowWhoseLineIsPaidAfterTheSlide(int code, int seed)
    {
        var bar = Enter(code, seed);   // seeds 13, 4: the first spin's wild slides into the middle row and makes its line
        long chips = Player.Boot.Server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        var slot = SlotMachineController.Instance;
        var middle = Enumerable.Range(0, 3).Select(i => slot.CurReelSymbolResultDataListDic[i][1]).ToList();   // the middle row as the game reads it after the slide
        Assert.NotEqual(middle.Select(s => s.Id), reply.element.Skip(3).Take(3));   // the grid sent is the one drawn, before the slide
        var line = reply.line_pay.Single(p => p.index == 0);   // the middle line
        Assert.Contains(middle, s => s.Type == 1);
        Assert.All(middle, s => Assert.True(s.Type == 1 || s.Id == line.type));
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == chips - bar.BetEventData.Bet + reply.win_sum);
    }

    static BottomBar Enter(int code, int seed, Action<GameServer.PlayerState> newPlayer = null)
    {
        GameRun.ToLobby(newPlayer: newPlayer);
        var bar = SlotMachineTests.Enter(code);
        Player.Boot.Server.Random = new System.Random(seed);
        return bar;
    }
}

// GoldDiggin (21): its chips, shown by the bet's tier, the chip bonus's respins and its pay, its coins and the grand of 15 chips.
using System.Linq;
using Xunit;
using static SlotMachineTests;

public class MachineGoldDigginChipsTests
{
    /// <summary>Reels 0 and 1 full of chips (six: the bonus starts), the others none.</summary>
    static GameServer.MachineDef SixChips()
    {
        var machine = Player.Boot.Server.Machine(21);
        for (int i = 0; i < 5; i++)
            machine.Strips[i] = i < 2 ? new[] { 12, 12, 12 } : new[] { 7, 8, 9 };
        return machine;
    }

    [Fact]
    public void ChipsShowAsTheBetsTier()
    {
        var bar = Enter(21, 3);
        var machine = Player.Boot.Server.Machine(21);
        for (int i = 0; i < 5; i++)
            machine.Strips[i] = i == 0 ? new[] { 12, 12, 12 } : new[] { 7, 8, 9 };   // three chips: no bonus
        bar.BetMax();   // 500: the second tier, chip 13
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(new[] { 0, 0 }, new[] { reply.chipInfo.Count, reply.chip_bonus_left_spin_num });
        Assert.Equal(new[] { 13, 13, 13 }, Reels()[0]);
        // Each shows a value or a coin (the game draws them for show: no bonus, no pay).
        Assert.All(SlotMachineController.Instance.CurReelSymbolResultListDic[0].Cast<SymbolController_GoldDiggin>(), s => Assert.True(s.ChipJackpotImg.gameObject.activeSelf || s.ChipValueText.text != ""));
    }

    [Fact]
    public void SixChipsStartTheChipBonusWhoseRespinsPayItsChips()
    {
        var bar = Enter(21, 3);
        var server = Player.Boot.Server;
        SixChips();
        var gold = (SlotMachineController_GoldDiggin)SlotMachineController.Instance;
        long chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => gold.ChipBonusStartView.gameObject.activeInHierarchy);
        var first = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(new[] { 0, 5, 10, 1, 6, 11 }.OrderBy(p => p), first.chipInfo.Select(c => c.position));
        Assert.Equal(3, first.chip_bonus_left_spin_num);
        gold.OnClickChipBonusStart();
        // Three respins at no bet land no chip; the last pays each chip its multiple of the bet (its coins their jackpots), as counted.
        GameRun.Until(() => server.Player.SpinTimes == 4 && !gold.ChipBonusCountBg.gameObject.activeSelf && !bar.IsSpining, 8000);
        var last = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(0, last.chip_bonus_left_spin_num);
        Assert.Equal(new[] { 12, 12, 12 }, Reels()[1]);
        long paid = last.chipInfo.Where(c => c.mul < 997).Sum(c => (long)c.mul * 100) + last.chip_jackpot_win.Sum();
        Assert.Equal(paid, last.win_sum);
        Assert.Equal(paid.ToString("N0"), gold.FreespinTipText.text);
        Assert.Equal(chips - 100 + first.win_sum + paid, server.Player.Chips);
        Assert.Null(server.Player.ChipBonus);
        Assert.Equal(first.win_sum + paid, server.Player.Tournaments[1].WinSum);   // the bonus's pay counts in the bet's tournament tier
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void CoinsPayTheirJackpotsAndFifteenChipsTheGrandAsLabelled()
    {
        var bar = Enter(21, 3, p => p.Level = 5);   // level 5 opens the 5,000 bet, where every jackpot is open (times 50)
        var server = Player.Boot.Server;
        server.Settings.Root.Elements("ChipBonus").Single().SetAttributeValue("multiples", "997,998,999");   // coins only
        var machine = SixChips();
        var gold = (SlotMachineController_GoldDiggin)SlotMachineController.Instance;
        bar.BetMax();
        // The labels of types 1 to 4 show the pools' starts (times 50) as the game holds them: nothing is bet on them yet.
        var labels = new[] { gold.JackpotValue1, gold.JackpotValue2, gold.JackpotValue3, gold.JackpotValue4 }.Select(l => SlotFeatureTests.NumberText(l)).ToList();
        GameRun.Until(() => SlotJackpotManager.ClaimJackpotRespList?.ContainsKey(21) == true && Enumerable.Range(1, 4).All(t => labels[t - 1].text == (SlotFeatureTests.Pool(t) * 50).ToString("N0")));
        var started = labels.Select(l => long.Parse(l.text, System.Globalization.NumberStyles.AllowThousands)).ToList();
        bar.OnSpin();
        GameRun.Until(() => gold.ChipBonusStartView.gameObject.activeInHierarchy);
        for (int i = 2; i < 5; i++)
            machine.Strips[i] = new[] { 12, 12, 12 };   // the first respin fills the other nine cells
        var pools = server.Jackpots[21].ToList();
        long chips = server.Player.Chips;
        var view = gold.JackpotWinView;
        Assert.Empty(GameRun.Faults(() => { gold.OnClickChipBonusStart(); GameRun.Until(() => view.MainPanel.activeInHierarchy, 4000); }));
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(15, reply.chipInfo.Count);
        // Each coin pays its pool times 50 (997 the mini, type 4; 999 the major, type 2), the pool then starting again where its label started.
        foreach (var coins in reply.chipInfo.GroupBy(c => c.mul))
            Assert.Equal(new[] { pools[1000 - coins.Key] * 50, started[1000 - coins.Key] }.Take(coins.Count()).ToArray(),
                coins.Select(c => c.jackpot_win).OrderByDescending(w => w).Take(2).ToArray());
        Assert.Equal(reply.chipInfo.Sum(c => c.jackpot_win), reply.win_sum);
        long grand = pools[0] * 50;
        Assert.Equal(chips + reply.win_sum + grand, server.Player.Chips);
        GameRun.Until(() => view.IsJackpotEnd);
        Assert.Equal(grand.ToString("N0"), view.WinNumberText.CurText.text);
        view.OnJackpotEffectEnd();
        Assert.Empty(GameRun.Faults(() => GameRun.Until(() => !gold.ChipBonusCountBg.gameObject.activeSelf && !bar.IsSpining, 8000)));
        Assert.Equal(reply.win_sum.ToString("N0"), gold.FreespinTipText.text);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }

    [Fact]
    public void ARestartDuringTheChipBonusComesBackToItsChipsAndPaysThem()
    {
        var bar = Enter(21, 3);
        var server = Player.Boot.Server;
        server.Settings.Root.Elements("ChipBonus").Single().SetAttributeValue("multiples", "2");
        SixChips();
        bar.OnSpin();
        GameRun.Until(() => ((SlotMachineController_GoldDiggin)SlotMachineController.Instance).ChipBonusStartView.gameObject.activeInHierarchy);
        int bet = server.Player.ChipBonus.Bet;
        // The game quits before the bonus's first respin and starts again on the same folder, where no chip lands any more.
        GameRun.ToLobby(UnityEngine.Host.DataPath);
        server = Player.Boot.Server;
        for (int i = 0; i < 5; i++)
            server.Machine(21).Strips[i] = new[] { 7, 8, 9 };
        long chips = server.Player.Chips;
        int spins = server.Player.SpinTimes;
        Assert.Empty(GameRun.Faults(() => bar = Enter(21)));
        var gold = (SlotMachineController_GoldDiggin)SlotMachineController.Instance;
        Assert.Equal(6, gold.ChipsBonusSymbolListDic.Sum(r => r.Value.Count));   // its chips, held on the bonus reels
        // The game plays its three respins by itself and pays the six chips, twice the bet each.
        Assert.Empty(GameRun.Faults(() => GameRun.Until(() => server.Player.SpinTimes == spins + 3 && !gold.ChipBonusCountBg.gameObject.activeSelf && !bar.IsSpining, 8000)));
        Assert.Null(server.Player.ChipBonus);
        Assert.Equal(chips + 6 * 2 * bet, server.Player.Chips);
        Assert.Equal((12 * bet).ToString("N0"), gold.FreespinTipText.text);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }
}

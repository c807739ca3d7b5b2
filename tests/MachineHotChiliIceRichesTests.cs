// HotChili's sticky wilds, earned by the chilis of its free spins and kept over a restart; IceRiches' ice bonus on its three reels.
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static SlotMachineTests;

public class MachineHotChiliIceRichesTests
{
    [Fact]
    public void HotChilisChilisEarnStickyWildsThatItsFreeSpinsShowAndPayAlsoAfterARestart()
    {
        var bar = Enter(11, 18);   // seed 18: three scatters on the first spin; one chili on the first free spin, four on the second
        var chili = (SlotMachineController_HotChili)SlotMachineController.Instance;
        long chips = Player.Boot.Server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.FreeSpins[11].Played == 1 && chili.FeatureTipList[2].activeSelf);   // one chili: one more for a wild
        var run = Player.Boot.Server.Player.FreeSpins[11];
        GameRun.Until(() => run.Played == 2 && chili.FeatureTipList[3].activeSelf, 4000);
        Assert.Equal(new[] { 0, 3 }, run.Sticky);   // five chilis, two sticky wilds: the left reel's top two cells

        // A restart: the free spins go on with their sticky wilds, the tip the join reply gives.
        bar = Enter(11, 5, dataDir: UnityEngine.Host.DataPath);
        chili = (SlotMachineController_HotChili)SlotMachineController.Instance;
        run = Player.Boot.Server.Player.FreeSpins[11];
        Assert.Equal(new[] { 0, 3 }, ClientBase.JoinRoomResp_N.sticky_list);
        Assert.Equal(1, ClientBase.JoinRoomResp_N.el_count);   // a chili toward the next wild
        GameRun.Until(() => chili.FeatureTipList[3].activeSelf);
        List<int> held = null;
        GameRun.Until(() => { if (run.Left == 1) held = run.Sticky.ToList(); return run.Left == 0 && !bar.IsSpining; }, 8000);
        var reels = chili.CurReelSymbolResultListDic;   // each reel bottom row first
        Assert.All(held, cell => Assert.Equal(13, reels[cell % 3][2 - cell / 3].CurSymbolData.Id));   // the last spin shows its sticky cells wild
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(held.Count, reply.element.Where((id, cell) => held.Contains(cell) && id == 13).Count());
        Assert.Equal(chips - 100 + run.Win, Player.Boot.Server.Player.Chips);
        GameRun.Until(() => chili.FeatureTipList[0].activeSelf && GameRun.Active<TopBar>().CoinNumberStep.CurNumber == Player.Boot.Server.Player.Chips);
    }

    [Fact]
    public void IceRichesSixIceCellsPayTheirColumnsMultiplesTenTimesTheBetAsTheBarAndItsWinViewShow()
    {
        var bar = Enter(13, 3404, newPlayer: p => p.WinnerChallenges.Clear());
        Player.Boot.Server.Settings.Row("IceBonus", 13).SetAttributeValue("chances", "0.1,0.25,0.15");   // with seed 3404: six ice cells, multiples 5, 10, 40, 100, 200; a line of three 9s
        var ice = (SlotMachineController_IceRiches)SlotMachineController.Instance;
        var server = Player.Boot.Server;
        long chips = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => bar.WinNumberStep.CurText.text == "15");   // the line win first, the bonus held back for its view
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.Equal(new[] { 1, 3, 4, 5, 7, 8 }, reply.iceIndexes);
        Assert.Equal(new[] { 5, 10, 40, 100, 200 }, reply.iceMultiplier);
        var view = ice.SlotsIceRichesWin_N;
        GameRun.Until(() => view.gameObject.activeInHierarchy && view.BigWinNumberStep.TarNumber > 0 && view.BigWinNumberStep.CurNumber == view.BigWinNumberStep.TarNumber);
        Assert.Equal(new[] { "355", "100", "x10", "355,000" }, new[] { view.BonusText.text, view.BetText.text, view.BonusMulText.text, view.BigWinNumberStep.CurText.text });
        Assert.Equal("355,015", bar.WinNumberStep.CurText.text);
        Assert.Equal(chips - 100 + 355015, server.Player.Chips);
        GameRun.Until(() => !view.gameObject.activeSelf && GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
    }
}

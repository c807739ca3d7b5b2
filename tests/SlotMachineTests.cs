// Jobs of a slot machine: enter it from a lobby tile, spin from the bottom bar, the server takes the bet and pays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SlotMachineTests
{
    [Fact]
    public void SpinInTheFirstMachineTakesTheBetAndShowsTheServersReels()
    {
        var reply = EnterAndSpinOnce(1);
        Assert.IsType<SlotMachineController_American>(SlotMachineController.Instance);

        Assert.Equal(reply.element, Shown(SlotMachineController.Instance.CurReelSymbolResultListDic.Count));
    }

    [Fact]
    public void AServerMachineLoadsThroughItsBundleAfterItsDownload()
    {
        EnterAndSpinOnce(21);
        Assert.False(GamePlayControllers.IsSlotMachineInLocal);
        Assert.IsType<SlotMachineController_GoldDiggin>(SlotMachineController.Instance);
    }

    [Fact]
    public void TheTopBarCounterShowsTheChipsInAMachineAndBackInTheLobby()
    {
        GameRun.ToLobby();
        var bar = Enter(1);
        var server = Player.Boot.Server;
        Assert.Equal(server.Player.Chips.ToString("N0"), GameRun.Texts("CoinNumberStep").Single());
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining);
        GameRun.Active<TopBar>().OnToHome();
        GameRun.Until(() => GameRun.IsOpen("Home") && !GameRun.IsOpen("Loading"));
        Assert.Equal(server.Player.Chips.ToString("N0"), GameRun.Texts("CoinNumberStep").Single());
    }

    [Fact]
    public void HoldingTheSpinButtonStartsAutoSpinAndATapStopsIt()
    {
        var bar = Enter(1, 8);
        var server = Player.Boot.Server;
        var touch = new UnityEngine.EventSystems.PointerEventData { eligibleForClick = true };
        bar.BtnSpinPress.OnPointerDown(touch);
        GameRun.Run(60);   // held for two seconds
        bar.BtnSpinRelease.OnPointerUp(touch);
        bar.BtnSpin.onClick.Invoke();   // the release's click is the hold's own
        GameRun.Until(() => server.Player.SpinTimes >= 3, 6000);
        bar.BtnSpin.onClick.Invoke();   // a tap stops the auto-spin
        GameRun.Run(600);
        int spins = server.Player.SpinTimes;
        GameRun.Run(600);
        Assert.Equal(spins, server.Player.SpinTimes);
    }

    /// <summary>Every machine's code, from the server's machine table.</summary>
    public static IEnumerable<object[]> Machines()
    {
        var table = System.Xml.Linq.XDocument.Load(Path.Combine(Player.Boot.FindRoot(), "stubs", "GameServer", "Data", "machines.xml"));
        return table.Root.Elements("Machine").Select(m => new object[] { (int)m.Attribute("code") });
    }

    [Theory, MemberData(nameof(Machines))]
    public void EveryMachineSpinsRepeatedlyWithoutAnException(int code)
    {
        int spins = code == 9 ? 200 : 5;   // many on GoldRush: a wild on a winning line, which fills the mine cart above its reel, is rare
        GameRun.ToLobby();
        Player.Boot.Server.Random = new System.Random(code);
        Player.Boot.Server.Settings.Root.Element("FortuneBooster").SetAttributeValue("tier", 4);   // no fortune booster offer after a big win
        Assert.Empty(GameRun.Faults(() =>
        {
            var bar = Enter(code);
            var server = Player.Boot.Server;
            bar.OnSlotInfo();   // the machine's pay table opens and closes
            var payTable = SlotMachineController.Instance.PayTableTip.GetComponent<PayTable>();
            Assert.True(payTable.gameObject.activeInHierarchy);
            payTable.OnBackToGame();
            for (int spin = 1; spin <= spins; spin++)
            {
                // The player taps spin until the spin starts (a tap may first end a win show) and answers the free-spin tips,
                // a new level's higher bet, a big win, IceRiches' ice bonus, the first big win's Rate popup and an ended tournament's prize.
                GameRun.Until(() =>
                {
                    if (server.Player.SpinTimes < spin && !bar.IsSpining) bar.OnSpin();
                    Tap<TipFreeSpinStartStart>(t => t.OnOk());
                    Tap<TipFreeSpinEndStart>(t => t.OnBackToGame());
                    Tap<MaxBetUp>(t => t.OnOK());
                    Tap<RateControllers>(t => t.OnCloseButtonClicked());
                    Tap<SlotsTournamentWinner>(t => t.OnCollect());
                    Tap<TipBigWin>(t => { if (t.BigWinCollectBtn.interactable) t.OnWinBigEffectEnd(); });
                    Tap<SlotsIceRichesWin>(t => t.OnWinBigEffectEnd());
                    var gold = SlotMachineController.Instance as SlotMachineController_GoldDiggin;   // its own free-spin and bonus views
                    if (gold != null && gold.FreespinStartView.gameObject.activeInHierarchy) gold.OnClickFreespinStart();
                    if (gold != null && gold.ChipBonusStartView.gameObject.activeInHierarchy) gold.OnClickChipBonusStart();
                    if (gold != null && gold.FreespineEndView.gameObject.activeInHierarchy) gold.OnClickFreeSpinEnd();
                    return server.Player.SpinTimes >= spin && !bar.IsSpining;
                });
            }
            Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        }));
    }

    static void Tap<T>(Action<T> tap) where T : Component
    {
        var shown = GameRun.Active<T>();
        if (shown != null) tap(shown);
    }

    /// <summary>Taps the machine's lobby tile (twice for a machine still to download), spins once and checks the chips.</summary>
    static ProtoMessage.SpinResp EnterAndSpinOnce(int code)
    {
        var bar = Enter(code, 8);   // seed 8: a first spin with a line win on machines 1 and 21
        var server = Player.Boot.Server;
        long before = server.Player.Chips;
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining);
        var reply = ClientBase.Svr_SpinEventData_N.SpinResp_N;
        Assert.True(reply.win_sum > 0);
        Assert.Equal(before - bar.BetEventData.Bet + reply.win_sum, server.Player.Chips);
        Assert.Equal(server.Player.Chips, ClientBase.JoinZoneResp_N.chips);
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
        return reply;
    }

    /// <summary>Enters the machine from the lobby of a new player (or of the save in dataDir), the server's random numbers seeded first.</summary>
    internal static BottomBar Enter(int code, int seed, System.Action<GameServer.PlayerState> newPlayer = null, string dataDir = null)
    {
        GameRun.ToLobby(dataDir, newPlayer);
        Player.Boot.Server.Random = new System.Random(seed);
        return Enter(code);
    }

    /// <summary>Taps the machine's lobby tile (twice for a machine still to download) and waits for its game to start.</summary>
    internal static BottomBar Enter(int code)
    {
        var server = Player.Boot.Server;
        if (code == 24) GameRun.Until(() => SlotJackpotManager.MammothJackpotCurInfo != null);   // the lobby's first pool refresh: Mammoth reads its pools as it starts
        var tile = Host.AllObjects.Select(g => g.GetComponent<SlotMachineItem>()).First(t => t != null && t.MachineInfo_N != null && t.MachineInfo_N.code == code);
        tile.OnClick();
        GameRun.Until(() => tile.SlotMachineData_N.IsLocal || tile.SlotMachineData_N.MachineDownloadVersion == tile.SlotMachineConfig_N.MachineDownloadVersion);
        if (!tile.SlotMachineData_N.IsLocal)
            tile.OnClick();
        GameRun.Until(() => GamePlayControllers.IsGameStartComplete && !GameRun.IsOpen("Loading"));
        Assert.Equal(code, server.Player.Machine);
        GameRun.Run(60);
        return GameRun.Active<BottomBar>();
    }

    internal static bool Spinning() { return SlotMachineController.Instance.SpinEventDataN.IsSpinning; }

    /// <summary>A reel's symbol ids as the game shows them after the stop, top row first (it holds them bottom first).</summary>
    internal static int[] Column(int reel)
    {
        return SlotMachineController.Instance.CurReelSymbolResultListDic[reel].Select(s => s.CurSymbolData.Id).Reverse().ToArray();
    }

    /// <summary>The symbol ids the machine shows after the stop, reel by reel, top row first.</summary>
    internal static int[][] Reels()
    {
        return SlotMachineController.Instance.CurReelSymbolResultListDic.Keys.OrderBy(reel => reel).Select(Column).ToArray();
    }

    /// <summary>A reel's symbols in a spin reply, top row first (elements go row by row).</summary>
    internal static int[] Reel(ProtoMessage.SpinResp r, int reel)
    {
        int reels = r.strip_start_indexes.Count;
        return Enumerable.Range(0, r.element.Count / reels).Select(row => r.element[row * reels + reel]).ToArray();
    }

    /// <summary>The game's reels as the server lists a spin's elements: row by row from the top, reel by reel.</summary>
    internal static int[] Shown(int reels)
    {
        return Enumerable.Range(0, 3).SelectMany(row => Enumerable.Range(0, reels).Select(reel => Column(reel)[row])).ToArray();
    }

    /// <summary>What the game's pay table gives a line of count of the symbol at the bet, before any wild's multiple.</summary>
    internal static long TablePay(int symbol, int count, int bet)
    {
        var data = SlotMachineController.Instance.CurSlotData;
        return (long)data.SymbolDataGet_Id(symbol).SymbolRewardData.Single(r => r.Count == count).BonusAmount * bet / data.BetData.BaseBet;
    }
}

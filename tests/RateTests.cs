// Job of the Rate popup: it opens once the first big win's show ends; its stars rate (5 marks the player rated) and open the store page, then the machine goes on.
using System;
using System.IO;
using System.Linq;
using Xunit;

public class RateTests
{
    [Theory, InlineData(5), InlineData(2)]
    public void TheFirstBigWinsEndOpensTheRatePopupWhoseStarsOpenTheStorePage(int stars)
    {
        GameRun.ToLobby();
        var server = Player.Boot.Server;
        Tiles().First(t => t.MachineInfo_N != null && t.MachineInfo_N.code == 1).OnClick();
        GameRun.Until(() => GamePlayControllers.IsGameStartComplete && !GameRun.IsOpen("Loading"));
        GameRun.Run(60);
        var bar = GameRun.Active<BottomBar>();
        server.Settings.Root.Element("FortuneBooster").SetAttributeValue("tier", 4);   // no fortune booster offer before the popup
        server.Random = new Random(1565);   // machine 1's reels stop on a win of 16x the bet: a big win (BIG)
        bar.OnSpin();
        GameRun.Until(() => GameRun.IsOpen("Rate"));
        Assert.Equal(1, ClientBase.Svr_SpinEventData_N.SpinResp_N.big_win);
        Assert.False(GamePlayControllers.Instance.TipBigWin_N.gameObject.activeSelf);   // the show is over
        var log = new StringWriter();
        var output = Console.Out;
        Console.SetOut(log);
        try
        {
            RateControllers.Instance.OnStarClicked(stars);
            RateControllers.Instance.OnSubmitButtonClicked();
            GameRun.Until(() => !GameRun.IsOpen("Rate"));
        }
        finally { Console.SetOut(output); }
        // 5 stars opens the store page; fewer open the config's rate page (the same page here) instead of the feedback panel.
        Assert.Contains("OpenURL: " + ConfigSettingModel.Instance.RateURL.URL, log.ToString());
        Assert.Equal(stars == 5, UserModel.Instance.IsRated);
        GameRun.Until(() => !bar.IsSpining && SlotMachineController.Instance.SpinEventDataN.IsBigWinEffectComplete);
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 2 && !bar.IsSpining);
        Assert.False(GameRun.IsOpen("Rate"));
    }

    static System.Collections.Generic.IEnumerable<SlotMachineItem> Tiles()
    {
        return UnityEngine.Host.AllObjects.Select(g => g.GetComponent<SlotMachineItem>()).Where(t => t != null);
    }
}

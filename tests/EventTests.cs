// Jobs of the game's events: winner challenge, quest challenge, slot tournament, word puzzle, festival sale.
using System;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class EventTests
{
    /// <summary>Boots with the server's settings changed, taps machine 1's lobby tile and waits for its game.</summary>
    static BottomBar Enter(Action<XElement> settings, int seed = 8)
    {
        GameRun.Boot();
        var server = Player.Boot.Server;
        settings(server.Settings.Root);
        DateTime t0 = server.Clock();
        server.Clock = () => t0.AddSeconds(Time.realtimeSinceStartup);   // the server's clock goes with the game's
        server.Random = new System.Random(seed);
        GameRun.Until(() => GameRun.IsOpen("Home") && !GameRun.IsOpen("Loading") && ClientBase.JoinZoneResp_N != null);
        var tile = Host.AllObjects.Select(g => g.GetComponent<SlotMachineItem>()).First(t => t != null && t.MachineInfo_N != null && t.MachineInfo_N.code == 1);
        tile.OnClick();
        GameRun.Until(() => GamePlayControllers.IsGameStartComplete && !GameRun.IsOpen("Loading"));
        GameRun.Run(60);
        return GameRun.Active<BottomBar>();
    }

    static void Spin(BottomBar bar)
    {
        int spins = Player.Boot.Server.Player.SpinTimes;
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes > spins && !bar.IsSpining);
    }

    [Fact]
    public void WinnerChallengeStepFilledBySpinWinsPaysItsPrize()
    {
        var bar = Enter(s => s.Elements("WinnerChallenge").First().SetAttributeValue("needChip", 1));
        var player = Player.Boot.Server.Player;
        Spin(bar);   // a line win fills step 1, the bar claims it
        GameRun.Until(() => GameRun.Active<WinnerChallengeRewardView>() != null);
        var reward = GameRun.Active<WinnerChallengeRewardView>();
        Assert.Equal("Step 1 completed\nyou win", reward.ContentText.text);
        Assert.True(player.WinnerChallenges[0].is_finish);
        long chips = player.Chips;
        reward.OnCollect();
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == chips);
        Assert.Equal(1, ClientBase.UserWinnerChallengeActiveIndex);
        Assert.Equal("0/500000", GameRun.Active<WinnerChallengeProgressView>().TextProgress.text);
    }

    [Fact]
    public void QuestTaskFinishedBySpinsPaysItsPrizeFromTheQuestView()
    {
        var bar = Enter(s => s.Elements("Quest").First().SetAttributeValue("condition", "1#spin"));
        var player = Player.Boot.Server.Player;
        Spin(bar);
        var progress = GameRun.Active<QuestChallengeProgressView>();
        Assert.True(progress.CollectBtn.activeSelf);
        progress.OnQuestChallengeView();
        GameRun.Until(() => progress.QuestChallengeView_N.PrizePanel.activeSelf);
        long chips = player.Chips;
        progress.QuestChallengeView_N.OnClickBottomBtn();
        GameRun.Until(() => player.Chips == chips + 20000 && GameRun.Active<TopBar>().CoinNumberStep.CurNumber == player.Chips);
        Assert.True(ClientBase.ClaimUserQuestChallengeResp_N.challenge[0].is_reward);
        Assert.Equal("Win 200,000 chips", progress.CurTaskText.text);
        Assert.False(progress.CollectBtn.activeSelf);
    }

    [Fact]
    public void TournamentRoundCountsSpinWinsAndPaysTheRankAtItsEnd()
    {
        var bar = Enter(s => s.SetAttributeValue("tournamentJackpot", 100));
        var player = Player.Boot.Server.Player;
        var panel = GameRun.Active<SlotsTournamentPanel>();
        GameRun.Until(() => player.Tournaments.ContainsKey(1) && !panel.LoadingPanel.activeSelf);   // the panel starts the bet's round
        Assert.True(panel.PlayingPanel.activeSelf);
        Spin(bar);
        long won = player.Tournaments[1].WinSum;
        Assert.True(won >= 10);   // a tenth of the pool: first place
        Assert.Equal(won, TournamentModel.Instance.getTournamentLevelData(1).mywinpool);
        long chips = player.Chips;
        Host.FrameStep = 1;
        try { GameRun.Until(() => GameRun.Active<SlotsTournamentWinner>() != null, 400); }
        finally { Host.FrameStep = 1 / 30f; }
        Assert.Equal(chips + 50, player.Chips);
        Assert.Equal("50", GameRun.Active<SlotsTournamentWinner>().WinText.text);
        Assert.Empty(player.Tournaments);
    }
}

// Jobs of the game's events: winner challenge, quest challenge, slot tournament, word puzzle, festival sale.
using System;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// These tests enter machine 1 with the server's settings changed for one event. They spin and then
/// check the event's views against the server's player record.
/// </summary>
public class EventTests
{
    /// <summary>Enters machine 1 from the lobby of a new player, the server's settings changed as the player comes in.</summary>
    static BottomBar Enter(Action<XElement> settings, int seed = 8)
    {
        // The player argument is ignored; only the settings XML root is changed as the player
        // comes in.
        return SlotMachineTests.Enter(1, seed, p => settings(Player.Boot.Server.Settings.Root));
    }

    static void Spin(BottomBar bar)
    {
        // The wait needs both the server's spin count to grow and the bar to stop spinning, so
        // both sides have finished the spin.
        int spins = Player.Boot.Server.Player.SpinTimes;
        bar.OnSpin();
        GameRun.Until(() => Player.Boot.Server.Player.SpinTimes > spins && !bar.IsSpining);
    }

    [Fact]
    public void WinnerChallengeStepFilledBySpinWinsPaysItsPrize()
    {
        // A need_chip of 1 lets any winning spin fill the first step.
        var bar = SlotMachineTests.Enter(1, 8, p => p.WinnerChallenges[0].need_chip = 1);
        var player = Player.Boot.Server.Player;
        Spin(bar);   // a line win fills step 1, the bar claims it
        GameRun.Until(() => GameRun.Active<WinnerChallengeRewardView>() != null);
        var reward = GameRun.Active<WinnerChallengeRewardView>();
        Assert.Equal("Step 1 completed\nyou win", reward.ContentText.text);
        Assert.True(player.WinnerChallenges[0].is_finish);
        long chips = player.Chips;
        reward.OnCollect();
        GameRun.Until(() => GameRun.Active<TopBar>().CoinNumberStep.CurNumber == chips);
        // After the claim, the active step moves to index 1, whose progress starts at zero of its
        // 500000 target.
        Assert.Equal(1, ClientBase.UserWinnerChallengeActiveIndex);
        Assert.Equal("0/500000", GameRun.Active<WinnerChallengeProgressView>().TextProgress.text);
    }

    [Fact]
    public void QuestTaskFinishedBySpinsPaysItsPrizeFromTheQuestView()
    {
        // The condition "1#spin" on the first Quest element makes a single spin finish that task.
        var bar = Enter(s => s.Elements("Quest").First().SetAttributeValue("condition", "1#spin"));
        var player = Player.Boot.Server.Player;
        Spin(bar);
        var progress = GameRun.Active<QuestChallengeProgressView>();
        Assert.True(progress.CollectBtn.activeSelf);
        Assert.False(progress.PercentText.gameObject.activeInHierarchy);   // the done task's percent hides with its background
        progress.OnQuestChallengeView();
        GameRun.Until(() => progress.QuestChallengeView_N.PrizePanel.activeSelf);
        long chips = player.Chips;
        progress.QuestChallengeView_N.OnClickBottomBtn();
        // The 20000 prize is waited on at both the server and the counter, since the claim reply
        // and the animation arrive separately.
        GameRun.Until(() => player.Chips == chips + 20000 && GameRun.Active<TopBar>().CoinNumberStep.CurNumber == player.Chips);
        Assert.True(ClientBase.ClaimUserQuestChallengeResp_N.challenge[0].is_reward);
        Assert.Equal("Win 200,000 chips", progress.CurTaskText.text);
        Assert.False(progress.CollectBtn.activeSelf);
    }

    [Fact]
    public void QuestProgressHidesWhenTheChallengeEnds()
    {
        // The challenge ends ten minutes after registration. At 1 second per frame, 600 frames
        // cover those ten minutes. The finally block restores the normal step.
        SlotMachineTests.Enter(1, 8, p => p.ChallengeEnd = p.Registered.AddMinutes(10));
        var progress = GameRun.Active<QuestChallengeProgressView>();
        Assert.True(progress.ImageBg.activeSelf);
        Host.FrameStep = 1;
        try { GameRun.Run(600); }
        finally { Host.FrameStep = 1 / 30f; }
        Assert.False(progress.ImageBg.activeSelf);
    }

    [Fact]
    public void TournamentRoundCountsSpinWinsAndPaysTheRankAtItsEnd()
    {
        var bar = Enter(s => s.SetAttributeValue("tournamentJackpot", 100));
        var player = Player.Boot.Server.Player;
        var panel = GameRun.Active<SlotsTournamentPanel>();
        // The wait needs round 1 to exist on the server and the panel's loading view to be gone.
        GameRun.Until(() => player.Tournaments.ContainsKey(1) && !panel.LoadingPanel.activeSelf);   // the panel starts the bet's round
        Assert.True(panel.PlayingPanel.activeSelf);
        Spin(bar);
        long won = player.Tournaments[1].WinSum;
        Assert.True(won >= 10);   // a tenth of the pool: first place
        Assert.Equal(6, GameRun.Texts("Rank").Length);   // the panel's rank rows: the top three, then the three around the player
        Assert.Equal(won, TournamentModel.Instance.getTournamentLevelData(1).mywinpool);
        long chips = player.Chips;
        Host.FrameStep = 1;
        // At 1 second per frame, up to 400 seconds pass waiting for the round's end.
        try { GameRun.Until(() => GameRun.Active<SlotsTournamentWinner>() != null, 400); }
        finally { Host.FrameStep = 1 / 30f; }
        // With the pool of 100 set above, this player's rank pays 50.
        Assert.Equal(chips + 50, player.Chips);
        Assert.Equal("50", GameRun.Active<SlotsTournamentWinner>().WinText.text);
        // The round's entry is removed from the player once it has paid.
        Assert.Empty(player.Tournaments);
    }

    [Fact]
    public void ATournamentTierCountsTheWinsPlayedAtItsBets()
    {
        var bar = Enter(s => Player.Boot.Server.Settings.BetLevels[3] = 1);   // bet 1,000 (tier 2) open at level 1
        var player = Player.Boot.Server.Player;
        var panel = GameRun.Active<SlotsTournamentPanel>();
        GameRun.Until(() => player.Tournaments.ContainsKey(1));
        Spin(bar);
        long tier1 = player.Tournaments[1].WinSum;
        // Three steps up take the bet from 100 to 1,000.
        for (int i = 0; i < 3; i++) bar.BetAdd();   // 100 -> 1,000
        GameRun.Until(() => player.Tournaments.ContainsKey(2));
        // The do-while spins at least once and repeats until a reply wins something, so the tier's
        // sum must change.
        do Spin(bar); while (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum == 0);
        long tier2 = player.Tournaments[2].WinSum;
        // Tier 1's sum stays as it was while tier-2 bets are played.
        Assert.Equal(tier1, player.Tournaments[1].WinSum);
        for (int i = 0; i < 3; i++) bar.BetSub();   // back to 100: tier 1, whose info the game asked for once
        do Spin(bar); while (ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum == 0);
        Assert.Equal(tier2, player.Tournaments[2].WinSum);
        // Tier 1 grows by exactly the last winning spin's win_sum.
        Assert.Equal(tier1 + ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum, player.Tournaments[1].WinSum);
        // The tier-1 panel shows the player's row with tier 1's sum.
        long sum = player.Tournaments[1].WinSum;
        // The expected text is formatted with UIExtension.NormalNumberString at each item's
        // ValueMaxSize, the same formatter the row is compared against.
        GameRun.Until(() => panel.TournamentLevel == 1 && panel.GetComponentsInChildren<SlotsTournamentPlayerItem>().Any(p => p.Value.text == UIExtension.NormalNumberString(sum, p.ValueMaxSize)));
    }

    [Fact]
    public void WordPuzzleLetterFromASpinCompletesItsBoardWhichPaysTheReward()
    {
        var bar = Enter(s => s.SetAttributeValue("wordPuzzleMaxBet", 100));   // a letter with each spin at the least bet
        var server = Player.Boot.Server;
        var board = server.Player.WordPuzzle.puzzles[0];
        // The letters attribute is split on commas; an empty entry is a cell without a letter.
        string[] cells = ((string)server.Settings.Root.Element("WordPuzzle").Attribute("letters")).Split(',');
        int last = Array.FindLastIndex(cells, c => c != "");
        // Range(0, last) stops before the last letter. For example, cells "A,,B,C" give last = 3
        // and mark positions 0 and 2. The board is changed on the server object before the spin.
        board.collcted_positions.AddRange(Enumerable.Range(0, last).Where(i => cells[i] != ""));   // all put but the last letter
        Spin(bar);
        var progress = GameRun.Active<WordPuzzleProgressView>();
        GameRun.Until(() => progress.ReceiveLetterText.text == cells[last]);
        progress.OnWordPuzzleView();
        var view = progress.WordPuzzleView_N;
        GameRun.Run(30);   // the view opens on the guide
        view.OnHideGuide();
        var letter = view.LetterItemList[0];
        // The wait needs the one remaining letter to be listed and the puzzle page scrolled to x 0
        // before dragging.
        GameRun.Until(() => letter.LetterString == cells[last] && letter.LetterCount == 1 && view.PuzzlePageView.Content.localPosition.x == 0);
        var drag = new UnityEngine.EventSystems.PointerEventData();
        letter.OnBeginDrag(drag);
        letter.OnEndDrag(drag);   // dropped off the board: the copy slides back
        GameRun.Run(3);
        letter.OnBeginDrag(drag);   // and is picked up again before it is back
        GameRun.Run(15);
        Assert.True(letter.LetterMoveItem.gameObject.activeSelf);
        // The drop goes onto the panel item at the index of the missing letter.
        view.PuzzlePanelList[0].GetComponentsInChildren<WordPuzzlePanelItem>()[last].DropAreaItem.OnDrop(drag);
        letter.OnEndDrag(drag);
        // The collect button only counts once the completion animation's touch panel has gone.
        GameRun.Until(() => view.BtnCollect.gameObject.activeSelf && !view.CompleteAnimationTouchPanel.activeSelf);
        Assert.Equal(board.reward.ToString("N0"), view.TextReward.text);
        long chips = server.Player.Chips;
        view.OnCollectReward();
        GameRun.Until(() => server.Player.Chips == chips + board.reward && GameRun.Active<TopBar>().CoinNumberStep.CurNumber == server.Player.Chips);
        Assert.True(board.is_collected);
        // The letter count drops back to 0 once the letter is placed and the board collected.
        Assert.Equal(0, letter.LetterCount);
    }

    [Fact]
    public void FestivalSaleOpensAtLoginAndItsUnpaidPurchaseShowsFailed()
    {
        // This boots without ToLobby, so the player can be changed before the lobby's login popups
        // decide what to show.
        GameRun.Boot();
        var server = Player.Boot.Server;
        GameRun.Until(() => server.Player != null);
        server.Player.IsNew = false;   // a returning player: the lobby's login popups run
        GameRun.Until(() => GameRun.Active<FestivalSaleView>() != null);
        var sale = GameRun.Active<FestivalSaleView>();
        // The dearest item with show_type 12 is expected; First throws if the settings hold none.
        var offer = server.Settings.Items.Where(i => i.show_type == 12).OrderByDescending(i => i.price).First();
        Assert.True(sale.ImageBg.transform.GetChild(3).gameObject.activeSelf);   // the picture of the dearest offer's price
        long chips = server.Player.Chips;
        // This invokes the mask layer's button click directly.
        sale.MaskLayer.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() != null);
        // The order asked for the dearest offer's item, yet nothing was paid or credited.
        Assert.Equal(offer.id, ClientBase.OrderReq.item_id);
        Assert.Equal(0, server.Player.PayTimes);
        Assert.Equal(chips, server.Player.Chips);
    }
}

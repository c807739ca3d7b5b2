// Jobs of the server's pushes and replies: big-win broadcast, fortune booster, promotions and the shop, jackpot bets, pay table, tournament claim.
using System.Linq;
using Xunit;

public class ServerPushTests
{
    /// <summary>Enters machine 1 and spins once on reels that stop on a win of 16 times the bet (BIG); the fortune booster is offered from a tier.</summary>
    static BottomBar BigWin(int boosterTier = 1)
    {
        GameRun.ToLobby();
        var server = Player.Boot.Server;
        server.Settings.Root.Element("FortuneBooster").SetAttributeValue("tier", boosterTier);
        var bar = SlotMachineTests.Enter(1);
        server.Random = new System.Random(1565);
        bar.OnSpin();
        GameRun.Until(() => server.Player.SpinTimes == 1 && !bar.IsSpining);
        Assert.Equal(1, ClientBase.Svr_SpinEventData_N.SpinResp_N.big_win);
        return bar;
    }

    static ProtoMessage.Item Booster() { return Player.Boot.Server.Settings.Items.Single(i => i.show_type == 13); }

    /// <summary>A big win, then the fortune booster's offer with the price of its store item.</summary>
    static FortuneBoosterView BoosterOffered()
    {
        BigWin();
        var view = GamePlayControllers.Instance.FortuneBoosterView_N;
        GameRun.Until(() => view.gameObject.activeSelf && view.TextPrice.text == "$" + Booster().price, 6000);
        return view;
    }

    [Fact]
    public void ABigWinIsBroadcastOnTheMachinesLine()
    {
        BigWin(4);
        long win = ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
        var line = GameRun.Active<TopBar>().BroadcastPanel_N;
        GameRun.Until(() => line.Text_Win.text == win.ToString("N0"));
        Assert.Equal("American", line.Text_Machine.text);
        Assert.Equal(Player.Boot.Server.Player.Name, ClientBase.BroadcastList.Single().BigWinBroadcastResp_N.user_name);
    }

    [Fact]
    public void ABigWinOffersTheFortuneBoosterWhosePurchaseEndsUnpaid()
    {
        var view = BoosterOffered();
        var player = Player.Boot.Server.Player;
        long chips = player.Chips;
        view.OnBuyClick();
        GameRun.Until(() => !view.LoadingPanel.activeSelf && view.SpinButtonArea.interactable);
        Assert.Equal(chips, player.Chips);
        Assert.Equal(0, player.PayTimes);
        view.OnCloseButtonClicked();
        GameRun.Until(() => !view.gameObject.activeSelf && ClientBase.UpdateFortuneBoosterSpinResp_N == null);
    }

    [Fact]
    public void AnApprovedFortuneBoosterMultipliesTheBigWinByItsWheelsStop()
    {
        var view = BoosterOffered();
        var player = Player.Boot.Server.Player;
        var item = Booster();
        long chips = player.Chips, win = player.BoosterWin;
        UnityEngine.Purchasing.StandInBilling.Approve = p => true;   // the booster, the one purchase made here
        try
        {
            view.OnBuyClick();
            GameRun.Until(() => GameRun.Active<PurchaseSuccessful>() != null);
        }
        finally { UnityEngine.Purchasing.StandInBilling.Approve = null; }
        GameRun.Active<PurchaseSuccessful>().OnOKBtnClick();
        GameRun.Until(() => !view.gameObject.activeSelf, 6000);   // the wheel stops on the server's multiple, counts the win up and closes
        long mul = (player.Chips - chips - item.amount) / win + 1;
        Assert.Contains(mul, new long[] { 2, 3, 5, 8, 10 });   // a stop of the wheel
        Assert.Equal(chips + item.amount + win * (mul - 1), player.Chips);
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        GameRun.Until(() => coins.CurNumber == player.Chips);
    }

    [Fact]
    public void APromotionOpensAndTheShopShowsTheStoreItems()
    {
        GameRun.ToLobby();
        var settings = Player.Boot.Server.Settings;
        GameRun.Until(() => PromoteController.IsFullCourtPromotionOpen);
        GameRun.Active<TopBar>().OnBuyCoins();
        GameRun.Until(() => GameRun.IsOpen("Store") && GameRun.Texts("PlusTex").Count(t => t == "50%") == 6);   // the shop's six items, 1.5 times their chips

        // The login pick sale's dearest offer (the third) is bought: billing declines.
        PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.SELECTED_OFFER_SHOP;
        MainController.Instance.NavigateTo("Promote");
        GameRun.Until(() => GameRun.Active<LoginPickSaleView>() != null);
        GameRun.Active<LoginPickSaleView>().OnBuy(2);
        Assert.Equal(settings.Items.Where(i => i.show_type == 3).Max(i => i.price), settings.Items.Single(i => i.id == ClientBase.OrderReq.item_id).price);
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() != null);
    }

    [Fact]
    public void GoldDigginsLockTipNamesTheNextLevelsBet()
    {
        GameRun.ToLobby();
        GameRun.Until(() => SlotJackpotManager.ClaimJackpotRespList.ContainsKey(21), 1200);   // the lobby asks for the jackpots after 30 s
        SlotMachineTests.Enter(21);
        var gold = (SlotMachineController_GoldDiggin)SlotMachineController.Instance;
        Assert.Equal(3, SlotJackpotManager.Instance.GetJackpotLevel(21, gold.BetEventDataN.Bet));
        Assert.Equal("INCREASE BET TO 1,000 OR MORE TO ENABLE", gold.JackpotTipLockText.text);
    }

    [Fact]
    public void TheMachinesPayTableShowsThePaysTheRoomSent()
    {
        GameRun.ToLobby();
        SlotMachineTests.Enter(1).OnSlotInfo();   // the bottom bar's info button opens the pay table
        var labels = SlotMachineController.Instance.PayTableTip.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text);
        Assert.Equal(new[] { "x100", "x80", "x60", "x20", "x15", "x10" }, labels.Take(6));   // SlotData_1's symbols 1 to 6
    }

    [Fact]
    public void ClaimingARoundStillRunningLeavesItRunning()
    {
        GameRun.ToLobby();
        var bar = SlotMachineTests.Enter(1);
        int level = TournamentModel.Instance.getTournamentLevel(bar.BetEventData.Bet);
        GameRun.Until(() => TournamentModel.Instance.getTournamentLevelData(level) != null);
        ClientGameSlot.Instance.EndTournament(level);
        GameRun.Run(60);   // the server's refusal is in
        var round = TournamentModel.Instance.getTournamentLevelData(level);
        Assert.False(round.isOver || round.isRequestEnd);
        Assert.True(GameRun.Active<SlotsTournamentPanel>().PlayingPanel.activeSelf);
    }
}

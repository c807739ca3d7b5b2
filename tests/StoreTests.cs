// Jobs of the store: the lobby's store lists the server's items; the billing declines a purchase, or a test approves it; the rebuy wheel after a purchase.
using System.Linq;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// Opening the store needs the lobby first, because the buy-coins button is on the lobby's top
    /// bar.
    /// </summary>
    static void OpenStore()
    {
        GameRun.ToLobby();
        GameRun.Active<TopBar>().OnBuyCoins();
        // Waiting until every price label has text keeps the first test from reading labels before
        // the prices have loaded.
        GameRun.Until(() => GameRun.IsOpen("Store") && GameRun.Texts("PriceTex").All(t => t != ""));
    }

    /// <summary>Buys with the billing approving that item only, until done.</summary>
    static void BuyApproved(int itemId, System.Action buy, System.Func<bool> done)
    {
        // Only the product whose id string equals this item's id is approved, so a purchase of any
        // other item still goes through the declining path.
        StandInBilling.Approve = p => p.definition.id == itemId.ToString();
        try
        {
            buy();
            GameRun.Until(done);
        }
        finally { StandInBilling.Approve = null; }
    }

    [Fact]
    public void StoreListsTheServerItemsAndADeclinedPurchaseShowsFailed()
    {
        OpenStore();
        var server = Player.Boot.Server;
        // The store shows the server's first six items in order, each price written as "$" plus
        // two decimals; for example, 4.99 gives "$4.99".
        Assert.Equal(server.Settings.Items.Take(6).Select(i => "$" + i.price.ToString("N2")), GameRun.Texts("PriceTex"));
        long chips = server.Player.Chips;
        // Approve is null here, so this purchase of the first item is declined.
        GameRun.Active<StoreItemBe>().OnBuy();
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() != null);
        GameRun.Active<PurchaseFailedView>().onCloseView();
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() == null);

        // The first-buy offer (the lobby's first-buy button) buys the same way.
        HomeControllers.Instance.firstBuyButton.OnClickButton();
        var offer = GameRun.Active<SpecialOfferView>();
        Assert.Equal("FOR ONLY $" + server.Settings.Items.Single(i => i.show_type == 2).price.ToString("N2"), offer.PriceText.text);
        offer.OnBuyClick();
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() != null);
        // After the decline, the loading panel must be hidden again.
        Assert.False(PromoteController.Instance.LoadingPanel.activeSelf);
        // The extra run gives a success view time to turn up late, so the null check that follows
        // means something.
        GameRun.Run(30);
        Assert.Null(GameRun.Active<PurchaseSuccessful>());
        // A declined purchase leaves no trace: no pay count and the same chips on both the server
        // and the client.
        Assert.Equal(0, server.Player.PayTimes);
        Assert.Equal(chips, server.Player.Chips);
        Assert.Equal(chips, ClientBase.JoinZoneResp_N.chips);
    }

    [Fact]
    public void AnApprovedPurchaseIsOrderedAndTheChipsFollow()
    {
        OpenStore();
        var player = Player.Boot.Server.Player;
        long chips = player.Chips;
        var item = Player.Boot.Server.Settings.Items[0];
        BuyApproved(item.id, GameRun.Active<StoreItemBe>().OnBuy, () => GameRun.Active<PurchaseSuccessful>() != null);
        long paid = (long)(item.amount * PromoteController.Instance.GetFullCourtPromotionInfo().multiple);   // the shop's items are on the full-court promotion
        Assert.Equal(chips + paid, player.Chips);
        Assert.Equal(paid.ToString("N0"), GameRun.Active<PurchaseSuccessful>().ChipsNumberText.text);
        // The client's profile must report the one payment before the success view is closed.
        GameRun.Until(() => ClientBase.GetUserProfileResp_N.pay_times == 1);
        GameRun.Active<PurchaseSuccessful>().OnOKBtnClick();
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        // The top bar's coin counter steps toward the new total, so the test waits until it
        // reaches the server's chip count.
        GameRun.Until(() => coins.CurNumber == player.Chips);
    }

    [Fact]
    public void ThePaidRebuyWheelMultipliesTheChipsTheOrderBeforeItPaid()
    {
        OpenStore();
        var player = Player.Boot.Server.Player;
        var item = Player.Boot.Server.Settings.Items[0];
        long paid = (long)(item.amount * PromoteController.Instance.GetFullCourtPromotionInfo().multiple);   // the shop's items are on the full-court promotion
        BuyApproved(item.id, GameRun.Active<StoreItemBe>().OnBuy, () => GameRun.Active<PurchaseSuccessful>() != null);
        GameRun.Active<PurchaseSuccessful>().OnOKBtnClick();
        GameRun.Until(() => GameRun.Active<RePurchaseView>() != null);
        long chips = player.Chips;
        // The wheel is the show_type 6 item priced the same as the purchase just made.
        var wheel = Player.Boot.Server.Settings.Items.Single(i => i.show_type == 6 && i.price == item.price);
        BuyApproved(wheel.id, GameRun.Active<RePurchaseView>().OnBuyButtonClicked, () => ClientBase.PlayRebuyResp != null);
        // The win is the first order's credited chips times the wheel's multiplier, cast down to a
        // whole number; for example, 1000 times 2.5 gives 2500.
        Assert.Equal((long)(paid * ClientBase.PlayRebuyResp.mul), ClientBase.PlayRebuyResp.win);
        Assert.Equal(chips + ClientBase.PlayRebuyResp.win, player.Chips);   // what the view shows, and no more
        // The second argument sets a longer wait than the default for the success view that
        // follows the wheel.
        GameRun.Until(() => GameRun.Active<PurchaseSuccessful>() != null, 1000);
        Assert.Equal(ClientBase.PlayRebuyResp.win.ToString("N0"), GameRun.Active<PurchaseSuccessful>().ChipsNumberText.text);
    }
}

// Jobs of the rewarded videos (the lobby's hourly video button hidden while no ad is ready; a watched video claims the video bonus)
// and of running out of chips in a machine (the keep-spinning offers, the rebuy wheel offer after a purchase).
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Each test boots the game afresh with GameRun.Boot, then advances it frame by frame with
/// GameRun.Run and GameRun.Until while it checks the server's Player record against what the client
/// views show.
/// </summary>
public class AdTests
{
    /// <summary>To the lobby as a new player of the given level (videos open at the ad config's level), the hourly bonus collected.</summary>
    static GameServer.PlayerState LobbyAfterHourly(int level)
    {
        GameRun.Boot();
        var server = Player.Boot.Server;
        GameRun.Until(() => server.Player != null);
        server.Player.Level = level;   // set before the zone reply goes out
        GameRun.Until(() => GameRun.IsOpen("Home") && !GameRun.IsOpen("Loading") && ClientBase.JoinZoneResp_N != null);
        // The level set above must reach the client in the zone reply, because the ad config only
        // opens videos from a given level.
        Assert.Equal(level, ClientBase.JoinZoneResp_N.game_level);
        GameRun.Until(() => GameRun.Active<WelcomeBonus>() != null);
        GameRun.Active<WelcomeBonus>().OnCollect();
        var bar = GameRun.Active<BottomBarHome>();
        // The hourly bonus is collected only once ReadyBH shows, and seeing NotReadyBH afterwards
        // confirms the claim went through.
        GameRun.Until(() => bar.ReadyBH.activeSelf);
        bar.OnBonusHourlyCollect();
        GameRun.Until(() => bar.NotReadyBH.activeSelf);
        return server.Player;
    }

    static ShowRewardedVideo HourlyVideo() { return GameRun.Active<ShowRewardedVideo>(); }

    [Fact]
    public void WithNoAdReadyTheHourlyVideoButtonStaysHidden()
    {
        var player = LobbyAfterHourly(3);
        long chips = player.Chips;
        // Checks the button 30 times at 30-frame gaps (900 frames in all), so it has to stay
        // hidden the whole time, not just at one moment.
        for (int i = 0; i < 30; i++)
        {
            GameRun.Run(30);
            Assert.False(HourlyVideo().BonusVideoBtn.activeSelf);
        }
        Assert.False(RewardAdController.IsShow);
        Assert.Equal(chips, player.Chips);
        // No video played, so the player still has the full videoBonusCount from settings.
        Assert.Equal(int.Parse(Player.Boot.Server.Settings.Attr("videoBonusCount")), player.VideoBonusLeft);
    }

    [Fact]
    public void AWatchedVideoClaimsTheVideoBonusAndTheChipsFollow()
    {
        // The flag is static, so the finally block resets it and later tests start again with no
        // ad ready.
        HeyzapAds.StandInAvailable = true;
        try
        {
            var player = LobbyAfterHourly(3);
            var settings = Player.Boot.Server.Settings;
            int bonus = int.Parse(settings.Attr("videoBonus"));
            var video = HourlyVideo();
            GameRun.Until(() => video.BonusVideoBtn.activeSelf);
            Assert.Equal(UIExtension.NormalNumberString(bonus), video.RewardText.text);
            long chips = player.Chips;
            video.OnPlayVideoBonus();
            GameRun.Until(() => player.Chips != chips);
            // Waiting on any change and then checking the exact sum pays the bonus only once: with
            // a bonus of 1000 and a balance of 5000, the balance must read 6000.
            Assert.Equal(chips + bonus, player.Chips);
            Assert.Equal(int.Parse(settings.Attr("videoBonusCount")) - 1, player.VideoBonusLeft);
            // The client's copy of the count left catches up with the server's after the claim.
            GameRun.Until(() => ClientBase.JoinZoneResp_N.vedio_bonus_left_count == player.VideoBonusLeft);
            var coins = GameRun.Active<TopBar>().CoinNumberStep;
            // The top bar's counter steps toward the balance, so the test waits until it lands on
            // the player's chips.
            GameRun.Until(() => coins.CurNumber == player.Chips);
            // The video cooldown hides the button again.
            Assert.False(video.BonusVideoBtn.activeSelf);
        }
        finally { HeyzapAds.StandInAvailable = false; }
    }
    [Fact]
    public void InAMachineTheVideoButtonPaysTheVideoBonus()
    {
        HeyzapAds.StandInAvailable = true;
        try
        {
            var player = LobbyAfterHourly(3);
            GameRun.Active<SlotMachineItem>().OnClick();
            GameRun.Until(() => GameRun.Active<GamePlayControllers>() != null);
            var video = GameRun.Active<GamePlayControllers>().VideoButton.GetComponent<ShowRewardedVideo>();
            GameRun.Until(() => video.BonusVideoBtn.activeSelf);
            long chips = player.Chips;
            video.OnPlayVideoBonus();
            GameRun.Until(() => player.Chips != chips);
            Assert.Equal(chips + int.Parse(Player.Boot.Server.Settings.Attr("videoBonus")), player.Chips);
        }
        finally { HeyzapAds.StandInAvailable = false; }
    }

    [Fact]
    public void OutOfChipsTheKeepSpinningOffersBuyThroughTheBillingAndThenOfferTheRebuyWheel()
    {
        GameRun.Boot();
        var server = Player.Boot.Server;
        // With a lowest bet of 1000, for example, the player starts with 500 and cannot afford the
        // first spin.
        server.Settings.StartChips = server.Settings.Bets[0] / 2;            // a new player below the lowest bet
        server.Settings.Root.SetAttributeValue("brokenLeft", 0);             // with no bankrupt bonus left
        GameRun.Until(() => GameRun.IsOpen("Home") && !GameRun.IsOpen("Loading") && ClientBase.JoinZoneResp_N != null);
        var player = server.Player;
        GameRun.Active<SlotMachineItem>().OnClick();
        GameRun.Until(() => GameRun.Active<BottomBar>() != null && SlotMachineController.Instance != null);
        GameRun.Run(200);
        long chips = player.Chips;
        GameRun.Active<BottomBar>().OnSpin();
        GameRun.Until(() => GameRun.Active<KeepOnSpinningView>() != null);
        var keep = GameRun.Active<KeepOnSpinningView>();
        // The show_type 8 items sorted by price, highest first, must match the view's price and
        // chip texts in order.
        var offers = server.Settings.Items.Where(i => i.show_type == 8).OrderByDescending(i => i.price).ToList();
        Assert.Equal(offers.Select(i => "$" + i.price.ToString("N2")), keep.PrizeText.Select(t => t.text));
        Assert.Equal(offers.Select(i => i.amount.ToString("N0")), keep.ChipsText.Select(t => t.text));
        // The refused spin was not counted.
        Assert.Equal(0, player.SpinTimes);

        // Unpaid: the game's failed view, no chips.
        EventSystem.current.SetSelectedGameObject(keep.ImageBg);
        // Index 2 is the third-highest offer, the same entry as offers[2] below.
        keep.OnKeepSpinningBuy(2);
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() != null);
        Assert.False(keep.LoadingPanel.activeSelf);
        Assert.Equal(chips, player.Chips);
        GameRun.Active<PurchaseFailedView>().onCloseView();
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() == null);

        // Paid (the test approves this one): the chips, then the rebuy wheel offer of the same price, which the billing declines.
        StandInBilling.Approve = p => p.definition.id == offers[2].id.ToString();
        try
        {
            keep.OnKeepSpinningBuy(2);
            GameRun.Until(() => GameRun.Active<PurchaseSuccessful>() != null);
        }
        finally { StandInBilling.Approve = null; }
        Assert.Equal(chips + offers[2].amount, player.Chips);
        GameRun.Active<PurchaseSuccessful>().OnOKBtnClick();
        GameRun.Until(() => GameRun.Active<RePurchaseView>() != null);
        var rebuy = GameRun.Active<RePurchaseView>();
        // Both sequences must be the same length, so the first sixteen Text components must read
        // the rebuyMultiples entries one for one, each with an X in front ("2,3" would need "X2",
        // "X3").
        Assert.Equal(server.Settings.Attr("rebuyMultiples").Split(',').Select(m => "X" + m), rebuy.GetComponentsInChildren<UnityEngine.UI.Text>().Take(16).Select(t => t.text));
        rebuy.OnBuyButtonClicked();
        GameRun.Until(() => GameRun.Active<PurchaseFailedView>() != null);
        // Only the keep-spinning purchase counts as paid, and the declined rebuy starts no rebuy
        // round.
        Assert.Equal(1, player.PayTimes);
        Assert.Equal(0, player.RebuysPlayed);
        rebuy.OnCloseButtonClicked();
        GameRun.Until(() => GameRun.Active<RePurchaseQuitView>() != null);
        // This price uses the default number format, not the N2 format checked on the
        // keep-spinning view.
        Assert.Contains("$" + offers[2].price, GameRun.Texts("priceText"));
    }
}

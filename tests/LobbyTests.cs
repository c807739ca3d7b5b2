// Jobs of the lobby: the inbox and the player's profile.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void InboxListsTheWelcomeGiftAndCollectingItPaysItsChips()
    {
        GameRun.ToLobby();
        var player = Player.Boot.Server.Player;
        // Single requires a new player's inbox to hold exactly one entry, the gift.
        var gift = player.Inbox.Single();
        long chips = player.Chips;
        GameRun.Active<BottomBarHome>().OnInboxButtonClicked();
        GameRun.Until(() => GameRun.Active<InboxItemView>() != null);
        var item = GameRun.Active<InboxItemView>();
        Assert.Equal(gift.inbox_id, item.InboxId);
        // GameRun.Texts reads texts by object name; the one button label reads COLLECT.
        Assert.Equal("COLLECT", GameRun.Texts("buttonText").Single());
        item.OnButtonClicked();
        // The wait requires the item to be gone and the empty-inbox tip to be shown.
        GameRun.Until(() => GameRun.Active<InboxItemView>() == null && GameRun.Texts("emptyTipText").Any());
        Assert.Empty(player.Inbox);
        Assert.Equal(chips + gift.reward, player.Chips);
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        // The top bar counts up to the new balance over frames, so this is a wait rather than an
        // assert.
        GameRun.Until(() => coins.CurNumber == player.Chips);
    }

    [Fact]
    public void ClosingTheLoginPromotionsOpensTheLobbysNextPopup()
    {
        GameRun.Boot();
        GameRun.Until(() => Player.Boot.Server.Player != null);
        Player.Boot.Server.Player.IsNew = false;   // a returning player: the lobby's login popups run
        GameRun.Until(() => GameRun.Active<FestivalSaleView>() != null);
        // The order checked is festival sale, then full-court promotion, then the login special
        // offer, then the tournament ad. Each view appears only after the one before it is closed.
        GameRun.Active<FestivalSaleView>().OnCloseBtnClick();
        // The full-court promotion, once its background is loaded; closing it queues the first-buy offer.
        GameRun.Until(() => GameRun.Active<FullCourtPromotionView>() != null);
        GameRun.Active<FullCourtPromotionView>().OnCloseBtnClick();
        // LoggedAppEvents holds the app events passed to the SDK; closing the promotion must have
        // logged MarketingPromotion_close.
        Assert.Contains(Facebook.Unity.FB.LoggedAppEvents, e => e.Name == "MarketingPromotion_close");   // the events the server turned on reach the SDK
        GameRun.Until(() => GameRun.Active<SpecialOfferView>() != null);
        // ViewType marks this special offer as the login one.
        Assert.Equal(PromoteController.PROMOTE_VIEW_TYPE.SPECIAL_OFFER_LOGIN, PromoteController.ViewType);
        GameRun.Active<SpecialOfferView>().OnCloseBtnClick();
        GameRun.Until(() => GameRun.Active<TournamentAdView>() != null);
        // Closing the offer removes it before the tournament ad shows.
        Assert.Null(GameRun.Active<SpecialOfferView>());
    }

    [Fact]
    public void TheRollingBannersFestivalEntryOpensTheSale()
    {
        GameRun.Boot();
        GameRun.Until(() => Player.Boot.Server.Player != null);
        Player.Boot.Server.Player.IsNew = false;   // a returning player: the store's items are loaded in the lobby
        GameRun.Until(() => GameRun.Active<FestivalSaleView>() != null);
        GameRun.Active<FestivalSaleView>().OnCloseBtnClick();
        GameRun.Until(() => GameRun.Active<FestivalSaleView>() == null);
        var pages = GameRun.Active<RollingBannerView>().BannerPageView.Content;
        // The banner view builds one page for each Banner element in the server settings.
        Assert.Equal(Player.Boot.Server.Settings.Root.Elements("Banner").Count(), pages.childCount);
        pages.GetChild(1).GetComponent<Button>().onClick.Invoke();   // the festival sale's page, second in settings.xml
        GameRun.Until(() => GameRun.Active<FestivalSaleView>() != null);
    }

    [Fact]
    public void ProfileComesFromTheServerAndTheAvatarPickerEditsIt()
    {
        GameRun.ToLobby();
        var player = Player.Boot.Server.Player;
        GameRun.Until(() => ClientBase.GetUserProfileResp_N != null);
        // start_date is the player's registration date in yyyy-MM-dd form.
        Assert.Equal(player.Registered.ToString("yyyy-MM-dd"), ClientBase.GetUserProfileResp_N.start_date);
        Assert.Equal(player.Name, ClientBase.JoinZoneResp_N.user_info.name);

        // The avatar picker: a tap on the third icon, then OK.
        var picker = Host.AllObjects.Select(g => g.GetComponent<ProfileIcon>()).Single(p => p != null);
        picker.onShowView();
        var third = picker.HeadIconBg.transform.GetChild(2).gameObject;
        // The third icon is made EventSystem.current's selected object before its button is
        // clicked, as a tap would.
        EventSystem.current.SetSelectedGameObject(third);
        third.GetComponent<Button>().onClick.Invoke();
        picker.onClickOK();
        // The wait ends when a fresh zone reply carries avatar "3".
        GameRun.Until(() => ClientBase.JoinZoneResp_N.user_info.avatar == "3");
        Assert.Equal("3", player.Avatar);
        // The name stays "Guest" followed by the user id; choosing an avatar does not rename the
        // player.
        Assert.Equal("Guest" + UserModel.Instance.UserID, player.Name);
        Assert.Equal(player.Name, ClientBase.JoinZoneResp_N.user_info.name);
    }

    [Fact]
    public void ARedeemCodeFromTheSettingsPaysAndAWrongOneShowsTheServersReason()
    {
        GameRun.ToLobby();
        var player = Player.Boot.Server.Player;
        var redeem = Player.Boot.Server.Settings.Root.Element("Redeem");
        long reward = (long)redeem.Attribute("reward"), chips = player.Chips;
        GameRun.Active<TopBar>().OnShowSettingsView();
        Assert.True(GameRun.Active<SettingsView>().RedeemButton.gameObject.activeSelf);
        GameRun.Active<SettingsView>().OnRedeem();
        // Opening the redeem view also closes the settings view.
        GameRun.Until(() => GameRun.Active<RedeemView>() != null && GameRun.Active<SettingsView>() == null);
        var view = GameRun.Active<RedeemView>();
        var input = view.GetComponentInChildren<InputField>();
        input.text = "NOCODE";
        view.OnRedeemButtonClicked();
        GameRun.Until(() => GameRun.Texts("redeemFailText").Length > 0);   // shown with its panel
        // A wrong code shows the failure text taken from the server's reply.
        Assert.Equal("This code is not valid.", GameRun.Texts("redeemFailText").Single());
        // OK dismisses the failure panel so the same view can take the valid code.
        view.OnOKButtonClicked();
        input.text = (string)redeem.Attribute("code");
        view.OnRedeemButtonClicked();
        GameRun.Until(() => GameRun.Texts("redeemSuccessText").Length > 0);
        // The success text shows the reward formatted by NormalNumberString, and the server has
        // already added it to the balance.
        Assert.Equal(UIExtension.NormalNumberString(reward), GameRun.Texts("redeemSuccessText").Single());
        Assert.Equal(chips + reward, player.Chips);
        view.OnCollectButtonClicked();
        var coins = GameRun.Active<TopBar>().CoinNumberStep;
        // Collect closes the view; the wait needs that and the counter reaching the balance.
        GameRun.Until(() => coins.CurNumber == player.Chips && GameRun.Active<RedeemView>() == null);
    }
}

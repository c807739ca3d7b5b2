// Jobs of the start: the config download, a lost link and the reconnect, Facebook login from the settings view.
using Facebook.Unity;
using Xunit;

/// <summary>
/// These tests drop the link through the server and reconnect through the loading view's buttons.
/// Assert.Same then shows whether the same server-side player object was kept.
/// </summary>
public class ConnectionTests
{
    /// <summary>
    /// The reply is compared by reference, so the reply kept from before the reconnect can never
    /// satisfy the wait; only a newly received one can.
    /// </summary>
    static ProtoMessage.JoinZoneResp ToLobbyAgain(ProtoMessage.JoinZoneResp old)
    {
        GameRun.Until(() => ClientBase.JoinZoneResp_N != null && ClientBase.JoinZoneResp_N != old && GameRun.IsOpen("Home") && !GameRun.IsOpen("Loading"));
        return ClientBase.JoinZoneResp_N;
    }

    /// <summary>Boots to the lobby as a guest and presses the settings view's Facebook button; returns the guest's zone reply.</summary>
    static ProtoMessage.JoinZoneResp FacebookLoginFromSettings(string userId)
    {
        FB.LogOut();
        // A null id here is what the failed-login test passes.
        FB.StandInUserId = userId;
        GameRun.ToLobby();
        GameRun.Active<TopBar>().OnShowSettingsView();
        GameRun.Active<SettingsView>().OnFacebookLogin();
        // No frame runs between the button press and this read, so the reply returned is still the
        // guest's.
        return ClientBase.JoinZoneResp_N;
    }

    [Fact]
    public void LostLinkShowsTheLostViewAndReconnects()
    {
        GameRun.ToLobby();
        var guest = Player.Boot.Server.Player;
        var zone = ClientBase.JoinZoneResp_N;
        Player.Boot.Server.DropLink();
        GameRun.Until(() => GameRun.IsOpen("Loading") && LoadingControllers.Instance.LoginLostGo.activeInHierarchy);
        Assert.False(ClientGameSlot.Instance.IsConnectedLogined);

        LoadingControllers.Instance.OnReConnectBtn();
        ToLobbyAgain(zone);
        Assert.True(ClientGameSlot.Instance.IsConnectedLogined);
        // The same player object shows that the reconnect reached the existing account instead of
        // creating one.
        Assert.Same(guest, Player.Boot.Server.Player);
    }

    [Fact]
    public void ACdnWithoutTheConfigLeavesItsDefaultsAndTheLoginGoesOn()
    {
        // The CDN folder is a new, empty temporary folder with a unique name, so no config file
        // exists in it.
        string cdn = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "slots-cdn-" + System.Guid.NewGuid().ToString("N"))).FullName;
        // The variable is set before the boot and cleared in finally, so it does not reach later
        // tests even if the boot times out.
        System.Environment.SetEnvironmentVariable("UNITY_CDN_DIR", cdn);
        try { GameRun.ToLobby(); }
        finally { System.Environment.SetEnvironmentVariable("UNITY_CDN_DIR", null); }
        Assert.True(ClientGameSlot.Instance.IsConnectedLogined);
    }

    [Fact]
    public void ALinkLostInAMachineReconnectsToTheLobbyWithoutAnException()
    {
        GameRun.ToLobby();
        SlotMachineTests.Enter(1);
        var zone = ClientBase.JoinZoneResp_N;
        // Any exception the game logs during the drop and the reconnect makes this assertion fail.
        Assert.Empty(GameRun.Faults(() =>
        {
            Player.Boot.Server.DropLink();
            GameRun.Until(() => GameRun.IsOpen("Loading") && LoadingControllers.Instance.LoginLostGo.activeInHierarchy);
            LoadingControllers.Instance.OnReConnectBtn();
            ToLobbyAgain(zone);
        }));
        // After the reconnect the player is back in the lobby, with the machine's scene closed.
        Assert.False(GameRun.IsOpen("GamePlay"));
    }

    [Fact]
    public void FacebookLoginBindsTheGuestAccountAndPaysTheBindingBonusOnce()
    {
        var guestZone = FacebookLoginFromSettings("4242");
        var guest = Player.Boot.Server.Player;
        long chips = guest.Chips;
        var zone = ToLobbyAgain(guestZone);
        Assert.Same(guest, Player.Boot.Server.Player);
        Assert.Equal("4242", guest.FacebookId);
        Assert.Equal("4242", zone.sns_user_id);
        Assert.Equal("4242", UserModel.Instance.FacebookUserId);
        Assert.True(zone.facebook_binding_bonus > 0);
        // The binding bonus is added exactly once to the chips held before the login.
        Assert.Equal(chips + zone.facebook_binding_bonus, guest.Chips);
        GameRun.Until(() => GameRun.Active<FBLoginBonusView>() != null);

        // The next Facebook login reaches the same account, with no second bonus.
        Player.Boot.Server.DropLink();
        GameRun.Until(() => LoadingControllers.Instance.LoginLostGo.activeInHierarchy);
        LoadingControllers.Instance.OnReConnectBtn();
        ToLobbyAgain(zone);
        Assert.Same(guest, Player.Boot.Server.Player);
        Assert.Equal(chips + zone.facebook_binding_bonus, guest.Chips);
        FB.LogOut();   // the SDK's sign-in outlives a boot: leave none for the next test
        FB.StandInUserId = null;
    }

    [Fact]
    public void FailedFacebookLoginShowsTheFailedViewAndGuestLoginGoesBack()
    {
        var zone = FacebookLoginFromSettings(null);
        var guest = Player.Boot.Server.Player;
        GameRun.Until(() => GameRun.IsOpen("Loading") && LoadingControllers.Instance.FBLoginFailedView.activeInHierarchy);

        // Guest login after the failed view returns to the same account, with an empty Facebook id
        // in the client model.
        LoadingControllers.Instance.OnGuestLoginBtn();
        ToLobbyAgain(zone);
        Assert.Same(guest, Player.Boot.Server.Player);
        Assert.Equal("", UserModel.Instance.FacebookUserId);
    }
}

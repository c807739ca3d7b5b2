/*
 * Runs the login flow for guest and Facebook accounts. Login flags a login in progress, shows the
 * home screen and starts one of two coroutines. Each coroutine tears down any existing game-server
 * connection, reinitializes the client, fills the shared LoginReq with account fields and
 * reconnects. The Facebook path first polls for SDK init, the login callback and the profile
 * callback, which report back only through three instance flags. IsLogining is cleared when the
 * LoginLoadingComplete event arrives.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ProtoMessage;

public class LoginManager : MonoBehaviour
{
    public static LoginManager Instance;

    /// <summary>
    /// Static, so it outlives this object and is visible to any code checking whether a login is
    /// under way.
    /// </summary>
    public static bool IsLogining = false;
    /// <summary>
    /// Picks the failure screen: a retry shows the connection-lost view, and a first attempt shows
    /// the Facebook login failed view.
    /// </summary>
    public static bool IsRetry = false;

    /// <summary>
    /// Format pattern where {0} takes the Facebook user id.
    /// </summary>
    public const string FacebookAvatarUrl = @"http://graph.facebook.com/{0}/picture?type=normal";

    /// <summary>
    /// Written by the SDK callbacks and polled by FacebookLoginProcess; FacebookLoginProcessIntial
    /// resets all three before each attempt.
    /// </summary>
    public bool IsFBLoginError = false;
    public bool IsFBProfileError = false;
    public bool IsFacebookProfileComplete = false;

    private void Awake()
    {
        Instance = this;

        // Paired with the Unregister in OnDestroy.
        Dispatcher.Register("LoginLoadingComplete", OnConnectionLoginLoadingComplete);
    }

	private void Start ()
    {    
	}

    public void OnDestroy()
    {
        Dispatcher.Unregister("LoginLoadingComplete", OnConnectionLoginLoadingComplete);
    }

    public void Login(bool isRetry = false)
    {
        IsLogining = true;
        IsRetry = isRetry;

        // Navigation and the LoginLoading event go out before either coroutine starts its work.
        MainController.Instance.NavigateTo(MainController.LobbyStatus.Home.ToString());
        Dispatcher.Dispatch("LoginLoading");

        // ClientBase.IsFacebookLogin picks the path, and the guest path also forces it back to
        // false.
        if (!ClientBase.IsFacebookLogin)
        {
            StartCoroutine(GuestLoginProcess());
        }
        else
        {
            StartCoroutine(FacebookLoginProcess());
        }
    }

    public IEventData OnConnectionLoginLoadingComplete(IEventData EventData)
    {
        IsLogining = false;
        return null;
    }

    public IEnumerator GuestLoginProcess()
    {
        ClientBase.IsFacebookLogin = false;
        yield return 1;

        // Closes any live session, then polls every frame until IsConnectedLogined turns false, so
        // the next login starts from a disconnected client.
        if (ClientGameSlot.Instance.IsConnectedLogined)
        {
            ClientGameSlot.Instance.Unconnection();
        }

        while (ClientGameSlot.Instance.IsConnectedLogined)
        {
            yield return 1;
        }

        // Short real-time pauses, unaffected by timeScale, separate teardown from
        // re-initialization.
        yield return new WaitForSecondsRealtime(0.2f);
        ClientGameSlot.Instance.UnIntial();
        yield return new WaitForSecondsRealtime(0.2f);
        ClientGameSlot.Instance.Intial();
        yield return 1;

        // The request is shared through ClientBase and created lazily. Every field is overwritten
        // so values from an earlier Facebook login don't carry into a guest login.
        if (ClientBase.LoginReq_N == null)
        {
            ClientBase.LoginReq_N = new ProtoMessage.LoginReq();
        }

        ClientBase.LoginReq_N.user_type = (int)UserModel.LoginType.Guest;
        ClientBase.LoginReq_N.sns_user_id = string.Empty;
        ClientBase.LoginReq_N.name = string.Empty;
        ClientBase.LoginReq_N.email = string.Empty;
        ClientBase.LoginReq_N.avatar = string.Empty;

        UserModel.Instance.FacebookUserId = string.Empty;
        UserModel.Instance.FacebookLoginedUserId = string.Empty;
        UserModel.Instance.FacebookEmail = string.Empty;
        UserModel.Instance.FacebookName = string.Empty;
        UserModel.Instance.FacebookAvaterUrl = string.Empty;

        ClientGameSlot.Instance.Connection();
        yield break;
    }

    public IEnumerator FacebookLoginProcess()
    {
        yield return 1;
        FacebookLoginProcessIntial();

        if (!FB.IsInitialized)
        {
            FBIntial();
        }

        // Polls each frame until the SDK reports it is initialized.
        while (!FB.IsInitialized)
        {
            yield return 1;
        }

        yield return 1;
        // If already logged in, the current token supplies the id and avatar URL; otherwise
        // FBLogin opens the permission prompt and its callback fills them.
        if (!(FB.IsLoggedIn))
        {
            FBLogin();
        }
        else
        {
            if (AccessToken.CurrentAccessToken != null)
            {
                UserModel.Instance.FacebookUserId = AccessToken.CurrentAccessToken.UserId;
                UserModel.Instance.FacebookAvaterUrl = string.Format(FacebookAvatarUrl, AccessToken.CurrentAccessToken.UserId);
            }

        }

        // Waits for login but stops early once the callback sets IsFBLoginError, showing a view
        // chosen by IsRetry and ending without connecting.
        while (!(FB.IsLoggedIn))
        {
            if (IsFBLoginError)
            {
                if (IsRetry)
                {
                    ClientGameSlot.Instance.showConnectLostView();
                }
                else
                {
                    showFBLoginFailedView();
                }

                yield break;
            }

            yield return 1;
        }

        yield return 1;

        // The profile request fills the name and email. Polling runs every 0.1 s of real time,
        // with the same error handling as the login wait.
        if (!IsFacebookProfileComplete)
        {
            FBUserInfo();
        }

        while (!IsFacebookProfileComplete)
        {
            if (IsFBProfileError)
            {
                if (IsRetry)
                {
                    ClientGameSlot.Instance.showConnectLostView();
                }
                else
                {
                    showFBLoginFailedView();
                }

                yield break;
            }

            yield return new WaitForSecondsRealtime(0.1f);
        }

        yield return new WaitForSecondsRealtime(0.1f);

        // Same teardown and reinit as the guest path, but with 0.1 s pauses instead of 0.2 s.
        if (ClientGameSlot.Instance.IsConnectedLogined)
        {
            ClientGameSlot.Instance.Unconnection();
        }

        while (ClientGameSlot.Instance.IsConnectedLogined)
        {
            yield return 1;
        }
        yield return new WaitForSecondsRealtime(0.1f);

        ClientGameSlot.Instance.UnIntial();
        yield return new WaitForSecondsRealtime(0.1f);
        ClientGameSlot.Instance.Intial();

        if (ClientBase.LoginReq_N == null)
        {
            ClientBase.LoginReq_N = new ProtoMessage.LoginReq();
        }

        // These values come from UserModel, which the token or login result and then the profile
        // callback filled.
        ClientBase.LoginReq_N.user_type = (int)UserModel.LoginType.Facebook;
        ClientBase.LoginReq_N.sns_user_id = UserModel.Instance.FacebookUserId;
        ClientBase.LoginReq_N.name = UserModel.Instance.FacebookName;
        ClientBase.LoginReq_N.email = UserModel.Instance.FacebookEmail;
        ClientBase.LoginReq_N.avatar = UserModel.Instance.FacebookAvaterUrl;

        ClientGameSlot.Instance.Connection();
        yield break;
    }

    public void showFBLoginFailedView()
    {
        // True only if a loading screen was already showing when the failure happened.
        LoadingControllers.IsLoginLostNeedLoadingBg = false;

        if (LoadingControllers.IsLoading)
        {
            LoadingControllers.IsLoginLostNeedLoadingBg = true;
        }

        // Switches the loading screen to its Facebook-login-failed variant and navigates to it.
        LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingFBLoginFailed;
        LoadingControllers.IsLoading = true;

        MainController.Instance.NavigateTo(MainController.LobbyStatus.Loading.ToString());
    }

    public void FacebookLoginProcessIntial()
    {
        IsFBLoginError = false;
        IsFBProfileError = false;
        IsFacebookProfileComplete = false;
    }

    public void FBIntial()
    {
        if (FB.IsInitialized)
        {
            return;
        }

        // FacebookLoginProcess learns of completion by polling FB.IsInitialized.
        FB.Init(this.OnFBInitComplete, this.OnFBInitHideUnity, null);        
    }

    private void OnFBInitComplete()
    {
        string message = string.Format(
            "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
            FB.IsLoggedIn,
            FB.IsInitialized);
    }

    private void OnFBInitHideUnity(bool isGameShown)
    {
    }

    public void FBLoginOut()
    {
        if (FB.IsLoggedIn)
        {
            FB.LogOut();
        }
    }

    public void FBLogin()
    {
        if (!FB.IsInitialized)
        {
            return;
        }

        if (FB.IsLoggedIn)
        {
            if (AccessToken.CurrentAccessToken != null)
            {
                UserModel.Instance.FacebookUserId = AccessToken.CurrentAccessToken.UserId;
                UserModel.Instance.FacebookAvaterUrl = string.Format(FacebookAvatarUrl, AccessToken.CurrentAccessToken.UserId);
            }

            return;
        }

        // Requests profile, email and friend-list read permissions; the outcome arrives in
        // OnFBLoginHandleResult.
        List<string> permissions = new List<string>();
        permissions.Add("public_profile");
        permissions.Add("email");
        permissions.Add("user_friends");
        
        FB.LogInWithReadPermissions(permissions, this.OnFBLoginHandleResult);
    }

    protected void OnFBLoginHandleResult(IResult result)
    {
        // Null, error and cancelled results are handled alike: set the error flag for the polling
        // coroutine, log out and clear the logged-in user id.
        if (result == null)
        {
            IsFBLoginError = true;

            FBLoginOut();
            UserModel.Instance.FacebookLoginedUserId = string.Empty;

            return;
        }

        // Some platforms return the empty string instead of null.
        if (!string.IsNullOrEmpty(result.Error))
        {
            IsFBLoginError = true;

            FBLoginOut();
            UserModel.Instance.FacebookLoginedUserId = string.Empty;

            return;
        }
        else if (result.Cancelled)
        {
            IsFBLoginError = true;

            FBLoginOut();
            UserModel.Instance.FacebookLoginedUserId = string.Empty;

            return;
        }

        // The result dictionary's id is written first, then replaced by the access token's id
        // whenever a token exists.
        if (result.ResultDictionary != null)
        {
            UserModel.Instance.FacebookUserId = result.ResultDictionary["user_id"].ToString();
            UserModel.Instance.FacebookAvaterUrl = string.Format(FacebookAvatarUrl, UserModel.Instance.FacebookUserId);
        }

        if (AccessToken.CurrentAccessToken != null)
        {
            UserModel.Instance.FacebookUserId = AccessToken.CurrentAccessToken.UserId;
            UserModel.Instance.FacebookAvaterUrl = string.Format(FacebookAvatarUrl, AccessToken.CurrentAccessToken.UserId);
        }

        MainController.DataSave();
    }

    public void FBUserInfo()
    {
        // Either early return leaves both IsFacebookProfileComplete and IsFBProfileError
        // unchanged.
        if (!FB.IsInitialized)
        {
            return;
        }

        if (!FB.IsLoggedIn)
        {
            return;
        }

        FB.API("/me?fields=id,name,email,first_name,last_name,languages,gender", 
            HttpMethod.GET, 
            OnProfileCallback);
    }

    public void OnProfileCallback(IGraphResult result)
    {
        if (result == null)
        {
            IsFBProfileError = true;
            return;
        }

        if (!string.IsNullOrEmpty(result.Error))
        {
            IsFBProfileError = true;
            return;
        }

        // Email is read only when a name is present. A missing email key keeps the previous
        // FacebookEmail, and a null one becomes empty.
        if (result.ResultDictionary.ContainsKey("name"))
        {
            UserModel.Instance.FacebookName = result.ResultDictionary["name"].ToString();

            if (result.ResultDictionary.ContainsKey("email"))
            {
                UserModel.Instance.FacebookEmail = result.ResultDictionary["email"].ToString();
            }

            if (string.IsNullOrEmpty(UserModel.Instance.FacebookEmail))
            {
                UserModel.Instance.FacebookEmail = string.Empty;
            }
        }

        // Set even when the result has no name, which still ends the coroutine's profile wait.
        IsFacebookProfileComplete = true;
    }
}

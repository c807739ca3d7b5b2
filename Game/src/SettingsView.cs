/*
 * Drives the settings popup. It opens and closes with mask and scale tweens, toggles the music and
 * sound flags on UserModel, and links to rating, support, redeem and Facebook login. OnSettingData
 * fills the user ID, version and bonus labels and picks the login or page button. It runs once
 * from Awake and again on each LoginLoadingComplete event, which is registered in Awake and
 * removed in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using ProtoMessage;

public class SettingsView : MonoBehaviour
{
    public Image MaskLayer;
    public Button RedeemButton;
    public GameObject SettingsPanel;
    public AudioClip SettingOpenAu;
    public AudioClip SettingCloseAu;

    /// <summary>
    /// Switch sprites shared by the music and sound toggles; the on sprite marks a flag that is
    /// true.
    /// </summary>
    [SerializeField]
    private Sprite switchOffSprite;
    [SerializeField]
    private Sprite switchOnSprite;
    
    // music
    public Button MusicBtn;
    public Image MusicOffOnIma;

    // sound
    public Button SoundBtn;
    public Image SoundOffOnIma;
    
    // rate
    public Button RateBtn;

    // support
    public Button SupportBtn;

    // UID
    public Text UIDValueTex;
    public Text VersionValueTex;

    // facebook login
    public Button FBLoginBtn;
    public Button FBPageBtn;
    public Text FBLoginBonusText;

    public RedeemView RedeemView_N;

    public GameObject ChangeUserTestPanel;

    public void Awake()
    {
        Intial();
    }

    public void Start() { }

    public void Intial()
    {
        // Registered so each later login completion refreshes the labels; OnDestroy removes it so
        // the dispatcher stops calling a destroyed view.
        Dispatcher.Register (DispatchEventName.LoginLoadingComplete,
             OnSettingData);
        SettingIntial ();
    }



    public void OnDestroy()
    {
        Dispatcher.Unregister (DispatchEventName.LoginLoadingComplete,
             OnSettingData);
    }

    public void onShowSettingsView()
    {
        AudioManager.PlayOnShoot(SettingOpenAu, 1f);
        gameObject.SetActive(true);
        // Redeem button visibility follows the zone join response each time the view opens.
        RedeemButton.gameObject.SetActive (ClientBase.JoinZoneResp_N.isRedeem);
        // The toggle images are re-read from UserModel on every open rather than kept from the
        // last toggle.
        MusicOffOnIma.sprite = UserModel.Instance.IsMusic ? switchOnSprite : switchOffSprite;
        SoundOffOnIma.sprite = UserModel.Instance.IsSound ? switchOnSprite : switchOffSprite;
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade (.85f, .4f);
        SettingsPanel.transform.localScale = Vector3.zero;
        SettingsPanel.transform.DOScale (1f, .4f).SetEase (Ease.OutBack);
        // Records that settings were shown and persists it at once.
        UserModel.Instance.IsShowSettings = true;
        UserModel.Instance.Save();
    }

    public void onCloseSettingsView()
    {
        AudioManager.PlayOnShoot(SettingCloseAu, 1f);
        MaskLayer.DOFade (0, .4f);
        SettingsPanel.transform.DOScale (0, .4f).SetEase (Ease.InBack).OnComplete (() =>
            {
                gameObject.SetActive(false);
            });
    }

    public void SettingIntial()
    {
        // Passes null; OnSettingData ignores its argument, so the startup call and event calls
        // behave the same.
        OnSettingData (null);
    }

    public IEventData OnSettingData(IEventData EventData)
    {
        ChangeUserTestPanel.SetActive(false);
        UIDValueTex.text = "USER ID: " + UserModel.Instance.UserID;
        VersionValueTex.text = "VERSION: V1.2.0";
        FBLoginBonusText.text = ClientBase.JoinZoneResp_N.facebook_binding_bonus.ToString("N0");
        // With no stored Facebook user id, the login button shows and the page button hides;
        // otherwise the reverse.
        if (string.IsNullOrEmpty (UserModel.Instance.FacebookUserId)) {
            FBLoginBtn.gameObject.SetActive(true);
            FBPageBtn.gameObject.SetActive(false);
        } else {
            FBLoginBtn.gameObject.SetActive(false);
            FBPageBtn.gameObject.SetActive(true);
        }
        return null;
    }

    public void OnMusic()
    {
        // Flips the flag, then starts or stops the music to match; the click sound plays either
        // way.
        UserModel.Instance.IsMusic = !UserModel.Instance.IsMusic;
        MusicOffOnIma.sprite = UserModel.Instance.IsMusic ? switchOnSprite : switchOffSprite;
        if (UserModel.Instance.IsMusic) {
            MusicManager.Instance.Play();
        } else {
            MusicManager.Instance.Stop();
        }
        AudioManager.PlayOnShoot("btn", 1f);
    }

    public void OnSound()
    {
        // Only the flag and image change here, unlike OnMusic, which also starts or stops
        // playback.
        UserModel.Instance.IsSound = !UserModel.Instance.IsSound;
        SoundOffOnIma.sprite = UserModel.Instance.IsSound ? switchOnSprite : switchOffSprite;
        AudioManager.PlayOnShoot("btn", 1f);
    }

    public void OnRedeem()
    {
        // Uses the same close tween as onCloseSettingsView but without its close sound; the redeem
        // view opens only after the panel has fully shrunk and been deactivated.
        MaskLayer.DOFade (0, .4f);
        SettingsPanel.transform.DOScale (0, .4f).SetEase (Ease.InBack).OnComplete (() =>
            {
                gameObject.SetActive(false);
                RedeemView_N.OnShowView();
            });
    }

    public void OnRate()
    {
        Application.OpenURL(string.Format("market://details?id={0}", "com.example.slotsgame"));
        AudioManager.PlayOnShoot("btn", 1f);
    }

    public void OnSupport()
    {
        ClientGameSlot.Instance.GoToSupport();
        AudioManager.PlayOnShoot("btn", 1f);
    }

    public void OnSendLog()
    {
    }

    public void OnAddUserOne()
    {
        // Shifts the test device offset by one and clears UserID before saving.
        UserModel.Instance.TestDeviceIdPlus ++;
        UserModel.Instance.UserID = string.Empty;
        UserModel.Instance.Save (true);
    }

    public void OnAddUserRandom()
    {
        UserModel.Instance.TestDeviceIdPlus += UnityEngine.Random.Range(1000, 2000);
        UserModel.Instance.UserID = string.Empty;
        UserModel.Instance.Save (true);
    }

    public void OnFacebookLogin()
    {
        DataAnalysisManager.Instance.SendLogForAnalysis (DataAnalysisManager.COMMAND_TYPE.login_button_click, DataAnalysisManager.POSITION_TYPE.UNKNOWN);
        // Both flags are set before LoginManager.Login is called; the view then hides at once,
        // without a close tween.
        ClientBase.IsFacebookLogin = true;
        ClientBase.IsSwitchToFacebook = true;
        LoginManager.Instance.Login (false);
        AudioManager.PlayOnShoot("btn", 1f);
        gameObject.SetActive (false);
    }

    public void OnFacebookPage()
    {
        Application.OpenURL ("https://www.facebook.com/sampleslotspage/");
        AudioManager.PlayOnShoot("btn", 1f);
    }
}

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One-shot prompt shown on the first return to the lobby of a guest: it offers the Facebook
/// binding bonus and starts the Facebook login the way the settings button does.
/// </summary>
public class TryToFBLoginView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text BonusText;

    public void onShowView()
    {
        gameObject.SetActive(true);
        if (ClientBase.JoinZoneResp_N != null)
        {
            BonusText.text = ClientBase.JoinZoneResp_N.facebook_binding_bonus.ToString("N0");
        }
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
    }

    public void OnFacebookLogin()
    {
        AudioManager.PlayOnShoot("btn", 1f);
        // Both flags are set before Login so the login flow sees a switch to Facebook.
        ClientBase.IsFacebookLogin = true;
        ClientBase.IsSwitchToFacebook = true;
        LoginManager.Instance.Login(false);
        // Removed at once, since login takes over the screen.
        Destroy(gameObject);
    }

    public void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn", 1f);
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}

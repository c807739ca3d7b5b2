using System.Collections;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Offer of a chip bonus for leaving an e-mail address. A well-formed address is sent with
/// Email_Bonus; the server's "emailBonus" chip update flies to the balance and closes the view.
/// </summary>
public class EmailBonusView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text BonusText;
    public InputField EmailInput;
    public Text TipText;
    public Button BtnSubmit;
    public CoinCollectEffect CoinCollectEffect_N;

    private string sentEmail;

    void Awake()
    {
        Dispatcher.Register("Svr_BonusEmailCollect", OnBonusEmailCollect);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_BonusEmailCollect", OnBonusEmailCollect);
    }

    public void ViewEffect()
    {
        gameObject.SetActive(true);
        if (ClientBase.JoinZoneResp_N != null)
        {
            BonusText.text = ClientBase.JoinZoneResp_N.email_bonus.ToString("N0");
        }
        EmailInput.text = string.Empty;
        TipText.gameObject.SetActive(false);
        BtnSubmit.interactable = true;

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnSubmitClick()
    {
        AudioManager.PlayOnShoot("btn");
        string email = EmailInput.text == null ? string.Empty : EmailInput.text.Trim();
        // Only something like name@domain.tld is sent; otherwise the tip asks again.
        if (!Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
        {
            TipText.gameObject.SetActive(true);
            return;
        }
        if (!ClientGameSlot.Instance.checkInternetIsOpen())
        {
            return;
        }
        TipText.gameObject.SetActive(false);
        // Disabled until the reply, so one address is sent once.
        BtnSubmit.interactable = false;
        sentEmail = email;
        ClientGameSlot.Instance.Email_Bonus(email);
    }

    public IEventData OnBonusEmailCollect(IEventData EventData)
    {
        // The address is now on record, so the hourly collect stops offering this view.
        if (ClientBase.JoinZoneResp_N != null)
        {
            ClientBase.JoinZoneResp_N.email = sentEmail;
        }
        StartCoroutine(OnCollectProcess());
        return null;
    }

    private IEnumerator OnCollectProcess()
    {
        if (ClientBase.Svr_BonusEmailEventData_N != null)
        {
            CoinCollectEffect_N.CoinCount = 20;
            CoinCollectEffect_N.ChipsUpdateEventData = ClientBase.Svr_BonusEmailEventData_N.Svr_ChipsUpdateEventData_N;
            CoinCollectEffect_N.RunEffect();
        }
        yield return new WaitForSecondsRealtime(1f);
        OnCloseView();
    }

    public void OnCloseView()
    {
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public void OnCloseBtnClick()
    {
        AudioManager.PlayOnShoot("btn");
        OnCloseView();
    }
}

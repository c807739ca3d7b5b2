/*
 * Notification opt-in popup with the same fade-in and pop-in show and shrink-then-deactivate close
 * as the other popups. The yes button calls NotificationManager.RegisterNotification without
 * closing the popup itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopRegisterNotificationView : MonoBehaviour
{
    [SerializeField]
    private Image MaskLayer;
    [SerializeField]
    private GameObject ImageBg;

    public void onShowView()
    {
        this.gameObject.SetActive(true);
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
    }

    public void onCloseView()
    {
        AudioManager.PlayOnShoot("btn");
        MaskLayer.DOFade(0, 0.4f);
        ImageBg.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            this.gameObject.SetActive(false);
        });
    }

    public void OnYesButtonClicked()
    {
        NotificationManager.RegisterNotification();
    }
}

/*
 * Shows a popup with the chips amount carried by a chips-update event, fading a dark mask in and
 * scaling the panel up with DOTween. OnCollect passes the stored event to the shared coin collect
 * effect and clears it, so a second press does nothing. It then closes the view two seconds later
 * by fading and shrinking the panel before deactivating it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BankruptBonus : MonoBehaviour
{
    public Image MaskLayer;

    public GameObject ImageBg;
    public Text ChipsText;

    private Svr_ChipsUpdateEventData chipsUpdateEventData;

    private void Start()
    {
        Intial();
    }

    public void Intial()
    {
    }

    public void OnDestroy()
    {
    }

    public void onShowView(Svr_ChipsUpdateEventData eventData)
    {
        chipsUpdateEventData = eventData;
        gameObject.SetActive(true);

        // Reset to fully transparent so every show fades from the same start up to 0.85 alpha.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);

        ChipsText.text = chipsUpdateEventData.UpdateChipsResp_N.changeChips.ToString("N0");
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
    }

    public void OnCollect()
    {
        if (chipsUpdateEventData != null)
        {
            AudioManager.PlayOnShoot("btn", 1f);
            GamePlayControllers.Instance.CoinCollectEffect_N.ChipsUpdateEventData = chipsUpdateEventData;
            GamePlayControllers.Instance.CoinCollectEffect_N.RunEffect(new Vector3(0, 193f), new Vector3(0, 543f),
                new Vector3(0, 90f));

            chipsUpdateEventData = null;
            StartCoroutine(AutoCloseView());
        }
    }

    private System.Collections.IEnumerator AutoCloseView()
    {
        yield return new WaitForSeconds(2f);
        onCloseView();
    }

    public void onCloseView()
    {
        MaskLayer.DOFade(0f, 0.4f);
        // Deactivation waits for OnComplete so the shrink animation can finish before the object
        // hides.
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() => { gameObject.SetActive(false); });
    }
}

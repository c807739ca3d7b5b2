using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby queue step for the Facebook binding bonus. The server sent the chips with the
/// "facebookBindingBonus" update; the balance was shown without them, and the collect flies them
/// in. The one-shot popup removes itself when it ends its flow.
/// </summary>
public class FBLoginBonusView : HomeWorkFlowItem
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text ChipsText;

    private bool isCollected;

    public override void StartFlow()
    {
        base.StartFlow();
        OnShowView();
    }

    public void OnShowView()
    {
        gameObject.SetActive(true);
        isCollected = false;
        Svr_BonusFacebookEventData bonusData = ClientBase.Svr_BonusFacebookEventData_N;
        if (bonusData != null && bonusData.Svr_ChipsUpdateEventData_N != null)
        {
            ChipsText.text = bonusData.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N.changeChips.ToString("N0");
        }

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnCollect()
    {
        if (isCollected)
        {
            return;
        }
        isCollected = true;
        AudioManager.PlayOnShoot("btn");
        StartCoroutine(OnCollectProcess());
    }

    private IEnumerator OnCollectProcess()
    {
        Svr_BonusFacebookEventData bonusData = ClientBase.Svr_BonusFacebookEventData_N;
        if (bonusData != null && bonusData.IsBonusFacebook && HomeControllers.Instance != null)
        {
            // Cleared once handed over, so a later login does not hold the same chips back again.
            bonusData.IsBonusFacebook = false;
            HomeControllers.Instance.CommonCoinCollectEffect.CoinCount = 20;
            HomeControllers.Instance.CommonCoinCollectEffect.ChipsUpdateEventData = bonusData.Svr_ChipsUpdateEventData_N;
            HomeControllers.Instance.CommonCoinCollectEffect.RunEffect();
            yield return new WaitForSecondsRealtime(1f);
        }
        OnCloseView();
    }

    public void OnCloseView()
    {
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            EndFlow();
            Destroy(gameObject);
        });
    }
}

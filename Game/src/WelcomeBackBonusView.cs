using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby queue step for the welcome-back bonus of a player who stayed away for some days; the
/// collect flies the held chip update to the balance and then ends the flow.
/// </summary>
public class WelcomeBackBonusView : HomeWorkFlowItem
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text TextBonus;
    public Text TextDays;
    public CoinCollectEffect CoinCollectEffect_N;

    public Svr_ChipsUpdateEventData ChipsUpdateData;

    private bool IsCollected;

    public override void StartFlow()
    {
        base.StartFlow();
        onShowView();
    }

    public void onShowView()
    {
        gameObject.SetActive(true);
        IsCollected = false;
        if (ChipsUpdateData != null && ChipsUpdateData.UpdateChipsResp_N != null)
        {
            TextBonus.text = ChipsUpdateData.UpdateChipsResp_N.changeChips.ToString("N0");
        }
        if (TextDays != null && ClientBase.UpdateWelcomeBackBonusResp_N != null)
        {
            TextDays.text = ClientBase.UpdateWelcomeBackBonusResp_N.interval_day.ToString();
        }
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnCollectClick()
    {
        if (!IsCollected)
        {
            IsCollected = true;
            AudioManager.PlayOnShoot("btn");
            StartCoroutine(OnBonusCollectProcess());
        }
    }

    public IEnumerator OnBonusCollectProcess()
    {
        if (ChipsUpdateData != null)
        {
            CoinCollectEffect_N.ChipsUpdateEventData = ChipsUpdateData;
            // Handed over once, so the same reward cannot fly twice.
            ChipsUpdateData = null;
            CoinCollectEffect_N.RunEffect();
            yield return new WaitForSecondsRealtime(1f);
        }
        OnCloseView();
    }

    public void OnCloseView()
    {
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
            EndFlow();
        });
    }
}

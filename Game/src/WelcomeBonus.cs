using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// First-launch gift for a new player. The server already granted the chips with the account; the
/// lobby balance starts at 0 and the collect flies them in, then the one-shot popup removes itself.
/// </summary>
public class WelcomeBonus : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text ChipsText;

    private long bonusChips;
    private CoinCollectEffect coinCollectEffect;
    private bool isCollected;

    public void Init(long chips, CoinCollectEffect coinEffect)
    {
        bonusChips = chips;
        coinCollectEffect = coinEffect;
        isCollected = false;
        ChipsText.text = bonusChips.ToString("N0");

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnCollect()
    {
        // Repeated taps collect only once.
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
        if (coinCollectEffect != null)
        {
            Svr_ChipsUpdateEventData chipsUpdate = new Svr_ChipsUpdateEventData();
            chipsUpdate.IsToTar = false;
            chipsUpdate.UpdateChipsResp_N = new ProtoMessage.UpdateChipsResp();
            chipsUpdate.UpdateChipsResp_N.command = string.Empty;
            chipsUpdate.UpdateChipsResp_N.changeChips = bonusChips;
            // The balance ends on the zone total the client holds now.
            chipsUpdate.UpdateChipsResp_N.finalChips = ClientBase.JoinZoneResp_N != null ? ClientBase.JoinZoneResp_N.chips : bonusChips;
            coinCollectEffect.CoinCount = 20;
            coinCollectEffect.ChipsUpdateEventData = chipsUpdate;
            coinCollectEffect.RunEffect();
            yield return new WaitForSecondsRealtime(1f);
        }
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).SetUpdate(true).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}

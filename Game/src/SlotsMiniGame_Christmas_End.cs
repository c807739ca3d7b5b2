/*
 * Shows the total win at the end of the Christmas bonus. OnShowView fades in the mask and scales
 * the background up. When the fade completes, it plays the sound and starts the NumberStepWin
 * count toward WinValue. OnGetCredits sends a collect request, and the
 * Svr_SlotsPotBonusGameCollect reply forwards the chip update. It then closes the view, which
 * dispatches the bonus-end events once the scale-out finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;

public class SlotsMiniGame_Christmas_End : MonoBehaviour
{
    public NumberStepWin TextTotalWin;
    public Image MaskLayer;
    public SkeletonGraphic ImageBg;
    private bool IsWaitingClose;
    
    public AudioClip EndAudio;

    private void Start()
    {
        Dispatcher.Register("Svr_SlotsPotBonusGameCollect", OnSvr_BonusCollect);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_SlotsPotBonusGameCollect", OnSvr_BonusCollect);
        ImageBg = null;
    }

    public void OnShowView(long WinValue)
    {
        // The counter and its text are reset, so the previous win is not visible while the mask
        // fades in.
        TextTotalWin.SetToTar(0);
        TextTotalWin.CurText.text = string.Empty;
        gameObject.SetActive(true);
        IsWaitingClose = false;
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f).OnComplete(delegate 
        {
            AudioManager.PlayOnShoot(EndAudio);
            TextTotalWin.TarNumber = WinValue;
            // Speed is WinValue divided by 1.5, so a win of 3000 gives a speed of 2000.
            TextTotalWin.Speed = WinValue / 1.5;
        });
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        // SetUpdate(true) makes this DOTween tween run regardless of Time.timeScale.
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnCloseView()
    {
        // The flag makes each show close only once, even if a close is requested again.
        if (!IsWaitingClose)
        {
            IsWaitingClose = true;
            AudioManager.PlayOnShoot("btn");
            MaskLayer.DOFade(0f, 0.4f);
            ImageBg.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
            {
                Dispatcher.Dispatch("BigWinEffectEnd");
                Dispatcher.Dispatch("SlotsBonusGameEnd");
            });
        }
    }

    public void OnGetCredits()
    {
        ClientGameSlot.Instance.Send_PotPlayBonusReq(0, true);
    }

    public IEventData OnSvr_BonusCollect(IEventData EventData)
    {
        StartCoroutine(OnBonusCollectProcess(EventData));
        return null;
    }

    public IEnumerator OnBonusCollectProcess(IEventData EventData)
    {
        // Waits one frame before handling the collect reply.
        yield return 1;

        Svr_ChipsUpdateEventData chipsUpdateData = (Svr_ChipsUpdateEventData)EventData;
        if (chipsUpdateData != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate",chipsUpdateData);
        }

        OnCloseView();
    }

}

/*
 * Shows a guide popup in stages: the mask fades in, then the content panel scales in, then the
 * start button grows and keeps pulsing. Opening it saves a flag in UserModel marking the guide as
 * shown, and closing shrinks the content before deactivating the object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LotteryGuideView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ContentPanel;

    public GameObject StartBtn;


    // Use this for initialization
    void Start()
    {

    }

    public void OnShowView()
    {
        gameObject.SetActive(true);

        ContentPanel.gameObject.SetActive(false);
        // Kills any pulse left from an earlier showing before the scale is reset, so the old
        // looping tween cannot keep overriding it.
        StartBtn.transform.DOKill();
        StartBtn.transform.localScale = Vector3.zero;

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f).OnComplete(() =>
        {
            ContentPanel.gameObject.SetActive(true);
            ContentPanel.transform.localScale = Vector3.zero;
            ContentPanel.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                StartBtn.transform.DOScale(1.05f, 0.5f).OnComplete(() =>
                {
                    // Clears the finished overshoot before the endless yoyo between 1.05 and 1
                    // starts.
                    StartBtn.transform.DOKill();
                    StartBtn.transform.DOScale(1, 0.5f).SetLoops(-1, LoopType.Yoyo);
                });
            });
        });

        // The flag is set and saved as soon as the guide opens, not when it closes.
        UserModel.Instance.IsShowLotteryGuide = true;
        UserModel.Instance.Save();
    }

    public void OnCloseView()
    {
        MaskLayer.DOFade(0f, 0.4f);
        ContentPanel.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
}

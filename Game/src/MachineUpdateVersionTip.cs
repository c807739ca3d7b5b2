/*
 * Popup that fades its mask to 0.85 alpha and pops its panel in with a 0.4 s OutBack scale. The
 * update button opens a store page through Application.OpenURL and closes; the later and close
 * buttons only close. Closing reverses both tweens and deactivates the object once the panel has
 * shrunk.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MachineUpdateVersionTip : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;

    void Start()
    {

    }

    public void OnShowView()
    {
        gameObject.SetActive(true);
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
    }

	public void OnUpdate()
    {
		Application.OpenURL (string.Format("market://details?id={0}", "com.example.slots"));

		OnCloseView ();
    }

    public void OnLater()
    {
        OnCloseView();
    }

	public void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn");
        MaskLayer.DOFade(0, 0.4f);
        ImageBg.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            MaskLayer.DOKill();
            ImageBg.transform.DOKill();
            gameObject.SetActive(false);
        });
    }

    public void OnClickCloseBtn()
    {
        OnCloseView();
    }
}

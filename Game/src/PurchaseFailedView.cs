/*
 * Animates a purchase-failed popup: onShowView fades the mask to 0.85 alpha and scales the panel
 * up over 0.4 s, and onCloseView reverses both, then deactivates the object after the shrink.
 */
using UnityEngine;
using DG.Tweening;

public class PurchaseFailedView : MonoBehaviour
{
	public UnityEngine.UI.Image MaskLayer;
	public GameObject ImageBg;

	void Start () {
	}
	
	public void onShowView()
	{
		gameObject.SetActive(true);
		MaskLayer.color = Vector4.zero;
		MaskLayer.DOFade (.85f, .4f);
		ImageBg.transform.localScale = Vector3.zero;
		ImageBg.transform.DOScale (1f, .4f).SetEase (Ease.OutBack);
	}

	public void onCloseView()
	{
		AudioManager.PlayOnShoot("btn", 1f);
		MaskLayer.DOFade (0, .4f);
		ImageBg.transform.DOScale (0, .4f).SetEase (Ease.InBack).OnComplete (() => {
			gameObject.SetActive(false);
		});
	}
}

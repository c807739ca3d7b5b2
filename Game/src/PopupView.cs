/*
 * Base class for popups, animated with DOTween: showing fades the mask to 0.85 alpha and pops the
 * background in with an overshoot, and closing reverses both. Subclasses override the virtual show
 * and close methods.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PopupView : MonoBehaviour {
    public Image MaskLayer;
    public GameObject ImageBg;
    /// <summary>
    /// Set on close and cleared on show, so repeated close calls don't start duplicate tweens.
    /// </summary>
    protected bool IsLeaving = false;

    public PopupView() {

    }

    public void  Awake () {	 		
	}
	
	void  Start () {		
	}

    public virtual void OnShowView() {
        IsLeaving = false;
        gameObject.SetActive(true);

        if (MaskLayer) {
            // Vector4.zero converts to a fully transparent color, so the fade starts from
            // invisible.
            MaskLayer.color = Vector4.zero;
            MaskLayer.DOFade(0.85f, 0.4f);
        }

        if (ImageBg) {
            ImageBg.transform.localScale = Vector3.zero;
            ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
        }
    }

    public virtual void OnCloseView() {
        if (IsLeaving) {
            return;
        }

        IsLeaving = true;

        if (MaskLayer) {
            MaskLayer.DOFade(0, 0.4f);
        }

        if (ImageBg) {
            // The object is deactivated only when the shrink finishes, so the closing animation
            // can play; without a background it hides at once.
            ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(
                () => {
                    gameObject.SetActive(false);
                }
            );
        }
        else {
            gameObject.SetActive(false);
        }
    }
}

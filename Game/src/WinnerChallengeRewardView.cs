/*
 * Shows the reward popup for a finished challenge step. OnShowView fills in the step id and
 * amount, then fades a dim mask to 0.85 and scales the panel in. OnCollect first dispatches any
 * chip update held in ClientBase, only once, and then fades and shrinks the popup and deactivates
 * it when that finishes. IsLeaving makes repeated taps skip the close animation.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class WinnerChallengeRewardView : MonoBehaviour {
    public Image MaskLayer;
    public GameObject ImageBg;

    public Text ContentText;
    public Text RewardText;

    protected string content = "Step {0} completed\nyou win";

    private bool IsLeaving = false;

    public void Awake()
    {
    }

	void Start () {
	}

    public void OnDestroy()
    {
    }

    public void OnShowView(int id, long rewrad)
    {
        IsLeaving = false;
        
        ContentText.text = string.Format(content, id);
        RewardText.text = UIExtension.NormalNumberString(rewrad, 10);

        // The mask and panel start invisible, so each show animates from nothing.
        MaskLayer.color = Vector4.zero;
        ImageBg.transform.localScale = Vector3.zero;

        gameObject.SetActive(true);
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
    }

    public void OnCollect()
    {
        if (ClientBase.UserWinnerChallengeChipsUpdateEvent_N != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.UserWinnerChallengeChipsUpdateEvent_N);
            ClientBase.UserWinnerChallengeChipsUpdateEvent_N = null;
        }

        if (IsLeaving)
        {
            return;
        }
        IsLeaving = true;

        MaskLayer.DOFade(0, 0.4f);
        ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete( delegate 
        {   
            gameObject.SetActive(false);
        });
    }
   
}

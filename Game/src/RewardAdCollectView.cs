/*
 * Shows the reward popup after a rewarded video. isCollect picks either the "collect" wording or
 * the "bonus already added" wording, and winValue is shown formatted. Closing tweens the panel
 * out, then hides it and dispatches "RewardAdCollectClose".
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RewardAdCollectView : MonoBehaviour
{
	public Image MaskLayer;

	public GameObject ImageBg;

	public Text ChipsNumberText;

	public Button CollectButton;

	public Text TitleText;

	public Text ButtonText;

	private void Start()
	{
	}

	public void OnShowView(long winValue, bool isCollect = true)
	{
		base.gameObject.SetActive(value: true);
		if (isCollect)
		{
			TitleText.text = "Thanks for watching! Here is your reward:";
			ButtonText.text = "COLLECT";
		}
		else
		{
			TitleText.text = "Thanks for watching!\nVideo Bonus has been added! Enjoy!";
			ButtonText.text = "OK";
		}
		ChipsNumberText.text = UIExtension.NormalNumberString(winValue);
		MaskLayer.color = Vector4.zero;
		MaskLayer.DOFade(0.85f, 0.4f);
		ImageBg.transform.localScale = Vector3.zero;
		ImageBg.transform.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
		// The button is turned back on here because OnCollectBtnClick turns it off.
		CollectButton.interactable = true;
	}

	public void OnCloseView()
	{
		AudioManager.PlayOnShoot("btn");
		MaskLayer.DOFade(0f, 0.4f);
		ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
		{
			base.gameObject.SetActive(value: false);
			Dispatcher.Dispatch("RewardAdCollectClose");
		});
	}

	public void OnCollectBtnClick()
	{
		// Turns the button off first so taps during the 0.4-second close cannot start a second
		// close.
		CollectButton.interactable = false;
		OnCloseView();
	}
}

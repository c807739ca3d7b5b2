/*
 * Shows a reward popup as one step of a home work flow. StartFlow runs the base step and then
 * onShowView, which reads the amount from ClientBase.UpdateUserAddRewardResp_N and animates the
 * mask and panel in, so that response must be set before the flow reaches this step. A collect tap
 * is accepted once per showing and starts a coroutine that plays the coin effect only for type 1
 * before closing. OnCloseView tweens the view out, then hides it and calls EndFlow so the flow can
 * move on; types 2 to 4 also clear the shared response and dispatch "Svr_JoinLotteryResp" first.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ReceiveAddRewardView : HomeWorkFlowItem
{
	/// <summary>
	/// The numbers match the raw type codes 1 to 4 that are compared against the response's type
	/// below.
	/// </summary>
	private enum AddRewardType
	{
		Other = 0,
		Chips = 1,
		BronzeTicket = 2,
		SilverTicket = 3,
		GoldTicket = 4
	}

	public Image MaskLayer;

	public GameObject ImageBg;

	public Image ImageIcon;

	public Text TextBonus;

	public Button BtnCollect;

	public CoinCollectEffect CoinCollectEffect_N;

	/// <summary>
	/// Handed to the coin effect for type 1 rewards; nothing in this class assigns it, so it has to
	/// be set from outside before a collect.
	/// </summary>
	public Svr_ChipsUpdateEventData ChipsUpdateData;

	/// <summary>
	/// Blocks repeated collect taps from starting the coroutine twice; onShowView resets it for
	/// each showing.
	/// </summary>
	private bool IsCollected;

	private void Start()
	{
		Intial();
	}

	public void Intial()
	{
	}

	public void OnDestroy()
	{
	}

	public void onShowView()
	{
		base.gameObject.SetActive(true);
		IsCollected = false;
		ImageIcon.SetNativeSize();
		TextBonus.text = UIExtension.NormalNumberString(ClientBase.UpdateUserAddRewardResp_N.num);
		MaskLayer.color = Vector4.zero;
		MaskLayer.DOFade(0.85f, 0.4f);
		// Stops a close tween that may still be running, so its OnComplete (hide and EndFlow)
		// cannot fire after the view has been reopened.
		ImageBg.transform.DOKill();
		ImageBg.transform.localScale = Vector3.zero;
		// The scale-in uses unscaled time, so it still plays when Time.timeScale is 0.
		ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true);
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

	public void OnCloseView()
	{
		AudioManager.PlayOnShoot("btn");
		MaskLayer.DOFade(0f, 0.4f).SetUpdate(isIndependentUpdate: true);
		ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
		{
			if (ClientBase.UpdateUserAddRewardResp_N.type == 2 || ClientBase.UpdateUserAddRewardResp_N.type == 3 || ClientBase.UpdateUserAddRewardResp_N.type == 4)
			{
				ClientBase.UpdateUserAddRewardResp_N = null;
				Dispatcher.Dispatch("Svr_JoinLotteryResp");
			}
			base.gameObject.SetActive(value: false);
			EndFlow();
		});
	}

	public IEnumerator OnBonusCollectProcess()
	{
		// Waits one frame before acting on the collect.
		yield return 1;
		if (ClientBase.UpdateUserAddRewardResp_N.type == 1)
		{
			CoinCollectEffect_N.ChipsUpdateEventData = ChipsUpdateData;
			CoinCollectEffect_N.RunEffect(new Vector3(0f, 459f), new Vector3(0f, 45f), new Vector3(0f, 111f));
			// Waits one real-time second so the coins can fly before the panel closes, even if
			// game time is paused.
			yield return new WaitForSecondsRealtime(1f);
		}
		OnCloseView();
	}

	public override void StartFlow()
	{
		base.StartFlow();
		onShowView();
	}
}

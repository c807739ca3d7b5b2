/*
 * Shows a reward popup for one quest-challenge task and sends the claim request once the pop-in
 * finishes. It closes after the server confirms and a coin effect has played. The confirmation
 * event and the collect tap can arrive in either order, because OnCollect starts a coroutine that
 * waits on IsReceived.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QuestChallengeRewardView : MonoBehaviour 
{
	public Image MaskLayer;
	public GameObject ImageBg;
	public Text RewardText;
	private int TaskId;
	private long TaskReward;
	public CoinCollectEffect CoinCollectEffect_N;
	private bool IsReceived;
	private bool IsWaitingClose;

	public void Awake ()
	{
	}

	private void Start()
	{
		Dispatcher.Register("Svr_ClaimQuestChallengeUpdateChips", OnReceiveQuestChallengePrize);
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister("Svr_ClaimQuestChallengeUpdateChips", OnReceiveQuestChallengePrize);
		
	}

	public void OnShowView(int id, long rewrad)
	{
		TaskId = id;
		TaskReward = rewrad;
		IsReceived = false;
		IsWaitingClose = false;
		RewardText.text = TaskReward.NormalNumberString(10L);
		// Starts fully transparent so the fade to 0.85 alpha runs from nothing.
		MaskLayer.color = Vector4.zero;
		ImageBg.transform.localScale = Vector3.zero;
		gameObject.SetActive(true);
		MaskLayer.DOFade(0.85f, 0.4f);
		ImageBg.transform.DOScale(1f,0.4f).SetEase(Ease.OutBack).OnComplete(()=>
		{
			// The claim is sent only after the 0.4 s scale-in completes.
			ClientGameSlot.Instance.Send_ClaimQuestChallengePrize(TaskId);
		});
	}

	public void OnCollect()
	{
		// Stops repeated taps from starting a second close sequence.
		if (!IsWaitingClose)
		{
			IsWaitingClose = true;
			StartCoroutine(OnBonusCollectProcess());
		}
	}

	public IEventData OnReceiveQuestChallengePrize(IEventData eventData)
	{
		IsReceived = true;
		return null;
	}

	public IEnumerator OnBonusCollectProcess()
	{
		while (!IsReceived)
		{
			// Polls in real time every half second, so a zero timescale does not stall it.
			yield return new WaitForSecondsRealtime(0.5f);
		}

		CoinCollectEffect_N.RunEffect();
		yield return new WaitForSecondsRealtime(4f);
		OnCloseView();
	}

	public void OnCloseView()
	{
		AudioManager.PlayOnShoot("btn", 1f);
		MaskLayer.DOFade(0f,0.4f);
		ImageBg.transform.DOScale(0f,0.4f).SetEase(Ease.InBack).OnComplete(()=>
		{
			gameObject.SetActive(false);
		});
	}

}

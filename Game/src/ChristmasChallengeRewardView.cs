/*
 * A popup that claims a Christmas challenge prize once it has scaled in. On the collect tap it
 * waits for the chips update, runs the coin effect and closes itself. The chips-update event sets
 * IsReceived, and IsWaitingClose stops repeated taps from starting a second sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChristmasChallengeRewardView : MonoBehaviour
{
	public Image MaskLayer;
	public GameObject ImageBg;
	public Text RewardText;
	private int TaskId;
	private long TaskReward;
	public CoinCollectEffect CoinCollectEffect_N;
	private bool IsReceived;
	private bool IsWaitingClose;
	public void Awake()
	{
    }

	// Use this for initialization
	void Start()
	{
		Dispatcher.Register("Svr_ClaimChristmasChallengeUpdateChips", OnReceiveChristmasChallengePrize);
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister("Svr_ClaimChristmasChallengeUpdateChips", OnReceiveChristmasChallengePrize);
	}

	public void OnShowView(int id, long rewrad)
	{
		TaskId = id;
		TaskReward = rewrad;
		IsReceived = false;
		IsWaitingClose = false;
		RewardText.text = UIExtension.NormalNumberString(rewrad, 10);
		// The mask starts fully transparent and fades to 0.85 alpha while the panel scales up from
		// zero with an overshoot over 0.4 s.
		MaskLayer.color = Vector4.zero;
		ImageBg.transform.localScale = Vector3.zero;
		gameObject.SetActive(true);
		MaskLayer.DOFade(0.85f, 0.4f);
		ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack).OnComplete(() =>
		{
			//领取奖励
			ClientGameSlot.Instance.Send_ClaimChristmasChallengePrize(TaskId);
		});
	}

	public void OnCollect()
	{
		if (!IsWaitingClose)
		{
			IsWaitingClose = true;
			StartCoroutine(OnBonusCollectProcess());
		}
	}

	public IEventData OnReceiveChristmasChallengePrize(IEventData eventData)
	{
		IsReceived = true;
		if (eventData != null)
		{
			CoinCollectEffect_N.ChipsUpdateEventData = (Svr_ChipsUpdateEventData)eventData;
		}
		return null;
	}
    #region Chips Update Process

    
    public IEnumerator OnBonusCollectProcess()
	{
		// Polls every 0.5 s of real time, so it keeps waiting as long as no chips update arrives.
		// After that the coin effect gets 4 s before the popup closes.
		while (!IsReceived)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}

		CoinCollectEffect_N.RunEffect();
		yield return new WaitForSecondsRealtime(4f);
		OnCloseView();
	}
    #endregion

    public void OnCloseView()
	{
		AudioManager.PlayOnShoot("btn", 1f);
		MaskLayer.DOFade(0, 0.4f);
		ImageBg.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
		{
			gameObject.SetActive(false);
		});
	}
}

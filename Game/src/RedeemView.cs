/*
 * Drives the redeem-code dialog. OnRedeemButtonClicked accepts only 6-character codes, sends them
 * through ClientGameSlot and shows a spinning loading panel. The reply comes back through
 * Dispatcher events registered in Awake. "RedeemFailed" shows the server's description on the fail
 * panel. "Svr_UpdateUserRePurchaseChips" stores the chip update and swaps to the success panel
 * with the changed amount. OnCollectButtonClicked then passes the stored update to the coin effect
 * and closes the view. Each result panel removes the loading spinner when it appears.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RedeemView : MonoBehaviour
{
	[SerializeField]
	private Image maskLayer;

	[SerializeField]
	private Transform redeemPanel;

	[SerializeField]
	private Transform redeemSuccessPanel;

	[SerializeField]
	private Transform redeemFailPanel;

	[Space(5f)]
	[SerializeField]
	private Text redeemFailText;

	[SerializeField]
	private Text redeemSuccessText;

	[SerializeField]
	private InputField redeemCodeInputField;

	[SerializeField]
	private Transform loadingPanel;

	[SerializeField]
	private Transform loadingIcon;

	/// <summary>
	/// Filled only by the chip-update event and cleared on each OnShowView, so Collect does nothing
	/// unless a success arrived during the current showing.
	/// </summary>
	private Svr_ChipsUpdateEventData svrChipsUpdateEventData;

	[SerializeField]
	private CoinCollectEffect coinCollectEffect;

	private void Awake()
	{
		Dispatcher.Register("RedeemFailed", OnRedeemFailed);
		Dispatcher.Register("RedeemSuccess", OnRedeemSuccess);
		Dispatcher.Register("Svr_UpdateUserRePurchaseChips", OnRedeemCodeUpdateChips);
	}

	/// <summary>
	/// Removes exactly the three handlers added in Awake, so events raised after destruction are
	/// not routed to this object.
	/// </summary>
	private void OnDestroy()
	{
		Dispatcher.Unregister("RedeemFailed", OnRedeemFailed);
		Dispatcher.Unregister("RedeemSuccess", OnRedeemSuccess);
		Dispatcher.Unregister("Svr_UpdateUserRePurchaseChips", OnRedeemCodeUpdateChips);
	}

	private IEventData OnRedeemFailed(IEventData EventData)
	{
		// The failure event carries no payload here; the message comes from the shared claim
		// response, and nothing is shown if that response is null.
		if (ClientBase.ClaimRedeemResp != null)
		{
			OnShowFailText(ClientBase.ClaimRedeemResp.desc);
		}
		return null;
	}

	private IEventData OnRedeemSuccess(IEventData EventData)
	{
		return null;
	}

	private IEventData OnRedeemCodeUpdateChips(IEventData EventData)
	{
		// Other payload types are ignored, which leaves the success panel hidden.
		if (EventData is Svr_ChipsUpdateEventData)
		{
			Svr_ChipsUpdateEventData eventData = (Svr_ChipsUpdateEventData)EventData;
			svrChipsUpdateEventData = eventData;
			OnShowSuccessText(eventData.UpdateChipsResp_N.changeChips);
		}
		return null;
	}

	private void Start()
	{
	}

	private void Update()
	{
		// Hides the placeholder while the field has focus and shows it again when focus leaves.
		redeemCodeInputField.placeholder.gameObject.SetActive(!redeemCodeInputField.isFocused);
	}

	public void OnShowView()
	{
		base.gameObject.SetActive(value: true);
		redeemPanel.gameObject.SetActive(value: true);
		redeemSuccessPanel.gameObject.SetActive(value: false);
		redeemFailPanel.gameObject.SetActive(value: false);
		RemoveLoading();
		redeemCodeInputField.text = string.Empty;
		// Both result panels start at scale zero so OnShowSuccessText and OnShowFailText can pop
		// them up from nothing.
		redeemSuccessPanel.transform.localScale = Vector3.zero;
		redeemFailPanel.transform.localScale = Vector3.zero;
		svrChipsUpdateEventData = null;
		maskLayer.color = Vector4.zero;
		maskLayer.DOFade(0.85f, 0.4f);
		redeemPanel.localScale = Vector3.zero;
		redeemPanel.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
	}

	public void OnCloseView()
	{
		AudioManager.PlayOnShoot("btn");
		maskLayer.DOFade(0f, 0.4f);
		redeemPanel.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
		{
			base.gameObject.SetActive(value: false);
		});
	}

	public void OnRedeemButtonClicked()
	{
		string text = redeemCodeInputField.text;
		// Only a length of exactly 6 is sent. Empty input is just cleared, while lengths 1–5 and 7
		// or more show the fail text. For example, "ABC123" is sent and "ABC12" fails.
		if (text.Length == 0)
		{
			redeemCodeInputField.text = string.Empty;
		}
		else if (text.Length >= 1 && text.Length <= 5)
		{
			OnShowFailText("The code you entered doesn’t seem to be quite right. Please try again.");
			redeemCodeInputField.text = string.Empty;
		}
		else if (text.Length > 6)
		{
			OnShowFailText("The code you entered doesn’t seem to be quite right. Please try again.");
			redeemCodeInputField.text = string.Empty;
		}
		else
		{
			// The result arrives later through the Dispatcher events; the field is cleared right
			// away either way.
			ClientGameSlot.Instance.Send_RedeemCode(text);
			ShowLoading();
			redeemCodeInputField.text = string.Empty;
		}
	}

	public void OnCollectButtonClicked()
	{
		// Needs both a received chip update and an assigned effect; otherwise the tap does nothing
		// and the panel stays open.
		if (!(svrChipsUpdateEventData == null) && !(coinCollectEffect == null))
		{
			maskLayer.DOFade(0f, 0.4f);
			redeemSuccessPanel.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
			{
				redeemSuccessPanel.localScale = Vector3.zero;
				base.gameObject.SetActive(value: false);
			});
			// Flies 20 coins from (0, 430) and passes the chip update to the effect.
			coinCollectEffect.CoinCount = 20;
			coinCollectEffect.ChipsUpdateEventData = svrChipsUpdateEventData;
			coinCollectEffect.RunEffect(new Vector2(0f, 430f));
		}
	}

	private void ShowLoading()
	{
		// Skipped if the panel is already active, so a second call does not restart the spin.
		if (!loadingPanel.gameObject.activeSelf)
		{
			loadingPanel.gameObject.SetActive(value: true);
			loadingIcon.localEulerAngles = Vector3.zero;
			loadingIcon.DOKill();
			// Turns −360° every 2 seconds at a linear pace, with -1 loops repeating until the
			// panel is hidden.
			loadingIcon.DORotate(new Vector3(0f, 0f, -360f), 2f, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
		}
	}

	private void RemoveLoading()
	{
		loadingPanel.gameObject.SetActive(value: false);
	}

	public void OnShowSuccessText(long number)
	{
		RemoveLoading();
		redeemSuccessText.text = UIExtension.NormalNumberString(number);
		// Success replaces the input panel, whereas the fail panel is shown on top of it so the
		// user can retry.
		redeemPanel.gameObject.SetActive(value: false);
		redeemSuccessPanel.gameObject.SetActive(value: true);
		redeemSuccessPanel.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
		redeemFailPanel.gameObject.SetActive(value: false);
	}

	public void OnShowFailText(string content)
	{
		RemoveLoading();
		redeemSuccessPanel.gameObject.SetActive(value: false);
		redeemFailPanel.gameObject.SetActive(value: true);
		redeemFailText.text = content;
		redeemFailPanel.DOScale(1f, 0.4f).SetEase(Ease.OutBack);
	}

	public void OnOKButtonClicked()
	{
		AudioManager.PlayOnShoot("btn");
		// Sets the scale to full so the shrink always starts from size one.
		redeemFailPanel.localScale = Vector3.one;
		redeemFailPanel.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
		{
			redeemFailPanel.localScale = Vector3.zero;
			redeemFailPanel.gameObject.SetActive(value: false);
		});
	}
}

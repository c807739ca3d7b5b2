/*
 * Runs the purchase-success popup. OnShowView resets ticket state, fills the chip amount from the
 * buy-success event stored on ClientBase, and animates the panel in. Pressing OK disables the
 * button and starts a coroutine. When the item is not a ticket, that coroutine hands the chip
 * update to the coin effect, plays 20 coins, waits one real-time second, then closes. Closing
 * animates out, and after deactivation it dispatches PurchaseSuccessViewClosed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using ProtoMessage;

public class PurchaseSuccessful : MonoBehaviour
{
	public Image MaskLayer;
	public GameObject ImageBg;
    public Image CoinIcon;
	public Text ChipsNumberText;

	public Button OKButton;

	private int TicketAmount = 0;
	private LotteryManager.TicketLevel TicketLevel = LotteryManager.TicketLevel.NONE;

	public CoinCollectEffect CoinCollectEffect_BuySucess;

	void Start ()
	{
	}

	public void OnShowView()
	{
		// Reset before RefreshItemInfo so ticket state from an earlier purchase does not carry
		// into this one.
		TicketAmount = 0;
		TicketLevel = LotteryManager.TicketLevel.NONE;
		gameObject.SetActive(true);

		RefreshItemInfo ();

		MaskLayer.color = Vector4.zero;
		MaskLayer.DOFade (.85f, .4f);
		ImageBg.transform.localScale = Vector3.zero;
		ImageBg.transform.DOScale (1f, .4f).SetEase (Ease.OutBack);
		OKButton.interactable = true;	
	}

	public void OnCloseView()
	{
		AudioManager.PlayOnShoot("btn", 1f);
		MaskLayer.DOFade (0, .4f);
		ImageBg.transform.DOScale (0, .4f).SetEase (Ease.InBack).OnComplete (() => {
			gameObject.SetActive(false);
            Dispatcher.Dispatch(DispatchEventName.PurchaseSuccessViewClosed);
		});
	}

	public void RefreshItemInfo()
	{
		// These defaults stand when the event or any part of it is null: item 1 and zero chips,
		// which leaves the chip text empty.
		int curItem_id = 1;
		double changeChips = 0;
		if (ClientBase.Svr_StoreBuySucessEventData_N != null) {
			if (ClientBase.Svr_StoreBuySucessEventData_N.OrderResp_N != null)
			{
				curItem_id = ClientBase.Svr_StoreBuySucessEventData_N.OrderResp_N.item_id;
				TicketLevel = CheckTicketLevel(curItem_id);
			}
            if (ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N != null && ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N != null)
            {
                changeChips = ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N.changeChips;
            }
		}

		if (TicketLevel == LotteryManager.TicketLevel.NONE) {
			CoinIcon.SetNativeSize ();
			// Only a positive change is shown; for example, 0 or a negative value blanks the text.
			if (changeChips > 0)
				ChipsNumberText.text = UIExtension.NormalNumberString((long)changeChips);
			else
				ChipsNumberText.text = string.Empty;
		} else {
			CoinIcon.SetNativeSize ();
			ChipsNumberText.text = UIExtension.NormalNumberString(TicketAmount);
		}
	}

	public void OnOKBtnClick()
	{	
		// Disabled first so a second tap cannot start another collect coroutine; OnShowView
		// re-enables it.
		OKButton.interactable = false;
		StartCoroutine(OnStoreBuySucessCollectProcess());
	}

	public IEnumerator OnStoreBuySucessCollectProcess()
	{
		// Waits one frame before the coin effect starts.
		yield return 1;
		if(TicketLevel == LotteryManager.TicketLevel.NONE)
		{
            if (ClientBase.Svr_StoreBuySucessEventData_N != null)
            {
                CoinCollectEffect_BuySucess.ChipsUpdateEventData = ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N;
            }
			CoinCollectEffect_BuySucess.CoinCount = 20;
			CoinCollectEffect_BuySucess.RunEffect();
			yield return new WaitForSecondsRealtime(1);	
		}
		OnCloseView();
	}

	public LotteryManager.TicketLevel CheckTicketLevel(int itemId)
	{
		TicketAmount = 0;
		LotteryManager.TicketLevel ticketLevel = LotteryManager.TicketLevel.NONE;
		List<Item> itemList = new List<Item>();

		return ticketLevel;
	}
}

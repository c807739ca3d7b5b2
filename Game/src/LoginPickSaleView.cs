/*
 * Shows a three-item offer panel and runs its purchase flow. OnShowView picks a random layout
 * config, applies its background and close-button position, loads the SELECTED_OFFER products
 * sorted by price, binds each claim button to a product index and animates the panel in. A click
 * runs OnBuy, which fills the shared ClientBase.OrderReq, asks IAPManager to buy and shows a
 * spinning loading panel until a Dispatcher success or failure event hides it. A success also
 * closes the view, which animates out, deactivates, ends any pending PromoteController flow item
 * and, unless shown at login, dispatches CommonPromotionClose.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityUtilities;
using System.Collections;
using Firebase.Analytics;

public class LoginPickSaleView : MonoBehaviour
{
	[SerializeField]
	private EUIType UIType;
	[SerializeField]
	private Transform LoadingPanel;
	[SerializeField]
	private Image LoadingIcon;
	[SerializeField]
	private Text LoadingText;

	[Space(5)]
	public Image MaskLayer;
	public GameObject ImageBg;
	public List<Sprite> ImageSpriteList;

	[Header("ConfigSettingUI")]
	[SerializeField]
	private List<Button> claimAreaButtonList;
	[SerializeField]
	private Button closeButton;

	private int item_id = -1;

	/// <summary>
	/// OnBuy accepts only indices 0 to 2 and reads marketProductList at that index, so the offer
	/// list needs at least three products.
	/// </summary>
	private const int ITEM_COUNT = 3;

	private List<MarketProduct> marketProductList;

	/// <summary>
	/// Picked in LoadBackground and read by RefreshPurchaseItems for PriceOrder, so LoadBackground
	/// must run first, as OnShowView does.
	/// </summary>
	private LoginPickSaleUIConfig loginPickSaleUiConfig;
	private bool IsLogin;
	private Dictionary<string, Sprite> imageSpriteDict;

	private void Start()
	{
		Intial();
	}

	/// <summary>
	/// Each handler registered here is removed in OnDestroy with the same method, so a destroyed
	/// view receives no further purchase events.
	/// </summary>
	public void Intial()
	{
		//商品是否购买成功
		Dispatcher.Register("PurchaseSuccessViewClosed", OnBuySucess);
		Dispatcher.Register("PurchaseFailed", OnPurchaseFailed);
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister("PurchaseSuccessViewClosed", OnBuySucess);
		Dispatcher.Unregister("PurchaseFailed", OnPurchaseFailed);
	}

	public void OnShowView(bool isLogin)
	{
		LoadBackground();
		IsLogin = isLogin;
		marketProductList = new List<MarketProduct>();
		if (MainController.Instance != null)
		{
			// This is the dictionary's own list object, so the sort below reorders it in place for
			// every other reader of that list.
			marketProductList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.SELECTED_OFFER];
		}
		// Ascending by price, so index 0 is the cheapest: prices 4.99, 0.99, 1.99 become 0.99,
		// 1.99, 4.99.
		marketProductList.Sort((MarketProduct p1, MarketProduct p2) => p1.Price.CompareTo(p2.Price));
		RefreshPurchaseItems();

		gameObject.SetActive(true);
		RemoveLoading();

		MaskLayer.color = Vector4.zero;
		MaskLayer.DOFade(0.85f, 0.4f);
		ImageBg.transform.localScale = Vector3.zero;
		ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
	}

	public void OnBuy(int index)
	{
		if (!ClientGameSlot.Instance.checkInternetIsOpen())
		{
			return;
		}
		item_id = -1;
		if (index >= 0 && index < ITEM_COUNT)
		{
			item_id = marketProductList[index].Id;
		}
		else
		{
			return;
		}
		if (ClientBase.OrderReq == null)
			ClientBase.OrderReq = new ProtoMessage.OrderReq();
		ClientBase.OrderReq.item_id = item_id;
		UserModel.Instance.CountryRefresh();
		ClientBase.OrderReq.region = UserModel.Instance.Country;
		ClientBase.OrderReq.entrance = "SpecialOffer";
		ClientBase.OrderReq.buy_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		IAPManager.Instance.Purchase(item_id.ToString());
		// The loading panel stays up until the PurchaseSuccessViewClosed or PurchaseFailed handler
		// removes it.
		ShowLoading();

		if (ClientBase.Svr_StoreBuySucessEventData_N == null)
		{
			ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
		}
		ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;
		AudioManager.PlayOnShoot("btn");
	}

	private void RefreshPurchaseItems()
	{
		if (loginPickSaleUiConfig != null)
		{
			// PriceOrder is a comma-separated list of product indices, one per claim button: with
			// "2,0,1" the first button buys the most expensive product and the second the
			// cheapest. If the counts differ, no button is rebound.
			string[] orderArys = loginPickSaleUiConfig.PriceOrder.Split(',');
			if (orderArys.Length == claimAreaButtonList.Count)
			{
				for (int i = 0; i < claimAreaButtonList.Count; i++)
				{
					// Declared inside the loop, so each listener captures its own index rather
					// than the value from the last pass.
					int orderIndx = int.Parse(orderArys[i]);
					claimAreaButtonList[i].onClick.RemoveAllListeners();
					claimAreaButtonList[i].onClick.AddListener(() => OnBuy(orderIndx));
				}
			}
		}
	}

	public IEventData OnBuySucess(IEventData EventData)
	{
		RemoveLoading();
		OnCloseView();
		return null;
	}

	public void OnCloseBtnClick()
	{
		OnCloseView();
	}

	public void OnCloseView()
	{
		AudioManager.PlayOnShoot("btn");
		MaskLayer.DOFade(0, 0.4f);
		ImageBg.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() => {
			gameObject.SetActive(false);

			PromoteController.IsShow = false;
			if (PromoteController.FlowHandlerItem != null)
			{
				// The static slot is cleared before EndFlow runs, then the item's object is
				// detached from its parent and destroyed.
				HomeWorkFlowHandlerItem _item = PromoteController.FlowHandlerItem;
				PromoteController.FlowHandlerItem = null;
				_item.EndFlow();
				if (_item.gameObject != null)
				{
					_item.gameObject.transform.parent = null;
					GameObject.Destroy(_item.gameObject);
				}
			}
			if (!IsLogin)
			{
				Dispatcher.Dispatch("CommonPromotionClose");
			}
		});
	}

	public IEventData OnPurchaseFailed(IEventData EventData)
	{
		RemoveLoading();
		return null;
	}

	public void LoadBackground()
	{
		int count = ConfigSettingModel.Instance.LoginPickSaleUIConfigList.LoginPickSaleUIConfig.Count;
		int index = UnityEngine.Random.Range(0, count);
		loginPickSaleUiConfig = ConfigSettingModel.Instance.LoginPickSaleUIConfigList.LoginPickSaleUIConfig[index];
		UIType = (EUIType)(int.Parse(loginPickSaleUiConfig.Type));
		// Needs at least four sprites, keyed in list order; an Image value that is not one of the
		// keys leaves the background sprite unchanged.
		if(ImageSpriteList.Count >= 4)
		{
			imageSpriteDict = new Dictionary<string, Sprite>()
			{
				{ "x3_fire777_1",ImageSpriteList[0]},
				{ "x3_fire777_2",ImageSpriteList[1]},
				{ "x3_potofluck_1",ImageSpriteList[2]},
				{ "x3_wolf_2",ImageSpriteList[3]},
			};
			if (imageSpriteDict.ContainsKey(loginPickSaleUiConfig.Image))
			{
				ImageBg.GetComponent<Image>().sprite = imageSpriteDict[loginPickSaleUiConfig.Image];
				ImageBg.GetComponent<Image>().color = Vector4.one;
				ImageBg.GetComponent<Image>().SetNativeSize();
			}
		}
		
		UpdateAllUI();
	}

	private void UpdateAllUI()
	{
		LoginPickSaleUIPosConfig _config = ConfigSettingModel.Instance.LoginPickSaleUIPosConfigList.LoginPickSaleUIPosConfig[(int)UIType];
		string[] closePos = _config.CloseButtonPos.Split(',');
		// Expects "x,y"; any other number of parts leaves the close button where it was.
		if (closePos.Length == 2)
		{
			closeButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(float.Parse(closePos[0]), float.Parse(closePos[1]));
		}
	}

	#region Loading

	public void ShowLoading()
	{
		if (!LoadingPanel.gameObject.activeSelf)
		{
			LoadingPanel.gameObject.SetActive(true);
			LoadingIcon.transform.localEulerAngles = Vector3.zero;
			LoadingIcon.transform.DOKill(false);
			LoadingIcon.transform.DORotate(new Vector3(0,0,-360),2,RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
			StartCoroutine(LoadingTextEffect());
		}
	}

	private IEnumerator LoadingTextEffect()
	{
		while (LoadingPanel.gameObject.activeSelf)
		{
			LoadingText.text += ".";
			// One dot is added per real-time second, ignoring time scale. From the 20-character
			// base text it grows to three dots, and the fourth makes 24 characters, which resets
			// it. The loop ends once the panel is hidden.
			if (LoadingText.text.Length > 23)
			{
				LoadingText.text = "Waiting For Purchase";
			}
			yield return new WaitForSecondsRealtime(1f);
		}
	}

	public void RemoveLoading()
	{
		LoadingPanel.gameObject.SetActive(false);
	}

	#endregion
}

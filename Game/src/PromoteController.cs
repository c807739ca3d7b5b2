/*
 * Shows promotion offers from a scene that stays loaded: Awake marks it forever and subscribes to
 * purchase and promotion-close events, and OnView opens the sub-view chosen by the static
 * ViewType. Purchase success or failure hides the waiting panel that showLoading starts. Closing a
 * common or full court promotion may play a rewarded ad for users without purchases. The other
 * methods read server data kept in ClientBase to choose a common promotion by average payment,
 * find the full court promotion open now and decide whether a festival sale can appear.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class PromoteController : BaseSceneController
{
	public static PromoteController Instance = null;
	/// <summary>
	/// Set when OnView shows a view, and cleared on destroy or when OnView closes on an
	/// unrecognised ViewType.
	/// </summary>
	public static bool IsShow = false;
	/// <summary>
	/// Chooses the sub-view that OnView opens, so it must be set before OnView runs; NONE makes
	/// OnView do nothing.
	/// </summary>
	public static PROMOTE_VIEW_TYPE ViewType = PROMOTE_VIEW_TYPE.NONE;
	public static DataAnalysisManager.POSITION_TYPE Entrance = DataAnalysisManager.POSITION_TYPE.NONE;

	public static HomeWorkFlowHandlerItem FlowHandlerItem = null;
	public static bool IsFullCourtPromotionOpen = false;

    public Image FullCourtBackgroud;

	public SpecialOfferView SpecialOfferView;
	public RemoveAdsView RemoveAdSaleView;
	public FullCourtPromotionView FullCourtPromotionView_N;
	public FestivalSaleView FestivalSaleView;
	public LoginPickSaleView LoginPickSaleView;
	public MachineSaleView MachineSaleView;

	public GameObject LoadingPanel;
	public GameObject LoadingIcon;
	public Text LoadingText;

	public int SpecialOfferShowCount = 0;

	/// <summary>
	/// Refreshed from the user profile each time GetCommonPromotionInfo runs.
	/// </summary>
	public double payTotal = 0;
	public int payTimes = 0;
    public enum PROMOTE_TYPE
	{
		DEFAULT = 0,
		COMMON = 1,
		INBOX = 2,
		MARKETING = 3,
		BANKRUPT = 4,
		FULLCOURT = 5
	}

	public enum PROMOTE_VIEW_TYPE
	{
		NONE,
		SPECIAL_OFFER,
		SPECIAL_OFFER_LOGIN,
		FULLCOURT_PROMOTION,
		MEGA_OFFER,
		LEVEL_UP_BOOSTER,
		SELECTED_OFFER,
		SELECTED_OFFER_SHOP,
		HAPPY_HOUR_PACK,
		REMOVE_ADS,
		FESTIVAL_SALE
}
	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
		Instance = this;
		// MainController's NavigateTo and Close keep forever scenes loaded and registered, so this
		// controller survives other navigations.
		IsForever = true;
		Intial();
	}

	public void Intial()
	{
		Dispatcher.Register("PurchaseSuccess", OnSvr_StoreBuySucessCollect);
		Dispatcher.Register("PurchaseFailed", OnPurchaseFailed);
		Dispatcher.Register("FullCourtPromotionClose", OnClosePromoteView);
		Dispatcher.Register("CommonPromotionClose", OnClosePromoteView);
	}

	protected override void Start()
	{
		base.Start();
	}

    public override void OnView()
    {
        // Returns before base.OnView runs and before IsShow is set.
        if (ViewType == PROMOTE_VIEW_TYPE.NONE)
        {
            return;
        }
        base.OnView();
        IsShow = true;
        switch (ViewType)
        {
            case PROMOTE_VIEW_TYPE.SPECIAL_OFFER:
            case PROMOTE_VIEW_TYPE.SPECIAL_OFFER_LOGIN:
                SpecialOfferView.OnShowView(ViewType);
                break;
            case PROMOTE_VIEW_TYPE.FULLCOURT_PROMOTION:
                FullCourtPromotionView_N.onShowView();
                break;

            case PROMOTE_VIEW_TYPE.MEGA_OFFER:
            case PROMOTE_VIEW_TYPE.LEVEL_UP_BOOSTER:
            case PROMOTE_VIEW_TYPE.HAPPY_HOUR_PACK:
                // The machine sale view opens only if present and not already active, so a
                // repeated request does not reopen it.
                if (MachineSaleView != null && !MachineSaleView.gameObject.activeSelf)
                {
                    MachineSaleView.OnShowView(ViewType);
                }
                break;

            case PROMOTE_VIEW_TYPE.SELECTED_OFFER:
                LoginPickSaleView.OnShowView(true);
                break;
            case PROMOTE_VIEW_TYPE.SELECTED_OFFER_SHOP:
                LoginPickSaleView.OnShowView(false);
                break;

            case PROMOTE_VIEW_TYPE.REMOVE_ADS:

                RemoveAdSaleView.OnShowView(ViewType);
                break;
            case PROMOTE_VIEW_TYPE.FESTIVAL_SALE:

                FestivalSaleView.OnShowView(ViewType);
                break;
            // Reached only for values outside the declared members, since NONE returns earlier and
            // every other member has a case.
            default:
                this.Close();
                IsShow = false;
                break;
        }
    }

    /// <summary>
    /// Only five view types have a background to preload; the rest do nothing.
    /// </summary>
    public void PreloadBackground(PROMOTE_VIEW_TYPE viewType)
	{
		switch (viewType)
		{
			case PROMOTE_VIEW_TYPE.FESTIVAL_SALE:
				FestivalSaleView.LoadBackground();
				break;
			case PROMOTE_VIEW_TYPE.SELECTED_OFFER:
				LoginPickSaleView.LoadBackground();
				break;
			case PROMOTE_VIEW_TYPE.REMOVE_ADS:

				RemoveAdSaleView.LoadBackground();
				break;
            case PROMOTE_VIEW_TYPE.SPECIAL_OFFER:
				SpecialOfferView.LoadBackground();
				break;
			case PROMOTE_VIEW_TYPE.FULLCOURT_PROMOTION:
				FullCourtPromotionView_N.loadBackground();
				break;
			default:
				break;
		}
	}

	public ProtoMessage.PromotionInfo GetCommonPromotionInfo()
	{
		ProtoMessage.PromotionInfo promotionInfo = null;
		// Returns null without a profile; otherwise it returns the first promotion under response
		// key 1 whose condition the user meets, or null.
		if (ClientBase.GetUserProfileResp_N == null)
		{
			return null;
		}
		double cur_avgpay = 0;
		payTimes = ClientBase.GetUserProfileResp_N.pay_times;
		payTotal = ClientBase.GetUserProfileResp_N.pay_total;
		// Average payment per purchase; with no purchases it stays 0.
		if (payTimes > 0)
		{
			cur_avgpay = payTotal / (double)payTimes;
		}
		ProtoMessage.PromotionInfoResp promotionInfoResp = null;
        if (ClientBase.PromotionInfoRespList.ContainsKey(1)){
            promotionInfoResp = ClientBase.PromotionInfoRespList[1];
        }
			  
		if (promotionInfoResp != null && promotionInfoResp.promotionInfos.Count >= 0)
		{
			for (int i = 0; i < promotionInfoResp.promotionInfos.Count; i++)
			{
				ProtoMessage.PromotionInfo info = promotionInfoResp.promotionInfos[i];
				bool IsNeedCheckPaid = false;
				double condition_averagepay_min = 0;
				double condition_averagepay_max = 0;
				string[] condition = new string[0];
				if (info != null)
				{
					condition = info.condition.Split(new char[] { ';' });
				}
				// A condition such as ispay=1;averagepay=10,50 splits into pairs: ispay=1 turns on
				// the paid check, and averagepay sets the range 10 to 50. A user who paid 90 over
				// 3 purchases averages 30, inside the range, so the entry is taken if its count is
				// above 0.
				for (int j = 0; j < condition.Length; j++)
				{
					string[] condition1 = condition[j].Split(new char[] { '=' });
					if (condition1.Length == 2)
					{
						if (condition1[0] == "ispay")
						{
							if (condition1[1] == "1")
							{
								IsNeedCheckPaid = true;
							}
							else
							{
								IsNeedCheckPaid = false;
							}
						}
						if (condition1[0] == "averagepay")
						{
							string[] condition2 = condition1[1].Split(new char[] { ',' });
							if (condition2.Length == 2)
							{
								condition_averagepay_min = Convert.ToDouble(condition2[0]);
								condition_averagepay_max = Convert.ToDouble(condition2[1]);
							}
						}
					}
				}
				// Without ispay=1 the range is ignored and the entry suits only users with a pay
				// total of 0. With ispay=1 but no averagepay, the range is 0 to 0.
				if (IsNeedCheckPaid)
				{
					if (cur_avgpay >= condition_averagepay_min && cur_avgpay <= condition_averagepay_max)
					{
						if (info.count > 0)
						{
							promotionInfo = info;
							break;
						}
					}
				}//免費用戶附贈
				else
				{
					if (payTotal == 0)
					{
						promotionInfo = info;
						break;
					}
				}
			}
		}

		return promotionInfo;

	}

	public ProtoMessage.PromotionInfo GetFullCourtPromotionInfo()
	{
		ProtoMessage.PromotionInfo promotionInfo = null;
		ProtoMessage.PromotionInfoResp promotionInfoResp = null;
        if (ClientBase.PromotionInfoRespList.ContainsKey(5)){
            promotionInfoResp = ClientBase.PromotionInfoRespList[5];
        }

		if (promotionInfoResp != null && promotionInfoResp.promotionInfos.Count >= 0)
		{
			// Subtracting the epoch in local time from the local clock yields milliseconds since
			// the Unix epoch, the unit that begin_time and end_time are compared in. Both bounds
			// are exclusive, and the first open window wins.
			DateTime Jan1st1970 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			Int64 nowTime_Millisecond = (Int64)(DateTime.Now - Jan1st1970).TotalMilliseconds;
			for (int i = 0; i < promotionInfoResp.promotionInfos.Count; i++)
			{
				ProtoMessage.PromotionInfo info = promotionInfoResp.promotionInfos[i];
				if (info.begin_time < nowTime_Millisecond && nowTime_Millisecond < info.end_time)
				{
					promotionInfo = info;
					break;
				}
			}
		}
		return promotionInfo;
	}

	public bool IsItemInFullCourtPromotion(int itemId)
	{
		// True when the item id appears in the item list of the full court promotion open right
		// now.
		bool bResult = false;
		ProtoMessage.PromotionInfo promotionInfo = GetFullCourtPromotionInfo();
		if (promotionInfo != null)
		{
			List<ProtoMessage.Item> itemlist = promotionInfo.item;
			foreach (ProtoMessage.Item item1 in itemlist)
			{
				if (itemId == item1.id)
				{
					bResult = true;
					break;
				}
			}
		}
		return bResult;
	}

	public void OnDestroy()
	{
		Dispatcher.Unregister("PurchaseSuccess", OnSvr_StoreBuySucessCollect);
		Dispatcher.Unregister("PurchaseFailed", OnPurchaseFailed);
		Dispatcher.Unregister("FullCourtPromotionClose", OnClosePromoteView);
		Dispatcher.Unregister("CommonPromotionClose", OnClosePromoteView);
		IsShow = false;

	}

	public IEventData OnSvr_StoreBuySucessCollect(IEventData EventData)
	{
		removeLoading();
		return null;
	}

	public IEventData OnPurchaseFailed(IEventData EventData)
	{
		removeLoading();
		return null;
	}

	public IEventData OnClosePromoteView(IEventData EventData)
	{
		// Only users with no recorded purchases may get an ad. Random.Range(0, 100) returns 0 to
		// 99, so a percent of 50 plays it half the time, 100 always and 0 never, and only when
		// that ad place can show a video.
		if (ClientBase.GetUserProfileResp_N != null && ClientBase.GetUserProfileResp_N.pay_times == 0)
		{
			int percent = 50;
			if (RewardAdManager.Instance.RewardAdPercent.ContainsKey(RewardAdManager.RewardAdPlace.rewarded_closeoffer))
			{
				percent = RewardAdManager.Instance.RewardAdPercent[RewardAdManager.RewardAdPlace.rewarded_closeoffer];
			}
			int rewarded_closeoffer_rand = UnityEngine.Random.Range(0, 100);
			if (rewarded_closeoffer_rand < percent && RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_closeoffer))
			{

				RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.rewarded_closeoffer, false);
			}
		}

		return null;
	}

	public void showLoading()
	{
		// Acts only while the panel is hidden, so repeated calls do not start a second spin tween
		// or text coroutine; the icon turns -360 degrees every 2 seconds in an endless loop.
		if (!LoadingPanel.gameObject.activeSelf)
		{
			LoadingPanel.gameObject.SetActive(true);
			LoadingIcon.transform.localEulerAngles = Vector3.zero;
			LoadingIcon.transform.DOKill();
			LoadingIcon.transform.DORotate(new Vector3(0, 0, -360), 2, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
			StartCoroutine(LoadingTextEffect());
		}
	}

	public IEnumerator LoadingTextEffect()
	{
		// Adds a dot each real-time second, unaffected by SetGameSpeed, and stops once
		// removeLoading hides the panel. Waiting For Purchase has 20 characters, so after three
		// dots the fourth pushes the length past 23 and the text resets.
		while (LoadingPanel.gameObject.activeSelf)
		{
			LoadingText.text += ".";
			if (LoadingText.text.Length > 23)
			{
				LoadingText.text = "Waiting For Purchase";
			}
			yield return new WaitForSecondsRealtime(1);
		}
	}

	public void removeLoading()
	{
		LoadingPanel.gameObject.SetActive(false);
	}

	public bool CheckCanShowFestivalSale()
	{
		bool bResult = false;
		// Requires time left and a gift model of at most 2. Model 1 is refused when the interval
		// is 0 or less and the price is positive, model 2 is refused whenever the price is
		// positive, and model 0 with time left passes.
		if (ClientBase.JoinZoneResp_N.holiday_gift_left_time > 0 && ClientBase.JoinZoneResp_N.holiday_gift_model <= 2)//0 = 無優惠, 1 = 間隔型, 2 = 持續型
		{
			bResult = true;
			if (ClientBase.JoinZoneResp_N.holiday_gift_model == 1)//間隔型
			{
				if (ClientBase.JoinZoneResp_N.holiday_interval_days <= 0 && ClientBase.JoinZoneResp_N.holiday_price > 0)
				{
					bResult = false;
				}
			}
			else if (ClientBase.JoinZoneResp_N.holiday_gift_model == 2 && ClientBase.JoinZoneResp_N.holiday_price > 0)
			{
				bResult = false;
			}
		}
		return bResult;
	}

	public override void OnBackKeyPressed()
    {
        // Back runs the base handling and then closes this scene.
        base.OnBackKeyPressed();
        Close();
    }
}

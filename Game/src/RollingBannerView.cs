/*
 * Builds a lobby carousel of clickable banners from the banner list in the server's join-zone
 * response, and keeps it in step with timed events. Start runs the Init coroutine, which waits
 * until that response and the promote controller exist and skips activity and festival banners
 * that are out of season. For each remaining banner it clones the template button and wires a
 * click handler by banner type. The created buttons are kept in a dictionary keyed by banner type,
 * which the dispatcher callbacks registered in Awake use to add the activity banner or detach the
 * activity and festival banners; those callbacks do nothing until Init has set hasInit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using ProtoMessage;

public class RollingBannerView: MonoBehaviour
{
	public PageView BannerPageView;
	public Button BannerItem;
	
	/// <summary>
	/// Set once Init has found at least one banner; the event handlers return early while it is
	/// false, so they never touch the page view before it is built.
	/// </summary>
	private bool hasInit;
	/// <summary>
	/// Values match the numeric type field of each server banner entry; Init's switch casts to this
	/// enum, and a type with no matching case gets a button with no click handler.
	/// </summary>
	private enum BannerType
	{
		NONE = 0,
		STORE = 1,
		ACTIVITY = 2,
		FESTIVAL = 3,
		SLOTMACHINE = 4,
		FACEBOOKFUNPAGE = 5,
		SUPPORT = 6,
	};
	private int CurPageIndex;
	/// <summary>
	/// Keyed by banner type, so it holds at most one button per type; in Init a later banner of an
	/// already seen type overwrites the entry for the earlier button.
	/// </summary>
	private Dictionary<int, Button> BannerItemList = new Dictionary<int, Button>();
	
    private void Awake()
    {
		BannerPageView.OnPageChanged = OnPageChanged;
		Dispatcher.Register("FestivalSaleTimeEnd", OnRemoveFestivalItem);
		Dispatcher.Register("ActivityDownloadFinish", OnAddActivityItem);
		Dispatcher.Register("WordPuzzleTimeEnd", OnRemoveActivityItem);
		Dispatcher.Register("WinnerChallengeTimeEnd", OnRemoveActivityItem);
		Dispatcher.Register("QuestChallengeTimeEnd", OnRemoveActivityItem);

    }
	void Start()
	{
		StartCoroutine(Init());
	}
	
    /// <summary>
    /// Removes the same five dispatcher subscriptions that Awake added, so the dispatcher keeps no
    /// handlers of a destroyed view.
    /// </summary>
    public void OnDestroy()
	{
		Dispatcher.Unregister("FestivalSaleTimeEnd", OnRemoveFestivalItem);
		Dispatcher.Unregister("ActivityDownloadFinish", OnAddActivityItem);
		Dispatcher.Unregister("WordPuzzleTimeEnd", OnRemoveActivityItem);
		Dispatcher.Unregister("WinnerChallengeTimeEnd", OnRemoveActivityItem);
		Dispatcher.Unregister("QuestChallengeTimeEnd", OnRemoveActivityItem);
	}
	private IEnumerator Init()
    {
        if(hasInit)	yield break;
		// Polls every 0.2 seconds until the join-zone response arrives; after this loop the null
		// test below always passes.
		while(ClientBase.JoinZoneResp_N == null)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if(ClientBase.JoinZoneResp_N != null && ClientBase.JoinZoneResp_N.banner_info != null && ClientBase.JoinZoneResp_N.banner_info.Count > 0)
		{
			BannerPageView.gameObject.SetActive(true);
		}
		else
		{
			BannerPageView.gameObject.SetActive(false);
			yield break;
		}
		// Set before the second wait, so dispatcher events that arrive while PromoteController is
		// still missing are already handled.
		hasInit = true;
        while(PromoteController.Instance == null)
        {
            yield return new WaitForSeconds(0.2f);
        }
			
		for(int i=0; i<ClientBase.JoinZoneResp_N.banner_info.Count; i++)
		{
			var item = ClientBase.JoinZoneResp_N.banner_info[i];
			
			// 如果是Activity 且 非活動時間 就不執行
			if(item.type == (int)BannerType.ACTIVITY && HomeControllers.Instance.CheckCurrentActivity() == HomeControllers.ActivityType.NONE)
				continue;

			// 如果是FestivalSale 且 非活動時間 就不執行
			if(item.type == (int)BannerType.FESTIVAL && !PromoteController.Instance.CheckCanShowFestivalSale())
				continue;
			
			Button BannerButton = GameObject.Instantiate(BannerItem);
			
			BannerPageView.addItem(BannerButton.gameObject);
			BannerButton.transform.localScale = Vector3.one;
	        BannerButton.transform.localPosition = Vector3.one;
			BannerButton.gameObject.SetActive(true);
			// The button starts fully transparent (alpha 0) before its image request is made.
			BannerButton.image.color = new Color(1f, 1f, 1f, 0f);
			switch((BannerType)item.type)
			{
			case BannerType.STORE:
				BannerButton.onClick.AddListener(OnShowStore);
				break;
			case BannerType.ACTIVITY:
				BannerButton.onClick.AddListener(OnShowActivity);
				break;
			case BannerType.FESTIVAL:
				BannerButton.onClick.AddListener(OnShowFestivalSale);
				break;
			case BannerType.SLOTMACHINE:
				BannerButton.onClick.AddListener(OnEnterMachine);
				// The machine id is stored as the button name so OnEnterMachine can read it back
				// from the clicked object.
				BannerButton.name = item.machine_id.ToString();
				break;
			case BannerType.FACEBOOKFUNPAGE:
				BannerButton.onClick.AddListener(OnGoFacebookFunpage);
				break;
			case BannerType.SUPPORT:
				BannerButton.onClick.AddListener(OnGoSupport);
				break;
			}
			WebImageManager.Instance.SetAsyncImage(item.url, BannerButton.image, true);
			BannerItemList[item.type] = BannerButton;

		}
		BannerPageView.refreshLayout();
    }
	
	public void OnPageChanged(int index)
	{
		CurPageIndex = index;
	}
	
	public void OnShowStore()
	{
        StoreControllers.ViewType = "Store";
        StoreControllers.Entrance = DataAnalysisManager.POSITION_TYPE.lobby_top;
		MainController.Instance.NavigateTo("Store");
	}
	
	public void OnShowActivity()
	{
		Dispatcher.Dispatch("OpenActivityMainPage");
	}
	
	public void OnShowFestivalSale()
	{
		// Navigates only while gift time remains and the model value is 2 or less; otherwise the
		// click does nothing.
		if(ClientBase.JoinZoneResp_N.holiday_gift_left_time > 0 && ClientBase.JoinZoneResp_N.holiday_gift_model <= 2)
		{
			PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.FESTIVAL_SALE;
			MainController.Instance.NavigateTo("Promote");
		}
	}
	public void OnEnterMachine()
	{
        // Reads the clicked button's name set in Init: for machine_id 12 the name is "12" and
        // Convert.ToInt32 yields 12, while a non-numeric name makes it throw a FormatException.
        string name = EventSystem.current.currentSelectedGameObject.name;
		SlotEnterMachineEventData SlotEnterMachine = new SlotEnterMachineEventData();
		SlotEnterMachine.machineId = Convert.ToInt32(name);
		Dispatcher.Dispatch("DownLoadMachineInLoading", SlotEnterMachine);
	}
	
	public void OnGoFacebookFunpage()
	{
		Application.OpenURL("https://www.facebook.com/examplefunpage/");
	}
	
	public void OnGoSupport()
	{
		ClientGameSlot.Instance.GoToSupport();
	}
	public IEventData OnRemoveFestivalItem(IEventData EventData)
	{
		if(!hasInit) return null;
		RemoveBannerItem((int)BannerType.FESTIVAL);
		return null;
	}
	
	/// <summary>
	/// Detaches the button from its parent rather than destroying it, drops its entry and
	/// relayouts; a type with no entry is ignored, so repeated end events are harmless.
	/// </summary>
	public void RemoveBannerItem(int type)
	{
		if(BannerItemList.ContainsKey(type))
		{
			BannerItemList[type].transform.parent =  null;
			BannerItemList.Remove(type);
			// 重新整理
			BannerPageView.refreshLayout();
		}
	}
	public IEventData OnAddActivityItem(IEventData EventData)
	{
		if(!hasInit) return null;
		for(int i=0; i<ClientBase.JoinZoneResp_N.banner_info.Count; i++)
		{
			var item = ClientBase.JoinZoneResp_N.banner_info[i];
			// The ContainsKey check lets the activity banner appear at most once, even if the
			// download event fires again or the list holds several activity entries.
			if(item.type == (int)BannerType.ACTIVITY && !BannerItemList.ContainsKey((int)BannerType.ACTIVITY))
			{
				Button BannerButton = GameObject.Instantiate(BannerItem);
				
				BannerPageView.addItem(BannerButton.gameObject);
				BannerButton.transform.localScale = Vector3.one;
				BannerButton.transform.localPosition = Vector3.one;
				BannerButton.gameObject.SetActive(true);
				BannerButton.image.color = new Color(1f, 1f, 1f, 0f);
				BannerButton.onClick.AddListener(OnShowActivity);
				WebImageManager.Instance.SetAsyncImage(item.url, BannerButton.image, true);
				BannerItemList.Add(item.type, BannerButton);
				BannerPageView.refreshLayout();
			}
		}
		return null;
	}
	/// <summary>
	/// Any of the three challenge end events removes the single activity banner, and the null
	/// return only satisfies the dispatcher callback signature.
	/// </summary>
	public IEventData OnRemoveActivityItem(IEventData EventData)
	{
		if(!hasInit) return null;
		RemoveBannerItem((int)BannerType.ACTIVITY);
		return null;
	}
}

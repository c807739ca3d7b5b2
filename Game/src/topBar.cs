/*
 * Drives the slot screen's top bar: coin count, level and experience bar, level-up banner, sale
 * and first-buy buttons, win broadcasts and a debug panel. Awake registers dispatcher handlers,
 * and OnDestroy unregisters the same ones. Start calls Intial, which seeds coins and experience by
 * dispatching update events built from the join-zone response through those same handlers.
 * OnSetLevelExp only stores targets and a speed; Update calls LevelExpUpdate every frame to move
 * Process toward the target, rolling over levels, and LevelExpRefresh draws the result.
 * OnLevelUpEffect and the OnBonusLevelUpCollect coroutine animate the level-up banner, dispatch
 * the coin collection, then open a follow-up view or dispatch "LevelUpEffectEnd".
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using ProtoMessage;


public class TopBar : MonoBehaviour {
	public GameObject SettingsPromptIcon;
	public GameObject BtnSale;
	public string Type = "Home";
	public Image ExpGuideLight;
	public TextAsset SlotTestSetting;
	public Button SpinTestBtn;
	public GameObject SpinTestBtnPanel;

	public FirstBuyButton firstBuyButton;

	/// <summary>
	/// 背景图片
	/// </summary>
	public Image BgIma;

	/// <summary>
	/// 金币80*30块
	/// </summary>
	public GameObject CoinBar;
	/// <summary>
	/// 金币的金币图框
	/// </summary>
	public Image CoinBgIma;
	public Image CoinIma;
	public Text CoinTex;
	public NumberStep CoinNumberStep;
	/// <summary>
	/// 金币获得粒子
	/// </summary>
	public GameObject CoinParticleSystem;


	/// <summary>
	/// 等级经验80*26块
	/// </summary>
	public GameObject CurLevelBar;
	/// <summary>
	/// CurLevel and CurExp are the displayed values, while TarLevel and TarExp are where the
	/// animation heads. Process is the fill fraction (0 to 1) within the displayed level and
	/// ProcessEnd the target fraction. ProcessSpeed is in fraction per unscaled second, and
	/// ProcessDelay holds the animation off for that many seconds.
	/// </summary>
	public int CurLevel;
	public int TarLevel;
	public long CurExp;
	public long TarExp;
	public long TotalExp;
	public float Process;
	public float ProcessEnd;
	public float ProcessSpeed = .01f;
	public float ProcessDelay;


	/// <summary>
	/// 等级角标
	/// </summary>
	public Image LevelBgIma;
	public Image LevelIma;
	public Text LevelTex;

	public Image ExpIma;
	public RectTransform ExpImaRect;
	public RectTransform ExpEffectRectPlaceHolder;
	public ParticleSystem ExpParticleSystem;
	public ParticleSystem ExpParticleSystemHead;
	public Text ExpTex;
	/// <summary>
	/// Seconds left before the head particle is stopped; it is set to 0.01 when the bar reaches its
	/// target, so the stop happens on the next frame.
	/// </summary>
	protected float ExpParticleStopCountDown=0f;

	/// <summary>
	/// 升级bar
	/// </summary>
	public GameObject LevelUpBar;
	public RectTransform LevelUpBgRect;
	public RectTransform CoinIconRect;

	public Text LevelUpBonusTex;
	public AudioClip LevelUpAu;

	public GameObject TestPanel;
	public InputField TestInputField;
	public Text TextForUserType;

	public BroadcastPanelInSlot BroadcastPanel_N;
	public SettingsView settingsView;



	/// <summary>
	/// Each registration here has a matching Unregister in OnDestroy.
	/// </summary>
	public void Awake()
	{
		//响应金币更新事件
		Dispatcher.Register ("Svr_ChipsUpdate", OnSetChip);
		//响应升级经验更新事件
		Dispatcher.Register ("Svr_ExpsUpdate", OnSetLevelExp);
		//响应升级事件
		Dispatcher.Register ("LevelUpEffect", OnLevelUpEffect);
		Dispatcher.Register ("Svr_SpinResult", RefreshUserType);
		Dispatcher.Register ("EnterGameLoadingComplete", OnEnterGameComplete);
		Dispatcher.Register ("Svr_BroadcastMessage", OnBroadcastMessage);
		Dispatcher.Register ("Svr_BroadcastMessageForSelf", OnBroadcastMessageForSelf);

		//活动Sale
		Dispatcher.Register ("Svr_FullCourtPromotionInfo", RefreshStoreButton);
		Dispatcher.Register ("FullCourtPromotionEnd", RefreshStoreButton);
	}

	public void Start()
	{
		Intial ();
	}



	/// <summary>
	/// 初始化
	/// </summary>
	public void Intial()
	{
		TestPanel.gameObject.SetActive (false);
		// Only with a join response. IsToTar is true, so both handlers jump straight to the values
		// instead of animating.
		if (ClientBase.JoinZoneResp_N != null) {
			Svr_ChipsUpdateEventData EventData1 = new Svr_ChipsUpdateEventData ();
			EventData1.IsToTar = true;
			EventData1.UpdateChipsResp_N = new UpdateChipsResp ();
			EventData1.UpdateChipsResp_N.command=string.Empty;
			EventData1.UpdateChipsResp_N.changeChips = 0;
			EventData1.UpdateChipsResp_N.finalChips = ClientBase.JoinZoneResp_N.chips;
			Dispatcher.Dispatch ("Svr_ChipsUpdate", EventData1);

			Svr_ExpsUpdateEventData EventData2 = new Svr_ExpsUpdateEventData ();
			EventData2.IsToTar = true;
			EventData2.UpdateExpResp_N = new UpdateExpResp ();
			EventData2.UpdateExpResp_N.isupgrade = false;
			EventData2.UpdateExpResp_N.exp = ClientBase.JoinZoneResp_N.exp;
			EventData2.UpdateExpResp_N.needexp = ClientBase.JoinZoneResp_N.need_exp;
			EventData2.UpdateExpResp_N.gamelevel = ClientBase.JoinZoneResp_N.game_level;
			Dispatcher.Dispatch ("Svr_ExpsUpdate", EventData2);
		}

		// On screens whose height/width ratio is below 1.7 (e.g. 2048x1536 gives 1.33), the
		// experience head particle is repositioned.
		if ((float)Screen.height / (float)Screen.width < 1.7f)
		{
			if (ExpParticleSystemHead != null)
				ExpParticleSystemHead.transform.localPosition = new Vector3(-6, 1);
		}

		firstBuyButton.OnRefreshView ();

		// The prompt shows only when there is no Facebook id and settings have not yet been shown.
		if (string.IsNullOrEmpty (UserModel.Instance.FacebookUserId) && !UserModel.Instance.IsShowSettings)
        {
			SettingsPromptIcon.SetActive(true);
		}
		else 
        {
			SettingsPromptIcon.SetActive(false);
		}

		RefreshStoreButton (null);

		// Below level 4 the guide machine image is requested ahead of time; level 4 is when
		// OnBonusLevelUpCollect may show the recommended machine.
		if (ClientBase.JoinZoneResp_N != null && ClientBase.JoinZoneResp_N.game_level < 4) {
			WebImageManager.Instance.SetAsyncImage (ClientBase.JoinZoneResp_N.guide_machine_url, null);
		}
	}
        


	public void OnDestroy()
	{
		Dispatcher.Unregister("Svr_ChipsUpdate",OnSetChip);
		Dispatcher.Unregister("Svr_ExpsUpdate",OnSetLevelExp);
		Dispatcher.Unregister("LevelUpEffect",OnLevelUpEffect);
		Dispatcher.Unregister("Svr_SpinResult",RefreshUserType);
		Dispatcher.Unregister("EnterGameLoadingComplete", OnEnterGameComplete);
		Dispatcher.Unregister("Svr_BroadcastMessage",OnBroadcastMessage);
		Dispatcher.Unregister("Svr_BroadcastMessageForSelf",OnBroadcastMessageForSelf);

		//活动Sale
		Dispatcher.Unregister("Svr_FullCourtPromotionInfo",RefreshStoreButton);
		Dispatcher.Unregister("FullCourtPromotionEnd",RefreshStoreButton);
	}

	/// <summary>
	/// 回到首页
	/// </summary>
	public void OnToHome()
	{
		Dispatcher.Dispatch ("BackToHome");

		AudioManager.PlayOnShoot("btn",1f);
	}




	/// <summary>
	/// 金币更新
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public IEventData OnSetChip(IEventData eventData)
	{
		Svr_ChipsUpdateEventData EventData = (Svr_ChipsUpdateEventData)eventData;

		// When true, the stepper jumps to the final chips; otherwise only TarNumber is assigned.
		if (EventData.IsToTar == true) {
			CoinNumberStep.SetToTar(EventData.UpdateChipsResp_N.finalChips);
		}else{
			CoinNumberStep.TarNumber = EventData.UpdateChipsResp_N.finalChips;
		}
		return null;
	}


	/// <summary>
	/// 等级 经验 更新
	/// </summary>
	/// <param name="eventData">Event data.</param>
	public IEventData OnSetLevelExp(IEventData eventData)
	{
		Svr_ExpsUpdateEventData EventData = (Svr_ExpsUpdateEventData)eventData;		

		// Snap path: current equals target, so LevelExpUpdate stays idle. If needexp is 0,
		// ProcessEnd keeps its previous value.
		if (EventData.IsToTar == true) {
			CurLevel = EventData.UpdateExpResp_N.gamelevel;
			TarLevel = CurLevel;
			CurExp = EventData.UpdateExpResp_N.exp;
			TarExp = CurExp;
			TotalExp = EventData.UpdateExpResp_N.needexp;

			if (TotalExp!=0){
				ProcessEnd = Convert.ToSingle(TarExp) / TotalExp;
			}

			Process = ProcessEnd;
			ExpParticleSystemHead.gameObject.SetActive(false);
		} else if (EventData.UpdateExpResp_N.isupgrade == true) {
			TarLevel = EventData.UpdateExpResp_N.gamelevel;
			TarExp = EventData.UpdateExpResp_N.exp;
			TotalExp = EventData.UpdateExpResp_N.needexp;
			if (TotalExp!=0){
				ProcessEnd = Convert.ToSingle(TarExp) / TotalExp;
			}
			ProcessSpeed = ProcessEnd-Process;
			if (ProcessSpeed <= 0) {
				ProcessSpeed = 0.8f;
			}
		} else {
			TarExp = EventData.UpdateExpResp_N.exp;
			if (TotalExp!=0){
				ProcessEnd = Convert.ToSingle(TarExp) / TotalExp;
			}
			ProcessSpeed = ProcessEnd-Process;
			if (ProcessSpeed <= 0) {
				ProcessSpeed = 0.8f;
			}
		}
		LevelExpRefresh();
		return null;
	}

	/// <summary>
	/// 升级经验持续刷新
	/// </summary>
	protected void LevelExpUpdate()
	{
		// This countdown uses scaled deltaTime, while the progress below uses unscaled time.
		if (ExpParticleStopCountDown>0) {
			ExpParticleStopCountDown-=Time.deltaTime;
			if (ExpParticleStopCountDown<=0) {
				ExpParticleSystemHead.Stop();
			}
		}
		if (CurLevel == TarLevel && CurExp == TarExp) {
			return;
		}
		// The head particle is shown while animating but hidden again if it has already stopped.
		ExpParticleSystemHead.gameObject.SetActive(true);
		if (ExpParticleSystemHead.isStopped) {
			ExpParticleSystemHead.gameObject.SetActive(false);
		}
		if (ProcessDelay > 0) {
			ProcessDelay -= Time.unscaledDeltaTime;
			return;
		}
		Process += ProcessSpeed * Time.unscaledDeltaTime;
		// Below the target level the bar fills past 1, bumps CurLevel and restarts at 0. Going
		// from level 5 to 7, it fills twice and then eases to ProcessEnd at level 7.
		if (CurLevel < TarLevel) {
			if (Process > 1) {
				CurLevel++;
				Process = 0;
			}
		} else if (CurLevel == TarLevel) {
			if (Process > ProcessEnd) {
				CurExp = TarExp;
				Process = ProcessEnd;
				ExpParticleStopCountDown=0.01f;
			}
		} else {
			CurLevel = TarLevel;
			CurExp = TarExp;
			Process = ProcessEnd;
			ExpParticleStopCountDown=0.01f;
		}
		LevelExpRefresh();
	}

	/// <summary>
	/// 升级经验刷新
	/// </summary>
	public void LevelExpRefresh()
	{
		LevelTex.text = "LEVEL  "+CurLevel.ToString();
		ExpIma.fillAmount = Process;
		// The effect x is 10 + (width - 10) × fill; a width of 210 at fill 0.5 puts it at 110.
		ExpEffectRectPlaceHolder.anchoredPosition = new Vector2(10+(ExpImaRect.sizeDelta.x-10)*ExpIma.fillAmount,0);
	}


	/// <summary>
	/// 升级后经验刷新动画
	/// </summary>
	/// <returns>The level ex P effect.</returns>
	/// <param name="EventData">Event data.</param>
	public IEventData OnLevelUpEffect (IEventData EventData)
	{
		// Each missing piece of level-up data still dispatches LevelUpEffectEnd, so listeners get
		// the end event.
		if (ClientBase.Svr_ExpsLevelUpEventData_N == null) {
			Dispatcher.Dispatch ("LevelUpEffectEnd");
			return null;
		}
		if (ClientBase.Svr_ExpsLevelUpEventData_N.IsLevelUp == false) {
			Dispatcher.Dispatch ("LevelUpEffectEnd");
			return null;
		}
		if (ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ExpsUpdateEventData_N == null) {
			Dispatcher.Dispatch ("LevelUpEffectEnd");
			return null;
		}
		if (ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N == null) {
			Dispatcher.Dispatch ("LevelUpEffectEnd");
			return null;
		}
		// Clears the flags so the same level-up is not played again.
		ClientBase.Svr_ExpsLevelUpEventData_N.IsLevelUp = false;
		ClientBase.Svr_ExpsLevelUpEventData_N.IsLevelUpEffect = false;
		LevelUpBar.gameObject.SetActive (true);
		// Kills any running banner tween before repositioning. The banner then drops from y 82 to
		// -18 in 0.45 s, ignoring timescale.
		LevelUpBar.transform.DOKill(false);
		LevelUpBar.transform.localPosition = new Vector3(156,82);
		LevelUpBar.transform.DOLocalMoveY(-18,0.45f).SetEase(Ease.OutBack).SetUpdate(true);
		long Bonus = ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N.changeChips;

		LevelUpBonusTex.text = "+"+UIExtension.NormalNumberString(Bonus, 6);
		AudioManager.PlayOnShoot (LevelUpAu, 1.0f);
		StartCoroutine (OnBonusLevelUpCollect());
		return null;
	}
		
	/// <summary>
	/// 升级奖励领取
	/// </summary>
	/// <returns>The bonus level up collect.</returns>
	public IEnumerator OnBonusLevelUpCollect()
	{
		bool OpenMaxBetUp = false;
		if (ClientBase.JoinRoomResp_N.bet_config != null) {
			// Scans bet options from last to first for one matching the current level. A match
			// shows MaxBetUp and suppresses the follow-up views below.
			for (int i = ClientBase.JoinRoomResp_N.bet_config.bet_option.Count - 1; i >= 0; i--) {
				if (ClientBase.JoinRoomResp_N.bet_config.bet_option [i].level == ClientBase.JoinZoneResp_N.game_level) {
					GamePlayControllers.Instance.MaxBetUp_N.Show (ClientBase.JoinRoomResp_N.bet_config.bet_option [i].bet);
					OpenMaxBetUp = true;
					break;
				}
			}	
		}
			
		yield return new WaitForSecondsRealtime (1.0f);
		// Shared state is rechecked after the wait; if it was cleared, the coroutine stops before
		// collection and follow-ups.
		if (ClientBase.Svr_ExpsLevelUpEventData_N == null||ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N == null ||ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N==null) {
			yield break;
		}
			
		CoinGetEffectEventData goinGetEffectEventData = new CoinGetEffectEventData();
		// The coin-fly effect starts from the coin icon's world position.
		goinGetEffectEventData.StartPosition=CoinIconRect.transform.position;

		Dispatcher.Dispatch ("LevelUpCollect", goinGetEffectEventData);
		// After a 2.4 s total wait, the banner slides up to y 182 and is hidden once done.
		yield return new WaitForSecondsRealtime (1.4f);
		yield return new WaitForSecondsRealtime (1.0f);
		LevelUpBar.gameObject.SetActive (true);
		LevelUpBar.transform.DOKill(false);
		Sequence s=DOTween.Sequence();
		s.Append(LevelUpBar.transform.DOLocalMoveY(182,0.8f).SetEase(Ease.InBack).SetUpdate(true));
		s.Append(LevelUpBar.transform.DOLocalMoveY(182,0.8f).SetEase(Ease.InBack).SetUpdate(true)).OnComplete(()=>{
			LevelUpBar.gameObject.SetActive (false);

		});

		// Follow-ups run only without MaxBetUp. Level 4 on a machine other than the guide machine
		// shows the recommendation; an even level above 7 with the boost countdown elapsed opens
		// the promote view; otherwise LevelUpEffectEnd is dispatched.
		if (OpenMaxBetUp == false) {
			if (ClientBase.JoinZoneResp_N.game_level == 4 && ClientBase.SlotMachineData_N.Version != ClientBase.JoinZoneResp_N.guide_machine_id) {
				
					GamePlayControllers.Instance.RecommendedSlotMachine_N.Show (ClientBase.JoinZoneResp_N.guide_machine_id);
					
			} else if (ClientBase.JoinZoneResp_N.game_level > 7 && ClientBase.JoinZoneResp_N.game_level % 2 == 0 && RewardAdManager.Instance.LevelupBoostCountdownTime <= TimeSpan.Zero) {
				PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.LEVEL_UP_BOOSTER;
				MainController.Instance.NavigateTo ("Promote");
			}else {
				Dispatcher.Dispatch ("LevelUpEffectEnd");
			}
		}

		// Independent of the chain above: reaching level 5 dispatches the bonus-video event.
		if (ClientBase.JoinZoneResp_N.game_level == 5) {
			Dispatcher.Dispatch("Svr_BonusVideoEnable");
		}
	}

	//测试
	public void OnTestValueEnd()
	{
		// The test list holds only the latest input value.
		if (ClientGameSlot.Instance.TestDataList == null) {
			ClientGameSlot.Instance.TestDataList = new List<string> ();
		}
		ClientGameSlot.Instance.TestDataList.Clear ();
		ClientGameSlot.Instance.TestDataList.Add (TestInputField.text);
	}

	public IEventData RefreshUserType (IEventData EventData)
	{
		TextForUserType.text = string.Empty;

		// After a spin result, the debug text lists the ad countdowns and counts.
		if (ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
		{
			TextForUserType.text += "inTime: " + RewardAdManager.Instance.InterstitialAdCountdownTime;
			TextForUserType.text += "\ninCount: " + RewardAdManager.Instance.InterstitialAdLeftCount;
			TextForUserType.text += "\nveTime: " + RewardAdManager.Instance.VideoAdCountdownTime;
			TextForUserType.text += "\nveCount: " + RewardAdManager.Instance.VideoAdLeftCount;
			TextForUserType.text += "\ndnTime: " + RewardAdManager.Instance.DoubleNextSpinCountdownTime;
			TextForUserType.text += "\nlvTime: " + RewardAdManager.Instance.LevelupBoostCountdownTime;
			TextForUserType.text += "\nbwTime: " + RewardAdManager.Instance.FortuneBoostAddWinCountdownTime;
			TextForUserType.text += "\ninboxTime: " + RewardAdManager.Instance.InboxVideoCountdownTime;
		}
		return null;
	}


	/// <summary>
	/// Ons the test button clicked.
	/// </summary>
	public void OnTestBtnClicked()
	{
		// Uses the clicked object's name as the test value.
		TestInputField.text = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name;
		OnTestValueEnd ();
	}

	public void OnTestClearBtnClicked()
	{
		TestInputField.text = string.Empty;
		OnTestValueEnd ();
	}
		
	/// <summary>
	/// 进入游戏成功
	/// </summary>
	/// <param name="EventData">Event data.</param>
	public IEventData OnEnterGameComplete(IEventData EventData)
	{
		if (ClientBase.JoinRoomResp_N != null) {
			// Room 24 shrinks the first-buy button to 75% and moves it lower on notched screens;
			// room 25 hides it.
			if (ClientBase.CurrentRoomId == 24) {
                firstBuyButton.transform.localScale = Vector3.one * 0.75f;
                if (ConfigSceneModel.IsContainNotch)
                {
                    firstBuyButton.transform.localPosition = new Vector3(282, -390);
                }
                else
                {
                    firstBuyButton.transform.localPosition = new Vector3(282, -280);
                }
			} else if (ClientBase.CurrentRoomId == 25) {
				firstBuyButton.gameObject.SetActive(false);
			}
		}
		return null;
	}

	/// <summary>
	/// 广播消息显示
	/// </summary>
	/// <param name="eventData"></param>
	/// <returns></returns>
	public IEventData OnBroadcastMessage(IEventData eventData)
	{
		// A config value of 0 turns broadcasts off.
		if (ConfigSettingModel.Instance.BroadcastConfig.IsShowInSlot == 0) {
			return null;
		}
		if (ClientBase.BigWinBroadcastResp_N != null) {
			// Own wins wait in BigWinBroadcastResp_WaitingForSpin until OnBroadcastMessageForSelf;
			// other players' wins are added immediately.
			if (ClientBase.BigWinBroadcastResp_N.user_id.ToString () == UserModel.Instance.UserID) {
				ClientBase.BigWinBroadcastResp_WaitingForSpin = ClientBase.BigWinBroadcastResp_N;
			} else {
				BroadcastPanel_N.AddOneMessage (ClientBase.BigWinBroadcastResp_N);
			}
		}
		return null;
	}

	public IEventData OnBroadcastMessageForSelf(IEventData eventData)
	{
		if (ClientBase.BigWinBroadcastResp_WaitingForSpin != null) {
			BroadcastPanel_N.AddOneMessage (ClientBase.BigWinBroadcastResp_WaitingForSpin);
			// Cleared after adding, so the held message is shown once.
			ClientBase.BigWinBroadcastResp_WaitingForSpin = null;
		}
		return null;
	}

	/// <summary>
	///   金币获得
	/// </summary>
	public void OnBuyCoins()
	{
		StoreControllers.ViewType = "Store";
		StoreControllers.Entrance=DataAnalysisManager.POSITION_TYPE.slotRoom;
		MainController.Instance.NavigateTo ("Store");
	}

	/// <summary>
	/// 设置页面
	/// </summary>
	public void OnShowSettingsView()
	{
		SettingsPromptIcon.gameObject.SetActive(false);
		settingsView.onShowSettingsView();
	}


	public IEventData RefreshStoreButton (IEventData eventData)
	{
        // The sale button mirrors the promotion flag. Intial calls this with null, which is
        // unused.
        BtnSale.SetActive(PromoteController.IsFullCourtPromotionOpen);
		return null;
	}


	public void Update()
	{
		// Drives the experience bar animation once per frame.
		LevelExpUpdate ();
	}
}

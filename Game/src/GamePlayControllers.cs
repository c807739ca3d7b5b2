/*
 * Runs the slot game scene: it places the layout for the screen shape, then loads the game in
 * stages and handles in-game bonus events. Awake registers event handlers that OnDestroy removes.
 * Update calls GamePlayProcess every frame, which reads static flags to move through the stages:
 * join the room, build the slot machine, then announce that loading is complete. Each stage waits
 * for an event to set its Done flag. Joining the room also starts optional event downloads. A
 * separate handler pair grants bankrupt bonuses, and isGettingBankrupt keeps a second request from
 * starting while one is pending.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using AssetBundles;
using System.Collections.Generic;

public class GamePlayControllers : BaseSceneController
{
	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	public static GamePlayControllers Instance;
	public static float MiddleScaleRatio = 1f;
	public GameObject Bg;
	public GameObject Middle;
	public GameObject Bottom;
	public GameObject Top;
	public GameObject Front;
	public GameObject VideoButton;
	public GameObject BottomBar;
	public GameObject WinnerChallengeChipIcon;
	public FortuneBoosterView FortuneBoosterView_N;
	private AssetBundle WordPuzzleBundle;
	private WordPuzzleProgressView WordPuzzleProgressView_N;
	private WordPuzzleView WordPuzzleView_N;
	private AssetBundle ChristmasChallengeBundle;
	private ChristmasChallengeProgressView ChristmasChallengeProgressView_N;
	private AssetBundle QuestChallengeBundle;
	private QuestChallengeProgressView QuestChallengeProgressView_N;
	private AssetBundle WinnerChallengeBundle;
	private WinnerChallengeProgressView WinnerChallengeProgressView_N;
	public RecommendedSlotMachine RecommendedSlotMachine_N;
	public Canvas TopBarChipsCanvas;
	public SlotsTournamentPanel SlotsTournamentPanel_N;
	public CoinCollectEffect CoinCollectEffect_N;
	/// <summary>
	/// Stage flags read by GamePlayProcess. They are static, so they outlive this component, and
	/// GameStartIntial resets them before a new game.
	/// </summary>
	public static bool IsGameStart;
	public static bool IsGameRommJoinStart;
	/// <summary>
	/// Room id sent with RoomEnter_SlotId once the client is connected and logged in.
	/// </summary>
	public static int GameRommId;
	public static bool IsGameRommJoinDone;
	/// <summary>
	/// Bundle name, asset name and version passed to AssetBundleManager by SlotMachineBuildServer.
	/// The asset name is also the file under Resources/SlotMachines for a local build.
	/// </summary>
	public static string SlotMachineBundleName;
	public static string SlotMachineAssetName = "slotmachine_1";
	public static int SlotMachineBundleVersion;
	public static bool IsSlotMachineStart;
	/// <summary>
	/// Chooses between the Resources build and the bundle build in OnSlotMachineStart. It starts
	/// true but GameStartIntial sets it to false.
	/// </summary>
	public static bool IsSlotMachineInLocal = true;
	public static bool IsSlotMachineDone;
	public static bool IsGameStartComplete;
	public static bool IsFirstMachine = false;
	[Header("FitScreen")]
	public List<GameObject> NeedScaleForIpad;
	#region Nodes
	[SerializeField]
	private Transform winBar;
	[SerializeField]
	private Image topBarBgImage;
	#endregion
	#region LevelUp
	[Space(5f)]
	public CoinCollectEffect CoinCollectEffect_LevelUp;
	#endregion
	#region MaxBetUp
	public MaxBetUp MaxBetUp_N;
	#endregion
	#region BigWin
	public GameObject BigWinEffectGo_N;
	public TipBigWin TipBigWin_N;
	#endregion
	#region KeepOnSpinning
	public KeepOnSpinningView KeepOnSpinningView_N;
	#endregion
	#region BankruptBonus
	public BankruptBonus BankruptBonus_N;
	/// <summary>
	/// True while a bankrupt bonus request from the lower branches of OnKeepOnSpinning is pending.
	/// OnKeepOnSpinning ignores events until OnBankruptBonus clears it.
	/// </summary>
	private bool isGettingBankrupt = false;
	#endregion

	/// <summary>
	/// Registers eight event handlers. OnDestroy must unregister the same name and handler pairs,
	/// or the dispatcher keeps calling into a destroyed component.
	/// </summary>
	protected override void Awake ()
	{
		base.Awake ();
		Instance = this;
		// These two events set the Done flags that let GamePlayProcess pass its first and second
		// gates.
		Dispatcher.Register ("Svr_GameRoomJoined", OnGameRommJoinDone);
		Dispatcher.Register ("SlotMachineBuildDone", OnSlotMachineBuildDone);
		Dispatcher.Register ("EnterGameLoadingComplete", OnEnterGameComplete);
		Dispatcher.Register ("PurchaseSuccess", OnSvr_StoreBuySucessCollect);
		Dispatcher.Register ("LevelUpCollect", OnLevelUpCollect);
		Dispatcher.Register ("KeepOnSpinning", OnKeepOnSpinning);
		// The success and the failure events share one handler, so isGettingBankrupt is cleared
		// either way.
		Dispatcher.Register ("BonusBankruptCollect", OnBankruptBonus);
		Dispatcher.Register ("BonusBankruptCollectFailed", OnBankruptBonus);
	}

	public void Intial ()
	{

	}
		
	/// <summary>
	/// Picks a layout band from ConfigSceneModel.Ratio: below 1.7, from 1.7 up to 1.75, or 1.75 and
	/// above, which keeps the scene defaults. For example, Ratio 1.72 puts Middle at y 680 and
	/// Bottom at y -60, with no scaling.
	/// </summary>
	protected override void Start ()
	{
		base.Start ();
        if (ConfigSceneModel.Ratio < 1.7f)
        {
            // When SlotScaleValue is above 0.8, Middle is scaled by it. For example, 0.9 gives
            // Middle a scale of 0.9 at y 640. Otherwise Middle keeps its scale, and only the
            // NeedScaleForIpad objects shrink to 0.8.
            if (ConfigSceneModel.SlotScaleValue > 0.8f)
            {
                Middle.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 640f);
                Bottom.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -60f);
                Middle.transform.localScale = Vector3.one * ConfigSceneModel.SlotScaleValue;
            }
            else
            {
                Middle.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 525f);
                Bottom.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -120f);
                for (int i = 0; i < NeedScaleForIpad.Count; i++)
                {
                    NeedScaleForIpad[i].transform.localScale = Vector3.one * 0.8f;
                }
            }
        }
        else if (ConfigSceneModel.Ratio < 1.75f)
        {
            Middle.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 680f);
            Bottom.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -60f);
        }

        // This runs after the ratio bands, so on notched screens Middle's y is always 755. The
        // bands then only affect Bottom and the scaling. Top and Front drop by 88 while the top
        // bar background grows and rises by the same amount.
        if (ConfigSceneModel.IsContainNotch)
        {
            Middle.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 755f);
            Top.transform.localPosition = new Vector3(
                Top.transform.localPosition.x, 
                Top.transform.localPosition.y - 88f,
                Top.transform.localPosition.z
            );
            Front.transform.localPosition = new Vector3(
                Front.transform.localPosition.x,
                Front.transform.localPosition.y - 88f, 
                Front.transform.localPosition.z
            );

            // 将高度和y坐标延长88个像素以适配刘海屏
            topBarBgImage.GetComponent<RectTransform>().sizeDelta = new Vector2(
                topBarBgImage.GetComponent<RectTransform>().sizeDelta.x, 
                topBarBgImage.GetComponent<RectTransform>().sizeDelta.y + 88f
            );
            topBarBgImage.GetComponent<RectTransform>().anchoredPosition = new Vector2(
                topBarBgImage.GetComponent<RectTransform>().anchoredPosition.x, 
                topBarBgImage.GetComponent<RectTransform>().anchoredPosition.y + 88f
            );
        }
	}

	public override void OnView ()
	{
		base.OnView ();
	}

	void OnDisable()
	{
		
	}

	/// <summary>
	/// Besides unregistering, this unloads the slot machine bundle by the static name, which may
	/// have been changed by a later GameStartIntial.
	/// </summary>
	public void OnDestroy()
	{
		Dispatcher.Unregister ("Svr_GameRoomJoined", OnGameRommJoinDone);
		Dispatcher.Unregister ("SlotMachineBuildDone", OnSlotMachineBuildDone);
		Dispatcher.Unregister ("EnterGameLoadingComplete", OnEnterGameComplete);
		Dispatcher.Unregister ("PurchaseSuccess", OnSvr_StoreBuySucessCollect);
		Dispatcher.Unregister ("LevelUpCollect", OnLevelUpCollect);
		Dispatcher.Unregister ("KeepOnSpinning", OnKeepOnSpinning);
		Dispatcher.Unregister ("BonusBankruptCollect", OnBankruptBonus);
		Dispatcher.Unregister ("BonusBankruptCollectFailed", OnBankruptBonus);

		Resources.UnloadUnusedAssets ();
		AssetBundleManager.UnloadAssetBundle (SlotMachineBundleName);
	}
		
	/// <summary>
	/// Runs the base back-key handling, then asks for a return to the home screen via BackToHome.
	/// </summary>
	public override void OnBackKeyPressed ()
	{
		base.OnBackKeyPressed ();
		Dispatcher.Dispatch ("BackToHome");
	}
		
	/// <summary>
	/// Resets every stage flag to false and clears both names. GameRommId and
	/// SlotMachineBundleVersion are left unchanged. IsGameStart also stays false here, so
	/// GamePlayProcess does nothing until something sets it to true.
	/// </summary>
	public static void GameStartIntial ()
	{
		IsGameStart = false;
		IsGameRommJoinStart = false;
		IsGameRommJoinDone = false;
		SlotMachineBundleName = string.Empty;
		SlotMachineAssetName = string.Empty;
		IsSlotMachineDone = false;
		IsSlotMachineStart = false;
		IsSlotMachineInLocal = false;
		IsGameStartComplete = false;
		IsFirstMachine = false;
	}
		
	/// <summary>
	/// Runs every frame from Update. Each Start flag makes its coroutine launch only once, and each
	/// Done flag returns early until its event arrives. The first frame with IsGameStart true
	/// starts the room join and returns. After Svr_GameRoomJoined, the next frame starts the slot
	/// build. After SlotMachineBuildDone, EnterGameLoadingComplete is dispatched exactly once. From
	/// then on every call passes through without acting.
	/// </summary>
	public void GamePlayProcess ()
	{
		if (!IsGameStart) {
			return;
		}
		//1
		if (!IsGameRommJoinStart) {
			IsGameRommJoinStart = true;
			StartCoroutine (OnGameRommJoinStart ());
		}

		if (!IsGameRommJoinDone) {
			return;
		}

		//2
		if (!IsSlotMachineStart) {
			IsSlotMachineStart = true;
			StartCoroutine (OnSlotMachineStart ());
		}

		if (!IsSlotMachineDone) {
			return;
		}
			
		//4
		if (!IsGameStartComplete) {
			IsGameStartComplete = true;
			Dispatcher.Dispatch ("EnterGameLoadingComplete");
		}
	}

	/// <summary>
	/// Yielding 1 waits one frame, so the connection state is checked once per frame. The room
	/// entry request is sent only after login, and its completion arrives as the Svr_GameRoomJoined
	/// event, not as the end of this coroutine.
	/// </summary>
	public IEnumerator OnGameRommJoinStart ()
	{
		//Network
		while (!ClientGameSlot.Instance.IsConnectedLogined) {
			yield return 1;
		}

		//JoinZone
		ClientGameSlot.Instance.RoomEnter_SlotId (GameRommId);

		yield break;
	}

	/// <summary>
	/// Setting the Done flag lets the next Update start the slot machine build. If IAP is not yet
	/// initialised, the store item list is requested. The four event downloads run as independent
	/// coroutines alongside the build and do not gate any stage.
	/// </summary>
	public IEventData OnGameRommJoinDone (IEventData EventData)
	{
		IsGameRommJoinDone = true;

		if (!MainController.Instance.IsIAPIntial) {
			ClientGameSlot.Instance.Store_Items ();
		}

		StartCoroutine (GetWordPuzzleResource ());
        StartCoroutine(GetChristmasChallengeResource());
        StartCoroutine(GetWinnerChallengeResource());
        StartCoroutine(GetQuestChallengeResource());
        
		return null;
	}

	/// <summary>
	/// Skipped when the event's remaining time is zero or negative. The download starts only if the
	/// object is not already available. The loop then checks every 0.5 seconds of real time,
	/// unaffected by timeScale, with no limit, so it ends only when the object appears. The
	/// progress panel is then moved out of the instance onto BottomBar at (-23, 145), the spot all
	/// four event panels share.
	/// </summary>
	public IEnumerator GetWordPuzzleResource ()
	{
		if (ClientBase.WordPuzzleLeftTime <= TimeSpan.FromMilliseconds (0)) {
			yield break;
		}

		ResourceDownloadManager.ResourceType type = ResourceDownloadManager.ResourceType.WordPuzzle;

		if (ResourceDownloadManager.Instance.GetDownloadGameObject (type) == null) {
			StartCoroutine (ResourceDownloadManager.Instance.DownloadResource (type));
		}

		while (ResourceDownloadManager.Instance.GetDownloadGameObject (type) == null) {
			yield return new WaitForSecondsRealtime (0.5f);
		}

		var WordPuzzle = Instantiate (ResourceDownloadManager.Instance.GetDownloadGameObject (type));
		WordPuzzle.transform.SetParent (Front.transform, false);
		WordPuzzle.transform.localPosition = Vector3.zero;
		WordPuzzle.transform.localScale = Vector3.one;

		// Find looks up these direct children by exact name, and the chained calls need both
		// children to exist in the prefab.
		WordPuzzleView_N = WordPuzzle.transform.Find ("WordPuzzleView").gameObject.GetComponent<WordPuzzleView> ();
		WordPuzzleProgressView_N = WordPuzzle.transform.Find ("WordPuzzleProgressPanel").gameObject.GetComponent<WordPuzzleProgressView> ();
		WordPuzzleProgressView_N.transform.SetParent (BottomBar.transform, false);
		WordPuzzleProgressView_N.transform.localPosition = new Vector3 (-23f, 145f, 0f);
		WordPuzzleProgressView_N.transform.localScale = Vector3.one;

		yield break;
	}

    /// <summary>
    /// Same download, wait and placement flow as GetWordPuzzleResource, but only the progress panel
    /// is kept in a field.
    /// </summary>
    public IEnumerator GetChristmasChallengeResource()
    {
        if (ClientBase.ChristmasChallengeLeftTime <= TimeSpan.FromMilliseconds(0))
        {
            yield break;
        }

        ResourceDownloadManager.ResourceType type = ResourceDownloadManager.ResourceType.ChristmasChallenge;

        if (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
        {
            StartCoroutine(ResourceDownloadManager.Instance.DownloadResource(type));
        }

        while (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }

        var christmasChallenge = Instantiate(ResourceDownloadManager.Instance.GetDownloadGameObject(type));
        christmasChallenge.transform.SetParent(Front.transform, false);
        christmasChallenge.transform.localPosition = Vector3.zero;
        christmasChallenge.transform.localScale = Vector3.one;

        ChristmasChallengeProgressView_N = christmasChallenge
            .transform.Find("ChristmasChallengeProgressPanel").gameObject
            .GetComponent<ChristmasChallengeProgressView>();
        ChristmasChallengeProgressView_N.transform.SetParent(BottomBar.transform, false);
        ChristmasChallengeProgressView_N.transform.localPosition = new Vector3 (-23f, 145f, 0f);
        ChristmasChallengeProgressView_N.transform.localScale = Vector3.one;

        yield break;
    }

    /// <summary>
    /// Same flow as the other event downloads. It also gives QuestChallengeView this scene's
    /// TopBarChipsCanvas before moving the progress panel to BottomBar.
    /// </summary>
    public IEnumerator GetQuestChallengeResource()
    {
        if (ClientBase.QuestChallengeLeftTime <= TimeSpan.FromMilliseconds(0))
        {
            yield break;
        }

        ResourceDownloadManager.ResourceType type = ResourceDownloadManager.ResourceType.QuestChallenge;

        if (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
        {
            StartCoroutine(ResourceDownloadManager.Instance.DownloadResource(type));
        }

        while (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }

        var questChallenge = Instantiate(ResourceDownloadManager.Instance.GetDownloadGameObject(type));
        questChallenge.transform.SetParent(Front.transform, false);
        questChallenge.transform.localPosition = Vector3.zero;
        questChallenge.transform.localScale = Vector3.one;

        var questChallengeView = questChallenge.transform.Find("QuestChallengeView").gameObject.GetComponent<QuestChallengeView>();
        questChallengeView.TopBarChipsCanvas = TopBarChipsCanvas;

        QuestChallengeProgressView_N = questChallenge.transform.Find("QuestChallengeProgressPanel").gameObject
            .GetComponent<QuestChallengeProgressView>();
        QuestChallengeProgressView_N.transform.SetParent(BottomBar.transform, false);
        QuestChallengeProgressView_N.transform.localPosition = new Vector3 (-23f, 145f, 0f);
        QuestChallengeProgressView_N.transform.localScale = Vector3.one;

        yield break;
    }

    /// <summary>
    /// Same flow as GetChristmasChallengeResource, gated by WinnerChallengeLeftTime.
    /// </summary>
    public IEnumerator GetWinnerChallengeResource()
    {
        if (ClientBase.WinnerChallengeLeftTime <= TimeSpan.FromMilliseconds(0))
        {
            yield break;
        }

        ResourceDownloadManager.ResourceType type = ResourceDownloadManager.ResourceType.WinnerChallenge;

        if (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
        {
            StartCoroutine(ResourceDownloadManager.Instance.DownloadResource(type));
        }

        while (ResourceDownloadManager.Instance.GetDownloadGameObject(type) == null)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }

        var winnerChallenge = Instantiate(ResourceDownloadManager.Instance.GetDownloadGameObject(type));
        winnerChallenge.transform.SetParent(Front.transform, false);
        winnerChallenge.transform.localPosition = Vector3.zero;
        winnerChallenge.transform.localScale = Vector3.one;

        WinnerChallengeProgressView_N = winnerChallenge
            .transform.Find("WinnerChallengeProgressPanel").gameObject
            .GetComponent<WinnerChallengeProgressView>();
        WinnerChallengeProgressView_N.transform.SetParent(BottomBar.transform, false);
        WinnerChallengeProgressView_N.transform.localPosition = new Vector3 (-23f, 145f, 0f);
        WinnerChallengeProgressView_N.transform.localScale = Vector3.one;

        yield break;
    }

    /// <summary>
    /// The build runs as its own coroutine, so this returns before the machine exists.
    /// IsSlotMachineDone is set only when the SlotMachineBuildDone event arrives, not when either
    /// build coroutine ends.
    /// </summary>
    public IEnumerator OnSlotMachineStart ()
	{
		if (IsSlotMachineInLocal) {
			StartCoroutine (SlotMachineBuildLocal ());
		} else {
			StartCoroutine (SlotMachineBuildServer ());
		}
		// Bg moves up to y 100 only for slotmachine_3 on screens whose height divided by width is
		// under 1.7. For example, 2048 by 1536 gives about 1.33 and qualifies, while 2436 by 1125
		// gives about 2.17 and does not.
		if ((float)Screen.height / (float)Screen.width < 1.7f && SlotMachineBundleName == "slotmachine_3") {
			Bg.GetComponent<RectTransform> ().anchoredPosition = new Vector3 (0, 100f);
		}
		yield break;
	}

	/// <summary>
	/// Loads the prefab synchronously from Resources/SlotMachines/&lt;asset name&gt;. If nothing is
	/// found there, no machine is created.
	/// </summary>
	protected IEnumerator SlotMachineBuildLocal ()
	{
		GameObject SlotMachinePrefab = (GameObject)Resources.Load ("SlotMachines/" + SlotMachineAssetName);
		if (SlotMachinePrefab != null) {
			GameObject machine = (GameObject)Instantiate (SlotMachinePrefab);
			machine.transform.SetParent (Middle.transform, false);
			machine.transform.localScale = Vector3.one;
		}
		yield break;
	}

	/// <summary>
	/// Waits frame by frame for the network config, then 0.01 seconds of scaled time. It then loads
	/// the asset from the bundle asynchronously. A null request ends the build without creating
	/// anything. Otherwise it waits for the request and places the prefab at Middle's origin.
	/// </summary>
	protected IEnumerator SlotMachineBuildServer ()
	{
		while (!ClientBase.IsConfigSettingSetFromNet) {
			yield return 1;
		}

		yield return new WaitForSeconds (0.01f);

		AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync (SlotMachineBundleName, SlotMachineBundleVersion, SlotMachineAssetName, typeof(GameObject));
		if (request == null) {
			yield break;
		}
		yield return StartCoroutine (request);

		GameObject prefab = request.GetAsset<GameObject> ();
		if (prefab != null) {
			GameObject slotMachineGO = (GameObject)Instantiate (prefab);
			slotMachineGO.transform.SetParent (Middle.transform, false);
			slotMachineGO.transform.localPosition = Vector3.zero;
			slotMachineGO.transform.localScale = Vector3.one;
		}

		yield break;
	}
		
	public IEventData OnSlotMachineBuildDone (IEventData EventData)
	{
		IsSlotMachineDone = true;
		return null;
	}

	/// <summary>
	/// The tournament panel and its progress panel are shown if tournament time remains or the
	/// player still has playing tournament levels. When shown, the tournament level is set from the
	/// current bet.
	/// </summary>
	public IEventData OnEnterGameComplete (IEventData EventData)
	{
		var flag = ClientBase.TournamentLeftTime > TimeSpan.Zero;
		if (!flag)
		{
			flag = TournamentModel.Instance.getPlayingTournamentLevel().Count > 0;
		}
		SlotsTournamentPanel_N.gameObject.SetActive(flag);
		SlotsTournamentPanel_N.ProgressPanel.gameObject.SetActive(flag);
        if (flag)
        {
            SlotsTournamentPanel_N.SetTournamentLevel(SlotMachineController.Instance.BetEventDataN.Bet);
        }
		return null;
	}

	/// <summary>
	/// Forwards the purchase's chip update as Svr_ChipsUpdate only while the store is not showing,
	/// and only when both nested data objects exist.
	/// </summary>
	public IEventData OnSvr_StoreBuySucessCollect (IEventData EventData)
	{
        if (!StoreControllers.IsShow)
        {
            //直接getchips
            if (ClientBase.Svr_StoreBuySucessEventData_N != null && ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N != null)
            {
                Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N);
            }
        }

		return null;
	}
		
	public IEventData OnLevelUpCollect (IEventData EventData)
	{
		var CoinGetEffectEventData = (CoinGetEffectEventData)EventData;
		StartCoroutine (OnBonusLevelUpCollect (CoinGetEffectEventData));
		return null;
	}

	/// <summary>
	/// Waits one frame, then works from the level-up data stored on ClientBase rather than the
	/// argument. finalChips is overwritten with the room's chip total before the level-up coin
	/// effect runs.
	/// </summary>
	public IEnumerator OnBonusLevelUpCollect (CoinGetEffectEventData CoinGetEffectEventData)
	{
		yield return 1;
		if (ClientBase.Svr_ExpsLevelUpEventData_N == null || ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N == null
			|| ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N == null)
		{
			yield break;
		}
		ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N.UpdateChipsResp_N.finalChips = ClientBase.JoinZoneResp_N.chips;
		CoinCollectEffect_LevelUp.ChipsUpdateEventData = ClientBase.Svr_ExpsLevelUpEventData_N.Svr_ChipsUpdateEventData_N;
		CoinCollectEffect_LevelUp.RunEffect ();
		yield break;
	}

	public IEventData OnGuideInGame (IEventData EventData)
	{
		var eventData = (UserGuideEventData)EventData;
		switch (eventData.step) {

		}

		return null;
	}

	public IEventData CloseGuideInGame (IEventData EventData)
	{
		var eventData = (UserGuideEventData)EventData;
		switch (eventData.step) {
		}
		return null;
	}
		
	#region KeepOnSpinning

	/// <summary>
	/// The first branch covers three cases: level above the cap, no bonuses left, or a bet under
	/// 200. Only the bet-under-200 case can still spend a bonus here, without setting
	/// isGettingBankrupt, and all three show the keep-spinning view. For example, with level 10,
	/// cap 20 and 2 left, a bet of 100 spends one bonus, requests it and shows the view. A bet of
	/// 1000 spends one and sets the flag without showing the view. At level 25, the view shows and
	/// the count is unchanged.
	/// </summary>
	public IEventData OnKeepOnSpinning (IEventData EventData)
	{
		if (isGettingBankrupt) { return null; }
		if (ClientBase.JoinZoneResp_N.game_level > ClientBase.bankruptMaxLevel || ClientBase.bankruptLeftCount <= 0 || SlotMachineController.Instance.BetEventDataN.Bet < 200) {
            if (ClientBase.bankruptLeftCount>0 && ClientBase.JoinZoneResp_N.game_level <= ClientBase.bankruptMaxLevel)
            {
                ClientBase.bankruptLeftCount--;
                ClientGameSlot.Instance.GetBanruptBonus(SlotMachineController.Instance.BetEventDataN.Bet);
            }
			KeepOnSpinningView_N.onShowView();
		}
		else if (SlotMachineController.Instance.BetEventDataN.Bet < 5000) {
			ClientBase.bankruptLeftCount--;
			isGettingBankrupt = true;
			ClientGameSlot.Instance.GetBanruptBonus (SlotMachineController.Instance.BetEventDataN.Bet);
		}
		else {
			ClientBase.bankruptLeftCount--;
			isGettingBankrupt = true;
			ClientGameSlot.Instance.GetBanruptBonus (SlotMachineController.Instance.BetEventDataN.Bet);
		}
		return null;
	}

	/// <summary>
	/// The bonus view opens only for non-null data with a non-zero chip change. isGettingBankrupt
	/// is cleared whenever this handler completes, so OnKeepOnSpinning accepts events again.
	/// </summary>
	public IEventData OnBankruptBonus (IEventData EventData)
	{
		if (EventData != null) {
			var eventData = (Svr_ChipsUpdateEventData)EventData;
			if (eventData.UpdateChipsResp_N.changeChips != 0) {
				BankruptBonus_N.onShowView (eventData);
			}
		}
		isGettingBankrupt = false;
		return null;
	}

	#endregion

	/// <summary>
	/// Drives the staged loading in GamePlayProcess on every frame for the life of the scene.
	/// </summary>
	protected override void Update ()
	{
		base.Update ();
		GamePlayProcess ();
	}
}

/*
 * Shows the quest challenge popup: a route of task nodes with lit segments, reward markers, a
 * panel for the current task, a countdown and a bottom button that either collects a reward or
 * closes the view. All data comes from the response cached from ClientBase, whose challenge list
 * is indexed from zero while task ids are one-based. Showing the view requests that list and
 * starts OnRefreshView, which waits for it and then calls OnRefreshTask to lay out markers and
 * pick the current task. A click on the reward sends a claim, and the prize reply runs the collect
 * animation and GoToNextQuestChallengePrizeProcess, which advances the route. The fields
 * FinishTaskId, CurTaskId, ClaimChallengePrizeTaskId, IsCollecting and IsCollectBtn carry state
 * between these steps.
 */
using DG.Tweening;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestChallengeView : HomeWorkFlowItem
{
	public Image MaskLayer;

	public GameObject ContentPanel;

	public GameObject TreePanel;

	public GameObject SpinePanel;

	public GameObject BottomPanel;

	public GameObject TopPanel;

	public GameObject BottomNormalPanel;

	public GameObject ProgressPanel;

	public GameObject ProgressCompletePanel;

	public List<QuestChallengeRouteItem> RouteLightList;

	public List<Image> RouteItemList;

	public Image CurrentQuestPoint;

	public Image QuestRewardItem;

	public Animator QuestRewardAnimation;

	public GameObject QuestRewardParticle;

	public Text QuestRewardItemPrize;

	public Text QuestRewardItemCollectText;

	public Image BigRewardItem;

	public Text BigRewardItemPrize;

	public Image FinalRewardItem;

	public Animator FinalRewardAnimation;

	public GameObject FinalRewardParticle;

	public GameObject FinalRewardFireWorks;

	public Image RouteBg;

	public Sprite BigRewardItemSprite;

	public Sprite BigRewardItemGraySprite;

	public Canvas TopBarChipsCanvas;

	/// <summary>
	/// Sorting layer and order of the top bar canvas as captured in Start; OnCloseView, OnDestroy
	/// and the end of the collect animation restore them after the collect animation raises the
	/// canvas.
	/// </summary>
	private string TopBarLayerName;

	private int TopBarLayerOrder;

	public Text FinalWinChips;

	public Text CurTaskText;

	public Image CurTaskProgressBar;

	public Text CurTaskProgressText;

	public Text CurTaskPrizeTitle;

	public Image CurTaskPrizeImg;

	public Text CurTaskPrizeText;

	public Image CurTaskPrizeImg2;

	public Text CurTaskPrizeText2;

	public List<Sprite> RewardSprite;

	public Text CollectTaskPrizeText;

	public Image CollectTaskPrizeImg2;

	public Text CollectTaskPrizeText2;

	public GameObject ProgerssPanel;

	public GameObject PrizePanel;

	public Text LeftTimeText;

	public GameObject StartBtn;

	public Sprite StartBtnSprite;

	public Sprite CollectBtnSprite;

	public CoinCollectEffect CoinCollectEffect_N;

	public GameObject AllClearBottom;

	public Image ImageDone;

	public GameObject CloseBtn;

	public System.Action<string> OnCloseChallengeView;

	public QuestFinalPrizeView QuestFinalPrizeView_N;

	public AudioClip GetCoinAudio;

	public AudioClip GoNewLevelAudio;

	public AudioClip FireWorksAudio;

	public AudioClip DoneAudio;

	private System.TimeSpan LeftTime;

	private bool IsWaitingClose;

	/// <summary>
	/// Copy of ClientBase.ClaimUserQuestChallengeResp_N. It is null until the server answers, and
	/// OnRefreshView polls until it is set.
	/// </summary>
	private ClaimUserChallengeResp ClaimUserQuestChallengeResp_N;

	/// <summary>
	/// One-based id of a task that was just finished when the view opened, or 0 for none.
	/// GoToNextQuestChallengePrizeProcess resets it to 0 when it ends.
	/// </summary>
	private int FinishTaskId;

	/// <summary>
	/// One-based id of the task the bottom button acts on, set to the zero-based current index plus
	/// one.
	/// </summary>
	private int CurTaskId;

	/// <summary>
	/// One-based id of the task whose prize is being claimed, -1 until a finished task or a server
	/// prize reply sets it.
	/// </summary>
	private int ClaimChallengePrizeTaskId = -1;

	private const float BottomPanelEndPosY = -466f;

	/// <summary>
	/// Blocks repeated claims: OnClickReward sets it and OnReceiveQuestChallengePrize clears it.
	/// </summary>
	protected bool IsCollecting;

	/// <summary>
	/// True when the current task can be collected. It picks the button sprite, whether the
	/// progress or the prize panel shows, and whether the bottom button collects or closes.
	/// </summary>
	protected bool IsCollectBtn;

	/// <summary>
	/// Keyed by zero-based challenge index. OnRefreshTask fills it lazily with one clone of
	/// BigRewardItem per type 0 entry that is not the last.
	/// </summary>
	protected Dictionary<int, Image> BigRewardItemList = new Dictionary<int, Image>();

	/// <summary>
	/// Same keys, but an entry exists only when the clone has a child named "Text".
	/// </summary>
	protected Dictionary<int, Text> BigRewardItemPrizeList = new Dictionary<int, Text>();

	/// <summary>
	/// The three handlers registered here must match the Unregister calls in OnDestroy, or the
	/// dispatcher keeps calling a destroyed view.
	/// </summary>
	private void Start()
	{
		Dispatcher.Register("Svr_ClaimUserQuestChallenge", ReceiveQuestChallengeMessage);
		Dispatcher.Register("Svr_ClaimQuestChallengePrize", OnReceiveQuestChallengePrize);
		Dispatcher.Register("Svr_ClaimQuestChallengeUpdateChips", OnReceiveQuestChallengePrizeChips);
		// Captured before any collect animation changes the canvas, so later restores return it to
		// the scene's own sorting.
		TopBarLayerName = TopBarChipsCanvas.sortingLayerName;
		TopBarLayerOrder = TopBarChipsCanvas.sortingOrder;
		CoinCollectEffect_N.transform.localScale = new Vector3(ConfigSceneModel.RectifyRatio, 1f, 1f);
	}

	public void OnDestroy()
	{
		TopBarChipsCanvas.sortingLayerName = TopBarLayerName;
		TopBarChipsCanvas.sortingOrder = TopBarLayerOrder;
		Dispatcher.Unregister("Svr_ClaimUserQuestChallenge", ReceiveQuestChallengeMessage);
		Dispatcher.Unregister("Svr_ClaimQuestChallengePrize", OnReceiveQuestChallengePrize);
		Dispatcher.Unregister("Svr_ClaimQuestChallengeUpdateChips", OnReceiveQuestChallengePrizeChips);
	}

	/// <summary>
	/// Rebuilds the countdown each frame. TimeSpan.Hours excludes whole days, so 1 day 2 h 3 m 4 s
	/// shows "1D 02:03:04", and anything under a day shows "02:03:04".
	/// </summary>
	private void Update()
	{
		LeftTime = ClientBase.QuestChallengeLeftTime;
		if (LeftTime.Days > 0)
		{
			LeftTimeText.text = string.Format("{0}D {1:D2}:{2:D2}:{3:D2}", LeftTime.Days, LeftTime.Hours, LeftTime.Minutes, LeftTime.Seconds);
		}
		else
		{
			LeftTimeText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", LeftTime.Hours, LeftTime.Minutes, LeftTime.Seconds);
		}
	}

	/// <summary>
	/// taskId is the one-based id of a task the caller reports as finished, or 0 to open normally.
	/// </summary>
	public void OnShowView(int taskId = 0)
	{
		Dispatcher.Dispatch("SpinAutoStop");
		FinishTaskId = taskId;
		ClaimUserQuestChallengeResp_N = ClientBase.ClaimUserQuestChallengeResp_N;
		// A finished task with a positive reward1 is not auto-advanced. For example, taskId 3 with
		// challenge[2].reward1 = 500 clears FinishTaskId, so the view shows that reward as
		// collectable instead.
		if (FinishTaskId > 0 && ClaimUserQuestChallengeResp_N != null && ClaimUserQuestChallengeResp_N.challenge.Count > FinishTaskId - 1 && ClaimUserQuestChallengeResp_N.challenge[FinishTaskId - 1].reward1 > 0)
		{
			FinishTaskId = 0;
		}
		// A fresh list is requested only when no finished task is carried. Otherwise the cached
		// response is laid out as it is.
		if (FinishTaskId <= 0)
		{
			ClientGameSlot.Instance.Send_ClaimUserQuestChallenge();
		}
		base.gameObject.SetActive(true);
		TreePanel.SetActive(true);
		TopPanel.SetActive(true);
		ProgressCompletePanel.SetActive(false);
		BottomPanel.transform.DOKill();
		// A zero duration snaps the bottom panel straight to its resting Y of -466. DOKill first
		// stops any slide still running.
		BottomPanel.transform.DOLocalMoveY(-466f, 0f).SetEase(Ease.Linear);
		// The refresh runs as a coroutine because the response may still be null here.
		StartCoroutine(OnRefreshView());
		IsWaitingClose = false;
		MaskLayer.color = new Color(1f, 1f, 1f, 1f);
		// The content starts at zero scale and pops up with OutBack to RectifyRatio over 0.4 s.
		ContentPanel.transform.localScale = Vector3.zero;
		ContentPanel.transform.DOScale(1f * ConfigSceneModel.RectifyRatio, 0.4f).SetEase(Ease.OutBack);
	}

	/// <summary>
	/// Opening used by StartFlow. It always requests a fresh list and hides the tree and top panels
	/// until the animation process runs.
	/// </summary>
	public void OnShowViewAnimation()
	{
		FinishTaskId = 0;
		ClaimUserQuestChallengeResp_N = ClientBase.ClaimUserQuestChallengeResp_N;
		ClientGameSlot.Instance.Send_ClaimUserQuestChallenge();
		base.gameObject.SetActive(true);
		TreePanel.SetActive(false);
		TopPanel.SetActive(false);
		ProgressCompletePanel.SetActive(false);
		StartCoroutine(OnShowViewAnimationProcess());
		IsWaitingClose = false;
		MaskLayer.color = new Color(1f, 1f, 1f, 1f);
		ContentPanel.transform.localScale = Vector3.zero;
		ContentPanel.transform.DOScale(1f * ConfigSceneModel.RectifyRatio, 0.4f).SetEase(Ease.OutBack);
	}

	public IEnumerator OnShowViewAnimationProcess()
	{
		StartCoroutine(OnRefreshView());
		BottomPanel.transform.DOKill();
		// Unlike OnShowView, the bottom panel slides to -466 over 0.5 s after a 1 s delay.
		BottomPanel.transform.DOLocalMoveY(-466f, 0.5f).SetEase(Ease.Linear).SetDelay(1f);
		TreePanel.SetActive(true);
		TopPanel.SetActive(true);
		yield return new WaitForSecondsRealtime(0.1f);
	}

	/// <summary>
	/// Polls every 0.5 s of real time until the response exists, then lays out the route and
	/// configures the bottom button.
	/// </summary>
	public IEnumerator OnRefreshView()
	{
		while (ClaimUserQuestChallengeResp_N == null)
		{
			yield return new WaitForSecondsRealtime(0.5f);
		}
		OnRefreshTask();
		// A finished task that owns a big reward marker is applied to the task panel again after
		// 0.5 s, once OnRefreshTask has run.
		if (FinishTaskId > 0 && BigRewardItemList.ContainsKey(FinishTaskId - 1))
		{
			yield return new WaitForSecondsRealtime(0.5f);
			SetCurTask(FinishTaskId - 1);
		}
		// Example: FinishTaskId 0 and CurTaskId 4 read challenge[3]. If the id is out of range,
		// IsCollectBtn keeps its previous value.
		int tempId = ((FinishTaskId > 0) ? FinishTaskId : CurTaskId);
		if (tempId > 0 && ClaimUserQuestChallengeResp_N.challenge.Count > tempId - 1)
		{
			// A task is collectable when it is type 0 (no condition) or finished, and it has not
			// been rewarded.
			IsCollectBtn = (ClaimUserQuestChallengeResp_N.challenge[tempId - 1].type == 0 || ClaimUserQuestChallengeResp_N.challenge[tempId - 1].is_finish) && !ClaimUserQuestChallengeResp_N.challenge[tempId - 1].is_reward;
		}
		StartBtn.GetComponent<Button>().image.sprite = (IsCollectBtn ? CollectBtnSprite : StartBtnSprite);
		StartBtn.transform.DOKill();
		// The pulse loops forever. The DOKill before it keeps repeated refreshes from stacking
		// tweens.
		StartBtn.transform.DOScale(1.05f, 0.5f).SetLoops(-1, LoopType.Yoyo);
		ProgerssPanel.SetActive(!IsCollectBtn);
		PrizePanel.SetActive(IsCollectBtn);
	}

	/// <summary>
	/// Walks the route nodes in order and stops marking at the first entry not yet claimed, which
	/// becomes the current task. Entries after it are drawn locked. Type 0 entries are reward
	/// nodes: the last one is the final reward, and the others get a big reward clone. Other types
	/// are tasks: a finished task with an unclaimed reward1 gets QuestRewardItem, and an unfinished
	/// task gets CurrentQuestPoint. Challenge entries past RouteItemList.Count are skipped.
	/// </summary>
	public void OnRefreshTask()
	{
		if (ClaimUserQuestChallengeResp_N == null)
		{
			return;
		}
		int _CurTaskId = 0;
		// Stays true until the current entry is found. Every later entry takes the locked
		// branches.
		bool _FlagHaveNoGet = true;
		QuestRewardItem.gameObject.SetActive(false);
		CurrentQuestPoint.gameObject.SetActive(false);
		for (int i = 0; i < RouteItemList.Count; i++)
		{
			if (ClaimUserQuestChallengeResp_N.challenge.Count <= i)
			{
				continue;
			}
			if (ClaimUserQuestChallengeResp_N.challenge[i].type == 0)
			{
				// The last entry uses the FinalReward objects instead of a clone. It is shown
				// transparent with its animation running while unclaimed, and it becomes current
				// even if already claimed.
				if (i == ClaimUserQuestChallengeResp_N.challenge.Count - 1)
				{
					if (_FlagHaveNoGet)
					{
						if (!ClaimUserQuestChallengeResp_N.challenge[i].is_reward)
						{
							FinalRewardAnimation.gameObject.SetActive(true);
							FinalRewardItem.color = new Color(1f, 1f, 1f, 0f);
							FinalRewardItem.GetComponent<Button>().interactable = true;
						}
						_CurTaskId = i;
						_FlagHaveNoGet = false;
					}
					continue;
				}
				// A clone is created once per index and reused on later refreshes. It sits 30
				// units above the route node.
				if (!BigRewardItemPrizeList.ContainsKey(i))
				{
					Image Item = Object.Instantiate(BigRewardItem);
					Item.transform.SetParent(RouteBg.transform);
					Item.transform.localScale = Vector3.one;
					Item.transform.localPosition = GetItemPosForRewardItem(RouteItemList[i].gameObject) + new Vector3(0f, 30f);
					BigRewardItemList.Add(i, Item);
					Transform transform = Item.transform.Find("Text");
					if ((bool)transform)
					{
						BigRewardItemPrizeList.Add(i, transform.GetComponent<Text>());
					}
				}
				// Entries up to the current one get the normal sprite. Claimed ones show
				// "Checked", and the first unclaimed one becomes current.
				if (_FlagHaveNoGet)
				{
					BigRewardItemList[i].sprite = BigRewardItemSprite;
					if (ClaimUserQuestChallengeResp_N.challenge[i].is_reward)
					{
						Transform transform2 = BigRewardItemList[i].transform.Find("Checked");
						if ((bool)transform2)
						{
							transform2.gameObject.SetActive(true);
						}
					}
					else
					{
						_CurTaskId = i;
						_FlagHaveNoGet = false;
					}
					BigRewardItemList[i].GetComponent<Button>().interactable = !ClaimUserQuestChallengeResp_N.challenge[i].is_reward;
					// When the "yuansu_2" child exists, an unclaimed marker hides its own image
					// with alpha 0 and shows that child. A claimed marker does the reverse.
					Transform transform3 = BigRewardItemList[i].transform.Find("yuansu_2");
					if ((bool)transform3)
					{
						if (ClaimUserQuestChallengeResp_N.challenge[i].is_reward)
						{
							transform3.gameObject.SetActive(false);
							BigRewardItemList[i].color = new Color(1f, 1f, 1f, 1f);
						}
						else
						{
							transform3.gameObject.SetActive(true);
							BigRewardItemList[i].color = new Color(1f, 1f, 1f, 0f);
						}
					}
				}
				else
				{
					// Entries past the current one are locked: gray sprite and not clickable.
					BigRewardItemList[i].GetComponent<Button>().interactable = false;
					BigRewardItemList[i].sprite = BigRewardItemGraySprite;
				}
				if (BigRewardItemPrizeList.ContainsKey(i))
				{
					if (!ClaimUserQuestChallengeResp_N.challenge[i].is_reward)
					{
						// The prize amount shows only until the reward is claimed, then the text
						// is emptied.
						BigRewardItemPrizeList[i].text = UIExtension.NormalNumberString(ClaimUserQuestChallengeResp_N.challenge[i].reward1);
					}
					else
					{
						BigRewardItemPrizeList[i].text = string.Empty;
					}
				}
				BigRewardItemList[i].gameObject.SetActive(true);
			}
			else if (_FlagHaveNoGet)
			{
				if (ClaimUserQuestChallengeResp_N.challenge[i].is_finish)
				{
					// A finished task whose reward is still waiting becomes current, with the
					// reward marker 30 units above its node.
					if (ClaimUserQuestChallengeResp_N.challenge[i].reward1 > 0 && !ClaimUserQuestChallengeResp_N.challenge[i].is_reward)
					{
						_CurTaskId = i;
						_FlagHaveNoGet = false;
						QuestRewardItem.transform.localPosition = GetItemPosForRewardItem(RouteItemList[i].gameObject) + new Vector3(0f, 30f);
						QuestRewardItem.gameObject.SetActive(true);
						QuestRewardAnimation.gameObject.SetActive(true);
					}
					else if (FinishTaskId > 0 && FinishTaskId == i + 1)
					{
						_FlagHaveNoGet = false;
					}
				}
				else
				{
					_CurTaskId = i;
					_FlagHaveNoGet = false;
					CurrentQuestPoint.transform.localPosition = GetItemPosForRewardItem(RouteItemList[i].gameObject);
					CurrentQuestPoint.gameObject.SetActive(true);
				}
			}
		}
		// One-based count of nodes to light, spread over route segments of ItemPercentList.Count
		// nodes each. For example, with segments of 5 and 4 and a count of 7, the first segment
		// gets GoToNextItem(100) for full, 2 remain, and the second gets GoToNextItem(1). Any
		// later segment then receives a negative index.
		int _LeftCount = _CurTaskId + 1;
		if (FinishTaskId > 0)
		{
			_LeftCount = FinishTaskId;
		}
		for (int j = 0; j < RouteLightList.Count; j++)
		{
			if (_LeftCount > RouteLightList[j].ItemPercentList.Count)
			{
				RouteLightList[j].GoToNextItem(100);
			}
			else
			{
				RouteLightList[j].GoToNextItem(_LeftCount - 1);
			}
			_LeftCount -= RouteLightList[j].ItemPercentList.Count;
		}
		// For a reported finished task, the task panel shows it while the advance animation claims
		// its id. _CurTaskId becomes the one-based FinishTaskId, so CurTaskId then points at the
		// next task: for example, 3 gives 4.
		if (FinishTaskId > 0)
		{
			SetCurTask(FinishTaskId - 1);
			_CurTaskId = FinishTaskId;
			ClaimChallengePrizeTaskId = _CurTaskId;
			StartCoroutine(GoToNextQuestChallengePrizeProcess());
		}
		else
		{
			SetCurTask(_CurTaskId);
		}
		CurTaskId = _CurTaskId + 1;
		// Reads the last entry, so the challenge list must be non-empty. A claimed final reward
		// switches to the all-clear layout with a close button.
		if (ClaimUserQuestChallengeResp_N.challenge[ClaimUserQuestChallengeResp_N.challenge.Count - 1].is_reward)
		{
			AllClearBottom.SetActive(true);
			BottomNormalPanel.SetActive(false);
			CloseBtn.SetActive(true);
		}
		else
		{
			AllClearBottom.SetActive(false);
			BottomNormalPanel.SetActive(true);
			CloseBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Adds the local positions of the node, its parent and its grandparent. This ignores scale and
	/// rotation, and the node must have at least two ancestors.
	/// </summary>
	protected Vector3 GetItemPosForRewardItem(GameObject RouteItem)
	{
		return RouteItem.transform.localPosition + RouteItem.transform.parent.localPosition + RouteItem.transform.parent.parent.localPosition;
	}

	/// <summary>
	/// TaskIndex is zero-based, and it is checked against RouteItemList rather than the challenge
	/// list.
	/// </summary>
	public void SetCurTask(int TaskIndex)
	{
		if (TaskIndex >= RouteItemList.Count)
		{
			return;
		}
		UserChallenge obj = ClaimUserQuestChallengeResp_N.challenge[TaskIndex];
		CurTaskText.text = obj.desc;
		int process = obj.goal_count;
		// The condition field is split on '#', and its first part is the target count. For
		// example, goal_count 3 with condition "10#…" shows "3/10" and fills the bar to 0.3. A
		// first part that is not numeric makes Convert.ToInt32 throw.
		string[] condition_arr = obj.condition.Split('#');
		int condition = System.Convert.ToInt32(condition_arr[0]);
		CurTaskProgressText.text = process + "/" + condition_arr[0];
		// A target of 0 fills the bar completely instead of dividing by zero.
		if (condition == 0)
		{
			CurTaskProgressBar.fillAmount = 1f;
		}
		else
		{
			CurTaskProgressBar.fillAmount = (float)process / (float)condition;
		}
		CurTaskPrizeText.text = UIExtension.NormalNumberString(obj.reward1);
		CollectTaskPrizeText.text = UIExtension.NormalNumberString(obj.reward1);
		if (obj.reward2 > 0)
		{
			// reward2_type 1 maps to sprite index 0; types outside 1..sprite count are ignored.
			if (obj.reward2_type - 1 >= 0 && obj.reward2_type - 1 < RewardSprite.Count)
			{
				CurTaskPrizeImg2.sprite = RewardSprite[obj.reward2_type - 1];
				CollectTaskPrizeImg2.sprite = RewardSprite[obj.reward2_type - 1];
			}
			// The second reward is shown as a multiplier, for example "x2", in both the progress
			// panel and the collect panel.
			CurTaskPrizeText2.text = "x" + obj.reward2;
			CurTaskPrizeImg2.gameObject.SetActive(true);
			CurTaskPrizeText2.gameObject.SetActive(true);
			CollectTaskPrizeText2.text = "x" + obj.reward2;
			CollectTaskPrizeImg2.gameObject.SetActive(true);
			CollectTaskPrizeText2.gameObject.SetActive(true);
		}
		else
		{
			CurTaskPrizeImg2.gameObject.SetActive(false);
			CurTaskPrizeText2.gameObject.SetActive(false);
			CollectTaskPrizeImg2.gameObject.SetActive(false);
			CollectTaskPrizeText2.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The sorting is restored on every call, but IsWaitingClose lets only the first call run the
	/// close animation. The view is disabled, the flow ended and OnCloseChallengeView invoked only
	/// after the 0.4 s scale-out finishes.
	/// </summary>
	public void OnCloseView()
	{
		TopBarChipsCanvas.sortingLayerName = TopBarLayerName;
		TopBarChipsCanvas.sortingOrder = TopBarLayerOrder;
		if (!IsWaitingClose)
		{
			IsWaitingClose = true;
			AudioManager.PlayOnShoot("btn");
			ContentPanel.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(delegate
			{
				base.gameObject.SetActive(false);
				EndFlow();
				OnCloseChallengeView(string.Empty);
			});
		}
	}

	public void OnStartNow()
	{
		OnCloseView();
	}

	/// <summary>
	/// Server list update: the cached copy is refreshed and the route laid out again.
	/// </summary>
	private IEventData ReceiveQuestChallengeMessage(IEventData eventData)
	{
		ClaimUserQuestChallengeResp_N = ClientBase.ClaimUserQuestChallengeResp_N;
		OnRefreshTask();
		return null;
	}

	/// <summary>
	/// The claimed id comes from the prize reply when one exists, and otherwise keeps the value set
	/// earlier from FinishTaskId. The collect animation and the route advance then run side by
	/// side, and IsCollecting is cleared so another claim is allowed.
	/// </summary>
	public IEventData OnReceiveQuestChallengePrize(IEventData eventData)
	{
		if (ClientBase.ClaimQuestChallengePrizeResp_N != null)
		{
			ClaimChallengePrizeTaskId = ClientBase.ClaimQuestChallengePrizeResp_N.id;
		}
		StartCoroutine(OnReceiveQuestChallengePrizeProcess());
		StartCoroutine(GoToNextQuestChallengePrizeProcess());
		if (QuestFinalPrizeView_N.gameObject.activeSelf)
		{
			StartCoroutine(QuestFinalPrizeView_N.OnBonusCollectProcess());
		}
		IsCollecting = false;
		return null;
	}

	/// <summary>
	/// The chip update is only stored here. The final reward branch of the collect animation
	/// dispatches it later.
	/// </summary>
	public IEventData OnReceiveQuestChallengePrizeChips(IEventData eventData)
	{
		if (eventData != null)
		{
			CoinCollectEffect_N.ChipsUpdateEventData = (Svr_ChipsUpdateEventData)eventData;
		}
		return null;
	}

	/// <summary>
	/// Raises the top bar to the "Popup" layer at order 40 so the chip counter shows above the view
	/// while coins fly, then restores it after the animation plus 3 s. There are three cases: an id
	/// equal to the challenge count is the final reward, an id whose index has a big reward clone
	/// is a big reward, and anything else is a task reward marker.
	/// </summary>
	public IEnumerator OnReceiveQuestChallengePrizeProcess()
	{
		TopBarChipsCanvas.sortingLayerName = "Popup";
		TopBarChipsCanvas.sortingOrder = 40;
		AudioManager.PlayOnShoot(GetCoinAudio);
		if (RouteItemList.Count > ClaimChallengePrizeTaskId - 1)
		{
			if (ClaimChallengePrizeTaskId == ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count)
			{
				yield return new WaitForSeconds(0.7f);
				FinalRewardAnimation.gameObject.SetActive(false);
				FinalRewardItem.color = new Color(1f, 1f, 1f, 1f);
				FinalRewardItem.GetComponent<Button>().interactable = false;
				Dispatcher.Dispatch("Svr_ChipsUpdate", CoinCollectEffect_N.ChipsUpdateEventData);
				CoinCollectEffect_N.ChipsUpdateEventData = null;
				yield return new WaitForSeconds(1f);
			}
			else if (BigRewardItemList.ContainsKey(ClaimChallengePrizeTaskId - 1))
			{
				if (BigRewardItemPrizeList.ContainsKey(ClaimChallengePrizeTaskId - 1))
				{
					// The prize text shrinks away after 0.5 s, while the coin effect runs and the
					// marker is switched to its claimed state after 1.7 s.
					BigRewardItemPrizeList[ClaimChallengePrizeTaskId - 1].transform.DOScale(0f, 0.5f).SetEase(Ease.InBack).SetDelay(0.5f);
				}
				CoinCollectEffect_N.RunEffect();
				yield return new WaitForSeconds(1.7f);
				BigRewardItemList[ClaimChallengePrizeTaskId - 1].sprite = BigRewardItemSprite;
				BigRewardItemList[ClaimChallengePrizeTaskId - 1].GetComponent<Button>().interactable = false;
				Transform _animation = BigRewardItemList[ClaimChallengePrizeTaskId - 1].transform.Find("yuansu_2");
				if ((bool)_animation)
				{
					_animation.gameObject.SetActive(false);
					BigRewardItemList[ClaimChallengePrizeTaskId - 1].color = new Color(1f, 1f, 1f, 1f);
				}
				Transform imgChecked = BigRewardItemList[ClaimChallengePrizeTaskId - 1].transform.Find("Checked");
				if ((bool)imgChecked)
				{
					imgChecked.gameObject.SetActive(true);
				}
			}
			else
			{
				// The floating "+amount" rises 50 units over 1.2 s and fades out over 0.2 s
				// starting at 1 s, before the marker is hidden at 2 s.
				QuestRewardItemPrize.text = "+" + UIExtension.NormalNumberString(ClientBase.ClaimUserQuestChallengeResp_N.challenge[ClaimChallengePrizeTaskId - 1].reward1);
				QuestRewardItemPrize.transform.localPosition = new Vector3(0f, 0f, 0f);
				QuestRewardItemPrize.color = new Color(1f, 1f, 1f, 1f);
				QuestRewardItemPrize.transform.DOLocalMoveY(50f, 1.2f);
				QuestRewardItemPrize.DOFade(0f, 0.2f).SetDelay(1f);
				CoinCollectEffect_N.RunEffect();
				yield return new WaitForSeconds(2f);
				QuestRewardAnimation.gameObject.SetActive(false);
				QuestRewardItem.gameObject.SetActive(false);
			}
		}
		yield return new WaitForSeconds(3f);
		TopBarChipsCanvas.sortingLayerName = TopBarLayerName;
		TopBarChipsCanvas.sortingOrder = TopBarLayerOrder;
	}

	/// <summary>
	/// After 2 s of real time, lights the route up to the claimed node and then animates one more
	/// node. Example with segments of 5 and 4: for claimed id 5, the first loop calls
	/// GoToNextItem(4) on segment 0, the count drops to 0 and the route index becomes 1; the count
	/// then becomes 1 and segment 1 animates GoToNextItem(0). For claimed id 3, segment 0 gets
	/// GoToNextItem(2) and the route index stays 0; the count becomes 4 and segment 0 animates
	/// GoToNextItem(3).
	/// </summary>
	public IEnumerator GoToNextQuestChallengePrizeProcess()
	{
		yield return new WaitForSecondsRealtime(2f);
		QuestRewardItem.gameObject.SetActive(false);
		CurrentQuestPoint.gameObject.SetActive(false);
		if (RouteItemList.Count > ClaimChallengePrizeTaskId)
		{
			int _LeftCount2 = ClaimChallengePrizeTaskId;
			int _RouteIndex = 0;
			for (int i = 0; i < RouteLightList.Count; i++)
			{
				if (_LeftCount2 > RouteLightList[i].ItemPercentList.Count)
				{
					RouteLightList[i].GoToNextItem(100);
				}
				else
				{
					RouteLightList[i].GoToNextItem(_LeftCount2 - 1);
				}
				if (_LeftCount2 > RouteLightList[i].ItemPercentList.Count)
				{
					_LeftCount2 -= RouteLightList[i].ItemPercentList.Count;
					continue;
				}
				if (_LeftCount2 == RouteLightList[i].ItemPercentList.Count)
				{
					_LeftCount2 -= RouteLightList[i].ItemPercentList.Count;
					_RouteIndex = i + 1;
				}
				else
				{
					_RouteIndex = i;
				}
				break;
			}
			_LeftCount2++;
			AudioManager.PlayOnShoot(GoNewLevelAudio);
			for (int j = _RouteIndex; j < RouteLightList.Count; j++)
			{
				if (_LeftCount2 > RouteLightList[j].ItemPercentList.Count)
				{
					// A segment that is passed completely is filled with animation, with a 0.7 s
					// pause before the next segment.
					RouteLightList[j].GoToNextItem(100, true);
					yield return new WaitForSeconds(0.7f);
				}
				else
				{
					RouteLightList[j].GoToNextItem(_LeftCount2 - 1, true);
				}
				if (_LeftCount2 > RouteLightList[j].ItemPercentList.Count)
				{
					_LeftCount2 -= RouteLightList[j].ItemPercentList.Count;
					continue;
				}
				// When the next entry is the last one, the final reward becomes claimable and an
				// event is logged with that entry's one-based id.
				if (ClaimChallengePrizeTaskId == ClientBase.ClaimUserQuestChallengeResp_N.challenge.Count - 1)
				{
					FinalRewardAnimation.gameObject.SetActive(true);
					FinalRewardItem.color = new Color(1f, 1f, 1f, 0f);
					FinalRewardItem.GetComponent<Button>().interactable = true;
					Dictionary<string, object> paraDict2 = new Dictionary<string, object>
					{
						{
							"id",
							ClaimChallengePrizeTaskId + 1
						}
					};
					FBEventManager.Instance.LogAppEvent("Quest_challenge_complete", null, paraDict2);
					Debug.LogWarning("Quest_challenge_complete: " + (ClaimChallengePrizeTaskId + 1));
				}
				else if (BigRewardItemList.ContainsKey(ClaimChallengePrizeTaskId))
				{
					yield return new WaitForSeconds(0.7f);
					BigRewardItemList[ClaimChallengePrizeTaskId].sprite = BigRewardItemSprite;
					BigRewardItemList[ClaimChallengePrizeTaskId].GetComponent<Button>().interactable = true;
					Transform _animation = BigRewardItemList[ClaimChallengePrizeTaskId].transform.Find("yuansu_2");
					if ((bool)_animation)
					{
						_animation.gameObject.SetActive(true);
						BigRewardItemList[ClaimChallengePrizeTaskId].color = new Color(1f, 1f, 1f, 0f);
					}
					Dictionary<string, object> paraDict = new Dictionary<string, object>
					{
						{
							"id",
							ClaimChallengePrizeTaskId + 1
						}
					};
					FBEventManager.Instance.LogAppEvent("Quest_challenge_complete", null, paraDict);
					Debug.LogWarning("Quest_challenge_complete: " + (ClaimChallengePrizeTaskId + 1));
				}
				else if (RouteItemList.Count > ClaimChallengePrizeTaskId)
				{
					CurrentQuestPoint.transform.localPosition = GetItemPosForRewardItem(RouteItemList[ClaimChallengePrizeTaskId].gameObject);
					CurrentQuestPoint.color = new Color(1f, 1f, 1f, 0f);
					CurrentQuestPoint.gameObject.SetActive(true);
					CurrentQuestPoint.DOFade(1f, 0.7f);
				}
				break;
			}
		}
		// Unless the claimed id equals the number of route nodes, the next task is shown. Its
		// zero-based index equals the claimed one-based id.
		if (ClaimChallengePrizeTaskId != RouteItemList.Count)
		{
			SetCurTask(ClaimChallengePrizeTaskId);
			CurTaskId = ClaimChallengePrizeTaskId + 1;
			if (ClaimUserQuestChallengeResp_N.challenge.Count > ClaimChallengePrizeTaskId && ClaimChallengePrizeTaskId > 0)
			{
				// Unlike OnRefreshView, this check also requires reward1 > 0.
				bool _IsCollectBtn_New = ClaimUserQuestChallengeResp_N.challenge[ClaimChallengePrizeTaskId].reward1 > 0 && (ClaimUserQuestChallengeResp_N.challenge[ClaimChallengePrizeTaskId].type == 0 || ClaimUserQuestChallengeResp_N.challenge[ClaimChallengePrizeTaskId].is_finish) && !ClaimUserQuestChallengeResp_N.challenge[ClaimChallengePrizeTaskId].is_reward;
				if (IsCollectBtn != _IsCollectBtn_New)
				{
					IsCollectBtn = _IsCollectBtn_New;
					StartBtn.transform.DOKill();
					// The button shrinks to zero in 0.05 s, swaps its sprite while hidden, grows
					// back after 0.2 s and resumes pulsing after 0.8 s.
					StartBtn.transform.DOScale(0f, 0.05f).OnComplete(delegate
					{
						StartBtn.GetComponent<Button>().image.sprite = (IsCollectBtn ? CollectBtnSprite : StartBtnSprite);
					});
					StartBtn.transform.DOScale(1f, 0.3f).SetDelay(0.2f);
					StartBtn.transform.DOScale(1.05f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetDelay(0.8f);
					ProgerssPanel.SetActive(!IsCollectBtn);
					PrizePanel.SetActive(IsCollectBtn);
				}
				else if (StartBtn.transform.localScale.x < 0.5f)
				{
					StartBtn.transform.DOKill();
					StartBtn.transform.DOScale(1f, 0.3f);
				}
			}
		}
		else
		{
			// All clear: the panel pops in, and ImageDone starts at 4x scale and transparent,
			// shrinks to 1 after 0.9 s and fades in at 1 s. DoneAudio plays after the 1 s wait to
			// match.
			BottomNormalPanel.SetActive(false);
			AllClearBottom.transform.localScale = Vector3.zero;
			AllClearBottom.SetActive(true);
			AllClearBottom.transform.DOKill();
			AllClearBottom.transform.DOScale(1f, 0.5f);
			ImageDone.color = new Color(1f, 1f, 1f, 0f);
			ImageDone.transform.localScale = new Vector3(4f, 4f);
			ImageDone.transform.DOKill();
			ImageDone.transform.DOScale(1f, 0.3f).SetDelay(0.9f);
			ImageDone.DOFade(1f, 0.1f).SetDelay(1f);
			CloseBtn.SetActive(true);
			yield return new WaitForSeconds(1f);
			AudioManager.PlayOnShoot(DoneAudio);
		}
		// Cleared so that later refreshes no longer treat a task as just finished.
		FinishTaskId = 0;
	}

	public override void StartFlow()
	{
		base.StartFlow();
		OnShowViewAnimation();
	}

	/// <summary>
	/// A claim is ignored while one is pending, when CurTaskId is outside 1..count, or when the
	/// task is neither type 0 nor finished, or is already claimed. IsCollecting then stays true
	/// until the prize reply arrives.
	/// </summary>
	public void OnClickReward()
	{
		if (IsCollecting || CurTaskId <= 0 || CurTaskId > ClaimUserQuestChallengeResp_N.challenge.Count || ((ClaimUserQuestChallengeResp_N.challenge[CurTaskId - 1].type != 0 && !ClaimUserQuestChallengeResp_N.challenge[CurTaskId - 1].is_finish) || ClaimUserQuestChallengeResp_N.challenge[CurTaskId - 1].is_reward))
		{
			return;
		}
		IsCollecting = true;
		// The last entry opens the final prize view after fireworks instead of sending a claim.
		// Other tasks send the one-based id and shrink the button over 0.3 s.
		if (CurTaskId == ClaimUserQuestChallengeResp_N.challenge.Count)
		{
			StartCoroutine(OpenFinalPrizeView());
		}
		else
		{
			ClientGameSlot.Instance.Send_ClaimQuestChallengePrize(CurTaskId);
			StartBtn.transform.DOKill();
			StartBtn.transform.localScale = Vector3.one;
			StartBtn.transform.DOScale(0f, 0.3f);
		}
		if (CurTaskId == ClaimUserQuestChallengeResp_N.challenge.Count)
		{
			FinalRewardFireWorks.SetActive(true);
			AudioManager.PlayOnShoot(FireWorksAudio);
		}
	}

	/// <summary>
	/// The 2.4 s wait lets the fireworks started in OnClickReward play before the final prize view
	/// opens.
	/// </summary>
	public IEnumerator OpenFinalPrizeView()
	{
		yield return new WaitForSeconds(2.4f);
		QuestFinalPrizeView_N.OnShowView();
		FinalRewardFireWorks.SetActive(false);
	}

	/// <summary>
	/// The bottom button collects when IsCollectBtn is set and closes the view otherwise.
	/// </summary>
	public void OnClickBottomBtn()
	{
		if (IsCollectBtn)
		{
			OnClickReward();
		}
		else
		{
			OnCloseView();
		}
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queue of the popups the lobby opens on its own (bonuses, promotions, event ads), shown one at
/// a time in WorkFlowSort order: each starts when the one before it ends. It lives on the lobby
/// scene's root (added there on first use), so every visit to the lobby starts with an empty queue.
/// </summary>
public class HomeWorkFlowManager : MonoBehaviour
{
    /// <summary>
    /// Queue order, first shown first.
    /// </summary>
    public enum WorkFlowSort
    {
        FBLoginBonus = 1,
        WelcomeBackBonus,
        UserAddRewardView,
        FestivalPromotion,
        SelectedPromotion,
        FullCourtPromotion,
        FirstBuyPromotion,
        TournamentAdView,
        WordPuzzleAdView,
    }

    /// <summary>
    /// While true nothing new starts, so items added meanwhile are sorted before the first shows.
    /// </summary>
    public static bool IsForcePause = false;

    /// <summary>
    /// True while a queued popup is on screen.
    /// </summary>
    public static bool IsShow = false;

    private static HomeWorkFlowManager instance;

    public static HomeWorkFlowManager Instance
    {
        get
        {
            if (instance == null && HomeControllers.Instance != null)
            {
                instance = HomeControllers.Instance.gameObject.AddComponent<HomeWorkFlowManager>();
            }
            return instance;
        }
    }

    private readonly List<HomeWorkFlowItem> flowItemList = new List<HomeWorkFlowItem>();
    private HomeWorkFlowItem playingFlow;

    private void Awake()
    {
        // IsForcePause is left alone: the lobby may have set it before the first AddFlow creates
        // this component.
        instance = this;
        IsShow = false;
    }

    public void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
            IsShow = false;
        }
    }

    /// <summary>
    /// Queues the item after those with the same or a lower sort, and starts it at once when
    /// nothing is showing and the queue is not paused. An item already queued or showing is ignored.
    /// </summary>
    public void AddFlow(HomeWorkFlowItem flowItem, WorkFlowSort sort)
    {
        if (flowItem == null || flowItem == playingFlow || flowItemList.Contains(flowItem))
        {
            return;
        }

        flowItem.SortOrder = (int)sort;
        int index = flowItemList.Count;
        for (int i = 0; i < flowItemList.Count; i++)
        {
            if (flowItemList[i].SortOrder > flowItem.SortOrder)
            {
                index = i;
                break;
            }
        }
        flowItemList.Insert(index, flowItem);

        if (!IsShow)
        {
            StartNextFlow();
        }
    }

    /// <summary>
    /// Shows the first queued item (activating its object), unless paused or one is showing.
    /// Items destroyed while waiting are dropped.
    /// </summary>
    public void StartNextFlow()
    {
        if (IsForcePause || IsShow)
        {
            return;
        }

        while (flowItemList.Count > 0)
        {
            HomeWorkFlowItem flowItem = flowItemList[0];
            flowItemList.RemoveAt(0);
            if (flowItem == null)
            {
                continue;
            }

            playingFlow = flowItem;
            IsShow = true;
            flowItem.gameObject.SetActive(true);
            flowItem.StartFlow();
            return;
        }
    }

    /// <summary>
    /// Called by HomeWorkFlowItem.EndFlow: the item leaves the queue, and if it was the one
    /// showing, the next one starts.
    /// </summary>
    public static void FlowEnded(HomeWorkFlowItem flowItem)
    {
        if (instance == null)
        {
            return;
        }

        instance.flowItemList.Remove(flowItem);
        if (flowItem != instance.playingFlow)
        {
            return;
        }

        instance.playingFlow = null;
        IsShow = false;
        instance.StartNextFlow();
    }
}

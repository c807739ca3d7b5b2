/*
 * Runs SlotsWorkFlowItem steps kept in ascending SortOrder, reachable through the static Instance
 * set in Awake. While stopFlows is false, Update walks the list each frame in order, dropping
 * finished steps and updating the rest until one with isPauseFlow set ends the walk.
 * playingFlowIndex holds the walk's position so that AddFlow and RemoveFlow, if called from inside
 * a FlowUpdate, keep it on the same step.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlotsWorkFlowManager : MonoBehaviour
{

    public static SlotsWorkFlowManager Instance;

    List<SlotsWorkFlowItem> flowItemList;

    /// <summary>
    /// -1 outside the Update walk; during it, the index of the step being updated.
    /// </summary>
    private int playingFlowIndex = -1;

    private bool stopFlows = true;

	// Use this for initialization
	protected void Awake ()
    {
        Instance=this;
        Intial();
	}

    private void Start()
    {
       
    }

    public void OnDestroy()
    {
        ClearFlow();
    }

    private void Intial()
    {
        // Reuses an existing list, so a second call empties it rather than replacing it.
        if (flowItemList == null)
        {
            flowItemList = new List<SlotsWorkFlowItem>();
        }
        else
        {
            flowItemList.Clear();
        }
    }

    public void AddFlow(SlotsWorkFlowItem flowItem)
    {
        // A step already in the list is ignored; otherwise it goes before the first step with a
        // larger SortOrder, so equal orders keep insertion order: orders [1,3] plus a 2 give
        // [1,2,3].
        if (!flowItemList.Contains(flowItem))
        {
            for (int i = 0; i < flowItemList.Count; i++)
            {
                if (flowItemList[i].SortOrder>flowItem.SortOrder)
                {
                    flowItemList.Insert(i, flowItem);
                    if (playingFlowIndex>-1)
                    {
                        // An insert before the playing step pushes it one slot right, so the index
                        // follows it.
                        if (playingFlowIndex > i)
                        {
                            playingFlowIndex++;
                        }
                    }
                    return;
                }
            }

            flowItemList.Add(flowItem);
        }

        
    }

    public void RemoveFlow(SlotsWorkFlowItem flowItem)
    {
        if (flowItemList.Contains(flowItem))
        {
            if (playingFlowIndex < 0)
            {
                flowItemList.Remove(flowItem);
            }
            else
            {
                //如果正在播放的流程面板在删除的流程面板之后
                for (int i = 0; i < flowItemList.Count; i++)
                {
                    if (flowItem ==flowItemList[i])
                    {
                        // Removing the playing step or one before it moves the walk back one:
                        // playing index 2, remove index 2, the index becomes 1 and the loop's
                        // increment lands on the step that slid into slot 2.
                        if (i <= playingFlowIndex)
                        {
                            playingFlowIndex--;
                        }
                        break;
                    }
                }

                flowItemList.Remove(flowItem);
            }
            
        }
    }

    public void ClearFlow()
    {
        flowItemList.Clear();
    }

    public bool CanPlay()
    {
        // Any pausing step blocks play; an empty list returns true.
        for (int i = 0; i < flowItemList.Count; i++)
        {
            if (flowItemList[i].isPauseFlow )
            {
                return false;
            }
        }
        return true;
    }

    public SlotsWorkFlowItem GetFlowByName(string name)
    {
        // Returns the first match in sort order, or null when no step has that name.
        for (int i = 0; i < flowItemList.Count; i++)
        {
            if (flowItemList[i].flowName == name)
            {
                return flowItemList[i];
            }
        }
        return null;
    }

    // Update is called once per frame
    void Update ()
    {
        if (!stopFlows )
        {
            for (playingFlowIndex = 0; playingFlowIndex < flowItemList.Count; playingFlowIndex++)
            {
                SlotsWorkFlowItem flowItem = flowItemList[playingFlowIndex];
                if (flowItem.IsOver())
                {
                    flowItemList.Remove(flowItem);
                    // The removal slides the next step into this slot, so the index steps back to
                    // visit it.
                    playingFlowIndex--;
                    continue;
                }

                // Unscaled delta keeps steps running at real speed whatever Time.timeScale is.
                flowItem.FlowUpdate(Time.unscaledDeltaTime);

                if (flowItem.isPauseFlow)
                {
                    break;
                }
            }
            playingFlowIndex = -1;
        }
    }

   
}

/*
 * Base step for SlotsWorkFlowManager: subclasses override StartFlow and FlowUpdate, then call
 * EndFlow, whose flag IsOver reports so the manager drops the step.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SlotsWorkFlowItem
{
    [HideInInspector]
    public int SortOrder;

    private bool isOver = false;

    public bool isPauseFlow = true;

    public string flowName = "NormalFlow";

    private void Start()
    {

    }

    public virtual void StartFlow()
    {
    }

    public virtual void EndFlow()
    {
        isOver = true;
    }

    public bool IsOver()
    {
        return isOver;
    }

    public virtual void FlowUpdate(float deltaTime)
    {

    }

}

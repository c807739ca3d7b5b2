using UnityEngine;

/// <summary>
/// A lobby popup that waits its turn in HomeWorkFlowManager's queue: StartFlow shows it, and
/// EndFlow (when it closes) lets the next one in.
/// </summary>
public class HomeWorkFlowItem : MonoBehaviour
{
    /// <summary>
    /// The HomeWorkFlowManager.WorkFlowSort it was queued with; lower goes first.
    /// </summary>
    [HideInInspector]
    public int SortOrder;

    public virtual void StartFlow()
    {
    }

    /// <summary>
    /// Ending a flow that is not running (or already ended) only takes it out of the queue.
    /// </summary>
    public void EndFlow()
    {
        HomeWorkFlowManager.FlowEnded(this);
    }
}

/// <summary>
/// A queue step without a view of its own: StartFlow hands it to OnStartFlowHandler, which opens
/// the page, and whoever closes that page calls EndFlow.
/// </summary>
public class HomeWorkFlowHandlerItem : HomeWorkFlowItem
{
    public System.Action<HomeWorkFlowHandlerItem> OnStartFlowHandler;

    public override void StartFlow()
    {
        base.StartFlow();
        if (OnStartFlowHandler != null)
        {
            OnStartFlowHandler(this);
        }
        else
        {
            EndFlow();
        }
    }
}

/// <summary>
/// Flow step that opens the Promote screen in full court promotion mode from the lobby. It ends
/// itself when "FullCourtPromotionClose" is dispatched, listening from Start until OnDestroy.
/// </summary>
public class FullCourtFlowItem : HomeWorkFlowItem
{
    private void Start()
    {
        Dispatcher.Register("FullCourtPromotionClose", OnCloseView);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("FullCourtPromotionClose", OnCloseView);
    }

    public override void StartFlow()
    {
        base.StartFlow();
        PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.FULLCOURT_PROMOTION;
        PromoteController.Entrance = DataAnalysisManager.POSITION_TYPE.lobby;
        MainController.Instance.NavigateTo("Promote");
    }

    public IEventData OnCloseView(IEventData EventData)
    {
        EndFlow();
        return null;
    }
}

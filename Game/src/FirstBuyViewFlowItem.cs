/// <summary>
/// Flow step that opens the Promote screen in the login special offer mode with the lobby as
/// entrance. It ends the step when "FirstBuyPromotionClose" is dispatched while this component
/// exists.
/// </summary>
public class FirstBuyViewFlowItem : HomeWorkFlowItem
{
    private void Start()
    {
        Dispatcher.Register("FirstBuyPromotionClose", OnCloseView);
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("FirstBuyPromotionClose", OnCloseView);
    }

    public override void StartFlow()
    {
        base.StartFlow();
        PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.SPECIAL_OFFER_LOGIN;
        PromoteController.Entrance = DataAnalysisManager.POSITION_TYPE.lobby;
        MainController.Instance.NavigateTo("Promote");
    }

    public IEventData OnCloseView(IEventData EventData)
    {
        EndFlow();
        return null;
    }
}

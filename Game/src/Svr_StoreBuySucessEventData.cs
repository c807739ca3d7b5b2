public class Svr_StoreBuySucessEventData : IEventData
{
    /// <summary>
    /// Both flags travel alongside the order, so handlers can tell these purchase paths apart.
    /// </summary>
    public bool IsRestore;
    public bool IsSandBox;
    /// <summary>
    /// 订单系统返回的订单
    /// </summary>
    public ProtoMessage.OrderResp OrderResp_N;
    /// <summary>
    /// 客户端更新筹码参数
    /// </summary>
    public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}

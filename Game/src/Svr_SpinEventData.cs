/// <summary>
/// Spin result paired with the chip update that accompanies it.
/// </summary>
public class Svr_SpinEventData:IEventData
{
    /// <summary>
    /// Spin返回结果
    /// </summary>
    public ProtoMessage.SpinResp SpinResp_N;
    
    
    /// <summary>
    /// 更新筹码
    /// </summary>
    public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}

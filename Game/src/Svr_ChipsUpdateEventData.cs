/// <summary>
/// Wraps the server chip response, with a flag choosing how the client applies it.
/// </summary>
public class Svr_ChipsUpdateEventData : IEventData
{
    /// <summary>
    /// 相加
    /// </summary>
    public bool IsToTar;
    /// <summary>
    /// 更新筹码
    /// </summary>
    public ProtoMessage.UpdateChipsResp UpdateChipsResp_N;
}

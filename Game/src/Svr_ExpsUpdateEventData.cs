/// <summary>
/// Wraps the server experience response, with a flag choosing how the client applies it.
/// </summary>
public class Svr_ExpsUpdateEventData : IEventData
{
    /// <summary>
    /// 相加
    /// </summary>
    public bool IsToTar;
    /// <summary>
    /// 更新经验
    /// </summary>
    public ProtoMessage.UpdateExpResp UpdateExpResp_N;
}

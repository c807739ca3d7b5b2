/// <summary>
/// Level-up result; it carries both the experience and the chip updates, so a handler can apply
/// both.
/// </summary>
public class Svr_ExpsLevelUpEventData : IEventData
{
    /// <summary>
    /// 是否升级
    /// </summary>
    public bool IsLevelUp;
    
    /// <summary>
    /// 是否播放升级弹窗
    /// </summary>
    public bool IsLevelUpEffect;
    
    /// <summary>
    /// 更新经验参数
    /// </summary>
    public Svr_ExpsUpdateEventData Svr_ExpsUpdateEventData_N;

    /// <summary>
    /// 更新筹码参数
    /// </summary>
    public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}

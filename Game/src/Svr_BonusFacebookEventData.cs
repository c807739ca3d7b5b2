/// <summary>
/// Event payload pairing a Facebook bonus flag with its nested chip update data.
/// </summary>
public class Svr_BonusFacebookEventData:IEventData
{
    public bool IsBonusFacebook;
    /// <summary>
    /// 更新筹码
    /// </summary>
    public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}

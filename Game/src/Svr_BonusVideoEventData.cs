/// <summary>
/// Video bonus result; the chip change travels only in the nested update.
/// </summary>
public class Svr_BonusVideoEventData:IEventData
{
    /// <summary>
    /// 更新筹码
    /// </summary>
    public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}


/* *
 * SvrMessageDef/Svr_BonusBankruptEventData, 
 * **/
public class Svr_BonusBankruptEventData : IEventData
{
    //**************************************************
    // 事件定义
    //**************************************************
    public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}

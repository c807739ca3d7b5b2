
/* *
 * SvrMessageDef/Svr_BonusDailyCollectEventData, 
 * **/
public class Svr_BonusDailyCollectEventData : IEventData
{
	//**************************************************
	// 事件定义
	//**************************************************
	public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}

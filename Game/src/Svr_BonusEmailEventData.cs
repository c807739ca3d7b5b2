
/* *
 * SvrMessageDef/Svr_BonusEmailEventData, 
 * **/
public class Svr_BonusEmailEventData : IEventData
{
	//**************************************************
	// 事件定义
	//**************************************************
	public Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData_N;
}

/*
 * Holds hourly bonus settings plus the current index and remaining TimeSpan; the static Instance
 * field can hold one shared object.
 */
using System;
using System.Collections.Generic;

public class BonusHourlyEventData : IEventData
{
	public static BonusHourlyEventData Instance;

	//index从0开始取值
	public const int IndexMaxSet = 4;
	public int TimeSpanMinutesSet;
	public int AmountSet;
	public List<int> SpinAmountSet;
	public int Index;
	public TimeSpan TimeLeft;
}

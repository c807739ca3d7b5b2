/*
 * Carries a remaining TimeSpan; the static Instance field can hold one shared object.
 */
using System;

public class DailyBonusEventData : IEventData
{
	public static DailyBonusEventData Instance;	

	public TimeSpan TimeLeft;
}

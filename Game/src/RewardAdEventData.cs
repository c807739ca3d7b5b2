/// <summary>
/// Payload carrying one int field, place, for a reward ad event.
/// </summary>
public class RewardAdEventData : IEventData {
	public int place;
}

/// <summary>
/// Payload carrying a jackpot_type number and a chip amount as a long.
/// </summary>
public class JackpotWinEventData : IEventData {
	public int jackpot_type;
	public long chips;
}

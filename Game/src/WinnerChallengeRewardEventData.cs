/// <summary>
/// Payload carrying a reward id and its chip amount as a long.
/// </summary>
public class WinnerChallengeRewardEventData : IEventData {
	public int id;
	public long chips;
}

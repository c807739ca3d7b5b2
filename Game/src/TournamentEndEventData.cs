/// <summary>
/// Payload carrying the rank, chip amount and tournament id when a tournament ends.
/// </summary>
public class TournamentEndEventData : IEventData {
	public int rank;
	public long chips;
	public int tournament_id;
}

/// <summary>
/// Bet payload with an index, an amount, a line count and a TestData int array.
/// </summary>
public class BetEventData : IEventData {
	public int BetIndex;
	public int Bet;
	public int Line;
	public int[] TestData;
}

/// <summary>
/// Holds respin and free-spin counts; it is valid if either count is positive, and when both are
/// zero it counts as both "only" kinds.
/// </summary>
public class ReelVegasSpinMessageEventData : IEventData {
	public int ReSpinCount;
	public int FreeSpinLeftCount;

	public bool IsValid()
	{
		return FreeSpinLeftCount > 0 || ReSpinCount > 0;
	}

	public bool IsOnlyFreeSpinData()
	{
		return FreeSpinLeftCount >= 0  && ReSpinCount <= 0;
	}

	public bool IsOnlyReSpinData()
	{
		return FreeSpinLeftCount <= 0 && ReSpinCount >= 0;
	}
}

/// <summary>
/// Payload of two flags; CanChangeBet stays true unless the sender clears it.
/// </summary>
public class BottomOpEventData : IEventData {
	public bool IsEnable;
    public bool CanChangeBet = true;
}

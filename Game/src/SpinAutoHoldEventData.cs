/// <summary>
/// Payload with a Type string and an IsEligibleForClick flag.
/// </summary>
public class SpinAutoHoldEventData : IEventData {
    public string Type;
    public bool IsEligibleForClick;
}

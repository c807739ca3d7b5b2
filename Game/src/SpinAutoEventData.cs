/// <summary>
/// Payload carrying a number of automatic spins in AutoSpinCount.
/// </summary>
public class SpinAutoEventData : IEventData {
  public int AutoSpinCount;
}

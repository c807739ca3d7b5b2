/// <summary>
/// Payload carrying the current guide step as a single integer.
/// </summary>
public class UserGuideEventData : IEventData {
    public int step;
}

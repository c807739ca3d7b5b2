/// <summary>
/// Marker for the data passed through Dispatcher; each event defines its own *EventData class.
/// </summary>
public interface IEventData
{
}

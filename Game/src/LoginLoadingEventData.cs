/*
 * Payload holding a single IsToGame flag.
 */
using ProtoMessage;

public class LoginLoadingEventData : IEventData {
	public bool IsToGame;
}

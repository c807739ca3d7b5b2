/// <summary>
/// Event payload wrapping a single ProtoMessage.UserInfo message and nothing else.
/// </summary>
public class Svr_UserInfoUpdateEventData : IEventData
{
    public ProtoMessage.UserInfo UserInfo_N;
}

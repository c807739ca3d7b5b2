/// <summary>
/// Event payload wrapping a single ProtoMessage.GetUserProfileResp message and nothing else.
/// </summary>
public class Svr_UserInfoEventData : IEventData
{
    public ProtoMessage.GetUserProfileResp GetUserProfileResp_N;
}

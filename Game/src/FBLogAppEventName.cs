/// <summary>
/// Facebook app event names the client logs.
/// </summary>
public static class FBLogAppEventName
{
    public const string buy_done = "buy_done";
    public const string winner_challenge_complete = "winner_challenge_complete";
}

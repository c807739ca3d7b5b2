/// <summary>
/// Parameter names of the Facebook app events.
/// </summary>
public static class FBLogAppEventParameterName
{
    public const string Item_id = "item_id";
}

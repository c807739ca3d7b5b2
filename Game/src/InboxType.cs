/// <summary>
/// Inbox mail types as the server sends them in InboxInfo.type; the values match the window
/// types InboxItemView lays out (1 = offer, 2 = reward video).
/// </summary>
public enum InboxType
{
    IAP_VIP = 1,
    ADVERTISE = 2,
}

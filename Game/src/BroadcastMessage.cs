using System;

/// <summary>
/// One big-win broadcast as kept in ClientBase.BroadcastList, stamped with the local time it
/// arrived.
/// </summary>
public class BroadcastMessage
{
    public ProtoMessage.BigWinBroadcastResp BigWinBroadcastResp_N;
    public DateTime time;

    public BroadcastMessage(ProtoMessage.BigWinBroadcastResp bigWinBroadcastResp)
    {
        BigWinBroadcastResp_N = bigWinBroadcastResp;
        time = DateTime.Now;
    }
}

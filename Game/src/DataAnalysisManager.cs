using System;
using ProtoMessage;
using UnityEngine;

/// <summary>
/// Sends player actions to the server's analysis log ("analysisLog" command) for statistics.
/// </summary>
public class DataAnalysisManager : MonoBehaviour
{
    public static DataAnalysisManager Instance;

    /// <summary>
    /// What the player did; sent as AnalysisLogReq.commond.
    /// </summary>
    public enum COMMAND_TYPE
    {
        NONE = 0,
        splash = 1,
        login_button_click = 2,
        slot_icon_click = 3,
        slot_bet_increase = 4,
        slot_bet_decrease = 5,
        store_click_buy = 6,
        store_click_close = 7,
        promotion_popup = 8,
        promotion_common_click_buy = 9,
        promotion_common_close = 10,
        promotion_firstpay_click = 11,
        video_button_click = 12,
    }

    /// <summary>
    /// Where the view that logs was opened from; sent as AnalysisLogReq.entrance.
    /// </summary>
    public enum POSITION_TYPE
    {
        NONE = 0,
        UNKNOWN = 1,
        lobby = 2,
        lobby_top = 3,
        lobby_bottom = 4,
        slotRoom = 5,
        store = 6,
        promotion = 7,
        runout = 8,
    }

    /// <summary>
    /// When the app started; the splash log reports the seconds from here to the end of the login
    /// loading, then sets it to DateTime.MinValue so it is sent once.
    /// </summary>
    public DateTime AppStartTime = DateTime.MinValue;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Sends one log entry. roomId is the machine (room) id, multiple the promotion multiplier,
    /// itemId the store item, isAutoSpin 1 while auto spinning, loadduration the loading time in
    /// seconds and bet the current bet. Nothing is sent while offline.
    /// </summary>
    public void SendLogForAnalysis(COMMAND_TYPE command, POSITION_TYPE entrance, int roomId = 0, double multiple = 0, int itemId = 0, int isAutoSpin = 0, long loadduration = 0, int bet = 0)
    {
        AnalysisLogReq req = new AnalysisLogReq();
        req.commond = (int)command;
        req.entrance = (int)entrance;
        req.room_id = roomId;
        req.pro_mutli = multiple;
        req.item_id = itemId;
        req.is_auto_spin = isAutoSpin != 0;
        req.long_time = loadduration;
        req.bet = bet;

        if (ClientGameSlot.Instance != null)
        {
            ClientGameSlot.Instance.Send_LogForAnalysis(req);
        }
    }
}

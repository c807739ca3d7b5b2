/*
 * Fills one row of the broadcast list: the player's avatar, name and id through UserInfoPanel, the
 * message time as HH:mm:ss, the win text and the machine title image. The fill runs from a
 * coroutine started by InitItem, and a row whose message or avatar is null stays unfilled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BroadcastItemView : MonoBehaviour {
    public Text Text_Time;
    public UserInfoPanel userInfoPanel;
    public Text Text_Win;
    public Image MachineIma;

    private void Start()
    {
    }

    public void InitItem(BroadcastMessage message)
    {
        StartCoroutine(StartInitItem(message));
    }

    protected IEnumerator StartInitItem(BroadcastMessage message)
    {
        if (message != null && message.BigWinBroadcastResp_N.avatar != null)
        {
            string playerName = message.BigWinBroadcastResp_N.user_name;
            string avatarUrl = message.BigWinBroadcastResp_N.avatar;
            userInfoPanel.RefreshUserInfo(avatarUrl, playerName, message.BigWinBroadcastResp_N.user_id.ToString());

            Text_Time.text = message.time.ToString("HH:mm:ss");
            Text_Win.text = message.BigWinBroadcastResp_N.win;
            
            // Machine 12, for example, loads SlotsMachine/Title/title_12.png asynchronously into
            // MachineIma.
            string url = string.Format("SlotsMachine/Title/title_{0}.png", message.BigWinBroadcastResp_N.machine);
            WebImageManager.Instance.SetAsyncImage(url, MachineIma);
        }
        yield break;
    }
}

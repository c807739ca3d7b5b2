/*
 * Shows queued big-win messages inside a slot machine, one at a time. Update starts ShowOneMessage
 * while nothing is showing, and the isShowing flag keeps a single coroutine running. Each message
 * slides in from x=550 to x=220 over 0.4 s and stays for flyTime seconds. It then slides back out,
 * and after one more second the next message may start. The machine name comes from
 * ConfigSettingModel and is left blank when no config is found.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 展示在slot机器里
/// </summary>
public class BroadcastPanelInSlot : MonoBehaviour
{

    public GameObject ContentPanel;
    public Text Text_Win_Title;
    public Text Text_Win;
    public Text Text_On;
    public Text Text_Machine;
    public UserInfoPanel userInfoPanel;
    protected List<ProtoMessage.BigWinBroadcastResp> MessageList;

    protected bool isShowing = false;
    /// <summary>
    /// Seconds a message stays on screen, counted from the start of the 0.4 s slide-in.
    /// </summary>
    protected float flyTime = 7;
    void Start()
    {
        if (MessageList == null)
        {
            MessageList = new List<ProtoMessage.BigWinBroadcastResp>();
        }
    }

    public void AddOneMessage(ProtoMessage.BigWinBroadcastResp message)
    {
        MessageList.Add(message);
    }

    void Update()
    {
        if (!isShowing && MessageList.Count > 0)
        {
            StartCoroutine(ShowOneMessage());
        }
    }

    /// <summary>
    /// 播放一个消息
    /// </summary>
    /// <returns></returns>
    protected IEnumerator ShowOneMessage()
    {
        if (MessageList.Count > 0)
        {
            // Set before yielding, so Update cannot start an overlapping coroutine during the
            // frame wait.
            isShowing = true;
            ContentPanel.transform.DOKill();
            ContentPanel.transform.localPosition = new Vector3(550, -73);
            yield return 1;
            ProtoMessage.BigWinBroadcastResp message = MessageList[0];
            if (message != null)
            {
                Text_Win.text = message.win;

                // Cleared first so a missing config does not leave the previous message's machine
                // name.
                Text_Machine.text = string.Empty;
                SlotMachineConfig machinedata = ConfigSettingModel.SlotMachineConfigGet(message.machine);
                if (machinedata != null)
                {
                    Text_Machine.text = machinedata.Name;
                }
                ContentPanel.gameObject.SetActive(true);

                string playerName = message.user_name;
                string avatarUrl = message.avatar;
                userInfoPanel.RefreshUserInfo(avatarUrl, playerName, message.user_id.ToString());

                ContentPanel.transform.DOLocalMoveX(220, 0.4f).SetEase(Ease.Flash);
                
                // Each message takes about 7 + 1 = 8 s plus one frame, because the slide-out's 0.4
                // s fits inside the final 1 s wait.
                yield return new WaitForSeconds(flyTime);

                ContentPanel.transform.DOLocalMoveX(550, 0.4f).SetEase(Ease.Flash);
                yield return new WaitForSeconds(1);
            }
            // Removal after display keeps index 0 as the current message, and the panel is hidden
            // only once the queue is empty.
            MessageList.RemoveAt(0);
            isShowing = false;
            if (MessageList.Count == 0)
            {
                ContentPanel.gameObject.SetActive(false);
            }
        }
    }
}

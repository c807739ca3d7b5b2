/*
 * Queues big-win broadcast messages and scrolls them across the home screen one at a time.
 * AddOneMessage appends to the queue, and Update starts ShowOneMessage whenever nothing is showing
 * and the queue is not empty. The isShowing flag keeps only one display coroutine running, and the
 * background stays up until the queue drains.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BroadcastPanel : MonoBehaviour {

    public Image BgIma;
    public GameObject ContentPanel;
    public Text Text_Win_Title;
    public Text Text_Win;
    public Text Text_On;
    public Image MachineIma;
    public UserInfoPanel userInfoPanel;

    protected List<ProtoMessage.BigWinBroadcastResp> MessageList;

    protected bool isShowing = false;
    /// <summary>
    /// Seconds the content takes to cross from x=720 to x=-720; the next message waits this long.
    /// </summary>
    protected float flyTime = 15;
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
            // The flag is set before the first yield, so the next frame's Update does not start a
            // second coroutine while this one waits.
            isShowing = true;
            ContentPanel.transform.DOKill();
            ContentPanel.transform.localPosition = new Vector3(720, 0);
            yield return 1;
            ProtoMessage.BigWinBroadcastResp message = MessageList[0];
            if (message != null)
            {
                Text_Win.text = message.win;

                string url = string.Format("SlotsMachine/Title/title_{0}.png", message.machine);
                WebImageManager.Instance.SetAsyncImage(url, MachineIma);
                BgIma.gameObject.SetActive(true);
                ContentPanel.gameObject.SetActive(true);

                string playerName = message.user_name;
                string avatarUrl = message.avatar;
                userInfoPanel.RefreshUserInfo(avatarUrl, playerName, message.user_id.ToString());

                ContentPanel.transform.DOLocalMoveX(-720, flyTime).SetEase(Ease.Flash);
                yield return new WaitForSeconds(flyTime);
            }
            // The entry is removed only after it finishes, so index 0 is always the message in
            // progress; a null entry is dropped without being shown. Hiding happens only when the
            // queue is empty, so back-to-back messages keep the panel visible.
            MessageList.RemoveAt(0);
            isShowing = false;
            if (MessageList.Count == 0)
            {
                BgIma.gameObject.SetActive(false);
                ContentPanel.gameObject.SetActive(false);
            }
        }
    }
}

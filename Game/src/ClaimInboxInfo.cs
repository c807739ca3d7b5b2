/*
 * Sorts the mails in a claim-inbox response into the list the inbox shows. Assigning
 * ClaimInboxResp rebuilds everything: mails are split into VIP-offer, advertising and other
 * buckets, then joined in that order with at most one ad. IsContainOffer and IsContainAd record
 * which kinds were found. The high- and low-priority buckets share a cap of inboxNumberMax
 * entries.
 */
using System.Collections.Generic;
using ProtoMessage;
using UnityEngine;

public class ClaimInboxInfo
{
    private ClaimInboxResp claimInboxResp;

    public List<InboxInfo> ShowInboxInfoList = new List<InboxInfo>();
    private List<InboxInfo> highPriorityList = new List<InboxInfo>();
    private List<InboxInfo> adList = new List<InboxInfo>();
    private List<InboxInfo> lowPriorityList = new List<InboxInfo>();

    /// <summary>
    /// Cap shared by the high- and low-priority passes. The single ad is added without checking it
    /// but still counts toward it, so 20 VIP mails plus an ad give 21 entries.
    /// </summary>
    private static int inboxNumberMax = 20;

    public ClaimInboxResp ClaimInboxResp
    {
        get { return claimInboxResp; }
        set
        {
            claimInboxResp = value;
            // Rebuilding on assignment keeps ShowInboxInfoList and the flags in step with the
            // response. The value must not be null, since the rebuild reads its inboxInfo.
            BuildShowInboxInfoList();
        }
    }

    public int ShowInboxInfoNumber
    {
        get { return ShowInboxInfoList.Count; }
    }

    public bool IsContainOffer
    {
        get;
        set;
    }

    public bool IsContainAd
    {
        get;
        set;
    }

    public int AdListCount
    {
        get
        {
            if (adList == null)
            {
                return 0;
            }
            return adList.Count;
        }
    }

    private void BuildShowInboxInfoList()
    {
        // Flags and buckets are reset first, so a repeated assignment keeps no mails from the
        // previous response.
        IsContainOffer = false;
        IsContainAd = false;
        if (ShowInboxInfoList == null)
        {
            ShowInboxInfoList = new List<InboxInfo>();
        }
        else
        {
            ShowInboxInfoList.Clear();
        }
        highPriorityList.Clear();
        adList.Clear();
        lowPriorityList.Clear();

        List<InboxInfo> _inboxInfo = ClaimInboxResp.inboxInfo;

        for (int i = 0; i < _inboxInfo.Count; i++)
        {
            InboxInfo info = _inboxInfo[i];
            // high-priority mails
            if (info.type == (int)InboxType.IAP_VIP)
            {
                IsContainOffer = true;
                highPriorityList.Add(info);
            }
            // ads mail
            else if (info.type == (int)InboxType.ADVERTISE)
            {
                // Ad mails are kept only when the join-zone response and the ad manager exist and
                // the player's level has reached VideoAdOpenLevel. Otherwise they are dropped, not
                // moved to the low-priority bucket.
                if (ClientBase.JoinZoneResp_N != null
                    && RewardAdManager.Instance != null
                    && ClientBase.JoinZoneResp_N.game_level >= RewardAdManager.Instance.VideoAdOpenLevel)
                {
                    IsContainAd = true;
                    adList.Add(info);
                }
            }
            // low-priority mails
            else
            {
                lowPriorityList.Add(info);
            }
        }

        // high priority mails
        int NumberIndex = 0;
        for (int i = 0; i < highPriorityList.Count; i++)
        {
            if (NumberIndex < inboxNumberMax)
            {
                ShowInboxInfoList.Add(highPriorityList[i]);
                NumberIndex++;
            }
        }
        // one ad
        if (adList != null && adList.Count > 0)
        {
            // Wraps the stored rotation index into range and writes it back. For example, index 5
            // with 3 ads becomes 2, which shows the third ad. Nothing here advances the index.
            UserModel.Instance.InboxAdListIndex = UserModel.Instance.InboxAdListIndex % adList.Count;

            ShowInboxInfoList.Add(adList[UserModel.Instance.InboxAdListIndex]);
            NumberIndex++;
        }
        // low priority mails
        for (int i = 0; i < lowPriorityList.Count; i++)
        {
            if (NumberIndex < inboxNumberMax)
            {
                ShowInboxInfoList.Add(lowPriorityList[i]);
                NumberIndex++;
            }
        }
    }
}

/*
 * Keeps the client-side copy of several slot machines' jackpot data and turns it into values a
 * display can count up smoothly. Every 30 seconds of unscaled time, Update calls
 * CallNewJackpotList. That method first snapshots the current data as the old values and then asks
 * ClientGameSlot for fresh data. The getter methods place each displayed value between the old
 * snapshot and the new target, according to how much of the 30-second countdown remains, and
 * return a per-second speed that reaches the target when the countdown ends. All data lives in
 * static fields reached through Instance, and the level, multiplier and minimum-bet helpers read
 * the per-machine ClaimJackpotResp configuration.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using ProtoMessage;


public class SlotJackpotManager : MonoBehaviour {



    /// <summary>
    /// Set in Awake; the last instance to wake replaces any earlier one.
    /// </summary>
    public static SlotJackpotManager Instance;
    public static Dictionary<int, ClaimJackpotResp> ClaimJackpotRespList;//机器id，奖池列表
    /// <summary>
    /// Snapshot per machine id of each jackpot type's displayed value (jackpot_win plus
    /// basics_mul), keyed by type. It is taken just before a refresh request so that the next
    /// values can be interpolated from it.
    /// </summary>
    public static Dictionary<int, Dictionary<int, long>> JackpotOldValueList;

    /// <summary>
    /// Time left until the next refresh. It also drives interpolation: with 30 seconds left a
    /// getter shows the old value, and at zero it shows the target.
    /// </summary>
    public TimeSpan JackpotRefreshCountdown;
    /// <summary>
    /// Each Cur/Old pair holds the latest data and the data that was current when the last refresh
    /// was requested. A null Old field makes the matching getter show the target at once.
    /// </summary>
    public static DiamondJackpot DiamondJackpotCurInfo;
    public static DiamondJackpot DiamondJackpotOldInfo;

    public static WickedJackpot WickedJackpotCurInfo;
    public static WickedJackpot WickedJackpotOldInfo;

    public static MammothJackpot MammothJackpotCurInfo;
    public static MammothJackpot MammothJackpotOldInfo;

    public static MagnetsJackpot MagnetJackpotCurInfo;
    public static MagnetsJackpot MagnetJackpotOldInfo;

    void Awake()
    {
        Instance = this;
        InitJackpot();
    }

    void Start()
    {
        
    }

    /// <summary>
    /// The static fields outlive this component, so each Awake clears the claimed data and the old
    /// values instead of keeping results from an earlier instance.
    /// </summary>
    private void InitJackpot()
    {
        if (ClaimJackpotRespList == null)
            ClaimJackpotRespList = new Dictionary<int, ClaimJackpotResp>();

        ClaimJackpotRespList.Clear();
        // A fresh dictionary means no machine has an old snapshot yet, so
        // GetJackpotCurrentValueList shows plain targets until the first refresh.
        JackpotOldValueList = new Dictionary<int, Dictionary<int, long>>();
        JackpotRefreshCountdown = TimeSpan.FromSeconds(30.0);

        DiamondJackpotCurInfo = null;
        DiamondJackpotOldInfo = null;

        WickedJackpotOldInfo = null;
        WickedJackpotCurInfo = null;

        MagnetJackpotCurInfo = null;
        MagnetJackpotOldInfo = null;
    }

    /// <summary>
    /// Restarts the 30-second countdown, then snapshots before requesting, so the values current
    /// now become the interpolation start for whatever data arrives next.
    /// </summary>
    public void CallNewJackpotList()
    {
        JackpotRefreshCountdown = TimeSpan.FromSeconds(30.0);
        SaveOldJackpotValue();
        ClientGameSlot.Instance.GetJackpotInfoByMachineId(21);
        ClientGameSlot.Instance.GetPinkStormJackpotInfo();
        ClientGameSlot.Instance.GetWickedJackpot();
        ClientGameSlot.Instance.GetMammothJackpotInfo();
        ClientGameSlot.Instance.GetMagnetJackpotInfo();
    }

    /// <summary>
    /// A machine gets a new snapshot only when its response holds at least one jackpot type; a
    /// machine with an empty list keeps its previous snapshot.
    /// </summary>
    private void SaveOldJackpotValue()
    {
        foreach (KeyValuePair<int, ClaimJackpotResp> item in ClaimJackpotRespList)
        {
            if (ClaimJackpotRespList.ContainsKey(item.Key))
            {
                Dictionary<int, long> newList = new Dictionary<int, long>();

                List<JackpotType> jackpotTypeList = ClaimJackpotRespList[item.Key].jackpotType;

                for (int j = 0; j < jackpotTypeList.Count; j++)
                {
                    // Dictionary.Add throws if one response lists the same type twice.
                    newList.Add(jackpotTypeList[j].type, (long)jackpotTypeList[j].jackpot_win + (long)jackpotTypeList[j].basics_mul);
                }

                if (newList.Count > 0)
                {
                    if (JackpotOldValueList.ContainsKey(item.Key))
                    {
                        JackpotOldValueList[item.Key] = newList;
                    }
                    else
                    {
                        JackpotOldValueList.Add(item.Key, newList);
                    }
                }
                    
            }
        }
        DiamondJackpotOldInfo = DiamondJackpotCurInfo;
        MammothJackpotOldInfo = MammothJackpotCurInfo;
        WickedJackpotOldInfo = WickedJackpotCurInfo;
        MagnetJackpotOldInfo = MagnetJackpotCurInfo;
    }

    /// <summary>
    /// Keys are list indexes. For each entry the target is the new value. While the countdown runs
    /// and an old snapshot exists, the start point is pulled back toward the old value by the
    /// fraction of the countdown still remaining.
    /// </summary>
    public Dictionary<int, JackpotCurrentInfo> GetWickJackpotCurrentInfoDictionary()
    {
        Dictionary<int, JackpotCurrentInfo> list = new Dictionary<int, JackpotCurrentInfo>();
        if (WickedJackpotCurInfo == null)
            return list;

        long currentValue = 0;
        long tarValue = 0;
        // speed is declared outside the loop and reset for each entry, so an entry that jumps to
        // its target has speed 0.
        float speed = 0;

        for (int i = 0; i < WickedJackpotCurInfo.jackpot_list.Count; i++)
        {
            currentValue = WickedJackpotCurInfo.jackpot_list[i];
            speed = 0;
            tarValue = currentValue;

            if (WickedJackpotOldInfo != null && JackpotRefreshCountdown > TimeSpan.Zero)
            {
                // Example: old 1000, new 1600, 15 s left gives 1600 - 600 * 0.5 = 1300, and a
                // speed of (1600 - 1300) / 15 = 20 per second. This equals the (new - old) / 30
                // rate at any remaining time. The old list is read at the same index, so it needs
                // at least as many entries as the new one.
                currentValue -= (long)((double)(currentValue - WickedJackpotOldInfo.jackpot_list[i]) * (JackpotRefreshCountdown.TotalSeconds / 30.0));
                // If the value went down, for example after ResetOneJackpot, the computed start
                // lies above the target. It then snaps to the target with speed 0 instead of
                // counting down.
                if (currentValue < tarValue)
                {
                    speed = (tarValue - currentValue) / (float)JackpotRefreshCountdown.TotalSeconds;
                }
                else
                {
                    currentValue = tarValue;
                }
            }

            JackpotCurrentInfo jci = new JackpotCurrentInfo(currentValue, tarValue, speed);

            list.Add(i, jci);
        }
        return list;
    }

    /// <summary>
    /// Unlike the other getters, keys are jackpot types, and values are jackpot_win plus basics_mul
    /// from the machine's claim response; an unknown machine gives an empty dictionary. A type
    /// missing from the old snapshot keeps its target with speed 0, and so does every type once the
    /// countdown reaches zero.
    /// </summary>
    public Dictionary<int, JackpotCurrentInfo> GetJackpotCurrentValueList(int machineId)
    {
        Dictionary<int, JackpotCurrentInfo> list = new Dictionary<int, JackpotCurrentInfo>();
        if (ClaimJackpotRespList.ContainsKey(machineId))
        {
            List<JackpotType> jackpotTypeList = ClaimJackpotRespList[machineId].jackpotType;

            for (int i = 0; i < jackpotTypeList.Count; i++)
            {
                JackpotCurrentInfo jci = new JackpotCurrentInfo { curValue = (long)jackpotTypeList[i].jackpot_win + (long)jackpotTypeList[i].basics_mul, tarValue = (long)jackpotTypeList[i].jackpot_win + (long)jackpotTypeList[i].basics_mul, speed = 0 };
                list.Add(jackpotTypeList[i].type, jci);
            }

            if (JackpotOldValueList.ContainsKey(machineId))
            {
                Dictionary<int, long> oldValueList = JackpotOldValueList[machineId];

                foreach (KeyValuePair<int, long> item in oldValueList)
                {
                    if (list.ContainsKey(item.Key))
                    {
                        if (JackpotRefreshCountdown > TimeSpan.Zero)
                        {
                            // Same interpolation as the Wicked getter. With 30 s left the value
                            // equals the snapshot; with 10 s left it sits a third of the way back
                            // from the target toward the snapshot.
                            list[item.Key].curValue -= (long)((double)(list[item.Key].curValue - item.Value) * (JackpotRefreshCountdown.TotalSeconds / 30.0));
                            if (list[item.Key].curValue < list[item.Key].tarValue)
                            {
                                list[item.Key].speed = (list[item.Key].tarValue - list[item.Key].curValue) / (float)JackpotRefreshCountdown.TotalSeconds;
                            }
                            else
                            {
                                list[item.Key].curValue = list[item.Key].tarValue;
                            }
                        }
                    }
                }

            }
        }
        return list;
    }

    /// <summary>
    /// Same interpolation as the Wicked getter, with init_list passed through unchanged. The loop
    /// runs over init_list but reads jackpot_list at the same index, so both lists, and the old
    /// jackpot_list, need at least that many entries.
    /// </summary>
    public Dictionary<int, DiamondJackpotCurrentInfo> GetDiamondJackpotCurrentInfoDictionary()
    {
        Dictionary<int, DiamondJackpotCurrentInfo> list = new Dictionary<int, DiamondJackpotCurrentInfo>();
        if (DiamondJackpotCurInfo == null)
            return list;

        long initValue = 0;
        long currentValue = 0;
        long tarValue = 0;
        float speed = 0;

        for (int i = 0; i < DiamondJackpotCurInfo.init_list.Count; i++)
        {
            initValue = DiamondJackpotCurInfo.init_list[i];
            currentValue = DiamondJackpotCurInfo.jackpot_list[i];
            speed = 0;
            tarValue = currentValue;

            if (DiamondJackpotOldInfo != null && JackpotRefreshCountdown > TimeSpan.Zero)
            {
                currentValue -= (long)((double)(currentValue - DiamondJackpotOldInfo.jackpot_list[i]) * (JackpotRefreshCountdown.TotalSeconds / 30.0));
                if (currentValue < tarValue)
                {
                    speed = (tarValue - currentValue) / (float)JackpotRefreshCountdown.TotalSeconds;
                }
                else
                {
                    currentValue = tarValue;
                }
            }
             
            DiamondJackpotCurrentInfo jci = new DiamondJackpotCurrentInfo(initValue, currentValue, tarValue, speed);

            list.Add(i, jci);
        }
        return list;
    }

    /// <summary>
    /// Same interpolation as the Wicked getter, over the Mammoth jackpot list.
    /// </summary>
    public Dictionary<int, JackpotCurrentInfo> GetMammothJackpotCurrentInfoDictionary()
    {
        Dictionary<int, JackpotCurrentInfo> list = new Dictionary<int, JackpotCurrentInfo>();
        if (MammothJackpotCurInfo == null)
            return list;

        long currentValue = 0;
        long tarValue = 0;
        float speed = 0;

        for (int i = 0; i < MammothJackpotCurInfo.jackpot_list.Count; i++)
        {
            currentValue = MammothJackpotCurInfo.jackpot_list[i];
            speed = 0;
            tarValue = currentValue;

            if (MammothJackpotOldInfo != null && JackpotRefreshCountdown > TimeSpan.Zero)
            {
                currentValue -= (long)((double)(currentValue - MammothJackpotOldInfo.jackpot_list[i]) * (JackpotRefreshCountdown.TotalSeconds / 30.0));
                if (currentValue < tarValue)
                {
                    speed = (tarValue - currentValue) / (float)JackpotRefreshCountdown.TotalSeconds;
                }
                else
                {
                    currentValue = tarValue;
                }
            }

            JackpotCurrentInfo jci = new JackpotCurrentInfo(currentValue, tarValue, speed);

            list.Add(i, jci);
        }
        return list;
    }

    /// <summary>
    /// Reuses DiamondJackpotCurrentInfo for the magnet jackpot, with the same interpolation as the
    /// Diamond getter.
    /// </summary>
    public Dictionary<int, DiamondJackpotCurrentInfo> GetMagnetJackpotCurrentInfoDictionary()
    {
        Dictionary<int, DiamondJackpotCurrentInfo> list = new Dictionary<int, DiamondJackpotCurrentInfo>();
        if (MagnetJackpotCurInfo == null)
            return list;

        long initValue = 0;
        long currentValue = 0;
        long tarValue = 0;
        float speed = 0;

        for (int i = 0; i < MagnetJackpotCurInfo.init_list.Count; i++)
        {
            initValue = MagnetJackpotCurInfo.init_list[i];
            // The magnet jackpot_list holds doubles, so the target is truncated to a whole number
            // here.
            currentValue = (long)MagnetJackpotCurInfo.jackpot_list[i];
            speed = 0;
            tarValue = currentValue;

            if (MagnetJackpotOldInfo != null && JackpotRefreshCountdown > TimeSpan.Zero)
            {
                currentValue -= (long)((double)(currentValue - MagnetJackpotOldInfo.jackpot_list[i]) * (JackpotRefreshCountdown.TotalSeconds / 30.0));
                if (currentValue < tarValue)
                {
                    speed = (tarValue - currentValue) / (float)JackpotRefreshCountdown.TotalSeconds;
                }
                else
                {
                    currentValue = tarValue;
                }
            }

            DiamondJackpotCurrentInfo jci = new DiamondJackpotCurrentInfo(initValue, currentValue, tarValue, speed);

            list.Add(i, jci);
        }
        return list;
    }


    /// <summary>
    /// Returns the lowest jackpot type below 3 whose minimum bet is no more than nowBet. The
    /// minimum bet is the bet of the type's first config with a positive mul. It returns 3 when no
    /// type qualifies or the machine is unknown. Example: minimum bets of 100 for type 0, 50 for
    /// type 1 and 10 for type 2, with nowBet 60, give 1 whatever order the types are listed in,
    /// because maxLevel only ever decreases.
    /// </summary>
    public int GetJackpotLevel(int machineId, int nowBet)
    {
        int maxLevel = 3;
        if (ClaimJackpotRespList.ContainsKey(machineId))
        {
            ClaimJackpotResp claimJackpotResp = ClaimJackpotRespList[machineId];
            for (int i = 0; i < claimJackpotResp.jackpotType.Count; i++)
            {
                if (claimJackpotResp.jackpotType[i].jackpotConfig.Count > 0 && claimJackpotResp.jackpotType[i].type < maxLevel)
                {
                    for (int j = 0; j < claimJackpotResp.jackpotType[i].jackpotConfig.Count; j++)
                    {
                        if (claimJackpotResp.jackpotType[i].jackpotConfig[j].mul > 0)
                        {
                            if (claimJackpotResp.jackpotType[i].jackpotConfig[j].bet <= nowBet)
                            {
                                maxLevel = claimJackpotResp.jackpotType[i].type;
                            }
                            // Only the first config with a positive mul counts, whether or not its
                            // bet is met.
                            break;
                        }
                    }
                }
            }
        }
        return maxLevel;
    }

    /// <summary>
    /// Scans the matching level's configs from the end and stops at the first one whose bet is no
    /// more than nowBet. Because mul is updated before that check, the result is the stopping
    /// entry's mul if positive, otherwise the nearest later positive one. Example: configs (10, 1),
    /// (50, 2), (100, 5) with nowBet 60; index 2 sets 5, index 1 sets 2 and stops, giving 2.
    /// Returns 1 when the machine or level is not found.
    /// </summary>
    public int GetJackpotMult(int machineId, int level, int nowBet)
    {
        if (ClaimJackpotRespList.ContainsKey(machineId))
        {
            List<JackpotType> jackpotTypeList = ClaimJackpotRespList[machineId].jackpotType;
            for (int i = 0; i < jackpotTypeList.Count; i++)
            {
                if (jackpotTypeList[i].type == level)
                {
                    List<JackpotConfig> list = jackpotTypeList[i].jackpotConfig;
                    int mul = 1;
                    for (int j = list.Count - 1; j >= 0; j--)
                    {
                        if (list[j].mul > 0)
                        {
                            mul = list[j].mul;
                        }

                        if (list[j].bet <= nowBet)
                        {
                            break;
                        }
                    }
                    if (mul > 0)
                    {
                        return mul;
                    }
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// Returns the basics_mul of the first type equal to level, or 20 when the machine or level is
    /// not found.
    /// </summary>
    public int GetJackpotBaseMult(int machineId, int level)
    {
        if (ClaimJackpotRespList.ContainsKey(machineId))
        {
            List<JackpotType> jackpotTypeList = ClaimJackpotRespList[machineId].jackpotType;
            for (int i = 0; i < jackpotTypeList.Count; i++)
            {
                if (jackpotTypeList[i].type == level)
                {
                    return jackpotTypeList[i].basics_mul;
                }
            }
        }
        return 20;
    }

    /// <summary>
    /// Returns the bet of the first config with a positive mul for the level, or 0 when none
    /// exists. If several types share the level, the last one that has such a config decides.
    /// </summary>
    public int GetJackpotLevelMinBet(int machineId, int level)
    {
        int minBet = 0;
        if (ClaimJackpotRespList.ContainsKey(machineId))
        {
            ClaimJackpotResp claimJackpotResp = ClaimJackpotRespList[machineId];
            for (int i = 0; i < claimJackpotResp.jackpotType.Count; i++)
            {
                if (claimJackpotResp.jackpotType[i].type == level && claimJackpotResp.jackpotType[i].jackpotConfig.Count > 0)
                {
                    for (int j = 0; j < claimJackpotResp.jackpotType[i].jackpotConfig.Count; j++)
                    {
                        if (claimJackpotResp.jackpotType[i].jackpotConfig[j].mul > 0)
                        {
                            minBet = claimJackpotResp.jackpotType[i].jackpotConfig[j].bet;
                            break;
                        }
                    }
                }
            }
        }
        return minBet;
    }

    /// <summary>
    /// Clears every type entry equal to the won type. Zeroing jackpot_win drops that type's
    /// displayed value to basics_mul. Because the old snapshot is higher,
    /// GetJackpotCurrentValueList snaps to the new value instead of counting down.
    /// </summary>
    public void WonOneJackpot(int machineId, JackpotWinEventData eventData)
    {
        if (ClaimJackpotRespList.ContainsKey(machineId))
        {
            ClaimJackpotResp claimJackpotResp = ClaimJackpotRespList[machineId];
            for (int i = 0; i < claimJackpotResp.jackpotType.Count; i++)
            {
                if (claimJackpotResp.jackpotType[i].type == eventData.jackpot_type)
                {
                    claimJackpotResp.jackpotType[i].jackpot_win = 0;
                }
            }
        }
    }

    /// <summary>
    /// Writes defaultChip into both the current and the old list for one level of machine 24
    /// (Mammoth), 23 (Diamond) or 25 (Magnet). Interpolation then has no gap to bridge, so that
    /// level shows defaultChip with speed 0. Other ids, and levels beyond the list length, are
    /// ignored.
    /// </summary>
    public void ResetOneJackpot(int machineId, int jackpotLevel, long defaultChip)
    {
        if (machineId == 24)
        {
            if (MammothJackpotCurInfo != null && MammothJackpotCurInfo.jackpot_list.Count > jackpotLevel)
            {
                MammothJackpotCurInfo.jackpot_list[jackpotLevel] = defaultChip;
            }

            if (MammothJackpotOldInfo != null && MammothJackpotOldInfo.jackpot_list.Count > jackpotLevel)
            {
                MammothJackpotOldInfo.jackpot_list[jackpotLevel] = defaultChip;
            }
        }
        else if (machineId == 23)
        {
            if (DiamondJackpotCurInfo != null && DiamondJackpotCurInfo.jackpot_list.Count > jackpotLevel)
            {
                DiamondJackpotCurInfo.jackpot_list[jackpotLevel] = defaultChip;
            }

            if (DiamondJackpotOldInfo != null && DiamondJackpotOldInfo.jackpot_list.Count > jackpotLevel)
            {
                DiamondJackpotOldInfo.jackpot_list[jackpotLevel] = defaultChip;
            }
        }
        else if (machineId == 25)
        {
            if (MagnetJackpotCurInfo != null && MagnetJackpotCurInfo.jackpot_list.Count > jackpotLevel)
            {
                MagnetJackpotCurInfo.jackpot_list[jackpotLevel] = (double)defaultChip;
            }

            if (MagnetJackpotOldInfo != null && MagnetJackpotOldInfo.jackpot_list.Count > jackpotLevel)
            {
                MagnetJackpotOldInfo.jackpot_list[jackpotLevel] = (double)defaultChip;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Unscaled time keeps the countdown running when Time.timeScale is changed or set to zero.
        JackpotRefreshCountdown -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
        // CallNewJackpotList resets the countdown to 30 seconds, so the refresh fires once per
        // expiry and not on every frame.
        if (JackpotRefreshCountdown <= TimeSpan.Zero)
            CallNewJackpotList();
    }


    /// <summary>
    /// Display state for one jackpot: the value to show now, the value to reach, and the units per
    /// second to add until the countdown ends.
    /// </summary>
    public class JackpotCurrentInfo
    {
        public long curValue;
        public long tarValue;
        public float speed;

        public JackpotCurrentInfo() { }

        public JackpotCurrentInfo(long curValue, long tarValue, float speed)
        {
            this.curValue = curValue;
            this.tarValue = tarValue;
            this.speed = speed;
        }
    }

    /// <summary>
    /// Same as JackpotCurrentInfo plus the entry's init_list value; also used for the magnet
    /// jackpot.
    /// </summary>
    public class DiamondJackpotCurrentInfo
    {
        public long initValue;
        public long curJackpotValue;
        public long tarJackpotValue;
        public float speed;

        public DiamondJackpotCurrentInfo(long initValue, long curJackpotValue, long tarJackpotValue, float speed)
        {
            this.initValue = initValue;
            this.curJackpotValue = curJackpotValue;
            this.tarJackpotValue = tarJackpotValue;
            this.speed = speed;
        }
    }
}

/*
 * Builds and runs the lobby list of slot-machine buttons. Intial creates one SlotMachineItem for
 * each server machine entry that has a config and passes the version filter, pads the list with
 * coming-soon placeholders, restores the saved scroll position and starts a coroutine that starts
 * the intro effect of one ready machine per tick. Dispatcher events registered in Start send
 * clicks, loading-screen and guide downloads and jackpot updates to the items matched by their
 * data Version. OnValueChanged keeps only the buttons near the scroll position active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 機台列表元件
/// </summary>
public class SlotMachineItemManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; SlotMachineItem_Press reads it to reach the shared
    /// click effect.
    /// </summary>
    public static SlotMachineItemManager Instance;
    /// <summary>
    /// 機台元件列表
    /// </summary>
    public List<SlotMachineItem> SlotMachineItemList;
    public RectTransform ContentRectTransform;
    /// <summary>
    /// 機台按鈕
    /// </summary>
    public GameObject ItemGo;
    /// <summary>
    /// 老虎機進入特效
    /// </summary>
    public GameObject SlotMachineClickEffect;
    /// <summary>
    /// coming soon圖片
    /// </summary>
    public Sprite SlotMachineSpr_Comingsoon;
    /// <summary>
    /// 初始化
    /// </summary>
    public bool IsIntial;
    [SerializeField]
    private GridLayoutGroup gridLayoutGroup;
    /// <summary>
    /// Half-width of the window of buttons kept active in OnValueChanged; Awake raises it to 7 when
    /// the screen ratio exceeds 1.8.
    /// </summary>
    private int listShowCount = 5;//非IPhone X 上下各顯示5個
    /// <summary>
    /// Last scroll position quantized to twentieths, so OnValueChanged skips work until the
    /// position crosses a step; -1 lets the first in-range value through.
    /// </summary>
    private int listShowPos = -1;
    private SlotMachineItem lastJoinedSlotMachineItem;
    /// <summary>
    /// 需要二次下載確認提示的機台 顯示更新提示角標
    /// </summary>
    public MachineUpdateVersionTip MachineUpdateVersionTip_N;
    public bool IsStart;
    /// <summary>
    /// Keyed by list index; a null value marks an item whose intro effect has not started yet.
    /// </summary>
    Dictionary<int, SlotMachineItem> effectItemDict;
    SlotMachineItem effectSlotMachineItem;

    #region 底層遊戲訊息

    public void Awake()
    {
        Instance = this;
        if (ConfigSceneModel.Ratio > 1.8f)
        {
            listShowCount = 7;//IPhone X 上下各顯示7個
        }
    }

    public void Start()
    {
        // Each registration here is undone in OnDestroy; the magnet jackpot event shares the
        // ordinary jackpot handler.
        Dispatcher.Register("ClickMachineItem", OnClickMachineItem);
        Dispatcher.Register("DownLoadMachineInLoading", OnDownloadMachineInLoading);
        Dispatcher.Register("DownLoadGuideMachine", OnDownloadGuideMachine);//下載導引機台
        Dispatcher.Register("Svr_SlotsMachineJackpotList", OnGetSlotsMachineJackpotList);
        Dispatcher.Register("Svr_SlotsMachineDiamondJackpotList", OnGetSlotsMachineDiamondJackpotList);
        Dispatcher.Register("Svr_SlotsMachineMammothJackpotList", OnGetSlotsMachineMammothJackpotList);
        Dispatcher.Register("Svr_SlotsMachineMagnetJackpotList", OnGetSlotsMachineJackpotList);

        // Top padding grows when the zone response carries any banner entries.
        RefreshContentSize(ClientBase.JoinZoneResp_N?.banner_info != null && ClientBase.JoinZoneResp_N.banner_info.Count > 0);
        IsStart = true;
    }

    public void Intial()
    {
        // Guard so the list is built only once per component.
        if (IsIntial) return;
        int listCount = ClientBase.JoinZoneResp_N.machine_info.Count;
        int actCount = 0;
        for (int i = 0; i < listCount; i++)
        {
            // Entries with no config, or whose config's MinVisibleVersion exceeds 120, get no
            // button and do not count toward actCount.
            if (ConfigSettingModel.SlotMachineConfigGet(ClientBase.JoinZoneResp_N.machine_info[i].code) == null)
            {
                continue;
            }
            if (ConfigSettingModel.SlotMachineConfigGet(ClientBase.JoinZoneResp_N.machine_info[i].code).MinVisibleVersion > 120)
            {
                continue;
            }
            actCount++;
            GameObject newMachineButton = (GameObject)Instantiate(ItemGo);
            newMachineButton.name = "SlotMachineItem";
            newMachineButton.transform.SetParent(ContentRectTransform);
            newMachineButton.transform.localScale = Vector3.one;
            // Keeps the new button's x and y but zeroes z after reparenting under the content.
            newMachineButton.transform.localPosition = new Vector3(newMachineButton.transform.localPosition.x, newMachineButton.transform.localPosition.y, 0);

            SlotMachineItem smItem = newMachineButton.GetComponent<SlotMachineItem>();
            smItem.MachineInfo_N = ClientBase.JoinZoneResp_N.machine_info[i];
            smItem.SlotMachineConfig_N = ConfigSettingModel.SlotMachineConfigGet(smItem.MachineInfo_N.code);
            smItem.SlotMachineData_N = UserModel.Instance.SlotMachineDataGet(smItem.MachineInfo_N.code, smItem.MachineInfo_N.name);
            // Real machines start greyed to half brightness with their loading indicator shown.
            smItem.SlotMachineIcon_N.color = new Vector4(0.5f, 0.5f, 0.5f, 1f);
            smItem.showLoading();

            smItem.MachineUpdateVersionTip_N = MachineUpdateVersionTip_N;
            SlotMachineItemList.Add(smItem);
            smItem.Intial();
        }
        // Pads the list to an even length: 7 real machines get 1 placeholder (8 in all), 6 get 2
        // (also 8), and 0 get 2.
        int index = actCount % 2 == 0 ? 2 : 1;
        for (int i = 0; i < index; i++)
        {
            GameObject newMachineButton = (GameObject)Instantiate(ItemGo);
            newMachineButton.name = "SlotMachineComingsoon";
            newMachineButton.transform.SetParent(ContentRectTransform);
            newMachineButton.transform.localScale = Vector3.one;
            newMachineButton.transform.localPosition = new Vector3(newMachineButton.transform.localPosition.x, newMachineButton.transform.localPosition.y, 0);

            SlotMachineItem smItem = newMachineButton.GetComponent<SlotMachineItem>();
            // Placeholders have no machine info or data, so the effect, download, jackpot and
            // SetMachineIndex loops, which all test for null, skip them.
            smItem.MachineInfo_N = null;
            smItem.SlotMachineData_N = null;
            smItem.SlotMachineIcon_N.sprite = SlotMachineSpr_Comingsoon;
            smItem.SlotMachineIcon_N.SetNativeSize();
            smItem.SlotMachineIcon_N.color = Vector4.one;

            SlotMachineItemList.Add(smItem);
            smItem.Intial();
        }

        // Started after every button exists, because the coroutine sizes effectItemDict from
        // SlotMachineItemList on its first run.
        StartCoroutine(SlotMachineItemEffectUpdate());

        IsIntial = true;

        // Kills running tweens on the content, then a zero-duration move jumps it to the Y saved
        // by OnClickMachineItem.
        ContentRectTransform.DOKill();
        ContentRectTransform.DOLocalMoveY(ClientBase.LastJoinRoomPositionY, 0);

        //首次登入或是等級未滿4級  立即觸發下載導引機台
        if(ClientBase.JoinZoneResp_N.game_level < 4)
        {
            // Handled by OnDownloadGuideMachine in this class, which starts the guide machine's
            // download.
            Dispatcher.Dispatch("DownLoadGuideMachine", null);
        }
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("ClickMachineItem", OnClickMachineItem);
        Dispatcher.Unregister("DownLoadMachineInLoading", OnDownloadMachineInLoading);
        Dispatcher.Unregister("DownLoadGuideMachine", OnDownloadGuideMachine);
        Dispatcher.Unregister("Svr_SlotsMachineJackpotList", OnGetSlotsMachineJackpotList);
        Dispatcher.Unregister("Svr_SlotsMachineDiamondJackpotList", OnGetSlotsMachineDiamondJackpotList);
        Dispatcher.Unregister("Svr_SlotsMachineMammothJackpotList", OnGetSlotsMachineMammothJackpotList);
        Dispatcher.Unregister("Svr_SlotsMachineMagnetJackpotList", OnGetSlotsMachineJackpotList);
        StopAllCoroutines();
        Instance = null;
    }
    /// <summary>
    /// 設定最後進入的機台位置
    /// </summary>
    public void SetMachineIndex(int lastMachineId, int posIndex)
    {
        // Nothing to do when the cached item is already this machine.
        if (lastJoinedSlotMachineItem != null && lastJoinedSlotMachineItem.MachineInfo_N.code == lastMachineId)
        {
            return;
        }
        for (var i = 0; i < SlotMachineItemList.Count; i++)
        {
            if (SlotMachineItemList[i].MachineInfo_N != null && SlotMachineItemList[i].MachineInfo_N.code == lastMachineId)
            {
                lastJoinedSlotMachineItem = SlotMachineItemList[i];
                break;
            }
        }
        // If no item matches, the item cached by an earlier call, if any, is the one moved and
        // marked.
        if (lastJoinedSlotMachineItem != null)
        {
            // Moves the button within the content's hierarchy; OnValueChanged walks children in
            // hierarchy order, so it sees the new place.
            lastJoinedSlotMachineItem.transform.SetSiblingIndex(posIndex);
            lastJoinedSlotMachineItem.SetLastPlayerMachine();
        }
    }
    
    #endregion

    #region 底層遊戲設定
    /// <summary>
    /// Builds one null slot per list item on the first run, waits one real-time second, then calls
    /// SlotMachineItemEffect every 0.6 real-time seconds, unaffected by Time.timeScale. Runs until
    /// StopAllCoroutines in OnDestroy or until the GameObject is deactivated.
    /// </summary>
    public IEnumerator SlotMachineItemEffectUpdate()
    {
        if (effectItemDict == null)
        {
            effectItemDict = new Dictionary<int, SlotMachineItem>();
            for (int i = 0; i < SlotMachineItemList.Count; i++)
            {
                effectItemDict.Add(i, null);
            }
        }
        yield return new WaitForSecondsRealtime(1);
        while (true)
        {
            yield return new WaitForSecondsRealtime(0.1f);
            SlotMachineItemEffect();
            yield return new WaitForSecondsRealtime(0.5f);
        }
    }

    /// <summary>
    /// Starts at most one intro effect per call: the first item not yet started whose data is local
    /// or whose downloaded version matches the config. With items 0 and 2 ready, the first tick
    /// starts 0 and the next starts 2; started items stay recorded and are not picked again.
    /// </summary>
    public void SlotMachineItemEffect()
    {
        for (int i = 0; i < SlotMachineItemList.Count; i++)
        {
            if (effectItemDict[i] == null)
            {
                effectSlotMachineItem = SlotMachineItemList[i];
                if (effectSlotMachineItem.SlotMachineData_N != null)
                {
                    if (effectSlotMachineItem.SlotMachineData_N.IsLocal || effectSlotMachineItem.SlotMachineData_N.MachineDownloadVersion == effectSlotMachineItem.SlotMachineConfig_N.MachineDownloadVersion)
                    {
                        effectItemDict[i] = effectSlotMachineItem;
                        effectSlotMachineItem.PlayEffectStart();
                        break;
                    }
                }
            }
        }

    }
    #endregion
    /// <summary>
    /// 刷新content大小
    /// </summary>
    public void RefreshContentSize(bool isFullCourtPromotionOpen)
    {
        // Top padding becomes 176 with the promotion open and 40 without; the rebuild request
        // applies it on the next layout pass.
        int padding = isFullCourtPromotionOpen ? 136 : 0;
        gridLayoutGroup.padding.top = 40 + padding;
        LayoutRebuilder.MarkLayoutForRebuild(ContentRectTransform);
    }

    public IEventData OnClickMachineItem(IEventData eventData)
    {
        // Saves the scroll offset so Intial can restore it the next time the list is built.
        ClientBase.LastJoinRoomPositionY = ContentRectTransform.localPosition.y;
        return null;
    }
    
    /// <summary>
    /// 轉圈後下載
    /// </summary>
    public IEventData OnDownloadMachineInLoading(IEventData eventData)
    {
        // Acts on the first item whose data Version equals the requested machine id. A ready
        // machine is entered as if clicked; otherwise its download starts and the loading page is
        // shown. With no match nothing happens.
        SlotEnterMachineEventData seed = (SlotEnterMachineEventData)eventData;
        for (int i = 0; i < SlotMachineItemList.Count; i++)
        {
            effectSlotMachineItem = SlotMachineItemList[i];
            if (effectSlotMachineItem.SlotMachineData_N != null)
            {
                if (effectSlotMachineItem.SlotMachineData_N.Version == seed.machineId)
                {
                    // Set before either branch, so the loading screen's machine icon flag is
                    // cleared whenever a match is found.
                    LoadingControllers.isShowMachineIcon = false;
                    if (effectSlotMachineItem.SlotMachineData_N.IsLocal || effectSlotMachineItem.SlotMachineData_N.MachineDownloadVersion == effectSlotMachineItem.SlotMachineConfig_N.MachineDownloadVersion)
                    {
                        effectSlotMachineItem.ClickMachineItem();
                    }
                    else
                    {
                        effectSlotMachineItem.OnDownload();
                        effectSlotMachineItem.OnEnterDownloadLoadingPage(eventData);
                    }
                    break;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 下载导引机台
    /// </summary>
    public IEventData OnDownloadGuideMachine(IEventData eventData)
    {
        for (int i = 0; i < SlotMachineItemList.Count; i++)
        {
            effectSlotMachineItem = SlotMachineItemList[i];
            if (effectSlotMachineItem.SlotMachineData_N != null)
            {
                if (effectSlotMachineItem.SlotMachineData_N.Version == ClientBase.JoinZoneResp_N.guide_machine_id)
                {
                    // Runs on this manager, so the download coroutine stops with StopAllCoroutines
                    // in OnDestroy.
                    StartCoroutine(effectSlotMachineItem.SlotMachineDownloadServer());
                    break;
                }
            }
        }

        return null;
    }
    
    /// <summary>
    /// Unlike the download handlers, refreshes every matching item rather than the first, skips
    /// items with no ABSlotMachineItem_N, and returns the event data unchanged.
    /// </summary>
    IEventData OnGetSlotsMachineJackpotList(IEventData EventData)
    {
        SlotEnterMachineEventData seed = (SlotEnterMachineEventData)EventData;
        if (SlotMachineItemList != null)
        {
            for (int i = 0; i < SlotMachineItemList.Count; i++)
            {
                effectSlotMachineItem = SlotMachineItemList[i];
                if (effectSlotMachineItem.SlotMachineData_N != null)
                {
                    if (effectSlotMachineItem.SlotMachineData_N.Version == seed.machineId)
                    {
                        if (effectSlotMachineItem.ABSlotMachineItem_N != null)
                        {
                            effectSlotMachineItem.RefreshJackpot();
                        }
                    }
                }
            }
        }
        return EventData;

    }
    
    private IEventData OnGetSlotsMachineDiamondJackpotList(IEventData EventData)
    {
        SlotEnterMachineEventData seed = (SlotEnterMachineEventData)EventData;
        if (SlotMachineItemList != null)
        {
            for (int i = 0; i < SlotMachineItemList.Count; i++)
            {
                effectSlotMachineItem = SlotMachineItemList[i];
                if (effectSlotMachineItem.SlotMachineData_N != null)
                {
                    // Matches on the fixed Version 23 and ignores the machine id carried by the
                    // event.
                    if (effectSlotMachineItem.SlotMachineData_N.Version == 23)
                    {
                        if (effectSlotMachineItem.ABSlotMachineItem_N != null)
                        {
                            effectSlotMachineItem.RefreshJackpotForPinkStorm();
                        }
                    }
                }
            }
        }
        return EventData;
    }
    
    private IEventData OnGetSlotsMachineMammothJackpotList(IEventData EventData)
    {
        SlotEnterMachineEventData seed = (SlotEnterMachineEventData)EventData;
        if (SlotMachineItemList != null)
        {
            for (int i = 0; i < SlotMachineItemList.Count; i++)
            {
                effectSlotMachineItem = SlotMachineItemList[i];
                if (effectSlotMachineItem.SlotMachineData_N != null)
                {
                    // Same pattern as the diamond handler, fixed to Version 24.
                    if (effectSlotMachineItem.SlotMachineData_N.Version == 24)
                    {
                        if (effectSlotMachineItem.ABSlotMachineItem_N != null)
                        {
                            effectSlotMachineItem.RefreshJackpotForMammoth();
                        }
                    }
                }
            }
        }
        return EventData;

    }
    
    /// <summary>
    /// Worked example with 40 items and listShowCount 5: at y 1 the centre maps to 0.1 × 40 = 4, so
    /// the window is (-1, 9) and buttons 0 to 8 stay active; at y 0 the centre is 0.9 × 40 = 36,
    /// giving (31, 41) and buttons 32 to 39.
    /// </summary>
    public void OnValueChanged(Vector2 value)
    {
        if (SlotMachineItemList == null || SlotMachineItemList.Count <= 0)
        {
            return;
        }
        if(listShowPos == (int)(value.y * 20))
        {
            return;
        }
        listShowPos = (int)(value.y * 20);

        var listAllCount = SlotMachineItemList.Count;
        // Maps y from 1..0 onto 0.1..0.9 of the list, so the centre never reaches the first or
        // last tenth.
        var scrollViewPosFix = (1f - value.y) * 0.8f + 0.1f;
        var listViewCenter = scrollViewPosFix * listAllCount;
        var listViewStartPos = (int)listViewCenter - listShowCount;
        var listViewEndPos = (int)listViewCenter + listShowCount;

        // Children come back in hierarchy order, which can differ from SlotMachineItemList after
        // SetMachineIndex; only each item's button object is toggled, not the item itself.
        var activeBtnTransform = ContentRectTransform.GetComponentsInChildren<SlotMachineItem>();
        for (var index = 0; index < activeBtnTransform.Length; index++)
        {
            activeBtnTransform[index].SlotMachineBtn.gameObject.SetActive(index > listViewStartPos && index < listViewEndPos);
        }
    }
}

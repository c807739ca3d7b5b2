/*
 * Drives a lottery machine reel: a Spine animation and a looping shake sound play the machine,
 * while DOTween sequences scroll reel items down in 150-unit slots between y=450 and y=-450,
 * wrapping each item back to the top. OnBonusEffectStart holds IsStartAnimation true for about 3.3
 * seconds, and OnReelStop polls that flag before it reads the server's strip index, plays the stop
 * animation and shows the prize view. MoveNumberEffect starts the spin. StopToResult swaps the
 * running sequences for slowing ones that land every item in its slot and fill in result values,
 * and item 3 hands its values to LotteryReceivePrizeView. Each sequence is stored in ActionList,
 * so Init, MoveNumberEffect and StopToResult kill the earlier ones before they touch the
 * transforms.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class LotteryReelView : MonoBehaviour
{
    /// <summary>
    /// Item i rests at y = -450 + i*150, so item 0 sits at -450, item 3 at 0, and index 5 (treated
    /// as the top slot by StopItemAction) at 300.
    /// </summary>
    public List<LotteryReelItem> ReelItemList;
    public List<Sprite> ItemSpirteList;
    public LotteryReceivePrizeView LotteryReceivePrizeView;
    public SkeletonGraphic MachineAnimationNode;
    public AudioSource ShakeAs;
    public AudioClip ShakeAu;
    public Action<LotteryManager.TicketLevel> OnClickPlayCallback;

    /// <summary>
    /// Holds every sequence that is moving a reel item; without killing and clearing it, two
    /// sequences could drive the same transform at once.
    /// </summary>
    protected List<Sequence> ActionList = new List<Sequence>();
    
    protected LotteryManager.TicketLevel reelLevel = LotteryManager.TicketLevel.BRONZE;

    /// <summary>
    /// Base time unit in seconds, chosen so the scroll moves at 150 units per timeLine; a full
    /// 900-unit pass takes timeLine*6 = 0.42 s.
    /// </summary>
    protected float timeLine = 0.07f;
    /// <summary>
    /// Advanced by one on every SetNextItem call and not reset by Init.
    /// </summary>
    protected int NextItemIndex = 0;
    protected int ResultItemStripIndex = 0;
    /// <summary>
    /// True during OnBonusEffectStart's intro; OnReelStop waits until it turns false.
    /// </summary>
    protected bool IsStartAnimation = false;
    protected bool HasResult = false;

    void Start()
    {
    }

    public void Init() {
        //结束动画
        if (ActionList.Count > 0) {
            for (int i = 0; i < ActionList.Count; i++) {
                ActionList[i].Kill();
            }
        }
        ActionList.Clear();

        for (int i = 0; i < ReelItemList.Count; i++) {
            // Puts items back in their resting slots, e.g. i=2 goes to -150.
            ReelItemList[i].transform.localPosition = new Vector3(ReelItemList[i].transform.localPosition.x, -450 + i * 150);
        }
        //Reset Animation
        if (MachineAnimationNode.AnimationState != null) {
            MachineAnimationNode.Skeleton.SetToSetupPose();
            MachineAnimationNode.AnimationState.SetAnimation(0, "animation2", false);
            // A timeScale of 0 holds the first frame until OnBonusEffectStart sets it back to 1.
            MachineAnimationNode.timeScale = 0;
        }
        ShakeAs.Stop();
    }
    
    public void OnDestroy() {
        MachineAnimationNode = null;
    }

    //展示奖池界面
    public void onShowView() {
        gameObject.SetActive(true);
    }

    //关闭奖池界面
    public void onClose() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the last prize, reports the level through the callback, waits 0.8 s, plays animation2
    /// followed by a looping animation3 with the shake sound, then clears IsStartAnimation 2.5 s
    /// later.
    /// </summary>
    public IEnumerator OnBonusEffectStart(LotteryManager.TicketLevel level) {
        HasResult = false;
        this.reelLevel = level;
        this.LotteryReceivePrizeView.RewardType = RewardType.None;
        this.LotteryReceivePrizeView.PrizeIcon.sprite = null;
        this.LotteryReceivePrizeView.PrizeText.text = string.Empty;
        //1. 展示摇奖动效
        IsStartAnimation = true;
        // Must be assigned before this coroutine runs, because it is invoked with no null check.
        OnClickPlayCallback(level);
        yield return new WaitForSeconds(0.8f);
        //2. 开动画动效
        MachineAnimationNode.timeScale = 1;
        MachineAnimationNode.AnimationState.SetAnimation(0, "animation2", false);
        // A delay of 0 queues the looping animation3 to start as soon as animation2 ends.
        MachineAnimationNode.AnimationState.AddAnimation(0, "animation3", true, 0);
        ShakeAs.clip = ShakeAu;
        ShakeAs.loop = true;
        // The clip and loop are set either way; playback depends only on the user's sound setting.
        if (UserModel.Instance.IsSound) {
            ShakeAs.Play();
        }
        yield return new WaitForSeconds(2.5f);
        IsStartAnimation = false;
    }

    //开始移动转盘的数字
    public IEnumerator MoveNumberEffect(int resultIndex) {
        //滚动动画清除之前的动画
        if (ActionList.Count > 0) {
            for (int i = 0; i < ActionList.Count; i++) {
                ActionList[i].Kill();
            }
        }
        ActionList.Clear();

        //滚动动画
        for (int i = 0; i < ReelItemList.Count; i++) {
            MoveItemAction(ReelItemList[i], i);
        }
        // Realtime wait, so the 0.2 s delay ignores Time.timeScale.
        yield return new WaitForSecondsRealtime(0.2f);
    }
    //默认运动的序列
    protected void MoveItemAction(LotteryReelItem item, int index) {
        Sequence action = DOTween.Sequence();

        //在第一次的时候瞬移，第二次的时候移动一小段，第三次的时候不会开始设置数字，到第四次才设置
        if (index == 0) {
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, 450);
            SetNextItem(item);
        }

        // Item 1 starts at -300, so its first step already ends at -450 and it must wrap there.
        if (index == 1) {
            action.Append(
                item.transform.DOLocalMoveY(item.transform.localPosition.y - 150,  timeLine * 8)
                .SetEase(Ease.InQuint)
                .OnComplete(() => {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, 450);
                    SetNextItem(item);
                })
            );
        } else {
            action.Append(
                item.transform.DOLocalMoveY(item.transform.localPosition.y - 150,  timeLine * 8).SetEase(Ease.InQuint)
            );
        }
        
        //第二个动画的起始值
        if (index <= 1) {
            action.Append(
                item.transform.DOLocalMoveY(-450,  timeLine * (index + 5))
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, 450);
                    SetNextItem(item);
                })
            );
        } else {
            action.Append(
                item.transform.DOLocalMoveY(-450,  timeLine * (index - 1))
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, 450);
                    SetNextItem(item);
                })
            );
        }
        // Full passes from 450 to -450, each restart calling SetNextItem; with 100 loops the
        // landing steps below run only if StopToResult has not replaced the sequence first.
        action.Append(
            item.transform.DOLocalMoveY(-450, timeLine * 6)
            .SetEase(Ease.Linear)
            .OnStepComplete(() => {
                SetNextItem(item);
            })
            .SetLoops(100)
        );
        action.Append(
            item.transform.DOLocalMoveY(450, 0.01f).SetEase(Ease.Linear)
        );
        // Covers 900 - 150*index units in timeLine*(6 - index), keeping the same speed.
        action.Append(
            item.transform.DOLocalMoveY(-450 + index * 150, timeLine * (6 - index)).SetEase(Ease.Linear)
        );
        // Dips 30 units below the slot and yoyos back as a small bounce.
        action.Append(
            item.transform.DOLocalMoveY(-450 + index * 150 - 30, timeLine * 0.4f).SetLoops(2, LoopType.Yoyo)
        );
        ActionList.Add(action);
    }
    
    //停止滚动转盘
    public void StopToResult() {
        //杀死其他的动画, 先杀后停止
        if (ActionList.Count > 0) {
            for (int i = 0; i < ActionList.Count; i++) {
                ActionList[i].Kill();
            }
        }
        ActionList.Clear();

        float ListTopY = 0;
        if (ReelItemList.Count > 0) {
            // An empty list leaves the reference at 0 and the loop below does nothing.
            ListTopY = ReelItemList[0].transform.localPosition.y;
        }
        for (int i = 0; i < ReelItemList.Count; i++) {
            //停止需要运动
            StopItemAction(ReelItemList[i], i, ReelItemList[i].transform.localPosition.y < ListTopY);
        }
    }
    
    //默认结束的运动序列
    protected void StopItemAction(LotteryReelItem item, int index, bool oneMoreRound = false) {
        float origin = item.transform.localPosition.y;
        Sequence action = DOTween.Sequence();
        // An item already at or past the bottom edge is wrapped first, so its distance to -450 is
        // never negative.
        if (origin <= -450) {
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, origin + 900);
            SetNextItem(item);
        }
        //最小的一个不够运动到 -450， 需要重新发起一次运动
        if (oneMoreRound) {
            action.Append(
                item.transform.DOLocalMoveY(-450,  (origin + 450) / 900 * timeLine * 6)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, 450);
                    SetNextItem(item);
                })
            );
    
            action.Append(
                item.transform.DOLocalMoveY(-450,  timeLine * 6)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, 450);
                    SetResultItem(item, index);
                })
            );
        } else {
            action.Append(
                item.transform.DOLocalMoveY(-450,  (origin + 450) / 900 * timeLine * 6)
                .SetEase(Ease.Linear)
                .OnComplete(() => {
                    item.transform.localPosition = new Vector3(item.transform.localPosition.x, 450);
                    SetResultItem(item, index);
                })
            );
        }

        // For index 5, the slot above its target is 450, which is the wrap point itself, so this
        // step is skipped.
        if (index != 5) {
            action.Append(
                item.transform.DOLocalMoveY(-450 + (index + 1) * 150,  timeLine * (5 - index)).SetEase(Ease.Linear)
            );
        }
        // After all items reach their pre-slots at the same moment, each one eases down its final
        // 150 units in 0.56 s.
        action.Append(
            item.transform.DOLocalMoveY(-450 + index * 150,  timeLine * 8).SetEase(Ease.OutQuint)
        );

        ActionList.Add(action);
    }

    //设置下一个需要显示的值
    protected void SetNextItem(LotteryReelItem reelItem) {
        NextItemIndex += 1;
        LotteryRewardItem curItem = GetItemInfoByIndex(NextItemIndex);
        if (curItem != null) {
            reelItem.Icon.SetNativeSize();
            reelItem.ValueText.text = GetItemComment(curItem);
        }
    }

    //设置结果
    protected void SetResultItem(LotteryReelItem reelItem, int ItemNum) {
        //在列表中间的显示实际的值
        int needIndex = ResultItemStripIndex - ItemNum + 3;
        LotteryRewardItem curItem = GetItemInfoByIndex(needIndex);
        if (curItem != null) {
            reelItem.Icon.SetNativeSize();
            reelItem.ValueText.text = GetItemComment(curItem);
            // Only the middle item passes its reward type, icon and text to the prize view.
            if (ItemNum == 3) {
                this.LotteryReceivePrizeView.RewardType = curItem.type;
                this.LotteryReceivePrizeView.PrizeIcon.sprite = reelItem.Icon.sprite;
                this.LotteryReceivePrizeView.PrizeIcon.SetNativeSize();
                this.LotteryReceivePrizeView.PrizeText.text = reelItem.ValueText.text;
            }
        }
    }

    private void SetResultView() {
    }

    protected LotteryRewardItem GetItemInfoByIndex(int index) {
        return null;
    }
    /// <summary>
    /// Ticket rewards get an "x" prefix (value 3 gives "x3"); boosters and chips show the plain
    /// number, and PuzzlePiece or any other type gives an empty string.
    /// </summary>
    protected string GetItemComment(LotteryRewardItem reelItem) {
        switch (reelItem.type) {
            case RewardType.PuzzlePiece:
                break;
            case RewardType.HourlyBonusBooster:
                return reelItem.value.ToString();
            case RewardType.BronzeTicket:
            case RewardType.SilverTicket:
            case RewardType.GoldTicket:
                return "x" + reelItem.value;
            case RewardType.Chips:
                return reelItem.value.ToString();
            default:
                break;
        }
        return string.Empty;
    }
    #region Net Message
    /// <summary>
    /// Marks that a result has arrived and starts the stop coroutine; it returns null to the
    /// dispatcher.
    /// </summary>
    public IEventData OnSvr_ReceiveLotterySpinResult(IEventData EventData) {
        HasResult = true;
        StartCoroutine(OnReelStop());
        return null;
    }
    public IEnumerator OnReelStop() {
        // Polled every 0.5 s, so the stop can start up to 0.5 s after the intro finishes.
        while (IsStartAnimation) {
            yield return new WaitForSeconds(0.5f);
        }
        // Read only after the intro, from the response stored on ClientBase.
        ResultItemStripIndex = ClientBase.PlayLotteryResp.index;
        SetResultView();
        MachineAnimationNode.AnimationState.SetAnimation(0, "animation4", false);
        ShakeAs.Stop();
        yield return new WaitForSeconds(0.3f);
        LotteryReceivePrizeView.OnShowView();
    }
    #endregion

    public void OnReceicePrizeViewClosed()
    {
        MachineAnimationNode.AnimationState.SetAnimation(0, "animation5", false);
    }
}

//转盘单个数据类
public class LotteryRewardItem {
    public int index;
    public RewardType type;
    public int value;
}

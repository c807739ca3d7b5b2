/*
 * Runs the slot machine's bottom bar: the bet level selector, the win amount display and the spin
 * button. These parts talk to the rest of the game through string-keyed Dispatcher events, which
 * are registered in Intial and removed in OnDestroy. Bet changes go through BetRefresh. It clamps
 * BetIndex, updates the bet text and its colour, dispatches "Bet" with a new BetEventData, and
 * saves the choice to ClientBase and UserModel. Spin lifecycle events replace the shared
 * spinEventData, swap the spin button sprites and switch the bar's controls by dispatching
 * BottomOpEnable, which this class also handles. Update drives two timers: the idle spin-button
 * effect and the long press that turns a held spin into auto spin.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Slot机底栏控制脚本。
/// </summary>
public class BottomBar : MonoBehaviour
{
    /// <summary>
    /// Static handle to the live bar. It is set in Awake and set back to null in OnDestroy.
    /// </summary>
    public static BottomBar Instance;
    public GameObject DoubleNextSpinEffect;                     // DoubleNextSpin特效
    public GameObject DoubleNextSpinPathControl;                // DoubleNextSpin特效路径
    //-----------------------------------------------
    // SlotInfoButton
    //-----------------------------------------------
    public bool IsBottomOpEnable;                           // 底部操作是否允许
    public Button SlotInfoBtn;                              // slot信息按钮
    public Button_Press SlotInfoBtnPress;                   // slot信息按钮按下
    public Button_Release SlotInfoBtnRelease;               // slot信息按钮释放
    /// <summary>
    /// Set true through OnSlotInfo and OnPayTableStart, and set false again when the PayTableEnd
    /// event arrives.
    /// </summary>
    public bool IsPayTableTip;                              // Paytable是否出现过
    //-----------------------------------------------
    // BetLevel
    //-----------------------------------------------
    public bool IsAllLine;                                           // 是否所有线是激活的
    public int BetBase;                                            // 基础倍率
    /// <summary>
    /// Supplied by the BetConfig event. The loops in OnBetConfig and the clamping in BetRefresh
    /// treat bet_option as a list ordered by ascending level and bet, with each entry holding a bet
    /// value and an unlock level.
    /// </summary>
    public BetConfig BetConfig;                                     // 倍率等级配置
    /// <summary>
    /// Highest bet_option index whose level requirement the player's game_level meets. It is
    /// recomputed on BetConfig and on Svr_ExpsLevelUp, and BetRefresh pulls BetIndex down to it.
    /// </summary>
    public int BetIndexLimit;                                       // 我的最高等级
    /// <summary>
    /// Index into BetConfig.bet_option. Handlers may write any value here, but BetRefresh clamps it
    /// to the range 0 to the lower of Count-1 and BetIndexLimit before it is used for display or
    /// dispatch.
    /// </summary>
    public int BetIndex;                                            // 当前倍率等级
    /// <summary>
    /// Taken from BetLineDefault when a bet config arrives and passed on unchanged as
    /// BetEventData.Line.
    /// </summary>
    public int BetLine;                                            // 当前激活线数

    public Text BetTotalTex;                                       // 倍率显示文本数字
    public Button BtnBetSub;                                        // 减倍率按键
    public Button_Press BtnBetSubPress;                             // 减倍率按键按下
    public Button_Release BtnBetSubRelease;                         // 减倍率按键释放
    public Button BtnBetAdd;                                        // 加倍率按键
    public Button_Press BtnBetAddPress;                             // 加倍率按键按下
    public Button_Release BtnBetAddRelease;                         // 加倍率按键释放
    /// <summary>
    /// Every BetRefresh sets this to false. It becomes true only when a refresh with IsEffect ends
    /// at BetIndexLimit, where BetMaxAu has just played. BetAdd then skips the per-level clip so
    /// the two sounds do not stack.
    /// </summary>
    public bool IsBetMax;                                        // 是否是倍率最大值
    public Button BtnBetMax;                                        // 最大倍率按键
    public Button_Press BtnBetMaxPress;                             // 最大倍率按键按下
    public Button_Release BtnBetMaxRelease;                         // 最大倍率按键释放
    
    /// <summary>
    /// Per-level bet change clips indexed by the new BetIndex. When the index runs past the list,
    /// the last clip plays instead.
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<UnityEngine.AudioClip> betAuList;
    public AudioClip BetMaxAu;                             // 倍率最大音效
    /// <summary>
    /// Rebuilt as a new object by each BetRefresh. It is the payload that every Spin dispatch from
    /// this class sends, so spins always use the last refreshed bet.
    /// </summary>
    public BetEventData BetEventData;                                
    //-----------------------------------------------
    // Win
    //-----------------------------------------------
    public Image WinBgImage;                                        // 赢分背景
    public Image WinTextImage;                                      // 赢分文字
    public Image WinAnimationSprite;                                // 赢分明星图片
    /// <summary>
    /// Win clips indexed by the star tier (0 to 3) chosen in WinSetEnd. When the list is shorter
    /// than the tier, the last clip plays instead.
    /// </summary>
    [SerializeField]
    private System.Collections.Generic.List<UnityEngine.AudioClip> winAuList;
    public AudioClip WinReSpinAu;                          // 赢分再旋转音效
    /// <summary>
    /// Together with BetTipText, this fades in when a bet button is pressed at a bound, then fades
    /// out four seconds later.
    /// </summary>
    public Image BetTipBgImage;                                     // 倍率提示背景
    public Text BetTipText;                                         // 倍率提示文字
    /// <summary>
    /// Shown for 1.3 seconds by BetMaxBtnPressAnimation. Its active state is the guard that keeps
    /// runs from overlapping.
    /// </summary>
    public Animator BetMaxAnimation;                                // 倍率最大的动画效果
    /// <summary>
    /// Its active state decides whether a win amount is on screen. IsWinEffectComplete and
    /// OnRefreshWinValue both branch on it.
    /// </summary>
    public GameObject WinContainer;                                 // 赢分分数容器
    /// <summary>
    /// Holds CurNumber, the shown value, and TarNumber, the value the count is heading to. This
    /// class moves it with SetTar and SetToTar and compares the two numbers to judge completion.
    /// </summary>
    public NumberStepWin WinNumberStep;                             // 赢分分数阶梯式增长
    //-----------------------------------------------
    // Spin 
    //-----------------------------------------------
    // 按钮状态
    public Color BetEnoughColor = new Color(1f, 1f, 1f, 1f);        // 倍率足够时颜色
    /// <summary>
    /// BetEnoughRefresh applies BetEnoughColor when chips cover the current bet and this colour
    /// otherwise.
    /// </summary>
    public Color BetNotEnoughColor = new Color(1f, 0f, 0f, 1f);     // 倍率不足时颜色
    /// <summary>
    /// Button faces swapped by the spin state handlers. Each state writes the image sprite together
    /// with the pressed and disabled sprites of spriteStateSpin.
    /// </summary>
    public Sprite SpinSprite;                                       // spin按钮的spin图标
    public Sprite SpinOnSprite;                                     // spin按钮的按下图标
    public Sprite SpinGraySprite;                                   // spin按钮的灰显图标
    public Sprite SpinStopSprite;                                   // spin按钮的stop图标
    public Sprite SpinStopOnSprite;                                 // spin按钮的按下图标
    public Sprite SpinAutoSprite;                                   // spin按钮的自动图标
    public Sprite SpinStopGraySprite;                               // spin按钮的灰显图标
    public Button BtnSpin;                                          // spin按钮
    public Button_Press BtnSpinPress;                               // spin按钮的按下事件
    public Button_Release BtnSpinRelease;                           // spin按钮的放开事件
    /// <summary>
    /// Reused by every sprite change: it is edited and then reassigned to BtnSpin.spriteState.
    /// SpriteState is a struct, so editing the field alone would not reach the button.
    /// </summary>
    private SpriteState spriteStateSpin;
    // 转轮状态
    private SpinEventData spinEventData;                            // 旋转结果数据
    /// <summary>
    /// True from SpinStart until SpinEnd or the return from free spins. It blocks background-drag
    /// spins, the spin after a reward ad and the idle button effect.
    /// </summary>
    public bool IsSpining;                                          // 是否正在转动
    public AudioClip SpinAu;                                        // spin按钮的音效
    public AudioClip SpinAutoAu;                                    // 自动spin按钮的音效
    /// <summary>
    /// Logical enable flag kept apart from BtnSpin.interactable. SpinEnable(false) clears this flag
    /// but leaves the button's interactable as it was, so OnSpin must check this flag first.
    /// </summary>
    protected bool BtnSpinInteractable;                             // 转动按钮是否可交互
    /// <summary>
    /// Seconds of unscaled time left before the idle spin-button effect plays. It is reset to the
    /// default on spin start, on spin end, on return from free spins and after each play.
    /// </summary>
    private float spinEffectDelay;                                  // 转动按钮动态效果延迟
    /// <summary>
    /// With 10 seconds, the idle effect plays roughly once every 10 seconds while the bar is
    /// enabled and the reels are still.
    /// </summary>
    private const float spinEffectDelayDefault = 10.0f;             // 转动按钮动态效果默认延迟
    public GameObject SpinEffect;                                   // 转动按钮特效
    /// <summary>
    /// False while a double-next-spin reward ad is pending. CheckAndShowDoubleNextSpin clears it,
    /// and the ad complete or close events set it back, which releases the waiting
    /// OnShowDoubleNextSpin coroutine.
    /// </summary>
    private bool isRewardDoubleNextSpinComplete = true;             // DoubleNextSpin

    //-----------------------------------------------
    // Spin Hold
    //-----------------------------------------------
    private bool IsSpinHold;                                        // 本次转动是否是长按产生的自动
    /// <summary>
    /// Set when a hold has just turned into auto spin, so the next OnSpin call returns at once and
    /// clears it instead of also spinning.
    /// </summary>
    private bool IsSpinCancel;                                      // 本次转动是否是长按节约产生的取消
    /// <summary>
    /// Unscaled seconds the spin press must be held before auto spin starts.
    /// </summary>
    public float SpinHoldDelaySet = 1.2f;                           // 长按自动转动延迟
    /// <summary>
    /// Time accumulated for the current hold. It is reset on press, on release and when auto spin
    /// fires.
    /// </summary>
    private float spinHoldDelay;                                    // 长按自动转动延迟

    #region Intial
    /// <summary>
    /// 初始化
    /// </summary>
    public void Awake()
    {
        // Assigned in Awake, so Instance exists before any Start method in the scene runs.
        Instance = this;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Start()
    {
        Intial();
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Intial()
    {
        // The logical spin flag starts true before the sub-initialisers run.
        BtnSpinInteractable = true;
        BetIntial();
        WinIntial();
        // SpinIntial dispatches BottomOpEnable before this object registers OnBottomOpEnable
        // below, so that first dispatch is not handled here. SpinIntial enables the spin button
        // directly instead.
        SpinIntial();

        // Each registration has a matching Unregister in OnDestroy with the same delegate. An
        // event added or removed here must change in both places.
        Dispatcher.Register("BgPress", OnBgPress);
        Dispatcher.Register("BgDrag", OnBgDrag);

        Dispatcher.Register("BottomOpEnable", OnBottomOpEnable);
        Dispatcher.Register("BetConfig", OnBetConfig);
        Dispatcher.Register("BetSet", OnBetSet);
        // Chip balance changes from bankruptcy and purchases only recolour the bet text; BetIndex
        // stays where it is.
        Dispatcher.Register("BankruptEffectEnd", BetEnoughRefresh);
        Dispatcher.Register("PurchaseSuccess", BetEnoughRefresh);
        Dispatcher.Register("BigWinEffectNumberEnd", OnWinSetToTar);
        // A level up raises the unlocked bet range. LevelUpChangeBet, registered below, may also
        // jump to the new max bet.
        Dispatcher.Register("Svr_ExpsLevelUp", OnLevelUpSet);
        Dispatcher.Register("SpinStart", OnSpinStart);
        Dispatcher.Register("SpinStopEnable", OnSpinStopEnable);
        Dispatcher.Register("SpinStop", OnSpinStopStart);
        Dispatcher.Register("SpinEnd", OnSpinEnd);
        Dispatcher.Register("SpinFreeAddEffect", OnFreeSpinAddEffect);
        Dispatcher.Register("SpinFreeStartStartTip", OnSpinFreeStartStartTip);
        Dispatcher.Register("SpinFreeStartEndTip", OnSpinFreeStartEndTip);
        Dispatcher.Register("SpinFreeEndBackToGame", OnSpinFreeEndBackToGame);
        Dispatcher.Register("SpinAutoHold", OnSpinAutoHold);
        Dispatcher.Register("SpinAuto", OnSpinAuto);
        Dispatcher.Register("SpinAutoStop", OnSpinAutoStop);
        Dispatcher.Register("PayTableEnd", OnPayTableEnd);
        Dispatcher.Register("PotBonusGameRestore", OnPotBonusGameRestore);
        Dispatcher.Register("RewardAdComplete", this.OnRewardAdComplete);
        Dispatcher.Register("RewardAdClose", this.OnRewardAdClosed);
        Dispatcher.Register("RewardAddWinningComplete", OnRewardAddWinningComplete);
        Dispatcher.Register("RefreshWinValue", OnRefreshWinValue);
        Dispatcher.Register("LevelUpChangeBet", OnLevelUpChangeBet);
    }
    /// <summary>
    /// 销毁
    /// </summary>
    public void OnDestroy()
    {
        Dispatcher.Unregister("BgPress", OnBgPress);
        Dispatcher.Unregister("BgDrag", OnBgDrag);

        Dispatcher.Unregister("BottomOpEnable", OnBottomOpEnable);
        Dispatcher.Unregister("BetConfig", OnBetConfig);
        Dispatcher.Unregister("BetSet", OnBetSet);
        Dispatcher.Unregister("BankruptEffectEnd", BetEnoughRefresh);
        Dispatcher.Unregister("PurchaseSuccess", BetEnoughRefresh);
        Dispatcher.Unregister("BigWinEffectNumberEnd", OnWinSetToTar);
        Dispatcher.Unregister("Svr_ExpsLevelUp", OnLevelUpSet);
        Dispatcher.Unregister("SpinStart", OnSpinStart);
        Dispatcher.Unregister("SpinStopEnable", OnSpinStopEnable);
        Dispatcher.Unregister("SpinStop", OnSpinStopStart);
        Dispatcher.Unregister("SpinEnd", OnSpinEnd);
        Dispatcher.Unregister("SpinFreeAddEffect", OnFreeSpinAddEffect);
        Dispatcher.Unregister("SpinFreeStartStartTip", OnSpinFreeStartStartTip);
        Dispatcher.Unregister("SpinFreeStartEndTip", OnSpinFreeStartEndTip);
        Dispatcher.Unregister("SpinFreeEndBackToGame", OnSpinFreeEndBackToGame);
        Dispatcher.Unregister("SpinAutoHold", OnSpinAutoHold);
        Dispatcher.Unregister("SpinAuto", OnSpinAuto);
        Dispatcher.Unregister("SpinAutoStop", OnSpinAutoStop);
        Dispatcher.Unregister("PayTableEnd", OnPayTableEnd);
        Dispatcher.Unregister("PotBonusGameRestore", OnPotBonusGameRestore);
        Dispatcher.Unregister("RewardAdComplete", this.OnRewardAdComplete);
        Dispatcher.Unregister("RewardAdClose", this.OnRewardAdClosed);
        Dispatcher.Unregister("RewardAddWinningComplete", OnRewardAddWinningComplete);
        Dispatcher.Unregister("RefreshWinValue", OnRefreshWinValue);
        Dispatcher.Unregister("LevelUpChangeBet", OnLevelUpChangeBet);

        // Releases the win background sprite reference during teardown.
        WinBgImage.sprite = null;

        // Cleared so that Instance does not keep pointing at a destroyed component.
        Instance = null;
    }
    /// <summary>
    /// submit控制是否可动 
    /// in OnBottomOpEnable
    /// </summary>
    public IEventData OnBottomOpEnable(IEventData EventData)
    {
        // The payload is cast directly, so a BottomOpEnable dispatch must carry a
        // BottomOpEventData.
        BottomOpEventData bottomOpEventData = (BottomOpEventData)EventData;
        // Disabling turns off the three bet buttons and spin, whatever CanChangeBet says. Enabling
        // lets CanChangeBet decide the bet buttons and always enables spin.
        if (!bottomOpEventData.IsEnable)
        {
            IsBottomOpEnable = false;
            BetSubEnable(false);
            BetAddEnable(false);
            BetMaxEnable(false);
            SpinEnable(false);
        }
        else
        {
            IsBottomOpEnable = true;
            BetSubEnable(bottomOpEventData.CanChangeBet);
            BetAddEnable(bottomOpEventData.CanChangeBet);
            BetMaxEnable(bottomOpEventData.CanChangeBet);
            SpinEnable(true);

            // Re-clamps BetIndex and re-dispatches Bet. A limit or balance change made while the
            // bar was off therefore shows up when it opens again.
            BetRefresh();
        }

        return null;
    }
    /// <summary>
    /// SlotInfo是否可交互
    /// </summary>
    public void SlotInfoEnable(bool IsEnable)
    {
        // Keeps the button and its press and release components in the same enabled state. The bet
        // enable methods below follow the same pattern.
        SlotInfoBtn.interactable = IsEnable;
        SlotInfoBtnPress.SetEnable(IsEnable);
        SlotInfoBtnRelease.SetEnable(IsEnable);
    }
    /// <summary>
    /// it SlotInfo
    /// in OnPhpInfoBtnPress
    /// </summary>
    public void OnSlotInfo()
    {
        // PayTableStart goes to other listeners, and this class marks the table as shown by
        // calling OnPayTableStart itself, since it does not register that event.
        Dispatcher.Dispatch("PayTableStart");
        OnPayTableStart();
        AudioManager.PlayOnShoot("btn");
    }
    /// <summary>
    /// PayTable面板打开 相当于IsPayTableTip = true;
    /// </summary>
    public virtual void OnPayTableStart()
    {
        IsPayTableTip = true;
    }
    /// <summary>
    /// PayTable面板关闭 相当于IsPayTableTip = false;
    /// </summary>
    public virtual IEventData OnPayTableEnd(IEventData EventData)
    {
        IsPayTableTip = false;
        return null;
    }
    /// <summary>
    ///   sendDetailBonusGameData
    /// </summary>
    public virtual IEventData OnPotBonusGameRestore(IEventData EventData)
    {
        // A bonus game restore replaces the cached spin state completely. The next spin press, win
        // update and hold check then read the restored state.
        spinEventData = (SpinEventData)EventData;
        return null;
    }
    #endregion
    #region Bet
    /// <summary>
    ///   初始化Bet
    /// </summary>
    public void BetIntial()
    {
        // The max bet button is made visible at init; BetMaxEnable decides whether it can be
        // clicked.
        BtnBetMax.gameObject.SetActive(true);
    }
    /// <summary>
    ///   倍率等级配置
    /// </summary>
    /// <param name="EventData"></param>
    public IEventData OnBetConfig(IEventData EventData)
    {
        BetConfigEventData slotBetLevelConfigEventData = (BetConfigEventData)EventData;
        IsAllLine = slotBetLevelConfigEventData.IsAllLine;
        BetBase = slotBetLevelConfigEventData.BetBase;
        BetConfig = slotBetLevelConfigEventData.BetConfig;
        // 计算局限值
        BetIndexLimit = 0;
        // Scans from the top option down and stops at the first one whose level is at or below
        // game_level. Example: levels [1, 5, 10] with game_level 7 give BetIndexLimit 1. If no
        // option qualifies, the limit stays 0.
        for (int i = BetConfig.bet_option.Count - 1; i >= 0; i--)
        {
            if (ClientBase.JoinZoneResp_N.game_level >= BetConfig.bet_option[i].level)
            {
                BetIndexLimit = i;
                break;
            }
        }
        // 按剩余的钱减少赌注
        bool _randomChangeBet = false;
        // A remembered bet value is reconsidered only when it is positive. Otherwise the choice
        // falls through to the saved index or the config default.
        if (UserModel.Instance.LastBetValue > 0)
        {
            // The remembered bet is first pulled into a band set by the chip balance. Below chips
            // / defaultBetConfigMin it is raised to that amount; above chips / defaultBetConfigMax
            // it is lowered to it. Example: with chips 10000, a min divisor of 100 gives a floor
            // of 100, so a remembered 50 becomes 100.
            if (UserModel.Instance.LastBetValue < ClientBase.JoinZoneResp_N.chips / ClientBase.defaultBetConfigMin)
            {
                UserModel.Instance.LastBetValue = (int)(ClientBase.JoinZoneResp_N.chips / ClientBase.defaultBetConfigMin);
                BetIndex = 0;
                _randomChangeBet = true;
            }
            else if (UserModel.Instance.LastBetValue > ClientBase.JoinZoneResp_N.chips / ClientBase.defaultBetConfigMax)
            {
                UserModel.Instance.LastBetValue = (int)(ClientBase.JoinZoneResp_N.chips / ClientBase.defaultBetConfigMax);
                BetIndex = 0;
                _randomChangeBet = true;
            }

            // Walks up the options while their bet is at or below the remembered value, leaving
            // BetIndex on the last one that fits. The break relies on ascending bets. Example:
            // bets [50, 100, 500] with value 300 give index 1. Any match marks the bet as derived.
            for (int i = 0; i < BetConfig.bet_option.Count; i++)
            {
                if (BetConfig.bet_option[i].bet <= UserModel.Instance.LastBetValue)
                {
                    BetIndex = i;
                    _randomChangeBet = true;
                }
                else
                {
                    break;
                }
            }
        }


        // A bet derived from the remembered value is kept unless SkipLocalBet is set. Otherwise
        // the server's LastBetindex is used when it is within range, and after that the config's
        // default_bet. BetRefresh clamps whichever index is chosen.
        if (_randomChangeBet && !UserModel.Instance.SkipLocalBet)
        {
        }
        else if (ClientBase.SlotMachineData_N.LastBetindex >= 0 && ClientBase.SlotMachineData_N.LastBetindex < slotBetLevelConfigEventData.BetConfig.bet_option.Count)
        {
            BetIndex = ClientBase.SlotMachineData_N.LastBetindex;
        }
        else if (slotBetLevelConfigEventData.BetConfig.default_bet >= 0 || slotBetLevelConfigEventData.BetConfig.default_bet < slotBetLevelConfigEventData.BetConfig.bet_option.Count)
        {
            BetIndex = slotBetLevelConfigEventData.BetConfig.default_bet;
        }
        else
        {
            BetIndex = 0;
        }

        // Every new bet config resets the line count to the config default.
        BetLine = slotBetLevelConfigEventData.BetLineDefault;
        // Because BetRefresh clamps to BetIndexLimit, a saved index above the unlocked range drops
        // to the highest unlocked option. Example: saved 5 with limit 3 becomes 3.
        BetRefresh();
        return null;
    }
    /// <summary>
    ///   倍率等级设置
    /// </summary>
    /// <param name="EventData"></param>
    public IEventData OnBetSet(IEventData EventData)
    {
        BetEventData slotBetLevelSetEventData = (BetEventData)EventData;
        // The incoming index is taken as given. BetRefresh clamps it and echoes the final value
        // back through the Bet event.
        BetIndex = slotBetLevelSetEventData.BetIndex;
        BetRefresh();
        return null;
    }
    /// <summary>
    ///   等级向上
    /// </summary>
    public IEventData OnLevelUpSet(IEventData EventData)
    {
        // Same top-down scan as in OnBetConfig, rerun with the new game_level. BetIndex itself is
        // not raised here, only re-clamped by BetRefresh.
        BetIndexLimit = 0;
        for (int i = BetConfig.bet_option.Count - 1; i >= 0; i--)
        {
            if (ClientBase.JoinZoneResp_N.game_level >= BetConfig.bet_option[i].level)
            {
                BetIndexLimit = i;
                break;
            }
        }
        BetRefresh();
        return null;
    }
    /// <summary>
    /// 减赌注按键是否可交互
    /// </summary>
    public void BetSubEnable(bool IsEnable)
    {
        BtnBetSub.interactable = IsEnable;
        BtnBetSubPress.SetEnable(IsEnable);
        BtnBetSubRelease.SetEnable(IsEnable);
    }
    /// <summary>
    /// it BetSub
    /// in OnBtnBetSubPress
    /// </summary>
    public void BetSub()
    {
        // At index 0 the bet does not change and only the min-bet tip shows. DOKill stops any
        // running fade, the tip fades in over 0.1s, and a delayed tween fades it out over 0.4s
        // after four seconds.
        if (BetIndex <= 0)
        {
            // 是最低要求
            // BetTip
            BetTipBgImage.DOKill();
            BetTipBgImage.DOFade(1f * 0.7f, 0.1f);
            BetTipBgImage.DOFade(0.0f, 0.4f).SetDelay(4f);
            BetTipText.text = "You're playing on Min Bet!";
            BetTipText.DOKill();
            BetTipText.DOFade(1f, 0.1f);
            BetTipText.DOFade(0.0f, 0.4f).SetDelay(4f);
        }
        else
        {
            // 不是最低要求
            //  BetTip
            BetTipBgImage.DOKill();
            // Moving away from a bound hides any tip at once by stopping its tweens and setting
            // alpha to zero.
            BetTipBgImage.color = new Color(0, 0, 0, 0);
            BetTipText.DOKill();
            BetTipText.color = new Color(1, 1, 1, 0);
            // Bet
            BetIndex--;
            // Refreshed without effect, so no max-bet sound plays and IsBetMax ends false.
            BetRefresh();

            // Logs the decrease with the bet that BetRefresh has just stored in BetEventData.
            DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.slot_bet_decrease, DataAnalysisManager.POSITION_TYPE.UNKNOWN, (int)ClientBase.SlotMachineData_N.Version,0f,0,0,0, BetEventData.Bet);
            //避免最大值退换到最大值减一（如果不是最大值退换，多了两个等级数量，就会出现数组越界）
            if (!IsBetMax && BetIndex >= 0)
            {
                // The clip is picked by the new BetIndex. If the list is too short, the catch
                // plays the last clip and then rethrows the original exception to the caller.
                try
                {
                    AudioManager.PlayOnShoot(betAuList[BetIndex]);
                }
                catch (System.Exception)
                {
                    AudioManager.PlayOnShoot(betAuList[betAuList.Count - 1]);
                    throw;
                }
            }
        }
    }
    /// <summary>
    /// 加赌注按键是否可交互
    /// </summary>
    public void BetAddEnable(bool IsEnable)
    {
        BtnBetAdd.interactable = IsEnable;
        BtnBetAddPress.SetEnable(IsEnable);
        BtnBetAddRelease.SetEnable(IsEnable);
    }
    /// <summary>
    /// it BetAdd
    /// in OnBtnBetAddPress
    /// </summary>
    public void BetAdd()
    {
        // Blocked at the last configured option or at the unlocked limit, whichever comes first.
        // The max-bet tip shows instead of a change.
        if (BetIndex >= BetConfig.bet_option.Count - 1 || BetIndex >= BetIndexLimit)
        {
            // 是最高要求
            // BetTip
            BetTipBgImage.DOKill();
            BetTipBgImage.DOFade(1f * 0.7f, 0.1f);
            BetTipBgImage.DOFade(0.0f, 0.4f).SetDelay(4f);
            BetTipText.text = "You've reached Max Bet!";
            BetTipText.DOKill();
            BetTipText.DOFade(1f, 0.1f);
            BetTipText.DOFade(0.0f, 0.4f).SetDelay(4f);
        }
        else
        {
            // 不是最高要求
            //  BetTip
            BetTipBgImage.DOKill();
            BetTipBgImage.color = new Color(0, 0, 0, 0);
            BetTipText.DOKill();
            BetTipText.color = new Color(1, 1, 1, 0);
            // Bet
            if (BetIndex == BetIndexLimit - 1)
            {
                // A step from one below the limit reaches the max, so the max-bet animation plays
                // just as it does for BetMax.
                StartCoroutine(BetMaxBtnPressAnimation());
            }

            BetIndex++;
            // Refreshed with effect: reaching BetIndexLimit plays BetMaxAu and sets IsBetMax,
            // which skips the per-level clip below.
            BetRefresh(true);

            DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.slot_bet_increase, DataAnalysisManager.POSITION_TYPE.UNKNOWN, (int)ClientBase.SlotMachineData_N.Version, 0f, 0, 0, 0, BetEventData.Bet);
            //避免最大值退换到最大值减一（如果不是最大值退换，多了两个等级数量，就会出现数组越界）
            if (!IsBetMax && BetIndex >= 0)
            {
                try
                {
                    // Same clip choice and fallback as in BetSub, with the exception rethrown
                    // after the fallback plays.
                    AudioManager.PlayOnShoot(betAuList[BetIndex]);
                }
                catch (System.Exception)
                {
                    AudioManager.PlayOnShoot(betAuList[betAuList.Count - 1]);
                    throw;
                }
            }
        }
    }
    /// <summary>
    /// 最大赌注按键是否可交互
    /// </summary>
    public void BetMaxEnable(bool IsEnable)
    {
        BtnBetMax.interactable = IsEnable;
        BtnBetMaxPress.SetEnable(IsEnable);
        BtnBetMaxRelease.SetEnable(IsEnable);
    }
    /// <summary>
    /// it BetMax
    /// in OnBtnBetMaxPress
    /// </summary>
    public void BetMax()
    {
        // Same guard as BetAdd, so pressing max at the limit only shows the tip.
        if (BetIndex >= BetConfig.bet_option.Count - 1 || BetIndex >= BetIndexLimit)
        {
            // 是最高要求
            // BetTip
            BetTipBgImage.DOKill();
            BetTipBgImage.DOFade(1f * 0.7f, 0.1f);
            BetTipBgImage.DOFade(0.0f, 0.4f).SetDelay(4f);
            BetTipText.text = "You've reached Max Bet!";
            BetTipText.DOKill();
            BetTipText.DOFade(1f, 0.1f);
            BetTipText.DOFade(0.0f, 0.4f).SetDelay(4f);
        }
        else
        {
            // 不是最高要求
            //  BetTip
            BetTipBgImage.DOKill();
            BetTipBgImage.color = new Color(0, 0, 0, 0);
            BetTipText.DOKill();
            BetTipText.color = new Color(1, 1, 1, 0);
            // Bet
            StartCoroutine(BetMaxBtnPressAnimation());
            // Aims at the last configured option, and BetRefresh then clamps it down to
            // BetIndexLimit. Example: 8 options with limit 4 end at index 4.
            BetIndex = BetConfig.bet_option.Count - 1;
            BetRefresh(true);

            // Logged with the same increase command type that BetAdd uses.
            DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.slot_bet_increase, DataAnalysisManager.POSITION_TYPE.UNKNOWN, (int)ClientBase.SlotMachineData_N.Version, 0f, 0, 0, 0, BetEventData.Bet);
        }

    }
    /// <summary>
    /// 倍率最大等级按下的正确动画效果
    /// </summary>
    public IEnumerator BetMaxBtnPressAnimation()
    {
        // The animator object's active flag acts as the guard: a press while it is showing neither
        // restarts nor extends it.
        if (BetMaxAnimation.gameObject.activeSelf)
        {
            yield break;
        }

        BetMaxAnimation.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.3f);
        BetMaxAnimation.gameObject.SetActive(false);
    }
    /// <summary>
    /// it BetRefresh
    /// in BtnBetAdd,BtnBetAddSpeed BtnBetSub,BtnBetSubSpeed
    /// </summary>
    public void BetRefresh(bool IsEffect = false)
    {
        // Clamps in this order: below 0 to 0, above the last option to Count-1, then down to
        // BetIndexLimit. Example: index 9 with 6 options and limit 3 becomes 5, then 3.
        if (BetIndex < 0)
        {
            BetIndex = 0;
        }
        if (BetIndex > BetConfig.bet_option.Count - 1)
        {
            BetIndex = BetConfig.bet_option.Count - 1;
        }
        if (BetIndex <= 0)
        {
            BetIndex = 0;
        }
        else
        {
        }
        if (BetIndex >= BetIndexLimit)
        {
            BetIndex = BetIndexLimit;
        }
        else
        {
        }
        IsBetMax = false;
        // IsBetMax is set only on effect refreshes. A plain refresh at the limit leaves it false
        // and plays no sound.
        if (BetIndex >= BetIndexLimit)
        {
            if (IsEffect)
            {
                IsBetMax = true;
                AudioManager.PlayOnShoot(BetMaxAu);
            }
        }
        else
        {
        }

        // Either branch formats the current option's bet as a 64-bit integer with group
        // separators. Example: 1500000 shows as 1,500,000 under an en-US culture.
        if (!IsAllLine)
        {
            BetTotalTex.text = Convert.ToInt64(BetConfig.bet_option[BetIndex].bet).ToString("N0");
        }
        else
        {
            BetTotalTex.text = Convert.ToInt64(BetConfig.bet_option[BetIndex].bet).ToString("N0");
        }

        // Recolours the bet text against the chip balance before the Bet event goes out.
        BetEnoughRefresh(null);

        // A new object is built on every refresh rather than edited, so anyone holding an earlier
        // Bet payload keeps its old values.
        BetEventData = new BetEventData();
        BetEventData.BetIndex = BetIndex;
        BetEventData.Bet = BetConfig.bet_option[BetIndex].bet;
        BetEventData.Line = BetLine;
        BetEventData.TestData = null;
        // Bet carries the clamped index, the bet amount and the line count.
        Dispatcher.Dispatch("Bet", BetEventData);

        // Saved so that a later OnBetConfig can restore this choice through LastBetindex or
        // LastBetValue.
        ClientBase.SlotMachineData_N.LastBetindex = BetIndex;
        UserModel.Instance.LastBetValue = BetEventData.Bet;
    }
    /// <summary>
    /// 倍率足够时显示颜色
    /// </summary>
    public IEventData BetEnoughRefresh(IEventData EventData)
    {
        // Compares the chip balance to the current option's bet; an equal balance counts as
        // enough. The EventData argument is ignored, which lets this also serve as an event
        // handler.
        if (ClientBase.JoinZoneResp_N.chips >= BetConfig.bet_option[BetIndex].bet)
        {
            BetTotalTex.color = BetEnoughColor;
        }
        else
        {
            BetTotalTex.color = BetNotEnoughColor;
        }
        return null;
    }
    #endregion
    #region Win
    /// <summary>
    ///   初始化赢分分数
    /// </summary>
    public void WinIntial()
    {
        // The win display starts hidden with a count of zero.
        WinContainer.gameObject.SetActive(false);
        WinNumberStep.CurNumber = 0;
    }
    /// <summary>
    /// 赢分分数开始
    /// </summary>
    public void WinSetStart(SpinEventData spinEventData)
    {
        // Runs at spin start. Outside free spins, an unfinished count from the last win is set to
        // its target; otherwise the display is hidden and zeroed. During free spins, the running
        // FreeSpinAmountSum stays visible.
        if (!spinEventData.IsFreeSpin)
        {
            // Win
            if (WinNumberStep.TarNumber > 0 && WinNumberStep.CurNumber < WinNumberStep.TarNumber)
            {
                WinNumberStep.SetToTar(WinNumberStep.TarNumber);
            }
            else
            {
                WinContainer.gameObject.SetActive(false);
                WinNumberStep.SetToTar(0);
            }
        }
        else
        {
            // Free Spin
            if (spinEventData.FreeSpinAmountSum <= 0)
            {
                WinContainer.gameObject.SetActive(false);
                WinNumberStep.SetToTar(0);
            }
            else
            {
                WinContainer.gameObject.SetActive(true);
                // A new free spin session sets a fresh target with SetTar; a continuing one is set
                // straight to the sum.
                if (!spinEventData.IsFreeSpinContinue)
                {
                    WinNumberStep.SetTar(spinEventData.FreeSpinAmountSum, BetEventData, spinEventData);
                }
                else
                {
                    WinNumberStep.SetToTar(spinEventData.FreeSpinAmountSum);
                }
            }
        }
    }
    /// <summary>
    /// 赢分分数结束
    /// </summary>
    public void WinSetEnd(SpinEventData spinEventData)
    {
        // 赢钱图标表现语义
        if (!spinEventData.IsFreeSpin && spinEventData.FreeSpinCountAdd > 0 && spinEventData.SpinResultWin <= 0)
        {
            // When a base spin awards free spins but no win, the respin clip plays here, and only
            // for rooms with an id below 21.
            if (ClientBase.CurrentRoomId < 21)
            {
                AudioManager.PlayOnShoot(WinReSpinAu);
            }
        }

        // With no win, a base spin hides and zeroes the display, while a free spin still targets
        // the session total.
        if (spinEventData.SpinResultWin <= 0)
        {
            if (!spinEventData.IsFreeSpin)
            {
                WinContainer.gameObject.SetActive(false);
                WinNumberStep.SetToTar(0);
            }
            else
            {
                WinNumberStep.SetTar(spinEventData.FreeSpinAmountSum, BetEventData, spinEventData);
            }
        }
        else
        {
            WinContainer.gameObject.SetActive(true);
            if (!spinEventData.IsFreeSpin)
            {
                // A base spin win restarts the count from zero toward SpinResultWin. Free spins
                // target the session total, so their count continues.
                WinNumberStep.CurNumber = 0;
                WinNumberStep.SetTar(spinEventData.SpinResultWin, BetEventData, spinEventData);
            }
            else
            {
                WinNumberStep.SetTar(spinEventData.FreeSpinAmountSum, BetEventData, spinEventData);
            }

            // 明星
            WinAnimationSprite.gameObject.SetActive(true);

            // 明星播放
            long _totalWin = spinEventData.SpinResultWin;
            if (spinEventData.IsFreeSpin)
            {
                _totalWin = spinEventData.FreeSpinAmountSum;
            }
            int _animationIndex = UnityEngine.Random.Range(1, 4);

            // Star tier comes from the win measured against the bet: under 5x gives no star and
            // hides it, under 10x tier 1, under 20x tier 2, otherwise tier 3. Example: bet 100 and
            // win 1200 give tier 2.
            if (_totalWin < spinEventData.Bet * 5)
            {
                WinAnimationSprite.gameObject.SetActive(false);
                _animationIndex = 0;
            }
            else if (_totalWin < spinEventData.Bet * 10)
            {
                _animationIndex = 1;
            }
            else if (_totalWin < spinEventData.Bet * 20)
            {
                _animationIndex = 2;
            }
            else
            {
                _animationIndex = 3;
            }

            if (_animationIndex > 0)
            {
                // Animator state names are built from the tier: TripleDoubleStar1 to
                // TripleDoubleStar3.
                WinAnimationSprite.GetComponent<Animator>().Play("TripleDoubleStar" + _animationIndex);
            }

            // 赢钱声音播放
            if (!spinEventData.IsFreeSpin && spinEventData.FreeSpinCountAdd > 0)
            {
                // A winning base spin that also awards free spins plays the respin clip, only in
                // rooms below 21, and no tier clip.
                if (ClientBase.CurrentRoomId < 21)
                {
                    AudioManager.PlayOnShoot(WinReSpinAu);
                }
            }
            else
            {
                try
                {
                    // The tier indexes winAuList, so tier 0 plays the first clip for wins under
                    // 5x. A short list falls back to its last clip, and here the exception is not
                    // rethrown.
                    AudioManager.PlayOnShoot(winAuList[_animationIndex]);
                }
                catch (System.Exception)
                {
                    AudioManager.PlayOnShoot(winAuList[winAuList.Count - 1]);
                }
            }
        }

        // Listeners get the full spin data so they can update the highest-win record.
        Dispatcher.Dispatch("RefreshHighestWin", spinEventData);
    }
    /// <summary>
    ///   赢分分数结束
    /// </summary>
    public IEventData OnWinSetToTar(IEventData EventData)
    {
        // Does nothing until some spin data has arrived.
        if (spinEventData == null)
        {
            return null;
        }

        if (!spinEventData.IsFreeSpin)
        {
            // Sets the display to the spin's final amount, or to the session total during free
            // spins. The container is shown only if CurNumber ends up above zero.
            WinNumberStep.SetToTar(spinEventData.SpinResultWin);
        }
        else
        {
            WinNumberStep.SetToTar(spinEventData.FreeSpinAmountSum);
        }

        if (WinNumberStep.CurNumber > 0)
        {
            WinContainer.gameObject.SetActive(true);
        }

        Dispatcher.Dispatch("RefreshHighestWin", spinEventData);
        return null;
    }
    /// <summary>
    /// 赢分分数是否完成
    /// </summary>
    public bool IsWinEffectComplete()
    {
        bool _result = true;
        // A hidden display counts as complete. A visible one is complete only once CurNumber has
        // reached TarNumber.
        if (WinContainer.activeSelf && WinNumberStep.CurNumber != WinNumberStep.TarNumber)
        {
            _result = false;
        }
        return _result;
    }
    #endregion
    #region Spin
    /// <summary>
    /// 初始化转动按键
    /// </summary>
    public void SpinIntial()
    {
        // Resets the spin flag and idle timer and hides the win display, matching WinIntial.
        IsSpining = false;
        spinEffectDelay = spinEffectDelayDefault;

        WinContainer.gameObject.SetActive(false);
        WinNumberStep.CurNumber = 0;

        // Bottom操作开启
        BottomOpEventData _bottomOpEventData = new BottomOpEventData();
        _bottomOpEventData.IsEnable = true;
        // Dispatched before Intial registers this object's own BottomOpEnable handler, so this
        // object does not process it. The spin button is enabled directly a few lines below.
        Dispatcher.Dispatch("BottomOpEnable", _bottomOpEventData);
        // BtnSpin按钮外观
        spriteStateSpin.pressedSprite = SpinOnSprite;
        spriteStateSpin.disabledSprite = SpinGraySprite;
        BtnSpin.spriteState = spriteStateSpin;
        BtnSpin.image.sprite = SpinSprite;
        SpinEnable(true);

        // Ensures a spin state object exists for the handlers that read it without a null check,
        // unless a restore event has already supplied one.
        if (spinEventData == null)
        {
            spinEventData = new SpinEventData();
        }
        // Turbo is switched on at startup and again on every SpinAuto event.
        UserModel.Instance.IsTurbo = true;
    }
    /// <summary>
    /// 转动按键是否可交互
    /// </summary>
    public void SpinEnable(bool IsEnable)
    {
        // Disabling clears only the flag and the press and release components.
        // BtnSpin.interactable is set to true when enabling and left as it is when disabling;
        // OnSpinStart sets it to false on its own.
        BtnSpinInteractable = IsEnable;
        if (IsEnable)
        {
            BtnSpin.interactable = IsEnable;
        }
        BtnSpinPress.SetEnable(IsEnable);
        BtnSpinRelease.SetEnable(IsEnable);
    }
    /// <summary>
    /// 按下BtnSpin
    /// </summary>
    public void OnPressSpinButton()
    {
        OnSpin();
    }
    /// <summary>
    /// 双倍下次转动
    /// </summary>
    public IEnumerator OnShowDoubleNextSpin()
    {
        // Polls every half second of real time until the reward ad completes or closes. It then
        // spins with the current bet, unless a spin has already started.
        while (!isRewardDoubleNextSpinComplete)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }
        if (!IsSpining)
        {
            Dispatcher.Dispatch("Spin", BetEventData);
        }
    }
    /// <summary>
    /// spin按键
    /// 按下的情况会分为以下几种：
    /// 1. 普通状态下点击：检查本次的结果是否得到显示，做不同反应
    /// 2.freespin
    ///  a.正常情况下普通按下：直接停止，BtnSpin变为EnableButton
    ///  b.正常情况下长按：OnSpinAuto
    ///  c.B计划状态下按下：直接停止
    /// </summary>
    public void OnSpin()
    {
        // Guards run in order: the logical disable flag first, then a pending cancel from a hold
        // that just started auto spin, which is used up here.
        if (!BtnSpinInteractable)
        {
            return;
        }
        if (IsSpinCancel)
        {
            IsSpinCancel = false;
            return;
        }
        // 没有结果普通状态转动的话
        if (spinEventData == null)
        {
            // With no spin state at all, the press spins right away.
            Dispatcher.Dispatch("Spin", BetEventData);
            // 播放音效
            PlayClickSpinButtonAudio();
            return;
        }

        // 免费的情况
        if (spinEventData.IsFreeSpinning || spinEventData.IsSpecialFreeSpinning)
        {
            // During free spins, a press asks for a stop only once the result has arrived; before
            // that it does nothing.
            if (spinEventData.IsSpinResult)
            {
                Dispatcher.Dispatch("SpinStop");
                // 播放音效 
                PlayClickSpinButtonAudio();
            }
        }
        else
        {
            // 自动停止
            if (spinEventData.IsAutoSpin)
            {
                // During auto spin, a press ends auto spin rather than stopping the reels.
                Dispatcher.Dispatch("SpinAutoStop");
                // 播放音效
                PlayClickSpinButtonAudio();
            }
            else // 非免费和没有自动的情况
            {
                // A press while the reels turn and the result is already in stops them early.
                if (IsSpining && spinEventData.IsSpinResult)// 转动并且有结果的情况改为crashstop
                {
                    Dispatcher.Dispatch("SpinStop");
                    // 播放音效
                    PlayClickSpinButtonAudio();
                    return;
                }

                // Presses are ignored while a big win effect is still playing.
                if (spinEventData.IsBigWinData && !spinEventData.IsBigWinEffectComplete)
                {
                    return;
                }

                // When the reward ad is shown, OnShowDoubleNextSpin starts the spin after the ad.
                // Spin is dispatched here only when no ad was shown.
                if (!CheckAndShowDoubleNextSpin())
                {
                    Dispatcher.Dispatch("Spin", BetEventData);
                    // 播放Spin音效
                    PlayClickSpinButtonAudio();
                }
            }
        }
    }
    /// <summary>
    /// 触发双倍下次转动的奖励
    /// </summary>
    /// <returns></returns>
    public bool CheckAndShowDoubleNextSpin()
    {
        // The ad is offered only when chips cover the current bet, BetIndex is below 3 and the ad
        // manager allows this placement. Example: chips 500 and bet 500 pass the balance check,
        // since 0 >= 0.
        if (ClientBase.JoinZoneResp_N.chips - this.BetEventData.Bet >= 0 &&
            this.BetIndex < 3 &&
            RewardAdManager.Instance.CheckCanShowAd(RewardAdManager.RewardAdPlace.rewarded_doublenextspin))
        {
            RewardAdManager.Instance.PlayAd(RewardAdManager.RewardAdPlace.rewarded_doublenextspin);
            // Cleared before the coroutine starts, so the coroutine waits for the ad's complete or
            // close event.
            isRewardDoubleNextSpinComplete = false;
            StartCoroutine(OnShowDoubleNextSpin());
            return true;
        }
        return false;
    }
    /// <summary>
    /// 转动按键对应音效播放
    /// </summary>
    protected void PlayClickSpinButtonAudio()
    {
        // The click sound plays only when CurrentRoomId is 18.
        if (ClientBase.CurrentRoomId == 18)
        {
            AudioManager.PlayOnShoot(SpinAu);
        }
    }
    /// <summary>
    ///   响应按下中部
    /// </summary>
    public void OnMiddleTouched()
    {
        // Touches are ignored when the spin button is disabled either as a component or as
        // interactable.
        if (!BtnSpin.enabled || !BtnSpin.interactable)
        {
            return;
        }
        StartCoroutine(PlaySpinBtnPressAnimation());
    }
    /// <summary>
    ///   播放中间按钮正确的按下动画效果
    /// </summary>
    protected IEnumerator PlaySpinBtnPressAnimation()
    {
        // A short flash: after 0.01s the pressed face shows, and after 0.1s more the normal face
        // returns. Both steps are skipped during auto spin.
        yield return new WaitForSeconds(0.01f);
        if (!spinEventData.IsAutoSpin)
        {
            spriteStateSpin.pressedSprite = SpinStopOnSprite;
            spriteStateSpin.disabledSprite = SpinOnSprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinOnSprite;
        }
        yield return new WaitForSeconds(0.1f);
        if (!spinEventData.IsAutoSpin)
        {
            spriteStateSpin.pressedSprite = SpinStopOnSprite;
            spriteStateSpin.disabledSprite = SpinStopGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinSprite;
        }
    }
    /// <summary>
    ///   中间转动按钮展示动态效果
    /// </summary>
    public void SpinEffectUpdate()
    {
        // 底栏控制开启才显示动态效果
        if (!IsBottomOpEnable)
        {
            return;
        }
        // 非转动状态才显示动态效果
        if (IsSpining)
        {
            return;
        }
        // 延迟计时未结束不显示动态效果
        if (spinEffectDelay > 0.0f)
        {
            // Counts down in unscaled time, so the idle interval does not change when the time
            // scale does.
            spinEffectDelay -= Time.unscaledDeltaTime;
            return;
        }
        // Reset before the effect starts, so the next play is a full delay away. During auto spin
        // the effect is skipped, but the timer still restarts.
        spinEffectDelay = spinEffectDelayDefault;

        if (spinEventData != null)
        {
            if (!spinEventData.IsAutoSpin)
            {
                StartCoroutine(SpinEffectStart());
            }
        }
    }
    /// <summary>
    /// 开启中间转动按钮的动态效果
    /// </summary>
    public IEnumerator SpinEffectStart()
    {
        // Waits one frame, then runs the spin_btn animator state for 2 seconds of real time before
        // hiding the effect.
        yield return 1;

        SpinEffect.gameObject.SetActive(true);
        SpinEffect.GetComponent<Animator>().Play("spin_btn");

        yield return new WaitForSecondsRealtime(2.0f);

        SpinEffect.gameObject.SetActive(false);
    }
    #endregion
    #region SpinEvent
    /// <summary>
    ///   处理BgPress
    /// </summary>
    public IEventData OnBgPress(IEventData EventData)
    {
        // Background presses are registered but cause no action.
        return null;
    }
    /// <summary>
    ///   处理BgDrag
    /// </summary>
    public IEventData OnBgDrag(IEventData EventData)
    {
        // Spin
        if (!IsSpining)
        {
            // A background drag spins with the current bet whenever the reels are still. Unlike
            // the spin button, this path checks only IsSpining.
            Dispatcher.Dispatch("Spin", BetEventData);
        }
        return null;
    }
    /// <summary>
    ///   转动开始
    /// </summary>
    public IEventData OnSpinStart(IEventData EventData)
    {
        // Marks the reels as spinning and restarts the idle timer so the effect does not appear
        // mid-spin.
        IsSpining = true;
        spinEffectDelay = spinEffectDelayDefault;

        // Uses the spin state from before this spin, because SpinStart does not replace
        // spinEventData.
        WinSetStart(spinEventData);

        // Bottom操作关闭
        BottomOpEventData _bottomOpEventData = new BottomOpEventData();
        _bottomOpEventData.IsEnable = false;
        // Turns off bet and spin controls through this class's own OnBottomOpEnable and any other
        // listeners.
        Dispatcher.Dispatch("BottomOpEnable", _bottomOpEventData);
        // Btn按钮关闭
        BtnSpin.interactable = false;
        // BtnSpin按钮外观
        if (spinEventData.IsFreeSpin || spinEventData.IsSpecialFreeSpinning)
        {
            // Free spins show the stop face and stay disabled. Auto spin shows the auto face and
            // stays enabled so a press can end it. A normal spin shows the idle face, disabled
            // until SpinStopEnable.
            spriteStateSpin.pressedSprite = SpinStopOnSprite;
            spriteStateSpin.disabledSprite = SpinStopGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinStopSprite;
            SpinEnable(false);
        }
        else if (spinEventData.IsAutoSpin)
        {
            spriteStateSpin.pressedSprite = SpinAutoSprite;
            spriteStateSpin.disabledSprite = SpinAutoSprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinAutoSprite;
            SpinEnable(true);
        }
        else
        {
            spriteStateSpin.pressedSprite = SpinOnSprite;
            spriteStateSpin.disabledSprite = SpinGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinSprite;
            SpinEnable(false);
        }

        return null;
    }
    /// <summary>
    /// 开放转动停止
    /// </summary>
    public IEventData OnSpinStopEnable(IEventData EventData)
    {
        // Once the result is in, the payload replaces spinEventData and each branch re-enables the
        // button. Free and normal spins show the stop face so a press stops the reels; auto spin
        // keeps the auto face.
        spinEventData = (SpinEventData)EventData;

        // Btn按钮开启
        if (spinEventData.IsFreeSpinning || spinEventData.IsSpecialFreeSpinning)
        {
            spriteStateSpin.pressedSprite = SpinStopOnSprite;
            spriteStateSpin.disabledSprite = SpinStopGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinStopSprite;
            SpinEnable(true);
        }
        else if (spinEventData.IsAutoSpin)
        {
            spriteStateSpin.pressedSprite = SpinAutoSprite;
            spriteStateSpin.disabledSprite = SpinAutoSprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinAutoSprite;
            SpinEnable(true);
        }
        else
        {
            // BtnSpin按钮外观
            spriteStateSpin.pressedSprite = SpinStopOnSprite;
            spriteStateSpin.disabledSprite = SpinStopGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinStopSprite;
            SpinEnable(true);
        }

        // Btn按钮开启完成
        return null;
    }
    /// <summary>
    /// 转动停止开始
    /// </summary>
    public IEventData OnSpinStopStart(IEventData EventData)
    {
        // Once stopping begins, the button is disabled so it cannot ask for a second stop.
        SpinEnable(false);
        return null;
    }
    /// <summary>
    ///   转动结束
    /// </summary>
    public IEventData OnSpinEnd(IEventData EventData)
    {
        // SpinEvent
        spinEventData = (SpinEventData)EventData;

        IsSpining = false;
        spinEffectDelay = spinEffectDelayDefault;

        // WinSetEnd runs with the final spin data before the controls are restored.
        WinSetEnd(spinEventData);

        // 自动，免费旋转的时候不触发延时
        // Bottom操作开启
        BottomOpEventData _bottomOpEventData = new BottomOpEventData();
        // CanChangeBet comes from the spin result and only affects the branches that re-enable the
        // bar.
        _bottomOpEventData.CanChangeBet = spinEventData.CanChangeBet;
        // Pending free spin data keeps the bar off. An ongoing free spin keeps it off with the
        // stop face. Auto spin re-enables it at once with the auto face. A normal spin re-enables
        // it through NormalSpinEnd.
        if (spinEventData.IsFreeSpinData)
        {
            _bottomOpEventData.IsEnable = false;
            Dispatcher.Dispatch("BottomOpEnable", _bottomOpEventData);
        }
        // 中途BonusGame的情况
        else if (spinEventData.IsFreeSpinning || spinEventData.IsSpecialFreeSpinning)
        {
            // BtnSpin按钮外观
            spriteStateSpin.pressedSprite = SpinStopOnSprite;
            spriteStateSpin.disabledSprite = SpinStopGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinStopSprite;
            SpinEnable(false);

            // 关闭底栏控制
            _bottomOpEventData.IsEnable = false;
            Dispatcher.Dispatch("BottomOpEnable", _bottomOpEventData);
        }
        // 自动类型
        else if (spinEventData.IsAutoSpin)
        {
            // BtnSpin按钮外观
            spriteStateSpin.pressedSprite = SpinAutoSprite;
            spriteStateSpin.disabledSprite = SpinAutoSprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinAutoSprite;
            SpinEnable(true);

            // 开启底栏控制
            _bottomOpEventData.IsEnable = true;
            Dispatcher.Dispatch("BottomOpEnable", _bottomOpEventData);
        }
        else
        {
            // Normal spins restore the idle button through a coroutine so that a winning spin can
            // pause first.
            StartCoroutine(NormalSpinEnd(_bottomOpEventData));
        }
        return null;
    }
    /// <summary>
    /// 一般情况下的转动结束的按钮延时表现
    /// </summary>
    protected IEnumerator NormalSpinEnd(BottomOpEventData bottomOpEventData)
    {
        // A winning spin waits half a second of scaled time before the button and the bar come
        // back.
        if (spinEventData.SpinResultWin > 0)
        {
            yield return new WaitForSeconds(0.5f);
        }

        // BtnSpin按钮外观
        spriteStateSpin.pressedSprite = SpinOnSprite;
        spriteStateSpin.disabledSprite = SpinGraySprite;
        BtnSpin.spriteState = spriteStateSpin;
        BtnSpin.image.sprite = SpinSprite;
        SpinEnable(true);

        // 开启底栏控制
        bottomOpEventData.IsEnable = true;
        // Reuses the payload built in OnSpinEnd, so its CanChangeBet decides whether the bet
        // buttons return.
        Dispatcher.Dispatch("BottomOpEnable", bottomOpEventData);
    }
    /// <summary>
    ///   FreeSpin增加Start
    /// </summary>
    public IEventData OnFreeSpinAddEffect(IEventData EventData)
    {
        // Stores the payload and signals SpinFreeAddEffectEnd straight away; this bar plays no
        // effect of its own.
        spinEventData = (SpinEventData)EventData;
        OnFreeSpinAddEffectComplete();
        return null;
    }

    /// <summary>
    /// 触发freeSpin的时候，关闭底栏按键
    /// </summary>
    public IEventData OnSpinFreeStartStartTip(IEventData EventData)
    {
        spinEventData = (SpinEventData)EventData;

        // Sets the win display to its final value before free spins begin.
        OnWinSetToTar(spinEventData);
        return null;
    }

    /// <summary>
    /// When free spins are about to start, the spin button takes the stop face and is disabled, and
    /// the bar's controls turn off.
    /// </summary>
    public IEventData OnSpinFreeStartEndTip(IEventData EventData)
    {
        spriteStateSpin.pressedSprite = SpinStopOnSprite;
        spriteStateSpin.disabledSprite = SpinStopGraySprite;
        BtnSpin.spriteState = spriteStateSpin;
        BtnSpin.image.sprite = SpinStopSprite;
        SpinEnable(false);

        // 关闭底栏控制
        BottomOpEventData _bottomOpEventData = new BottomOpEventData();
        _bottomOpEventData.IsEnable = false;
        Dispatcher.Dispatch("BottomOpEnable", _bottomOpEventData);
        return null;
    }
    /// <summary>
    ///   FreeSpin增加End
    /// </summary>
    public void OnFreeSpinAddEffectComplete()
    {
        Dispatcher.Dispatch("SpinFreeAddEffectEnd");
    }

    /// <summary>
    ///   FreeSpin结束回到正常游戏
    /// </summary>
    public IEventData OnSpinFreeEndBackToGame(IEventData EventData)
    {
        // The payload's free spin flags are cleared in place, and the bar is re-enabled before the
        // button face is chosen.
        spinEventData = (SpinEventData)EventData;

        // 免费回游戏
        spinEventData.IsFreeSpin = false;
        spinEventData.IsFreeSpinning = false;

        IsSpining = false;
        spinEffectDelay = spinEffectDelayDefault;

        BottomOpEventData _bottomOpEventData = new BottomOpEventData();
        _bottomOpEventData.IsEnable = true;
        Dispatcher.Dispatch("BottomOpEnable", _bottomOpEventData);

        if (spinEventData.IsFreeSpinning || spinEventData.IsSpecialFreeSpinning)
        {
            spriteStateSpin.pressedSprite = SpinStopOnSprite;
            spriteStateSpin.disabledSprite = SpinStopGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinStopSprite;
            SpinEnable(false);
        }
        else if (spinEventData.IsAutoSpin)
        {
            // If the payload still marks auto spin, the auto face returns and the button stays
            // enabled.
            spriteStateSpin.pressedSprite = SpinAutoSprite;
            spriteStateSpin.disabledSprite = SpinAutoSprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinAutoSprite;
            SpinEnable(true);
        }
        else
        {
            // Otherwise the idle spin face returns and the button is enabled.
            spriteStateSpin.pressedSprite = SpinOnSprite;
            spriteStateSpin.disabledSprite = SpinGraySprite;
            BtnSpin.spriteState = spriteStateSpin;
            BtnSpin.image.sprite = SpinSprite;
            SpinEnable(true);
        }

        return null;
    }
    /// <summary>
    /// 自动欲瞒旋转，按下
    /// </summary>
    public IEventData OnSpinAutoHold(IEventData EventData)
    {
        // A press starts hold timing only outside free spins and auto spin; a release stops it.
        // Both reset the elapsed time.
        SpinAutoHoldEventData _spinAutoHoldEventData = (SpinAutoHoldEventData)EventData;
        if (_spinAutoHoldEventData.Type == "Press")
        {
            // The first check allows a hold when there is no spin state yet or it is not a free
            // spin. The second then turns the hold off for free or auto spin.
            if (spinEventData == null || !spinEventData.IsFreeSpin)
            {
                IsSpinHold = true;
            }

            if (spinEventData.IsFreeSpin || spinEventData.IsAutoSpin)
            {
                IsSpinHold = false;
            }

            // A new press clears any leftover cancel, so the click after an ordinary press is not
            // swallowed.
            IsSpinCancel = false;
            spinHoldDelay = 0;
        }
        else if (_spinAutoHoldEventData.Type == "Release")
        {
            IsSpinHold = false;
            spinHoldDelay = 0;
        }
        return null;
    }
    /// <summary>
    /// 自动欲瞒旋转，长按转换表现
    /// </summary>
    private void SpinHoldUpdate()
    {
        if (!IsSpinHold)
        {
            return;
        }

        // Adds unscaled time. Past SpinHoldDelaySet (1.2s by default), auto spin starts and
        // IsSpinCancel is set, so the next OnSpin call does nothing.
        spinHoldDelay += Time.unscaledDeltaTime;
        if (spinHoldDelay > SpinHoldDelaySet)
        {
            IsSpinHold = false;
            IsSpinCancel = true;
            spinHoldDelay = 0;

            // Starts auto spin with a count of 900000. The auto clip plays on top of the spin clip
            // that OnSpinAuto plays.
            OnSpinAuto(900000);
            AudioManager.PlayOnShoot(SpinAutoAu);
        }
    }
    /// <summary>
    ///   自动开始旋转
    /// </summary>
    public void OnSpinAuto(int Count)
    {
        // Dispatches SpinAuto, which this class also handles by turning turbo on, then plays the
        // spin sound and logs an autospin app event.
        SpinAutoEventData spinAutoEventData = new SpinAutoEventData();
        spinAutoEventData.AutoSpinCount = Count;
        Dispatcher.Dispatch("SpinAuto", spinAutoEventData);

        AudioManager.PlayOnShoot(SpinAu);
        FBEventManager.Instance.LogAppEvent("autospin");
    }
    /// <summary>
    /// 去掉了加速，去掉赢钱的一些底栏的表现
    /// </summary>
    public IEventData OnSpinAuto(IEventData EventData)
    {
        // Here the SpinAuto event only sets turbo; the count in the payload is not read.
        UserModel.Instance.IsTurbo = true;

        return null;
    }
    /// <summary>
    ///   自动停止转动
    /// </summary>
    public IEventData OnSpinAutoStop(IEventData EventData)
    {
        // Clears auto state on the shared spin data. While the reels still turn the button is
        // disabled; otherwise it returns to the idle face.
        if (spinEventData != null)
        {
            spinEventData.IsAutoSpin = false;
            spinEventData.AutoSpinCount = 0;

            if (spinEventData.IsSpinning)
            {
                SpinEnable(false);
            }
            else
            {
                // BtnSpin按钮外观
                spriteStateSpin.pressedSprite = SpinOnSprite;
                spriteStateSpin.disabledSprite = SpinGraySprite;
                BtnSpin.spriteState = spriteStateSpin;
                BtnSpin.image.sprite = SpinSprite;
                SpinEnable(true);
            }
        }
        return null;
    }
    #endregion
    #region Ad 
    /// <summary>
    /// 广告播放完成回调
    /// </summary>
    public IEventData OnRewardAdComplete(IEventData EventData)
    {
        // Only a completed double-next-spin ad claims the bonus and releases the waiting
        // coroutine; other placements are ignored.
        RewardAdEventData rewardAdEventData = (RewardAdEventData)EventData;
        if (rewardAdEventData != null)
        {
            if (rewardAdEventData.place == (int)RewardAdManager.RewardAdPlace.rewarded_doublenextspin) //本次是否是doublenextspin
            {
                ClientGameSlot.Instance.SendClaimVideoOtherBonus(2);
                isRewardDoubleNextSpinComplete = true;
            }
        }
        return null;
    }
    /// <summary>
    /// 奖励广告播放关闭事件
    /// </summary>
    public IEventData OnRewardAdClosed(IEventData EventData)
    {
        // Closing any reward ad releases the wait, so the pending spin starts whether or not the
        // ad completed.
        isRewardDoubleNextSpinComplete = true;
        return null;
    }
    /// <summary>
    /// 领取奖励返回，对当前显示的spin中奖分数进行增加，并更新赢分数值显示
    /// </summary>
    public IEventData OnRewardAddWinningComplete(IEventData EventData)
    {
        // The changed chips are added to SlotMachineController.Instance.SpinEventDataN, while the
        // new display target is read from this class's spinEventData.
        Svr_ChipsUpdateEventData chipsUpdateData = (Svr_ChipsUpdateEventData)EventData;
        if (chipsUpdateData != null)
        {
            SlotMachineController.Instance.SpinEventDataN.SpinResultWin += chipsUpdateData.UpdateChipsResp_N.changeChips;//更新spin event
            WinNumberStep.SetTar(spinEventData.SpinResultWin, BetEventData, spinEventData);
        }
        return null;
    }
    #endregion
    // 刷新赢钱显示表现
    public IEventData OnRefreshWinValue(IEventData EventData)
    {
        // A hidden display replays the whole win end sequence, stars and sounds included. A
        // visible one only gets a new count target.
        if(!WinContainer.activeSelf)
        {
            WinSetEnd(spinEventData);
        }
        else
        {
            if (!spinEventData.IsFreeSpin)
            {
                WinNumberStep.SetTar(spinEventData.SpinResultWin, BetEventData, spinEventData);
            }
            else
            {
                WinNumberStep.SetTar(spinEventData.FreeSpinAmountSum, BetEventData, spinEventData);
            }
        }
        return null;
    }
    /// <summary>
    /// 升级自动调整下注面板
    /// </summary>
    public virtual IEventData OnLevelUpChangeBet(IEventData EventData)
    { 
        // Acts only while the max button is clickable. If chips cover the top unlocked bet and
        // that bet is at most 200, it jumps there through BetMax. Example: bets [50, 100, 200],
        // limit 2 and chips 300 trigger BetMax.
        if (this.BtnBetMax.interactable)
        {
            if (this.BetConfig.bet_option.Count > 0)
            {
                // Min keeps the index inside the list even if BetIndexLimit is larger than the
                // last index.
                int _maxLimitIndex = Math.Min(this.BetConfig.bet_option.Count - 1, BetIndexLimit);
                int _maxLimitValue = this.BetConfig.bet_option[_maxLimitIndex].bet;
                if (ClientBase.JoinZoneResp_N.chips >= _maxLimitValue && _maxLimitValue <= 200)
                {
                    this.BetMax();
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 自动spin计数
    /// 欲瞒旋转计数
    /// </summary>
    public void Update()
    {
        // spin按钮动态特效
        SpinEffectUpdate();

        // 欲瞒旋转计数
        SpinHoldUpdate();
    }
}

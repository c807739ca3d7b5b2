/*
 * Runs one slot machine screen in Unity. It builds reel strips and pooled symbol objects from the
 * slot data and the join-room response, moves the symbols every frame while a spin runs, and stops
 * the reels one by one on the server's result. After the stop it plays win-line, free-spin,
 * big-win, level-up and auto-spin follow-ups. Other screens reach it through Dispatcher events,
 * registered in IntialSlot and removed in OnDestroy, and server data arrives through ClientBase
 * statics. Update calls GameProcess, whose per-frame steps coordinate only through flags on the
 * shared SpinEventDataN and on this controller. A spin goes OnSpin, then OnSvr_SpinResult, then
 * SpinStopUpdate and Spin stopping reels in order, then SpinComplete, and then the effect updates,
 * each waiting for the earlier ones to finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

/// <summary>
/// Nearly every method is virtual, and several hooks have empty bodies here (RefreshJackpot,
/// PlaySpinStopAudio, OnLevelUpEffect, OnFreeSpinAddEffect, ShowEffectBeforeFreeSpinDelay,
/// ShowEffectAfterFreeSpinDelay), so a derived machine class changes behaviour by overriding them.
/// Symbols are pooled per reel in three lists. CurReelSymbolListDic_Free holds idle controllers.
/// CurReelSymbolListDic holds the visible column, ordered from bottom to top.
/// CurReelSymbolResultListDic holds the controllers that currently show the result rows, bottom row
/// first.
/// </summary>
public class SlotMachineController : MonoBehaviour
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static SlotMachineController Instance;

    /// <summary>
    /// The cur slot data.
    /// </summary>
    public SlotData CurSlotData;

    /// <summary>
    /// The wild symbol data.
    /// </summary>
    protected SymbolData WildSymbolData;

    /// <summary>
    /// The scater symbol data.
    /// </summary>
    protected SymbolData ScaterSymbolData;

    /// <summary>
    /// The wild scater symbol data.
    /// </summary>
    protected SymbolData WildScaterSymbolData;

    /// <summary>
    /// The cur reel symbol data list dic.
    /// </summary>
    public Dictionary<int, List<SymbolData>> CurReelSymbolDataListDic;
    /// <summary>
    /// Per-reel strip parsed from ReelData.ValueForNovice, split on commas and stored in reverse.
    /// SymbolAdd, OnSvr_SpinResult and SpinStop choose it over the normal strip when the room's
    /// novice_level is above the player's game_level and this dictionary holds more than 2 reels.
    /// </summary>
    public Dictionary<int, List<SymbolData>> CurReelSymbolDataListDic_Novice;
    /// <summary>
    /// Per-reel strip parsed from ReelData.ValueFreeSpin. SymbolAdd and OnSvr_SpinResult use it
    /// only while SpinEventDataN.IsFreeSpinning, only when it has an entry for every reel, and only
    /// when the novice strip was not already chosen.
    /// </summary>
    public Dictionary<int, List<SymbolData>> CurReelSymbolDataListDic_FreeSpin;
    /// <summary>
    /// The cur reel symbol result data list dic.
    /// </summary>
    public Dictionary<int, List<SymbolData>> CurReelSymbolResultDataListDic;
    /// <summary>
    /// For each reel, ReelData[i].Count + 1 consecutive strip symbols taken from the server's strip
    /// start index; OnSvr_SpinResult fills it. During sticky free spins, SpinStop shows these
    /// symbols on cells that already hold a sticky wild, while the real result is still passed
    /// along as the line data.
    /// </summary>
    public Dictionary<int, List<SymbolData>> CurReelSymbolResultDataExtraDic;
    /// <summary>
    /// The cur line reward data dic.
    /// </summary>
    public Dictionary<int, LineRewardData> CurLineRewardDataDic;

    /// <summary>
    /// The cur line reward group key list dic.
    /// </summary>
    public Dictionary<string, List<int>> CurLineRewardGroupKeyListDic;

    /// <summary>
    /// The reward scater data list.
    /// </summary>
    protected List<SymbolData> RewardScaterDataList;

    /// <summary>
    /// The reward scater data.
    /// </summary>
    protected ScaterData RewardScaterData;

    /// <summary>
    /// The img title.
    /// </summary>
    public Image ImgTitle;

    /// <summary>
    /// The bg frame.
    /// </summary>
    public Image BgFrame;

    /// <summary>
    /// The frame.
    /// </summary>
    public Image Frame;

    /// <summary>
    /// The cur slot reels.
    /// </summary>
    public SlotReelsController CurSlotReels;

    /// <summary>
    /// The cur slot sticky reels.
    /// </summary>
    protected SlotReelsController CurSlotStickyReels;

    /// <summary>
    /// The cur slot sticky reels container set.
    /// </summary>
    protected RectTransform CurSlotStickyReelsContainerSet;

    /// <summary>
    /// The cur slot sticky reels container.
    /// </summary>
    protected RectTransform CurSlotStickyReelsContainer;

    /// <summary>
    /// The spin position of each reel strip.
    /// </summary>
    protected List<int> SpinReelIndex;

    /// <summary>
    /// The symbol ids shown on each reel when entering the room.
    /// </summary>
    public List<int> EnterRoomSymbolList;

    /// <summary>
    /// The cur slot reel position list.
    /// </summary>
    public Dictionary<int, Vector2> CurSlotReelPosList;

    /// <summary>
    /// The cur reel symbol listdic Free.
    /// </summary>
    public Dictionary<int, List<SymbolController>> CurReelSymbolListDic_Free;

    /// <summary>
    /// The cur reel symbol listdic.
    /// </summary>
    public Dictionary<int, List<SymbolController>> CurReelSymbolListDic;

    /// <summary>
    /// The cur reel symbol result listdic.
    /// </summary>
    public Dictionary<int, List<SymbolController>> CurReelSymbolResultListDic;

    /// <summary>
    /// The cur reel symbol result scater listdic.
    /// </summary>
    public Dictionary<int, List<SymbolController>> CurReelSymbolResultScaterListDic;
    /// <summary>
    /// The cur reel symbol result sticky listdic.
    /// </summary>
    public Dictionary<int, List<SymbolController>> CurReelSymbolResultStickyListDic;
    /// <summary>
    /// The symbol go.
    /// </summary>
    private GameObject curSymbolGo;
    /// <summary>
    /// The spin event data n.
    /// </summary>
    public SpinEventData SpinEventDataN;

    /// <summary>
    /// The reel speed y.
    /// </summary>
    protected float ReelSpeedY;

    /// <summary>
    /// The fast reel index.
    /// </summary>
    protected int FastReelIndex;

    /// <summary>
    /// The spin y offset.
    /// </summary>
    protected float spinYOffset;

    /// <summary>
    /// The spinning audio as.
    /// </summary>
    public AudioSource SpinningAudioAs;

    /// <summary>
    /// The wild effect list.
    /// </summary>
    public List<SkeletonGraphic> WildEffectList;

    /// <summary>
    /// Created on demand and emptied at every spin result in OnSvr_SpinResult.
    /// </summary>
    protected List<string> bigEffectSymbolList;
	/// <summary>
	/// First reel, from 0 to 2, that gets a winner challenge chip; further chips go to the
	/// following reels modulo 3. It is reset to 0 in SpinStartIntial and rerolled with
	/// Random.Range(0, 3) when a result brings collected chips.
	/// </summary>
	protected int winnerChallengeStartReelIndex;

    /// <summary>
    /// The is spin stop.
    /// </summary>
    protected bool IsSpinStop;

    /// <summary>
    /// The is spin stop sound.
    /// </summary>
    protected bool IsSpinStopSound;

    /// <summary>
    /// The reel symbol max y set.
    /// </summary>
    protected float ReelSymbolMaxYSet = 2000;

    /// <summary>
    /// The reel stop first delay set.
    /// </summary>
    protected float ReelStopFirstDelaySet = 1.5f;

    /// <summary>
    /// The reel speed set y.
    /// </summary>
    protected float ReelSpeedYSet = 2200;

    /// <summary>
    /// The reel move max y set.
    /// </summary>
    protected float ReelMoveMaxYSet = 66;

    /// <summary>
    /// The reel stop down Y rate set.
    /// </summary>
    protected float ReelStopDownYRateSet = 15f;

    /// <summary>
    /// The reel stop down again Y rate set.
    /// </summary>
    protected float ReelStopDownAgainYRateSet = 5f;

    /// <summary>
    /// The reel speed down effect Y set.
    /// </summary>
    protected float ReelSpeedDownEffectYSet = 400;

    /// <summary>
    /// The reel speed back effect Y set.
    /// </summary>
    protected float ReelSpeedBackEffectYSet = 200;

    /// <summary>
    /// The reel speed back again effect Y set.
    /// </summary>
    protected float ReelSpeedBackAgainEffectYSet = 200;

    /// <summary>
    /// The reel stop fast delay set.
    /// </summary>
    protected float ReelStopFastDelaySet = 4;

    /// <summary>
    /// The reel speed Y fast scale set.
    /// </summary>
    protected float ReelSpeedYFastScaleSet = 4f;

    /// <summary>
    /// The reel speed down effect Y set_ free spin.
    /// </summary>
    protected float ReelSpeedDownEffectYSet_FreeSpin = 500;

    /// <summary>
    /// The reel speed back effect Y set_ free spin.
    /// </summary>
    protected float ReelSpeedBackEffectYSet_FreeSpin = 300;

    /// <summary>
    /// The reel speed back again effect Y set_ free spin.
    /// </summary>
    protected float ReelSpeedBackAgainEffectYSet_FreeSpin = 300;

    /// <summary>
    /// The reel stop first delay set_ free spin.
    /// </summary>
    protected float ReelStopFirstDelaySet_FreeSpin = 0.75f;

    /// <summary>
    /// The reel speed set y_ free spin.
    /// </summary>
    protected float ReelSpeedYSet_FreeSpin = 3300;

    /// <summary>
    /// The reel speed down effect Y set_ turbo.
    /// </summary>
    protected float ReelSpeedDownEffectYSet_Turbo = 500;

    /// <summary>
    /// The reel speed back effect Y set_ turbo.
    /// </summary>
    protected float ReelSpeedBackEffectYSet_Turbo = 300;

    /// <summary>
    /// The reel speed back again effect Y set_ turbo.
    /// </summary>
    protected float ReelSpeedBackAgainEffectYSet_Turbo = 300;

    /// <summary>
    /// The reel stop first delay set_ turbo.
    /// </summary>
    protected float ReelStopFirstDelaySet_Turbo = 0.75f;

    /// <summary>
    /// The reel speed set y_ turbo.
    /// </summary>
    protected float ReelSpeedYSet_Turbo = 3300;

    /// <summary>
    /// The is reel stop start.
    /// </summary>
    protected bool IsReelStopStart;

    /// <summary>
    /// The reel stop delay.
    /// </summary>
    protected float ReelStopDelay;

    /// <summary>
    /// The reel stop start delay.
    /// </summary>
    protected float ReelStopStartDelay;

    /// <summary>
    /// The cur reel stop index.
    /// </summary>
    protected int CurReelStopIndex;

    /// <summary>
    /// The cur reel stop data complete index.
    /// </summary>
    protected int CurReelStopDataCompleteIndex;

    /// <summary>
    /// The cur reel stop complete index.
    /// </summary>
    protected int CurReelStopCompleteIndex;

    /// <summary>
    /// The cur reel stop again complete index.
    /// </summary>
    protected int CurReelStopAgainCompleteIndex;

    /// <summary>
    /// The is reel stop complete.
    /// </summary>
    protected bool IsReelStopComplete;

    /// <summary>
    /// The cur reel stop effect complete index.
    /// </summary>
    protected int CurReelStopEffectCompleteIndex;

    /// <summary>
    /// The is reel stop effect complete.
    /// </summary>
    protected bool IsReelStopEffectComplete;

    /// <summary>
    /// The is scater reel.
    /// </summary>
    protected bool IsScaterReel;

    /// <summary>
    /// The is scater reel effect.
    /// </summary>
    protected bool IsScaterReelEffect;

    /// <summary>
    /// The is scater reel effect ever.
    /// </summary>
    protected bool IsScaterReelEffectEver;

    /// <summary>
    /// The is scater break.
    /// </summary>
    protected bool IsScaterBreak;

    /// <summary>
    /// The is scater not enough.
    /// </summary>
    protected bool IsScaterNotEnough;

    /// <summary>
    /// The scater reel index.
    /// </summary>
    protected int ScaterReelIndex;

    /// <summary>
    /// The scater count.
    /// </summary>
    [HideInInspector]
    public int ScaterCount;

    /// <summary>
    /// The wild count.
    /// </summary>
    [HideInInspector]
    public int WildCount;

    /// <summary>
    /// The nervous spin item list1.
    /// </summary>
    public List<int> NervousSpinItemList1;

    /// <summary>
    /// The nervous spin item list2.
    /// </summary>
    public List<int> NervousSpinItemList2;

    /// <summary>
    /// The nervous reel.
    /// </summary>
    protected int NervousReel = -1;

    /// <summary>
    /// The nervous spin effect.
    /// </summary>
    public SkeletonGraphic NervousSpinEffect;

    /// <summary>
    /// The small win animation name.
    /// </summary>
    public string SmallWinAnimationName = "animation";

    /// <summary>
    /// The big win animation name.
    /// </summary>
    public string BigWinAnimationName = "animation2";

    /// <summary>
    /// The wild drop animation name.
    /// </summary>
    public string WildDropAnimationName = "animation3";

    /// <summary>
    /// The nervous spin animation name.
    /// </summary>
    public string NervousSpinAnimationName = "animation4";

    /// <summary>
    /// The sticky reel animation name.
    /// </summary>
    public string StickyReelAnimationName = "animation5";

    /// <summary>
    /// The is top gameover effect.
    /// </summary>
    protected bool IsTopGameOverEffect;

    /// <summary>
    /// The is line gameover effect.
    /// </summary>
    protected bool IsLineGameOverEffect;

    /// <summary>
    /// The cur line key list.
    /// </summary>
    protected List<int> CurLineKeyList;

    /// <summary>
    /// The cur line group key array.
    /// </summary>
    protected string[] CurLineGroupKeys;

    /// <summary>
    /// The cur line group key list.
    /// </summary>
    protected List<string> CurLineGroupKeyList;

    /// <summary>
    /// The is line effect free spin need.
    /// </summary>
    protected bool IsLineEffectFreeSpinNeed;

    /// <summary>
    /// The is line effect free spin.
    /// </summary>
    protected bool IsLineEffectFreeSpin;

    /// <summary>
    /// The cur line keys.
    /// </summary>
    protected int[] CurLineKeys;

    /// <summary>
    /// The line effect circled.
    /// </summary>
    protected bool LineEffectCircled;

    /// <summary>
    /// The line effect index.
    /// </summary>
    protected int LineEffectIndex;

    /// <summary>
    /// The line effect delay set.
    /// </summary>
    public readonly float LineEffectDelaySet = 2f;

    /// <summary>
    /// The line effect delay.
    /// </summary>
    protected float LineEffectDelay;

    /// <summary>
    /// The line effect big time set.
    /// </summary>
    protected float LineEffectBigTimeSet;

    /// <summary>
    /// The line effect big pos set.
    /// </summary>
    protected Vector2 LineEffectBigPosSet;

    /// <summary>
    /// The line effect big go.
    /// </summary>
    [HideInInspector]
    public GameObject LineEffectBigGo;

    /// <summary>
    /// The line effect big effect.
    /// </summary>
    [HideInInspector]
    public SkeletonGraphic LineEffectBigEffect;

    /// <summary>
    /// The is line effect big time shake set.
    /// </summary>
    protected bool IsLineEffectBigTimeShakeSet;

    /// <summary>
    /// The line effect big time shake delay set.
    /// </summary>
    protected float LineEffectBigTimeShakeDelaySet;

    /// <summary>
    /// The Tip Big win.
    /// </summary>
    [HideInInspector]
    public TipBigWin TipBigWin_N;

    /// <summary>
    /// FortuneBoosterView.
    /// </summary>
    [HideInInspector]
    public FortuneBoosterView FortuneBoosterView_N;

    /// <summary>
    /// The bet multiplier.
    /// </summary>
    protected long BetMultiplier;

    /// <summary>
    /// The free spin delay.
    /// </summary>
    [SerializeField]
    protected float FreeSpinDelay;

    /// <summary>
    /// The special free spin delay.
    /// </summary>
    protected float SpecialFreeSpinDelay;

    /// <summary>
    /// The free spin start start tip.
    /// </summary>
    public GameObject FreeSpinStartStartTip;

    /// <summary>
    /// The free spin start start clip.
    /// </summary>
    [HideInInspector]
    public AudioClip FreeSpinStartStartClip;

    /// <summary>
    /// The is free spin end start tip.
    /// </summary>
    [HideInInspector]
    public bool IsFreeSpinEndStartTip;

    /// <summary>
    /// The free spin end start tip.
    /// </summary>
    public GameObject FreeSpinEndStartTip;

    /// <summary>
    /// The free spin end start tip_ N.
    /// </summary>
    [HideInInspector]
    public TipFreeSpinEndStart FreeSpinEndStartTip_N;

    /// <summary>
    /// The free spin end start clip.
    /// </summary>
    [HideInInspector]
    public AudioClip FreeSpinEndStartClip;

    /// <summary>
    /// The win effect list.
    /// </summary>
    public List<SkeletonGraphic> WinEffectList;

    /// <summary>
    /// The is winner challenge event start.
    /// </summary>
    protected bool IsShowWinnerChallenge = false;
    /// <summary>
    /// The is spin stop complete.
    /// </summary>
    protected bool IsSpinStopComplete;

    /// <summary>
    /// The is auto spin.
    /// </summary>
    protected bool IsAutoSpin;

    /// <summary>
    /// The auto spin count.
    /// </summary>
    protected int AutoSpinCount;

    /// <summary>
    /// The auto spin delay.
    /// </summary>
    protected float AutoSpinDelay;

    /// <summary>
    /// The auto spin un win delay set.
    /// </summary>
    public float AutoSpinUnWinDelaySet = 0.6f;

    /// <summary>
    /// The auto spin win delay set.
    /// </summary>
    public float AutoSpinWinDelaySet = 2f;
    /// <summary>
    /// The has spinned.
    /// </summary>
    protected bool hasSpinned = false;

    /// <summary>
    /// Awakes this instance.
    /// </summary>
    public virtual void Awake()
    {
        // Assigned in Awake, so other components can reach the controller before Start runs. A
        // second controller overwrites it, and OnDestroy sets it back to null.
        Instance = this;
    }

    // Use this for initialization
    public virtual void Start()
    {
        // All setup goes through the virtual Intial, so overriding Intial replaces the whole
        // startup.
        Intial();
    }

    /// <summary>
    /// Intial this instance.
    /// </summary>
    public virtual void Intial()
    {
        // Setup runs as a coroutine because it yields frames between steps. BackToHome is
        // registered at once, while the gameplay events are registered a few frames later inside
        // IntialSlot.
        StartCoroutine(IntialSlot());
        Dispatcher.Register("BackToHome", OnBackToHome);
    }

    /// <summary>
    /// Intials the slot.
    /// </summary>
    /// <returns>The slot.</returns>
    public virtual IEnumerator IntialSlot()
    {
        // Cleared at the start of setup, before the first frame yield.
        IsIntialSlot = false;
        // Waits one frame before the containers are looked up under the grandparent, so objects
        // created in the same frame as this one can be found.
        yield return null;
        // The containers are found by name under this object's grandparent. A missing child makes
        // Find return null, and reading .gameObject then throws and stops the coroutine.
        BgContainer = transform.parent.parent.Find("Bg").gameObject;
        MiddleContainer = transform.parent.parent.Find("Middle").gameObject;
        BottomContainer = transform.parent.parent.Find("Bottom").gameObject;
        BottomBarSlotContainer = transform.parent.parent.Find("Bottom/BottomBarSlot").gameObject;
        TopContainer = transform.parent.parent.Find("Top").gameObject;
        FrontContainer = transform.parent.parent.Find("Front").gameObject;
        FrontEffectContainer = transform.parent.parent.Find("Front/FrontEffect").gameObject;
        // The big-win tip is linked only when GamePlayControllers exists and has both
        // BigWinEffectGo_N and TipBigWin_N set. Later big-win and free-spin-end code reads
        // TipBigWin_N without a check, so these objects have to exist when the machine loads.
        if (GamePlayControllers.Instance != null && GamePlayControllers.Instance.BigWinEffectGo_N != null && GamePlayControllers.Instance.TipBigWin_N != null)
        {
            TipBigWin_N = GamePlayControllers.Instance.TipBigWin_N;
            if (GamePlayControllers.Instance.FortuneBoosterView_N != null)
            {
                FortuneBoosterView_N = GamePlayControllers.Instance.FortuneBoosterView_N;
                // Closing the booster view resumes the end of the big win through
                // OnFortuneBoosterViewClosed, which clears the booster responses and runs the
                // completion steps.
                FortuneBoosterView_N.OnCloseFortuneBoosterView = OnFortuneBoosterViewClosed;
            }
        }
        yield return null;
        // Starts with the first normal background; OnFreeSpinStartEndTip swaps it for the
        // free-spin background, and OnFreeSpinEndEndTip puts this one back.
        SlotBgController.Instance.SetBg(ABSlotSprite.Instance.BgSprite[0]);
        // The reference is cleared before any new view is linked, so PromoteController never
        // points at a sale view that belongs to another machine.
        PromoteController.Instance.MachineSaleView = null;
        // A MachineSaleView left under PromoteController by an earlier machine is destroyed before
        // this machine's own copy is moved in.
        Transform MachineSaleViewObject = PromoteController.Instance.transform.Find("MachineSaleView");
        if (MachineSaleViewObject != null)
        {
            Destroy(MachineSaleViewObject.gameObject);
        }
        // This machine's own MachineSaleView child, if it has one, is moved under
        // PromoteController at local origin and unit scale, registered there, and its mask layer
        // is scaled by 2.
        MachineSaleViewObject = transform.Find("MachineSaleView");
        if (MachineSaleViewObject)
        {
            MachineSaleViewObject.SetParent(PromoteController.Instance.transform);
            MachineSaleViewObject.localPosition = Vector3.zero;
            MachineSaleViewObject.localScale = Vector3.one;
            PromoteController.Instance.MachineSaleView = MachineSaleViewObject.gameObject.GetComponent<MachineSaleView>();
            PromoteController.Instance.MachineSaleView.MaskLayer.GetComponent<RectTransform>().localScale = Vector3.one * 2f;
        }
        // The one-shot background sound plays only if this machine's sound set defines one.
        if (ABSlotSound.Instance.BgOnceAu != null)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.BgOnceAu);
        }
        // One more frame passes before the gameplay handlers are registered.
        yield return null;
        {
            // Every handler registered in this block has a matching Unregister in OnDestroy. A
            // handler added here without a removal there stays registered in the Dispatcher after
            // this object is destroyed.
            Dispatcher.Register("PayTableStart", OnPayTableStart);
            Dispatcher.Register("PayTableEnd", OnPayTableEnd);
            Dispatcher.Register("Bet", OnBet);
            Dispatcher.Register("Spin", OnSpin);
            // OnSvr_SpinResult is where the server's spin outcome enters the controller; until it
            // runs, IsSpinResult stays false and the reels keep spinning.
            Dispatcher.Register("Svr_SpinResult", OnSvr_SpinResult);
            Dispatcher.Register("SpinStop", OnSpinStop);
            Dispatcher.Register("LineEffectSymbolBig", OnLineEffectBig);
            Dispatcher.Register("BigWinEffect", OnWinBigEffect);
            Dispatcher.Register("BigWinEffectEnd", OnWinBigEffectEnd);
            Dispatcher.Register("Svr_ExpsLevelUp", OnSvr_ExpsLevelUp);
            Dispatcher.Register("LevelUpEffect", OnLevelUpEffect);
            Dispatcher.Register("LevelUpEffectEnd", OnLevelUpEffectEnd);
            // The free-spin events form a chain: SpinFreeStart decides between a new round and a
            // retrigger, and the start, add and end tip events then move the mode in and out.
            Dispatcher.Register("SpinFreeStart", OnFreeSpinStart);
            Dispatcher.Register("SpinFreeStartStartTip", OnFreeSpinStartStartTip);
            Dispatcher.Register("SpinFreeStartEndTip", OnFreeSpinStartEndTip);
            Dispatcher.Register("SpinFreeAddEffect", OnFreeSpinAddEffect);
            Dispatcher.Register("SpinFreeAddEffectEnd", OnFreeSpinAddEndEffect);
            Dispatcher.Register("SpinFreeEndStartTip", OnFreeSpinEndStartTip);
            Dispatcher.Register("SpinFreeEndEndTip", OnFreeSpinEndEndTip);
            Dispatcher.Register("SpinAuto", OnSpinAuto);
            Dispatcher.Register("SpinAutoStop", OnSpinAutoStop);
            Dispatcher.Register("SpinEnd", OnSpinEnd);

            // Both a claimed prize and the end of the challenge timer re-evaluate
            // IsShowWinnerChallenge, which decides whether chips are placed on stopped reels.
            Dispatcher.Register("Svr_ClaimWinnerChallengePrize", OnCheckWinnerChallengeActive);
            Dispatcher.Register("WinnerChallengeTimeEnd", OnCheckWinnerChallengeActive);
            Dispatcher.Register("Svr_SlotsMachineJackpotList", OnGetSlotsMachineJackpotList);
            Dispatcher.Register("Svr_SlotsMachineWinJackpot", OnWinSlotsMachineJackpot);
            Dispatcher.Register("Svr_SlotsMachineWinJackpotChipUpdate", OnWinSlotsMachineJackpotChipUpdate);
            Dispatcher.Register("Svr_WordPuzzleProgress", OnRefreshWordPuzzleProgress);
        // These two events arm and clear isDoubleWinSpinning. That flag holds back the big-win tip
        // and shows the double-win collect view after a spin.
        Dispatcher.Register("RewardAdComplete", OnRewardAdComplete);
        Dispatcher.Register("RewardAdCollectClose", OnRewardAdClosed);
    }
    yield return null;

        // Slot data comes from ABSlotData, and the server's strips then overwrite its reel
        // strings.
        CurSlotData = ABSlotData.Instance.SlotDataGet();
        // strip_info[0] supplies the normal strip and an optional novice strip, strip_info[1] the
        // free-spin strip and strip_info[2] the extra free-spin strip, each indexed by reel. The
        // second and third sets are used only when they and their strip lists are present.
        try
        {
            for (int i = 0; i < CurSlotData.ReelsData.ReelData.Count; i++)
            {
                // Copied only when the room response has at least one strip set. A reel index
                // beyond the server's list throws, and the catch below takes over.
                if (ClientBase.JoinRoomResp_N.strip_info.Count >= 1)
                {
                    CurSlotData.ReelsData.ReelData[i].Value = ClientBase.JoinRoomResp_N.strip_info[0].strip[i];
                    if (ClientBase.JoinRoomResp_N.strip_info[0].novice_strip != null && ClientBase.JoinRoomResp_N.strip_info[0].novice_strip.Count > i)
                    {
                        CurSlotData.ReelsData.ReelData[i].ValueForNovice = ClientBase.JoinRoomResp_N.strip_info[0].novice_strip[i];
                    }
                }

            // The free-spin strip needs a second strip set with a strip list; otherwise
            // ValueFreeSpin keeps its configured value.
            if (ClientBase.JoinRoomResp_N.strip_info.Count>=2 && ClientBase.JoinRoomResp_N.strip_info[1]!=null && ClientBase.JoinRoomResp_N.strip_info[1].strip!=null)
            {
                CurSlotData.ReelsData.ReelData[i].ValueFreeSpin = ClientBase.JoinRoomResp_N.strip_info[1].strip[i];
            }
            if (ClientBase.JoinRoomResp_N.strip_info.Count>=3 && ClientBase.JoinRoomResp_N.strip_info[2]!=null && ClientBase.JoinRoomResp_N.strip_info[2].strip!=null)
            {
                CurSlotData.ReelsData.ReelData[i].ValueFreeSpinExtra = ClientBase.JoinRoomResp_N.strip_info[2].strip[i];
            }
        }
    }
    catch
    {
        // On any exception the slot data is fetched again and used as it is.
        CurSlotData = ABSlotData.Instance.SlotDataGet();
    }

        // SlotMachineIntial builds the pools and SpinEventDataN. SlotMachineBuildDone goes out one
        // frame later, so listeners see a finished machine.
        SlotMachineIntial();
        yield return new WaitForEndOfFrame();
        Dispatcher.Dispatch("SlotMachineBuildDone");
        yield return new WaitForEndOfFrame();

        // SpinEventDataN is created in SlotMachineIntial, so this line needs slot data to have
        // been present there. A machine resumed in free spins gets the free-spin music here.
        ChangeBGM(SpinEventDataN.IsFreeSpinning);

        // machineInfo stays null when there is no slot data, and the slot_enter event is then
        // logged without a machine name.
        Dictionary<string, object> machineInfo = null;
        if (CurSlotData != null)
        {
            machineInfo = new Dictionary<string, object>();
            machineInfo.Add("Machine_name", CurSlotData.Name);
        }
        FBEventManager.Instance.LogAppEvent("slot_enter", null, machineInfo);

        // Evaluated once on entry, so the chip feature state is known before the first spin.
        OnCheckWinnerChallengeActive(null);
    }

    public virtual void OnDestroy()
    {
        // Removes the same handlers that Intial and IntialSlot registered.
        Dispatcher.Unregister("BackToHome", OnBackToHome);
        {
            Dispatcher.Unregister("PayTableStart", OnPayTableStart);
            Dispatcher.Unregister("PayTableEnd", OnPayTableEnd);
            Dispatcher.Unregister("Bet", OnBet);
            Dispatcher.Unregister("Spin", OnSpin);
            Dispatcher.Unregister("Svr_SpinResult", OnSvr_SpinResult);
            Dispatcher.Unregister("SpinStop", OnSpinStop);
            Dispatcher.Unregister("LineEffectSymbolBig", OnLineEffectBig);
            Dispatcher.Unregister("BigWinEffect", OnWinBigEffect);
            Dispatcher.Unregister("BigWinEffectEnd", OnWinBigEffectEnd);
            Dispatcher.Unregister("Svr_ExpsLevelUp", OnSvr_ExpsLevelUp);
            Dispatcher.Unregister("LevelUpEffect", OnLevelUpEffect);
            Dispatcher.Unregister("LevelUpEffectEnd", OnLevelUpEffectEnd);
            Dispatcher.Unregister("SpinFreeStart", OnFreeSpinStart);
            Dispatcher.Unregister("SpinFreeStartStartTip", OnFreeSpinStartStartTip);
            Dispatcher.Unregister("SpinFreeStartEndTip", OnFreeSpinStartEndTip);
            Dispatcher.Unregister("SpinFreeAddEffect", OnFreeSpinAddEffect);
            Dispatcher.Unregister("SpinFreeAddEffectEnd", OnFreeSpinAddEndEffect);
            Dispatcher.Unregister("SpinFreeEndStartTip", OnFreeSpinEndStartTip);
            Dispatcher.Unregister("SpinFreeEndEndTip", OnFreeSpinEndEndTip);
            Dispatcher.Unregister("SpinAuto", OnSpinAuto);
            Dispatcher.Unregister("SpinAutoStop", OnSpinAutoStop);
            Dispatcher.Unregister("SpinEnd", OnSpinEnd);

            Dispatcher.Unregister("Svr_ClaimWinnerChallengePrize", OnCheckWinnerChallengeActive);
            Dispatcher.Unregister("WinnerChallengeTimeEnd", OnCheckWinnerChallengeActive);
            Dispatcher.Unregister("Svr_SlotsMachineJackpotList", OnGetSlotsMachineJackpotList);
            Dispatcher.Unregister("Svr_SlotsMachineWinJackpot", OnWinSlotsMachineJackpot);
            Dispatcher.Unregister("Svr_SlotsMachineWinJackpotChipUpdate", OnWinSlotsMachineJackpotChipUpdate);
            Dispatcher.Unregister("Svr_WordPuzzleProgress", OnRefreshWordPuzzleProgress);
        Dispatcher.Unregister("RewardAdComplete", OnRewardAdComplete);
        Dispatcher.Unregister("RewardAdCollectClose", OnRewardAdClosed);
    }

        LineEffectBigEffect = null;
        NervousSpinEffect = null;

        ImgTitle = null;
        WinPannelBgSprite = null;
        WinPanelTextSprite = null;
        BgFrame = null;

        // Only the lookup lists are emptied here; the symbol objects are not destroyed by this
        // method. These Clear calls expect SlotMachineIntial to have created the dictionaries.
        CurReelSymbolListDic.Clear();
        CurReelSymbolListDic_Free.Clear();
        CurReelSymbolResultListDic.Clear();
        CurReelSymbolResultScaterListDic.Clear();

        // Clears the static reference so nothing reaches the destroyed controller through
        // Instance.
        Instance = null;
    }

    /// <summary>
    /// Ons the back to home.
    /// </summary>
    /// <returns>The back to home.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnBackToHome(IEventData EventData)
    {
        // Back closes whatever is active, in priority order: an open pay table first, then an
        // unfinished level-up effect (which leaves the room), then free spins, then auto spin.
        // Only when none of these applies does it leave the room. The bonus time is refreshed on
        // every path.
        if (IsPayTableTip)
        {
            Dispatcher.Dispatch("PayTableEnd");
        }
        else if (SpinEventDataN.IsLevelUpEffect && !SpinEventDataN.IsLevelUpEffectComplete)
        {
            // Leaving during an unfinished level-up effect exits the room the same way the default
            // branch does.
            ClientGameSlot.Instance.RoomExit_LastJoined();
            MainController.Instance.NavigateTo("Home");
            LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingBackHome;
            LoadingControllers.IsLoading = true;
            // Home is navigated to first and Loading second, with LoadingBackHome set, so the
            // loading screen covers the return.
            MainController.Instance.NavigateTo("Loading");
        }
        else if (SpinEventDataN.IsFreeSpin)
        {
            // During free spins, back never leaves the room. It only forwards to the end tip while
            // that tip is active; otherwise nothing happens.
            if (FreeSpinEndStartTip != null && FreeSpinEndStartTip.gameObject.activeSelf && FreeSpinEndStartTip_N != null)
            {
                {
                    FreeSpinEndStartTip_N.OnBackToGame();
                }
            }
        }
        else if (SpinEventDataN.IsAutoSpin)
        {
            // During auto spin, back stops auto spin instead of leaving.
            Dispatcher.Dispatch("SpinAutoStop");
        }
        else
        {
            ClientGameSlot.Instance.RoomExit_LastJoined();
            MainController.Instance.NavigateTo("Home");
            LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingBackHome;
            LoadingControllers.IsLoading = true;
            MainController.Instance.NavigateTo("Loading");
        }
        // Runs on every path above, whether the room was left or not.
        ClientGameSlot.Instance.GetBonusLeftTime();
        return null;
    }

    /// <summary>
    /// Ons the pay table start.
    /// </summary>
    /// <returns>The pay table start.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnPayTableStart(IEventData EventData)
    {
        // The shared PayTableTip is moved under FrontContainer as the last sibling, so it draws
        // above the machine, at local origin and unit scale.
        IsPayTableTip = true;
        PayTableTip.transform.SetParent(FrontContainer.transform, true);
        PayTableTip.transform.SetAsLastSibling();
        PayTableTip.transform.localScale = Vector3.one;
        PayTableTip.transform.localPosition = Vector3.zero;
        PayTableTip.gameObject.SetActive(true);
        // Two pay-table kinds are supported: a plain PayTable, or else a paged PayTableWithPage.
        // An object with neither component is shown without a Show call.
        PayTable _PayTable = PayTableTip.GetComponent<PayTable>();
        if (_PayTable != null)
        {
            _PayTable.Show();
        }
        else
        {
            PayTableWithPage _PayTableWithPage = PayTableTip.GetComponent<PayTableWithPage>();
            if (_PayTableWithPage != null)
            {
                // Compares the screen's height-to-width ratio with 16:9. A screen 1080 wide and
                // 1920 high gives 1920/1080/1.778 = 1.0, so nothing changes. A screen 1536 wide
                // and 2048 high gives 1.333/1.778 = 0.75, so the paged table shrinks to 0.75. Only
                // ratios below 1 shrink it.
                float deviceRatio = System.Convert.ToSingle(Screen.height) / Screen.width / (16f/9f);
                if (deviceRatio < 1)
                {
                    _PayTableWithPage.transform.localScale = Vector3.one * deviceRatio;
                }
                _PayTableWithPage.Show();
            }
        }
        return null;
    }

    /// <summary>
    /// Ons the pay table end.
    /// </summary>
    /// <returns>The pay table end.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnPayTableEnd(IEventData EventData)
    {
        // Moves the tip back under TipContainer and hides it, which requires TipContainer to be
        // set. IsPayTableTip is cleared so the next back press takes the other branches of
        // OnBackToHome.
        PayTableTip.transform.SetParent(TipContainer.transform, true);
        PayTableTip.transform.localScale = Vector3.one;
        PayTableTip.transform.localPosition = Vector3.zero;
        PayTableTip.gameObject.SetActive(false);
        IsPayTableTip = false;
        return null;
    }

    /// <summary>
    /// If is pay table tip.
    /// </summary>
    protected bool IsPayTableTip;

    /// <summary>
    /// Pays the table Tip.
    /// </summary>
    public GameObject PayTableTip;

    /// <summary>
    /// The bet event data N.
    /// </summary>
    public BetEventData BetEventDataN;

    /// <summary>
    /// Ons the bet.
    /// </summary>
    /// <returns>The bet.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnBet(IEventData EventData)
    {
        // Keeps the latest bet event. OnSpin reads Bet, BetIndex and Line from it, so a Bet event
        // has to arrive before the first spin. The cast throws if another event data type is sent
        // under this name.
        BetEventDataN = (BetEventData)EventData;
        return null;
    }

    /// <summary>
    /// Gets the current reel data list.
    /// </summary>
    /// <value>The current reel data list.</value>
    protected List<ReelData> CurReelDataList { get { return CurSlotData.ReelsData.ReelData; } }

    /// <summary>
    /// Gets the current count of the reel data list.
    /// </summary>
    /// <value>The current count of the reel data list.</value>
    protected int CurReelDataListCount { get { return CurSlotData.ReelsData.ReelData.Count; } }

    /// <summary>
    /// Slots the machine intial.
    /// </summary>
    public virtual void SlotMachineIntial()
    {
        // Nothing is built without slot data. SpinEventDataN and the pools then stay null, which
        // the update methods' null checks allow for.
        if (CurSlotData == null)
        {
            return;
        }

        BetMultiplier = 1;

        // Announces the bet setup taken from the slot data and the room's bet_config before any
        // reel is built.
        BetConfigEventData BetConfigEventData_ = new BetConfigEventData();
        BetConfigEventData_.IsAllLine = CurSlotData.RewardsData.AllLine;
        BetConfigEventData_.BetBase = CurSlotData.BetData.BaseBet;
        BetConfigEventData_.BetLineDefault = CurSlotData.BetData.BetLineDefault;
        BetConfigEventData_.BetConfig = ClientBase.JoinRoomResp_N.bet_config;
        Dispatcher.Dispatch("BetConfig", BetConfigEventData_);

        // The special symbols are looked up by type: 1 for the wild, 12 for the wild scatter and 2
        // for the scatter. Later code compares ids and types against these.
        WildSymbolData = CurSlotData.SymbolDataGet_Type(1);
        WildScaterSymbolData = CurSlotData.SymbolDataGet_Type(12);
        ScaterSymbolData = CurSlotData.SymbolDataGet_Type(2);
        // One strip position per reel, starting at 0. SymbolAdd advances it for each symbol it
        // adds, and AddSymbolAfterResult resets it when a reel stops.
        SpinReelIndex = new List<int>();
        for (int reelIndex = 0; reelIndex < CurSlotData.ReelsData.ReelData.Count; reelIndex++)
        {
            SpinReelIndex.Add(0);
        }
        // Each dictionary is created if missing and then cleared, so running setup again rebuilds
        // everything from scratch.
        if (CurReelSymbolDataListDic == null)
        {
            CurReelSymbolDataListDic = new Dictionary<int, List<SymbolData>>();
        }
        CurReelSymbolDataListDic.Clear();
        if (CurReelSymbolDataListDic_Novice == null)
        {
            CurReelSymbolDataListDic_Novice = new Dictionary<int, List<SymbolData>>();
        }
        CurReelSymbolDataListDic_Novice.Clear();
        if (CurReelSymbolDataListDic_FreeSpin == null)
        {
            CurReelSymbolDataListDic_FreeSpin = new Dictionary<int, List<SymbolData>>();
        }
        CurReelSymbolDataListDic_FreeSpin.Clear();
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            ReelData _ReelData = CurReelDataList[reelIndex];
            // The strip is split on '.' and read backwards, so the list holds it in reverse:
            // "3.7.5" becomes ids 5, 7, 3. Symbols are stacked upward in list order, so on screen
            // the column reads in the configured order from top to bottom.
            if (!string.IsNullOrEmpty(_ReelData.Value))
            {
                List<SymbolData> symbolDataList = new List<SymbolData>();
                string[] symbolIdArray = _ReelData.Value.Split(new char[] { '.' });
                if (symbolIdArray != null && symbolIdArray.Length > 0)
                {
                    for (int i = symbolIdArray.Length - 1; i >= 0; i--)
                    {
                        // Each part must be an integer. Convert.ToInt32 throws on anything else,
                        // including the empty part left by two dots in a row.
                        SymbolData curSymbolData = CurSlotData.SymbolDataGet_Id(System.Convert.ToInt32(symbolIdArray[i]));
                        symbolDataList.Add(curSymbolData);
                    }
                }

                // A reel with an empty strip gets no entry, so a later lookup of that reel in this
                // dictionary throws KeyNotFoundException.
                CurReelSymbolDataListDic.Add(reelIndex, symbolDataList);
            }

            if (!string.IsNullOrEmpty(_ReelData.ValueForNovice))
            {
                List<SymbolData> symbolDataList = new List<SymbolData>();
                // The novice strip uses ',' as its separator, while the normal and free-spin
                // strips use '.'.
                string[] symbolIdArray = _ReelData.ValueForNovice.Split(new char[] { ',' });
                if (symbolIdArray != null && symbolIdArray.Length > 0)
                {
                    for (int i = symbolIdArray.Length - 1; i >= 0; i--)
                    {
                        SymbolData curSymbolData = CurSlotData.SymbolDataGet_Id(System.Convert.ToInt32(symbolIdArray[i]));
                        symbolDataList.Add(curSymbolData);
                    }
                }

                CurReelSymbolDataListDic_Novice.Add(reelIndex, symbolDataList);
            }

            if (!string.IsNullOrEmpty(_ReelData.ValueFreeSpin))
            {
                List<SymbolData> symbolDataList = new List<SymbolData>();
                string[] symbolIdArray = _ReelData.ValueFreeSpin.Split(new char[] { '.' });
                if (symbolIdArray != null && symbolIdArray.Length > 0)
                {
                    for (int i = symbolIdArray.Length - 1; i >= 0; i--)
                    {
                        SymbolData curSymbolData = CurSlotData.SymbolDataGet_Id(System.Convert.ToInt32(symbolIdArray[i]));
                        symbolDataList.Add(curSymbolData);
                    }
                }

                CurReelSymbolDataListDic_FreeSpin.Add(reelIndex, symbolDataList);
            }
        }
        // One empty result list per reel; OnSvr_SpinResult fills it and SpinStartIntial clears it.
        if (CurReelSymbolResultDataListDic == null)
        {
            CurReelSymbolResultDataListDic = new Dictionary<int, List<SymbolData>>();
        }
        CurReelSymbolResultDataListDic.Clear();
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            List<SymbolData> symbolDataList = new List<SymbolData>();

            CurReelSymbolResultDataListDic.Add(reelIndex, symbolDataList);
        }
        if (CurReelSymbolResultDataExtraDic == null)
        {
            CurReelSymbolResultDataExtraDic = new Dictionary<int, List<SymbolData>>();
        }
        CurReelSymbolResultDataExtraDic.Clear();
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            List<SymbolData> symbolDataList = new List<SymbolData>();

            CurReelSymbolResultDataExtraDic.Add(reelIndex, symbolDataList);
        }
        if (CurLineRewardDataDic == null)
        {
            CurLineRewardDataDic = new Dictionary<int, LineRewardData>();
        }
        CurLineRewardDataDic.Clear();
        if (CurLineRewardGroupKeyListDic == null)
        {
            CurLineRewardGroupKeyListDic = new Dictionary<string, List<int>>();
        }

        CurLineRewardGroupKeyListDic.Clear();
        // Per-spin reward state starts empty, as SpinStartIntial also leaves it.
        RewardScaterData = null;
        if (RewardScaterDataList == null)
        {
            RewardScaterDataList = new List<SymbolData>();
        }
        RewardScaterDataList.Clear();

        // SpinEventDataN is created once and reused for the life of the machine; Intial resets it
        // and the machine name is attached.
        if (SpinEventDataN == null)
        {
            SpinEventDataN = new SpinEventData();
        }
        SpinEventDataN.Intial();
        SpinEventDataN.GameName = CurSlotData.Name;
        BgFrame.sprite = ABSlotSprite.Instance.FrameBgSprite[0];

        // Reels are found by the child name "Reels". The sticky reel object "ReelsSticky" is
        // looked up only for sticky machines.
        CurSlotReels = transform.Find("Reels").GetComponent<SlotReelsController>();
        if (CurSlotData.RewardsData.Sticky)
        {
            CurSlotStickyReels = transform.Find("ReelsSticky").GetComponent<SlotReelsController>();
        }
        if (CurSlotReelPosList == null)
        {
            CurSlotReelPosList = new Dictionary<int, Vector2>();
        }
        CurSlotReelPosList.Clear();


        // Each reel's X and Y is the local position of its bottom result row. Spin stops the
        // column when the lowest result symbol reaches this y, and symbols are stacked upward from
        // it in SymbolHeight steps.
        for (int reelIndex = 0; reelIndex < CurReelDataList.Count; reelIndex++)
        {
            ReelData _ReelData = CurReelDataList[reelIndex];
            Vector2 curSlotReelPos = new Vector2(_ReelData.X, _ReelData.Y);
            CurSlotReelPosList.Add(reelIndex, curSlotReelPos);
        }

        // Scatter tracking starts with no scatter reel (-1) and no count; SpinStopIntial resets
        // the same fields before each spin.
        IsScaterBreak = false;
        IsScaterNotEnough = false;
        ScaterReelIndex = -1;
        ScaterCount = 0;

        if (CurReelSymbolListDic_Free == null)
        {
            CurReelSymbolListDic_Free = new Dictionary<int, List<SymbolController>>();
        }
        CurReelSymbolListDic_Free.Clear();
        if (CurReelSymbolListDic == null)
        {
            CurReelSymbolListDic = new Dictionary<int, List<SymbolController>>();
        }
        CurReelSymbolListDic.Clear();
        if (CurReelSymbolResultListDic == null)
        {
            CurReelSymbolResultListDic = new Dictionary<int, List<SymbolController>>();
        }
        CurReelSymbolResultListDic.Clear();
        // One empty list per reel for the controllers that show the current result.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            List<SymbolController> symbolControllerList = new List<SymbolController>();
            CurReelSymbolResultListDic.Add(reelIndex, symbolControllerList);
        }
        if (CurReelSymbolResultScaterListDic == null)
        {
            CurReelSymbolResultScaterListDic = new Dictionary<int, List<SymbolController>>();
        }
        CurReelSymbolResultScaterListDic.Clear();
        // The scatter lists are filled with one null per row, so SpinStop can store a scatter by
        // row index and other code can test each cell for null.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            List<SymbolController> symbolControllerList = new List<SymbolController>();
            for (int reelSymbolIndex = 0; reelSymbolIndex < CurReelDataList[reelIndex].Count; reelSymbolIndex++)
            {
                symbolControllerList.Add(null);
            }
            CurReelSymbolResultScaterListDic.Add(reelIndex, symbolControllerList);
        }
        // Sticky cell lists exist only on sticky machines. On other machines
        // CurReelSymbolResultStickyListDic stays null, so code that reads it first checks
        // RewardsData.Sticky, as ResultEffectClear and SpinStop do.
        if (CurSlotData.RewardsData.Sticky)
        {
            if (CurReelSymbolResultStickyListDic == null)
            {
                CurReelSymbolResultStickyListDic = new Dictionary<int, List<SymbolController>>();
            }
            CurReelSymbolResultStickyListDic.Clear();
            for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
            {
                List<SymbolController> symbolControllerList = new List<SymbolController>();
                for (int reelSymbolIndex = 0; reelSymbolIndex < CurReelDataList[reelIndex].Count; reelSymbolIndex++)
                {
                    symbolControllerList.Add(null);
                }
                CurReelSymbolResultStickyListDic.Add(reelIndex, symbolControllerList);
            }
        }
        // Runs after the lists above are cleared, because SymbolAddFirstTime adds one key per reel
        // and Add throws on a key that already exists.
        SymbolAddFirstTime();

        // A room joined with free spins left resumes them. The bottom buttons are disabled, the
        // server's bet index is restored, and SpinEventDataN enters free-spin mode. Example: 3
        // left and 7 already used gives FreeSpinCount 3 and FreeSpinCountSum 10.
        if (ClientBase.JoinRoomResp_N.left_free_spin_number > 0)
        {
            BottomOpEventData _BottomOpEventData = new BottomOpEventData();
            _BottomOpEventData.IsEnable = false;
            Dispatcher.Dispatch("BottomOpEnable", _BottomOpEventData);

            BetEventData _BetEventData = new BetEventData();
            _BetEventData.BetIndex = ClientBase.JoinRoomResp_N.bet_index;
            Dispatcher.Dispatch("BetSet", _BetEventData);

            SpinEventDataN.IsSpinning = false;
            // IsSpinningEnd is set so the update gates that wait for a finished spin are open.
            // IsFreeSpinContinue makes OnFreeSpinStartEndTip clear FreeSpinType after the tip.
            SpinEventDataN.IsSpinningEnd = true;
            SpinEventDataN.IsFreeSpinContinue = true;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.IsFreeSpin = true;
            SpinEventDataN.FreeSpinCount = ClientBase.JoinRoomResp_N.left_free_spin_number;
            SpinEventDataN.FreeSpinCountSum = ClientBase.JoinRoomResp_N.left_free_spin_number + ClientBase.JoinRoomResp_N.already_free_spin_number;
            SpinEventDataN.InFreeSpinType = ClientBase.JoinRoomResp_N.feature_mode;
            SpinEventDataN.FreeSpinType = ClientBase.JoinRoomResp_N.feature_mode;
            SpinEventDataN.FreeSpinCountAdd = 0;
            // The total so far is win_sum plus origin_win_sum. It is also placed in SpinResultWin
            // so the start tip shows it.
            SpinEventDataN.FreeSpinAmountSum = ClientBase.JoinRoomResp_N.win_sum + ClientBase.JoinRoomResp_N.origin_win_sum;

            SpinEventDataN.SpinResultWin = SpinEventDataN.FreeSpinAmountSum;
            Dispatcher.Dispatch("SpinFreeStartStartTip", SpinEventDataN);
        }
        else
        {
            BottomOpEventData _BottomOpEventData = new BottomOpEventData();
            _BottomOpEventData.IsEnable = true;
            Dispatcher.Dispatch("BottomOpEnable", _BottomOpEventData);
        }

        // Applies the machine's win panel sprites and jackpot display after the reels are built.
        ChangeWinPannelBg();
        RefreshJackpot();
    }

    /// <summary>
    /// Changes the win pannel bg.
    /// </summary>
    protected virtual void ChangeWinPannelBg()
    {
        // BottomBar images are changed only when the bar and the image exist. SetNativeSize
        // resizes the win background to the new sprite's pixel size.
        if (WinPannelBgSprite != null)
        {
            if (BottomBar.Instance != null)
            {
                if (BottomBar.Instance.WinBgImage != null)
                {
                    BottomBar.Instance.WinBgImage.sprite = WinPannelBgSprite;
                    BottomBar.Instance.WinBgImage.SetNativeSize();
                }
            }
        }

        // With no text sprite the win text image is hidden, so the previous machine's text is not
        // shown.
        if (WinPanelTextSprite != null)
        {
            if (BottomBar.Instance != null)
            {
                if (BottomBar.Instance.WinTextImage != null)
                {
                    BottomBar.Instance.WinTextImage.gameObject.SetActive(true);
                    BottomBar.Instance.WinTextImage.sprite = WinPanelTextSprite;
                }
            }
        }
        else
        {
            if (BottomBar.Instance != null)
            {
                if (BottomBar.Instance.WinTextImage != null)
                {
                    BottomBar.Instance.WinTextImage.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// The win pannel bg sprite.
    /// </summary>
    public Sprite WinPannelBgSprite;

    /// <summary>
    /// The win pannel text sprite.
    /// </summary>
    public Sprite WinPanelTextSprite;

    /// <summary>
    /// The Tip container.
    /// </summary>
    [HideInInspector]
    public GameObject TipContainer;

    /// <summary>
    /// The is intial slot.
    /// </summary>
    protected bool IsIntialSlot;

    /// <summary>
    /// The BG containter.
    /// </summary>
    protected GameObject BgContainer;

    /// <summary>
    /// The middle containter.
    /// </summary>
    protected GameObject MiddleContainer;

    /// <summary>
    /// The bottom containter.
    /// </summary>
    protected GameObject BottomContainer;

    /// <summary>
    /// The BottomBarSlot containter.
    /// </summary>
    protected GameObject BottomBarSlotContainer;

    /// <summary>
    /// The top containter.
    /// </summary>
    protected GameObject TopContainer;

    /// <summary>
    /// The front containter.
    /// </summary>
    protected GameObject FrontContainer;

    /// <summary>
    /// The front effect containter.
    /// </summary>
    protected GameObject FrontEffectContainer;

    /// <summary>
    /// Creates and fills the symbols of every reel the first time.
    /// </summary>
    protected virtual void SymbolAddFirstTime()
    {
        // For every reel this creates an empty free pool and an empty visible list, fills the pool
        // with ReelSymbolCount controllers, then lays out the first column with isFirst set, so
        // the configured entry symbols are used.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            List<SymbolController> freeSymbolControllerList = new List<SymbolController>();
            CurReelSymbolListDic_Free.Add(reelIndex, freeSymbolControllerList);
            List<SymbolController> symbolControllerList = new List<SymbolController>();
            CurReelSymbolListDic.Add(reelIndex, symbolControllerList);
            SymbolCreate(reelIndex);
            SymbolAdd(reelIndex, false, 1f, true);
        }
    }

    /// <summary>
    /// Symbols the create.
    /// </summary>
    /// <param name="reelIndex">Reel index.</param>
    public virtual void SymbolCreate(int reelIndex)
    {
        // Out-of-range reels are ignored.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // The prefab is cached in curSymbolGo, and SymbolGetFree reuses it when a pool runs out,
        // so SymbolCreate has to run for at least one reel first.
        curSymbolGo = ABSlotSymbolPrefab.Instance.Symbol;
        // Creates ReelSymbolCount instances parented to the Reels object and parks them
        // ReelSymbolMaxYSet (2000) below the reel origin, out of view until used.
        // SetAsFirstSibling places each one behind existing symbols in draw order.
        for (int i = 0; i < CurSlotData.Config.ReelSymbolCount; i++)
        {
            GameObject _Symbol = Instantiate(curSymbolGo) as GameObject;
            _Symbol.name = "Symbol";
            _Symbol.transform.SetParent(CurSlotReels.transform);
            _Symbol.transform.localScale = Vector3.one;
            _Symbol.transform.localEulerAngles = Vector3.zero;
            _Symbol.transform.localPosition = (Vector3)(CurSlotReelPosList[reelIndex] - new Vector2(0, ReelSymbolMaxYSet));
            _Symbol.transform.SetAsFirstSibling();
            SymbolController _SymbolController = _Symbol.GetComponent<SymbolController>();
            CurReelSymbolListDic_Free[reelIndex].Add(_SymbolController);
        }
    }

    /// <summary>
    /// Symbols the get free.
    /// </summary>
    /// <returns>The get free.</returns>
    /// <param name="reelIndex">Reel index.</param>
    public virtual SymbolController SymbolGetFree(int reelIndex)
    {
        SymbolController _SymbolController = null;
        // Returns the first idle controller but leaves it in the free list; the caller moves it to
        // CurReelSymbolListDic, as SymbolAdd does. An out-of-range reel returns null.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return _SymbolController;
        }
        // An empty pool grows by one new instance parked below the reel, so a spin never runs out
        // of symbols.
        if (CurReelSymbolListDic_Free[reelIndex].Count <= 0)
        {
            GameObject _Symbol = Instantiate(curSymbolGo) as GameObject;
            _Symbol.name = "Symbol";
            _Symbol.transform.SetParent(CurSlotReels.transform);
            _Symbol.transform.localScale = Vector3.one;
            _Symbol.transform.localEulerAngles = Vector3.zero;
            _Symbol.transform.localPosition = (Vector3)(CurSlotReelPosList[reelIndex] - new Vector2(0, ReelSymbolMaxYSet));
            _Symbol.transform.SetAsFirstSibling();
            SymbolController _SymbolController_2 = _Symbol.GetComponent<SymbolController>();
            CurReelSymbolListDic_Free[reelIndex].Add(_SymbolController_2);
        }
        _SymbolController = CurReelSymbolListDic_Free[reelIndex][0];
        return _SymbolController;
    }

    /// <summary>
    /// Symbols the add.
    /// </summary>
    /// <param name="reelIndex">Reel index.</param>
    /// <param name="force">If set to <c>true</c> force.</param>
    /// <param name="intialAlpha">Intial alpha.</param>
    public virtual void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1f, bool isFirst = false)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // Unless forced, a reel stops growing once it shows ReelSymbolCount symbols. SpinStop
        // forces extra symbols so the lead-in, result rows and trailing symbols fit.
        if (!force && CurReelSymbolListDic[reelIndex].Count >= CurSlotData.Config.ReelSymbolCount)
        {
            return;
        }

        // Strip choice, the same as in OnSvr_SpinResult: the novice strip when the room's
        // novice_level exceeds the player's game_level and that strip covers more than 2 reels;
        // otherwise the free-spin strip during free spins if it covers every reel; otherwise the
        // normal strip.
        Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect = CurReelSymbolDataListDic;
        if (ClientBase.JoinRoomResp_N.novice_level > ClientBase.JoinZoneResp_N.game_level && CurReelSymbolDataListDic_Novice.Count > 2)
        {
            reelSymbolDataListDicSelect = CurReelSymbolDataListDic_Novice;
        }
        else if (SpinEventDataN.IsFreeSpinning&& CurReelSymbolDataListDic_FreeSpin!=null&& CurReelSymbolDataListDic_FreeSpin.Count==CurReelDataListCount)
        {
            reelSymbolDataListDicSelect = CurReelSymbolDataListDic_FreeSpin;
        }

        // A random start that is kept only on first layout without an entry symbol for this reel,
        // or when SpinReelIndex has no slot for the reel.
        int symbolIndex = UnityEngine.Random.Range(0, reelSymbolDataListDicSelect[reelIndex].Count);

        // First layout adds one extra symbol a row below the reel origin, using the strip entry
        // just before the start, so there is a symbol under the bottom row. Example: a 20-symbol
        // strip with start 0 gives symbolIndex_Last = (0 - 1 + 20) % 20 = 19.
        if (isFirst)
        {
            if (EnterRoomSymbolList.Count > reelIndex)
            {
                symbolIndex = getEnterRoomSymbolIndex(symbolIndex, reelIndex, reelSymbolDataListDicSelect);
            }

            int symbolIndex_Last = (symbolIndex - 1 + reelSymbolDataListDicSelect[reelIndex].Count) % reelSymbolDataListDicSelect[reelIndex].Count;
            SymbolController _SymbolControllerFirst = SymbolGetFree(reelIndex);
            _SymbolControllerFirst.Intial(reelSymbolDataListDicSelect[reelIndex][symbolIndex_Last],null, SpinEventDataN);
            _SymbolControllerFirst.SetSymbolIconAlpha(intialAlpha);

            _SymbolControllerFirst.transform.localPosition = (Vector3)(CurSlotReelPosList[reelIndex] - new Vector2(0, CurSlotData.ReelsData.SymbolHeight));

            CurReelSymbolListDic_Free[reelIndex].Remove(_SymbolControllerFirst);
            CurReelSymbolListDic[reelIndex].Add(_SymbolControllerFirst);
        }
        else
        {
            // Later calls continue from the reel's stored strip position, wrapped to the strip
            // length. Example: position 45 on a 20-symbol strip gives index 5.
            if (SpinReelIndex.Count > reelIndex)
            {
                symbolIndex = SpinReelIndex[reelIndex];
                symbolIndex = symbolIndex % reelSymbolDataListDicSelect[reelIndex].Count;
            }
        }

        // Adds GroupSymbolCount symbols per call. Each goes SymbolHeight above the current top
        // symbol, or at the reel origin when the column is empty. The local index wraps to 0 at
        // the strip end, while SpinReelIndex is only incremented and is wrapped when read.
        int count = CurSlotData.Config.GroupSymbolCount;
        while (count > 0)
        {
            SymbolController _SymbolController = SymbolGetFree(reelIndex);
            _SymbolController.Intial(reelSymbolDataListDicSelect[reelIndex][symbolIndex],null, SpinEventDataN);
            _SymbolController.SetSymbolIconAlpha(intialAlpha);
            if (CurReelSymbolListDic[reelIndex].Count <= 0)
            {
                _SymbolController.transform.localPosition = (Vector3)CurSlotReelPosList[reelIndex];
            }
            else
            {
                _SymbolController.transform.localPosition = CurReelSymbolListDic[reelIndex][CurReelSymbolListDic[reelIndex].Count - 1].transform.localPosition + new Vector3(0, CurSlotData.ReelsData.SymbolHeight);
            }

            CurReelSymbolListDic_Free[reelIndex].Remove(_SymbolController);
            CurReelSymbolListDic[reelIndex].Add(_SymbolController);
            // Newly added symbols are drawn behind the ones already in the column.
            _SymbolController.transform.SetAsFirstSibling();
            count--;
            symbolIndex++;
            if (SpinReelIndex.Count > reelIndex)
            {
                SpinReelIndex[reelIndex] = SpinReelIndex[reelIndex] + 1;
            }
            if (symbolIndex >= reelSymbolDataListDicSelect[reelIndex].Count)
            {
                symbolIndex = 0;
            }
        }
    }

    public virtual int getEnterRoomSymbolIndex(int symbolIndex, int reelIndex, Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect)
    {
        // Looks for the first strip entry whose id matches this reel's configured entry symbol and
        // returns the index one before it, wrapping around. With no match, the random index passed
        // in comes back unchanged. Example on a 20-symbol strip: a match at 0 returns 19 and a
        // match at 6 returns 5. SymbolAdd stacks upward from that index, so the matched symbol
        // ends up one row above the reel origin.
        int symbolIdTarget = EnterRoomSymbolList[reelIndex];
        for (var i = 0; i < reelSymbolDataListDicSelect[reelIndex].Count; i++)
        {
            if (reelSymbolDataListDicSelect[reelIndex][i].Id == symbolIdTarget)
            {
                symbolIndex = i - 1 + reelSymbolDataListDicSelect[reelIndex].Count;
                symbolIndex %= reelSymbolDataListDicSelect[reelIndex].Count;
                break;
            }
        }
        return symbolIndex;
    }
    /// <summary>
    /// Symbols the remove.
    /// </summary>
    /// <param name="reelIndex">Reel index.</param>
    public virtual void SymbolRemove(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // Counts symbols from the bottom of the column that have dropped below SymbolRemovePosY
        // and stops at the first one still above it. This relies on the list being ordered from
        // bottom to top, which SymbolAdd keeps by always appending on top.
        int symbolListRemoveCount = 0;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            if (CurReelSymbolListDic[reelIndex][i].transform.localPosition.y < SymbolRemovePosY(reelIndex))
            {
                symbolListRemoveCount++;
            }
            else
            {
                break;
            }
        }
        if (symbolListRemoveCount > 0)
        {
            while (symbolListRemoveCount > 0 && CurReelSymbolListDic[reelIndex].Count > 0)
            {
                // Removed symbols go back to the free pool and are parked at y = ReelSymbolMaxYSet
                // in the reel's column, until SymbolAdd places them again.
                CurReelSymbolListDic_Free[reelIndex].Add(CurReelSymbolListDic[reelIndex][0]);
                CurReelSymbolListDic[reelIndex][0].transform.localPosition = new Vector3(CurSlotReelPosList[reelIndex].x, ReelSymbolMaxYSet);
                CurReelSymbolListDic[reelIndex].RemoveAt(0);
                symbolListRemoveCount--;
            }
        }
    }

    /// <summary>
    /// Symbols the remove Y position.
    /// </summary>
    /// <returns>The remove position y.</returns>
    /// <param name="reelIndex">Reel index.</param>
    protected virtual float SymbolRemovePosY(int reelIndex)
    {
        // Two symbol heights below the reel origin. Example: reel y 0 and height 150 give -300, so
        // a symbol is recycled once its y falls below -300.
        return CurSlotReelPosList[reelIndex].y - 2 * CurSlotData.ReelsData.SymbolHeight;
    }

    public IEventData OnRewardAdComplete(IEventData EventData)
    {
        // Only reward-ad place 103 arms the double win; other places are ignored. A null event
        // passes the cast and is ignored, but another event data type makes the cast throw.
        RewardAdEventData _RewardAdEventData = (RewardAdEventData)EventData;
        if (_RewardAdEventData != null)
        {
            if (_RewardAdEventData.place == 103)
            {
                isDoubleWinSpinning = true;
            }
        }
        return null;
    }

    public IEventData OnRewardAdClosed(IEventData EventData)
    {
        // Closing the collect view ends double-win mode, which lets BigWinEffectUpdate run again.
        isDoubleWinSpinning = false;
        return null;
    }

    /// <summary>
    /// Set by a completed reward ad for place 103 and cleared when the collect view closes. While
    /// it is set, BigWinEffectUpdate holds back the big win, and ShowDoubleNextSpinValueView offers
    /// the collect view after a spin.
    /// </summary>
    protected bool isDoubleWinSpinning;

    /// <summary>
    /// The sticky effect play index.
    /// </summary>
    protected int StickyEffectPlayIndex;

    /// <summary>
    /// The sticky effect play time.
    /// </summary>
    protected float StickyEffectPlayTime;

    public virtual void SpinStartIntial()
    {
        // Resets every per-spin field before a new spin. OnSpin calls this first and fills in the
        // bet afterwards, so the zeroed bet fields here are never seen by a running spin.
        winnerChallengeStartReelIndex = 0;
        winnerChallengeChipCount = 0;

        SpinEventDataN.BetIndex = 0;
        SpinEventDataN.Bet = 0;
        SpinEventDataN.BetMultiplier = 0;
        SpinEventDataN.BetLine = -1;

        SpinEventDataN.IsSpinning = false;
        SpinEventDataN.IsSpinResult = false;
        SpinEventDataN.SpinResultWin = 0;
        SpinEventDataN.IsSpinningEnd = false;

        SpinEventDataN.IsFreeSpinData = false;
        // InFreeSpinType survives only while free spinning, so the mode type carries through a
        // free-spin round and is dropped otherwise.
        if (!SpinEventDataN.IsFreeSpinning)
        {
            SpinEventDataN.InFreeSpinType = 0;
        }
        SpinEventDataN.FreeSpinCountAdd = 0;
        SpinEventDataN.IsFreeSpinEffect = false;
        SpinEventDataN.IsFreeSpinEffectComplete = false;

        SpinEventDataN.IsLineBigData = false;
        SpinEventDataN.IsLineBigEffect = false;
        SpinEventDataN.IsLineBigEffectComplete = false;

        SpinEventDataN.IsLevelUpData = false;
        SpinEventDataN.IsLevelUpEffect = false;
        SpinEventDataN.IsLevelUpEffectComplete = false;
        SpinEventDataN.IsBankruptData = false;
        SpinEventDataN.IsBankruptEffectComplete = false;

        SpinEventDataN.IsBigWinSmall = false;
        SpinEventDataN.IsBigWinData = false;
        SpinEventDataN.IsBigWinEffect = false;
        SpinEventDataN.BigWinType = 0;
        SpinEventDataN.BigWinAmount = 0;
        SpinEventDataN.IsBigWinEffectComplete = false;

        SpinEventDataN.IsDoubleWin = false;

        spinYOffset = 0f;
        // Free spins take priority over turbo. Both of those speeds are 3300 units per second,
        // while normal play is 2200.
        if (SpinEventDataN.IsFreeSpin)
        {
            ReelSpeedY = ReelSpeedYSet_FreeSpin;
        }
        else if (UserModel.Instance.IsTurbo)
        {
            ReelSpeedY = ReelSpeedYSet_Turbo;
        }
        else
        {
            ReelSpeedY = ReelSpeedYSet;
        }

        // -1 means no reel is in the 4x anticipation speed; SpinFastEffect sets it.
        FastReelIndex = -1;

        // ResultEffectIntial calls ResultEffectClear, which still walks the previous spin's result
        // controllers, so it has to run before CurReelSymbolResultListDic is cleared at the end of
        // this method.
        SpinStopIntial();
        ResultEffectIntial();


        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            CurReelSymbolResultDataListDic[reelIndex].Clear();
        }
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            CurReelSymbolResultDataExtraDic[reelIndex].Clear();
        }
        CurLineRewardDataDic.Clear();
        CurLineRewardGroupKeyListDic.Clear();
        RewardScaterData = null;
        RewardScaterDataList.Clear();

        // On sticky machines outside free spins, the sticky cells from the last free-spin round
        // are emptied, the visible result symbols are told to reset, and the cloned sticky
        // container is destroyed. During free spins this block is skipped, so sticky wilds carry
        // over from spin to spin.
        if (CurSlotData.RewardsData.Sticky && !SpinEventDataN.IsFreeSpin)
        {
            for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
            {
                for (int i = 0; i < CurReelSymbolResultStickyListDic[reelIndex].Count; i++)
                {
                    if (CurReelSymbolResultStickyListDic[reelIndex][i] != null)
                    {
                        CurReelSymbolResultStickyListDic[reelIndex][i] = null;
                    }

                    if(CurReelSymbolResultListDic[reelIndex]!=null && CurReelSymbolResultListDic[reelIndex].Count > i)
                    {
                        if(CurReelSymbolResultListDic[reelIndex][i] != null)
                        {
                            CurReelSymbolResultListDic[reelIndex][i].StickyReset();
                        }
                    }
                }
            }
            if (CurSlotStickyReelsContainer != null)
            {
                CurSlotStickyReelsContainer.gameObject.SetActive(false);
                Destroy(CurSlotStickyReelsContainer.gameObject);
                CurSlotStickyReelsContainer = null;
            }
        }

        // Scatter cells are set back to null one by one, so each list keeps one slot per row.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            for (int i = 0; i < CurReelSymbolResultScaterListDic[reelIndex].Count; i++)
            {
                if (CurReelSymbolResultScaterListDic[reelIndex][i] != null)
                {
                    CurReelSymbolResultScaterListDic[reelIndex][i] = null;
                }
            }
        }
        // Chips still on the previous spin's result symbols are collected before the result lists
        // are emptied below; after the clear they could no longer be reached.
        CollectWinnerChallengeChips();

        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            CurReelSymbolResultListDic[reelIndex].Clear();
        }
        // Asks for broadcast messages at the start of every spin, after all local state is reset.
        Dispatcher.Dispatch("Svr_BroadcastMessageForSelf");
    }

    /// <summary>
    /// Ons the spin.
    /// </summary>
    /// <returns>The spin.</returns>
    /// <param name="EventData">Event data.</param> 
    public virtual IEventData OnSpin(IEventData EventData)
    {
        // Ignored while a spin is running or while a level-up effect has not finished.
        if (SpinEventDataN.IsSpinning)
        {
            return null;
        }
        if (SpinEventDataN.IsLevelUpEffect && !SpinEventDataN.IsLevelUpEffectComplete)
        {
            return null;
        }
        // Paid spins need at least the bet in chips; free and special free spins skip the check.
        // When chips fall short, the first such attempt flags bankruptcy and sends a log whose
        // flag says whether chips are below the smallest bet option. The spin is refused, auto
        // spin stops and KeepOnSpinning is dispatched.
        if (!SpinEventDataN.IsFreeSpin && !SpinEventDataN.IsSpecialFreeSpinning)
        {
            if (ClientBase.JoinZoneResp_N.chips - BetEventDataN.Bet < 0)
            {
                if (!UserModel.Instance.IsBankrupt)
                {
                    UserModel.Instance.IsBankrupt = true;
                    if (ClientBase.JoinRoomResp_N.bet_config != null && ClientBase.JoinRoomResp_N.bet_config.bet_option.Count > 0)
                    {
                        ClientGameSlot.Instance.SendBankruptLog(ClientBase.JoinZoneResp_N.chips < ClientBase.JoinRoomResp_N.bet_config.bet_option[0].bet);
                    }
                }
                Dispatcher.Dispatch("KeepOnSpinning");
                Dispatcher.Dispatch("SpinAutoStop");
                AutoSpinDelay = AutoSpinWinDelaySet;
                return null;
            }
            // Arms the low-chip offer only when chips cover at least 10 bets before this spin, so
            // the offer appears when a spin takes the balance below that line. Example: bet 1000
            // with 12000 chips arms it, and a result that leaves 8000 starts OnBankruptDetect.
            NeedCheckLowChipsSale = ClientBase.JoinZoneResp_N.chips >= BetEventDataN.Bet * 10;
        }

        hasSpinned = true;

        UserModel.Instance.IsBankrupt = false;

        // Resets the per-spin state before the bet is copied in, because SpinStartIntial zeroes
        // the bet fields.
        SpinStartIntial();

        SpinEventDataN.BetIndex = BetEventDataN.BetIndex;
        SpinEventDataN.Bet = BetEventDataN.Bet;
        SpinEventDataN.BetMultiplier = BetMultiplier;
        SpinEventDataN.BetLine = BetEventDataN.Line;

        SpinEventDataN.IsSpinning = true;
        SpinEventDataN.IsSpinResult = false;

        // At most one counter is spent per spin: none for special free spins, one free spin in
        // free-spin mode, otherwise one auto spin. Auto spin turns itself off when its count
        // reaches 0, and the current spin still runs.
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {

        }
        else if (SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.FreeSpinCount--;
        }
        else if (SpinEventDataN.IsAutoSpin)
        {
            SpinEventDataN.AutoSpinCount--;
            if (SpinEventDataN.AutoSpinCount <= 0)
            {
                SpinEventDataN.IsAutoSpin = false;

                SpinEventDataN.AutoSpinCount = 0;
                AutoSpinDelay = 0f;
            }
        }
        // A looping spin sound is picked at random. Random.Range with int arguments excludes the
        // upper bound, so Count + 1 gives a number from 1 to Count. Only cases 1 to 5 assign a
        // clip.
        if (UserModel.Instance.IsSound)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                if (ABSlotSound.Instance.ReelFreeSpiningAuCount > 0)
                {
                    switch (UnityEngine.Random.Range(1, ABSlotSound.Instance.ReelFreeSpiningAuCount + 1))
                    {
                        case 1:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelFreeSpiningAu1;
                            break;
                        case 2:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelFreeSpiningAu2;
                            break;
                        case 3:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelFreeSpiningAu3;
                            break;
                        case 4:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelFreeSpiningAu4;
                            break;
                        case 5:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelFreeSpiningAu5;
                            break;
                    }
                    PlaySpinBgm();
                }
            }
            else
            {
                if (ABSlotSound.Instance.ReelSpiningAuCount > 0)
                {
                    switch (UnityEngine.Random.Range(1, ABSlotSound.Instance.ReelSpiningAuCount + 1))
                    {
                        case 1:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu1;
                            break;
                        case 2:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu2;
                            break;
                        case 3:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu3;
                            break;
                        case 4:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu4;
                            break;
                        case 5:
                            SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu5;
                            break;
                    }
                    PlaySpinBgm();
                }
            }
        }
        // Listeners get SpinStart before the request goes out. FreeSpinType and IsFreeSpinContinue
        // are cleared only after ClientGameSlot.Spin returns, so they are still set while it runs.
        Dispatcher.Dispatch("SpinStart", SpinEventDataN);
        ClientGameSlot.Instance.Spin(BetEventDataN, SpinEventDataN);

        SpinEventDataN.FreeSpinType = 0;
        SpinEventDataN.IsFreeSpinContinue = false;

        // For paid spins the bet is shown as deducted at once through a local Svr_ChipsUpdate with
        // IsToTar. The server's own chip update is applied after the reels stop, in
        // UpdateChipsAfterSpinStop.
        if (!SpinEventDataN.IsFreeSpin && !SpinEventDataN.IsSpecialFreeSpinning)
        {
            Svr_ChipsUpdateEventData _Svr_ChipsUpdateEventData = new Svr_ChipsUpdateEventData();
            _Svr_ChipsUpdateEventData.IsToTar = true;
            _Svr_ChipsUpdateEventData.UpdateChipsResp_N = new ProtoMessage.UpdateChipsResp();
            _Svr_ChipsUpdateEventData.UpdateChipsResp_N.command = "Bet";
            _Svr_ChipsUpdateEventData.UpdateChipsResp_N.changeChips = -BetEventDataN.Bet;
            _Svr_ChipsUpdateEventData.UpdateChipsResp_N.finalChips = ClientBase.JoinZoneResp_N.chips - BetEventDataN.Bet;
            Dispatcher.Dispatch("Svr_ChipsUpdate", _Svr_ChipsUpdateEventData);
        }

        // The first-spin tracking call fires only while SpinnedCount is still 0; the counter is
        // raised right after.
        if(UserModel.Instance.SpinnedCount == 0)
        {
            AppsFlyerManager.Instance.TrackFirstSpin(ClientBase.CurrentRoomId.ToString(), "1");
        }

        UserModel.Instance.SpinnedCount++;

        return null;
    }

    protected virtual void PlaySpinBgm()
    {
        // The chosen spin clip loops until StopSpinBgm runs in SpinComplete.
        SpinningAudioAs.loop = true;
        SpinningAudioAs.Play();
    }

    /// <summary>
    /// Spins the update.
    /// </summary>
    public virtual void SpinUpdate()
    {
        // Each frame while spinning, every reel is moved, symbols below the removal line are
        // recycled, and the top is refilled. Spin leaves settled reels alone, but SymbolRemove and
        // SymbolAdd still run on them.
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            Spin(reelIndex);
            SymbolRemove(reelIndex);
            SymbolAdd(reelIndex, false, 1f, false);
        }
    }

    /// <summary>
    /// Spin the specified reelIndex.
    /// </summary>
    /// <param name="reelIndex">Reel index.</param>
    public virtual void Spin(int reelIndex)
    {
        // Each reel's phase comes from comparing its index with four counters that only grow
        // during a spin: result placed (CurReelStopDataCompleteIndex), overshoot done
        // (CurReelStopCompleteIndex), bounce done (CurReelStopAgainCompleteIndex) and settled
        // (CurReelStopEffectCompleteIndex). The checks go from the most advanced phase down, so a
        // reel takes the furthest phase it has reached.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // Settled reels no longer move.
        if (reelIndex <= CurReelStopEffectCompleteIndex)
        {
            return;
        }
        // Final settle: the column moves down at the back-again speed until the lowest result
        // symbol sits exactly on the reel origin.
        if (reelIndex <= CurReelStopAgainCompleteIndex)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet_FreeSpin * Time.deltaTime;
            }
            else if (UserModel.Instance.IsTurbo)
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet_Turbo * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedBackAgainEffectYSet * Time.deltaTime;
            }
            // Each frame's step is capped at ReelMoveMaxYSet (66), so a long frame cannot jump a
            // reel past its stop. Example: normal speed 2200 in a 0.05 s frame would be 110, and
            // is capped to 66.
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                // If this step would pass the origin, it is cut to land exactly on it. Example:
                // result symbol at y 3 with a step of 10 gives a step of 3. The settled counter
                // moves only for the next reel in order, so reels settle strictly left to right.
                if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y + spinYOffset < CurSlotReelPosList[reelIndex].y)
                {
                    spinYOffset = CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y - CurSlotReelPosList[reelIndex].y;
                    if (reelIndex == CurReelStopEffectCompleteIndex + 1)
                    {
                        // SpecialGet starts once per reel, at the moment it settles, and plays the
                        // wild and scatter effects.
                        StartCoroutine(SpecialGet(reelIndex));
                        CurReelStopEffectCompleteIndex++;
                    }
                }
            }
            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].transform.localPosition = CurReelSymbolListDic[reelIndex][i].transform.localPosition + new Vector3(0f, -spinYOffset);
            }
        }
        else if (reelIndex <= CurReelStopCompleteIndex)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                spinYOffset = ReelSpeedBackEffectYSet_FreeSpin * Time.deltaTime;
            }
            else if (UserModel.Instance.IsTurbo)
            {
                spinYOffset = ReelSpeedBackEffectYSet_Turbo * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedBackEffectYSet * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }
            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].transform.localPosition += new Vector3(0f, spinYOffset);
            }
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y + spinYOffset > CurSlotReelPosList[reelIndex].y + ReelStopDownAgainYRateSet)
                {
                    spinYOffset = CurSlotReelPosList[reelIndex].y - CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y;
                    if (reelIndex == CurReelStopAgainCompleteIndex + 1)
                    {
                        CurReelStopAgainCompleteIndex++;
                    }
                }
            }
        }
        else if (reelIndex <= CurReelStopDataCompleteIndex)
        {
            if (CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                if (CurReelSymbolResultListDic[reelIndex].Count > 0)
                {
                    if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y < CurSlotReelPosList[reelIndex].y - ReelStopDownYRateSet)
                    {
                        if (reelIndex == CurReelStopCompleteIndex + 1)
                        {
                            CurReelStopCompleteIndex++;
                        }
                        return;
                    }
                }
                if (CurReelSymbolResultListDic[reelIndex].Count > 0)
                {
                    if (CurReelSymbolResultListDic[reelIndex][0].transform.localPosition.y < CurSlotReelPosList[reelIndex].y)
                    {
                        if (SpinEventDataN.IsFreeSpin)
                        {
                            spinYOffset = ReelSpeedDownEffectYSet_FreeSpin * Time.deltaTime;
                        }
                        else if (UserModel.Instance.IsTurbo)
                        {
                            spinYOffset = ReelSpeedDownEffectYSet_Turbo * Time.deltaTime;
                        }
                        else
                        {
                            spinYOffset = ReelSpeedDownEffectYSet * Time.deltaTime;
                        }
                        if (spinYOffset > ReelMoveMaxYSet)
                        {
                            spinYOffset = ReelMoveMaxYSet;
                        }
                        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
                        {
                            CurReelSymbolListDic[reelIndex][i].transform.localPosition -= new Vector3(0f, spinYOffset);
                        }
                        return;
                    }
                }
                // The reel after an anticipation trigger falls at 4 times speed
                // (ReelSpeedYFastScaleSet); the same 66-unit cap still applies.
                if (reelIndex == FastReelIndex)
                {
                    spinYOffset = ReelSpeedY * ReelSpeedYFastScaleSet * Time.deltaTime;
                }
                else
                {
                    spinYOffset = ReelSpeedY * Time.deltaTime;
                }
                if (spinYOffset > ReelMoveMaxYSet)
                {
                    spinYOffset = ReelMoveMaxYSet;
                }
                for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
                {
                    CurReelSymbolListDic[reelIndex][i].transform.localPosition -= new Vector3(0f, spinYOffset);
                }
            }
        }
        else
        {
            // No result placed yet: plain spinning at the current speed.
            if (reelIndex == FastReelIndex)
            {
                spinYOffset = ReelSpeedY * ReelSpeedYFastScaleSet * Time.deltaTime;
            }
            else
            {
                spinYOffset = ReelSpeedY * Time.deltaTime;
            }
            if (spinYOffset > ReelMoveMaxYSet)
            {
                spinYOffset = ReelMoveMaxYSet;
            }
            for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].transform.localPosition -= new Vector3(0f, spinYOffset);
            }
        }
    }

    /// <summary>
    /// Ons the spin result.
    /// </summary>
    /// <returns>The spin result.</returns>
    /// <param name="EventData">Event data.</param> 
    public virtual IEventData OnSvr_SpinResult(IEventData EventData)
    {
        // The event is ignored when the response or its element list is missing. IsSpinResult then
        // stays false and SpinStopUpdate keeps every reel spinning.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }


        // Collected challenge chips are taken once from ClientBase and cleared there, with a
        // random first reel from 0 to 2 for placing them.
        if (ClientBase.UserWinnerChallengeSpinCollect > 0)
        {
            winnerChallengeChipCount = ClientBase.UserWinnerChallengeSpinCollect;
            winnerChallengeStartReelIndex = UnityEngine.Random.Range(0, 3);
            ClientBase.UserWinnerChallengeSpinCollect = 0;
        }

        // The flat element list is dealt to the reels in turn, so it is read row by row. With 5
        // reels of 3 rows, elements 0 to 4 are the first row across the reels and 5 to 9 the
        // second. Dealing stops at the first element whose reel is already full.
        List<SymbolData> symbolDataList = SetSymbolDataFromSpinResult();
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            CurReelSymbolResultDataListDic[reelIndex].Clear();
        }
        int reelIdx = 0;
        for (var i = 0; i < symbolDataList.Count; i++)
        {
            SymbolData curSymbolData = symbolDataList[i];
            if (CurReelSymbolResultDataListDic[reelIdx].Count >= CurSlotData.ReelsData.ReelData[reelIdx].Count)
            {
                break;
            }
            CurReelSymbolResultDataListDic[reelIdx].Add(curSymbolData);
            reelIdx++;
            if (reelIdx >= CurReelDataListCount)
            {
                reelIdx = 0;
            }
        }
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            // Each reel's list is reversed, so with 3 rows the server's last row becomes index 0,
            // which SpinStop places at the bottom, and the server's first row is shown on top.
            CurReelSymbolResultDataListDic[reelIndex].Reverse();
        }
        // Every type 2 symbol in the result is kept in RewardScaterDataList.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            for (int i = 0; i < CurReelSymbolResultDataListDic[reelIndex].Count; i++)
            {
                if (CurReelSymbolResultDataListDic[reelIndex][i].Type == 2)
                {
                    RewardScaterDataList.Add(CurReelSymbolResultDataListDic[reelIndex][i]);
                }
            }
        }

        // Same strip choice as SymbolAdd, so the extra window below is read from the strip the
        // reels are showing.
        Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect = CurReelSymbolDataListDic;
        if (ClientBase.JoinRoomResp_N.novice_level > ClientBase.JoinZoneResp_N.game_level && CurReelSymbolDataListDic_Novice.Count > 2)
        {
            reelSymbolDataListDicSelect = CurReelSymbolDataListDic_Novice;
        } else if (SpinEventDataN.IsFreeSpinning && CurReelSymbolDataListDic_FreeSpin != null && CurReelSymbolDataListDic_FreeSpin.Count == CurReelDataListCount)
        {
            reelSymbolDataListDicSelect = CurReelSymbolDataListDic_FreeSpin;
        }

        // When start indexes cover every reel, ReelData[i].Count + 1 symbols are taken from the
        // reversed strip, beginning at strip length - (start - 1 + rows) and wrapping. Example:
        // 30-symbol strip, start 1, 3 rows gives 27, so entries 27, 28, 29 and 0 are taken. A
        // start beyond the strip length goes negative first and the while loop adds the length
        // back.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes.Count >= CurReelDataListCount)
        {
            int symbolIndex = 0;
            int symbolIndexfinal = 0;

            for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes.Count && i < CurReelDataListCount; i++)
            {
                symbolIndex = ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes[i] - 1;
                symbolIndex += CurSlotData.ReelsData.ReelData[i].Count;
                symbolIndex = reelSymbolDataListDicSelect[i].Count - symbolIndex;
                while (symbolIndex < 0)
                {
                    symbolIndex += reelSymbolDataListDicSelect[i].Count;
                }
                if (CurReelSymbolResultDataExtraDic[i].Count > 0)
                {
                    CurReelSymbolResultDataExtraDic[i].Clear();
                }
                for (int j = 0; j <= CurSlotData.ReelsData.ReelData[i].Count; j++)
                {
                    symbolIndexfinal = symbolIndex + j;
                    if (symbolIndexfinal >= reelSymbolDataListDicSelect[i].Count)
                    {
                        symbolIndexfinal %= reelSymbolDataListDicSelect[i].Count;
                    }
                    CurReelSymbolResultDataExtraDic[i].Add(reelSymbolDataListDicSelect[i][symbolIndexfinal]);
                }
            }
        }

        // Fills CurLineRewardDataDic from the response's line pays before the grouping below reads
        // it.
        GetResultLinePay();



        if (CurLineRewardGroupKeyListDic == null)
        {
            CurLineRewardGroupKeyListDic = new Dictionary<string, List<int>>();
        }
        CurLineRewardGroupKeyListDic.Clear();

        if (bigEffectSymbolList == null)
        {
            bigEffectSymbolList = new List<string>();
        }
        bigEffectSymbolList.Clear();

        if (CurLineRewardDataDic.Count > 0)
        {
            int[] CurLineRewardKeys = new int[CurLineRewardDataDic.Keys.Count];
            CurLineRewardDataDic.Keys.CopyTo(CurLineRewardKeys, 0);
            if (CurLineRewardKeys.Length > 0)
            {
                // For each winning line, the reels are walked from the left. Symbols count until
                // the first one that is neither the line's reward symbol nor of type 1 or 12, and
                // a key is built from the row indexes of that run. Example: result rows 2, 1, 0,
                // 1, 2 with a match on the first three gives "2.1.0." and RewardSymbolCount 3.
                for (var i = 0; i < CurLineRewardKeys.Length; i++)
                {
                    int lineKey = CurLineRewardKeys[i];
                    LineRewardData curLineRewardData = CurLineRewardDataDic[lineKey];
                    SymbolData curSymbolData = null;
                    int rewardSymbolCount = 0;
                    int rewardSymbolCountBySymbolId = 0;
                    string rewardSymbolEffect = string.Empty;

                    bool isWildRange = false;
                    string curIndexListKey = string.Empty;
                    for (int j = 0; j < curLineRewardData.IndexList.Count; j++)
                    {
                        curSymbolData = CurReelSymbolResultDataListDic[j][curLineRewardData.IndexList[j]];
                        rewardSymbolEffect = string.Empty;

                        if (curSymbolData.Type == 2)
                        {
                            rewardSymbolCountBySymbolId++;
                        }
                        if (curSymbolData.Id != curLineRewardData.RewardSymbolId && curSymbolData.Type != 1 && curSymbolData.Type != 12)
                        {
                            isWildRange = true;
                        }
                        if (isWildRange == false)
                        {
                            rewardSymbolCount++;
                            curIndexListKey = curIndexListKey + curLineRewardData.IndexList[j].ToString() + ".";
                        }
                    }
                    CurLineRewardDataDic[lineKey].RewardSymbolCount = rewardSymbolCount;

                    {
                        var key = "";

                        // Line machines group by symbol id and covered rows, for example
                        // "7_2.1.0.", so lines that light the same cells go together. All-line
                        // machines group every pay of one symbol under its id alone.
                        if (!CurSlotData.RewardsData.AllLine)
                        {
                            key = CurLineRewardDataDic[lineKey].RewardSymbolId.ToString() + "_" + curIndexListKey;
                            if (!CurLineRewardGroupKeyListDic.ContainsKey(key))
                            {
                                List<int> lineKeyList = new List<int>();
                                lineKeyList.Add(lineKey);
                                CurLineRewardGroupKeyListDic.Add(key, lineKeyList);
                            }
                            else
                            {
                                CurLineRewardGroupKeyListDic[key].Add(lineKey);
                            }
                        }
                        else
                        {
                            key = CurLineRewardDataDic[lineKey].RewardSymbolId.ToString();
                            if (!CurLineRewardGroupKeyListDic.ContainsKey(key))
                            {
                                List<int> lineKeyList = new List<int>();
                                lineKeyList.Add(lineKey);
                                CurLineRewardGroupKeyListDic.Add(key, lineKeyList);
                            }
                            else
                            {
                                CurLineRewardGroupKeyListDic[key].Add(lineKey);
                            }
                        }
                    }
                }
            }
        }

        // A free-spin award stores the mode and count, and arms the line cycle to run the scatter
        // highlight and start free spins.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num > 0)
        {
            SpinEventDataN.IsFreeSpinData = true;
            SpinEventDataN.FreeSpinType = ClientBase.Svr_SpinEventData_N.SpinResp_N.feature_mode;
            SpinEventDataN.FreeSpinCountAdd = ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num;

            IsLineEffectFreeSpinNeed = true;
            IsLineEffectFreeSpin = true;
        }

        SpinEventDataN.IsLineBigData = false;

        // Sets the big-win tier from the server; CheckBigWin decides whether it applies.
        CheckBigWin();

        SpinEventDataN.IsSpinResult = true;
        SpinEventDataN.IsDoubleWin = ClientBase.Svr_SpinEventData_N.SpinResp_N.is_double_win;
        // The displayed win is always this spin's win_sum. During free spins it is also added to
        // the running total.
        if (!SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.SpinResultWin = ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
        }
        else
        {
            SpinEventDataN.SpinResultWin = ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
            SpinEventDataN.FreeSpinAmountSum += ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
            // A double win in free spins doubles the whole running total, not only this spin.
            // Example: total 500 plus a win of 100 gives 600, doubled to 1200. When no free spins
            // remain and none were just won, the ad bonus DoubleNextSpinExBonus is added to both
            // this win and the total.
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.is_double_win)
            {
                SpinEventDataN.FreeSpinAmountSum *= 2;
                if (SpinEventDataN.FreeSpinCount == 0 && !SpinEventDataN.IsFreeSpinData)
                {
                    SpinEventDataN.SpinResultWin += RewardAdManager.Instance.DoubleNextSpinExBonus;
                    SpinEventDataN.FreeSpinAmountSum += RewardAdManager.Instance.DoubleNextSpinExBonus;
                }
            }
        }

        // The waits before the next auto, free or special free spin are 0.6 s after a loss and 2 s
        // after a win. IsLineGameOverEffect marks a losing spin.
        if (SpinEventDataN.SpinResultWin <= 0)
        {
            AutoSpinDelay = AutoSpinUnWinDelaySet;
            FreeSpinDelay = AutoSpinUnWinDelaySet;
            SpecialFreeSpinDelay = AutoSpinUnWinDelaySet;
            IsLineGameOverEffect = true;
        }
        else
        {
            AutoSpinDelay = AutoSpinWinDelaySet;
            FreeSpinDelay = AutoSpinWinDelaySet;
            SpecialFreeSpinDelay = AutoSpinWinDelaySet;
            IsLineGameOverEffect = false;
        }

        // A win without a big-win tier is marked as a small big win.
        if (SpinEventDataN.BigWinType <= 0 && SpinEventDataN.SpinResultWin > 0)
        {
            SpinEventDataN.IsBigWinSmall = true;
        }
        // Compares the current chip balance with 10 bets. The offer is checked only while it has
        // not yet been shown, and OnBankruptDetect waits until the spin ends before acting.
        if (NeedCheckLowChipsSale && ClientBase.JoinZoneResp_N.chips < BetEventDataN.Bet * 10 && LowChipsSaleShowedCount <= 0)
        {
            StartCoroutine(OnBankruptDetect());
        }

        // SpinStopEnable tells listeners the result is in and the reels can now be stopped.
        Dispatcher.Dispatch("SpinStopEnable", SpinEventDataN);
        return null;
    }

    /// <summary>
    /// Checks the big win.
    /// </summary>
    public virtual void CheckBigWin()
    {
        // A big win is marked only outside free spins, with its tier taken from the server's
        // big_win. Inside free spins, OnFreeSpinEndEndTip decides the tier from the round total.
        // BigWinAmount is set to this spin's win_sum in every case.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.big_win > 0 && !SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.IsBigWinData = true;
            SpinEventDataN.BigWinType = ClientBase.Svr_SpinEventData_N.SpinResp_N.big_win;
        }

        SpinEventDataN.BigWinAmount = ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
    }

    /// <summary>
    /// Gets the result line pay.
    /// </summary>
    protected virtual void GetResultLinePay()
    {
        // Line mode: each LinePay index points at a RewardData line such as "2.2.2.2.2", with one
        // 1-based row per reel counted from the top. Each row is turned into an index in the
        // reversed result list. Example with 3 rows: row 1 gives 3 - 1 - 0 = 2, and row 3 gives 0.
        if (!CurSlotData.RewardsData.AllLine)
        {
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0)
            {
                for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count; i++)
                {
                    ProtoMessage.LinePay _LinePay = ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay[i];
                    // Pays whose index is past RewardData, lines with a different number of reels,
                    // and lines with a row beyond a reel's height are skipped.
                    if (_LinePay.index > CurSlotData.RewardsData.RewardData.Count - 1)
                    {
                        continue;
                    }
                    string line = CurSlotData.RewardsData.RewardData[_LinePay.index].Line;
                    string[] lineArray = line.Split(new char[] { '.' });
                    if (lineArray == null || lineArray.Length != CurReelDataListCount)
                    {
                        continue;
                    }
                    bool isLineValid = true;
                    List<int> indexList = new List<int>();
                    int iDelta = 0;
                    for (int i2 = 0; i2 < lineArray.Length; i2++)
                    {
                        iDelta = System.Convert.ToInt32(lineArray[i2]) - 1;
                        if (iDelta >= CurReelDataList[i2].Count)
                        {
                            isLineValid = false;
                            break;
                        }
                        int index = CurReelDataList[i2].Count - 1 - iDelta;
                        indexList.Add(index);
                    }
                    if (!isLineValid)
                    {
                        continue;
                    }

                    if (!CurLineRewardDataDic.ContainsKey(_LinePay.index))
                    {
                        LineRewardData curLineRewardData = new LineRewardData();
                        curLineRewardData.IndexList = indexList;
                        curLineRewardData.RewardSymbolId = _LinePay.type;
                        // The pay value is converted to int; Convert.ToInt32 throws
                        // OverflowException for a value outside int range.
                        curLineRewardData.RewardBonusAmount = System.Convert.ToInt32(_LinePay.value);
                        curLineRewardData.WildMultipliers = _LinePay.multipliers;
                        CurLineRewardDataDic.Add(_LinePay.index, curLineRewardData);
                    }
                    else
                    {
                        // A repeated pay index overwrites the earlier entry, so the last pay for a
                        // line wins.
                        CurLineRewardDataDic[_LinePay.index].IndexList = indexList;
                        CurLineRewardDataDic[_LinePay.index].RewardSymbolId = _LinePay.type;
                        CurLineRewardDataDic[_LinePay.index].RewardBonusAmount = System.Convert.ToInt32(_LinePay.value);
                        CurLineRewardDataDic[_LinePay.index].WildMultipliers = _LinePay.multipliers;
                    }
                }
            }
        }
        else
        {
            // All-line mode: the index is a mixed-radix number with one digit per reel, reel 0
            // least significant, each digit the row from the top. totalResultCount is the product
            // of the row counts, for example 3^5 = 243 for 5 reels of 3 rows, and larger indexes
            // are skipped.
            int totalResultCount = 0;
            for (int reelIndex = 0; reelIndex < CurReelDataList.Count; reelIndex++)
            {
                if (totalResultCount == 0)
                {
                    totalResultCount = CurReelDataList[reelIndex].Count;
                }
                else
                {
                    totalResultCount *= CurReelDataList[reelIndex].Count;
                }
            }
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0)
            {
                for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count; i++)
                {
                    ProtoMessage.LinePay _LinePay = ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay[i];
                    if (_LinePay.index > totalResultCount - 1)
                    {
                        continue;
                    }
                    int tempIndex = _LinePay.index;
                    bool isLineValid = true;
                    List<int> indexList = new List<int>();
                    int iDelta = 0;
                    for (int i2 = 0; i2 < CurReelDataListCount; i2++)
                    {
                        // Example with 5 reels of 3 rows: index 47 gives digits 2, 0, 2, 1, 0 (47
                        // = 2 + 0x3 + 2x9 + 1x27), which become result indexes 0, 2, 0, 1, 2.
                        iDelta = tempIndex % CurReelDataList[i2].Count;
                        if (iDelta >= CurReelDataList[i2].Count)
                        {
                            isLineValid = false;
                            break;
                        }
                        int index = CurReelDataList[i2].Count - 1 - iDelta;
                        indexList.Add(index);
                        tempIndex = tempIndex - iDelta;
                        tempIndex = tempIndex / CurReelDataList[i2].Count;
                    }
                    if (!isLineValid)
                    {
                        continue;
                    }

                    if (!CurLineRewardDataDic.ContainsKey(_LinePay.index))
                    {
                        LineRewardData curLineRewardData = new LineRewardData();
                        curLineRewardData.IndexList = indexList;
                        curLineRewardData.RewardSymbolId = _LinePay.type;
                        curLineRewardData.RewardBonusAmount = System.Convert.ToInt32(_LinePay.value);
                        curLineRewardData.WildMultipliers = _LinePay.multipliers;
                        CurLineRewardDataDic.Add(_LinePay.index, curLineRewardData);
                    }
                    else
                    {
                        CurLineRewardDataDic[_LinePay.index].IndexList = indexList;
                        CurLineRewardDataDic[_LinePay.index].RewardSymbolId = _LinePay.type;
                        CurLineRewardDataDic[_LinePay.index].RewardBonusAmount = System.Convert.ToInt32(_LinePay.value);
                        CurLineRewardDataDic[_LinePay.index].WildMultipliers = _LinePay.multipliers;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets the symbol data from spin result.
    /// </summary>
    /// <returns>The symbol data from spin result.</returns>
    public virtual List<SymbolData> SetSymbolDataFromSpinResult()
    {
        // Maps each element id of the response to symbol data in the server's flat order;
        // OnSvr_SpinResult deals the list to the reels afterwards. It returns null on a missing
        // response, which OnSvr_SpinResult checks before calling.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null || ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }

        List<SymbolData> tempSymbolDataList = new List<SymbolData>();

        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.element != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count > 0)
        {
            for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count; i++)
            {
                tempSymbolDataList.Add(CurSlotData.SymbolDataGet_Id(System.Convert.ToInt32(ClientBase.Svr_SpinEventData_N.SpinResp_N.element[i])));
            }
        }

        return tempSymbolDataList;
    }

    /// <summary>
    /// Spins the stop intial.
    /// </summary>
    public virtual void SpinStopIntial()
    {
        // Resets stop sequencing. The first stop waits ReelStopFirstDelaySet (1.5 s), or 0.75 s in
        // free spins and turbo. All reel progress counters go to -1, meaning no reel has reached
        // any stop phase.
        IsSpinStop = false;

        IsSpinStopSound = false;
        if (SpinEventDataN.IsFreeSpin)
        {
            ReelStopStartDelay = ReelStopFirstDelaySet_FreeSpin;
        }
        else if (UserModel.Instance.IsTurbo)
        {
            ReelStopStartDelay = ReelStopFirstDelaySet_Turbo;
        }
        else
        {
            ReelStopStartDelay = ReelStopFirstDelaySet;
        }

        IsReelStopStart = false;

        ReelStopDelay = 0f;

        CurReelStopIndex = -1;
        CurReelStopDataCompleteIndex = -1;

        CurReelStopCompleteIndex = -1;
        CurReelStopAgainCompleteIndex = -1;
        IsReelStopComplete = false;

        CurReelStopEffectCompleteIndex = -1;
        IsReelStopEffectComplete = false;

        IsScaterReel = false;
        IsScaterReelEffect = false;
        IsScaterReelEffectEver = false;

        IsScaterBreak = false;
        IsScaterNotEnough = false;

        ScaterReelIndex = -1;
        ScaterCount = 0;
        WildCount = 0;
        NervousReel = -1;
    }

    /// <summary>
    /// Ons the spin stop.
    /// </summary>
    /// <returns>The spin stop.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnSpinStop(IEventData EventData)
    {
        // A stop request drops the rest of the first delay and lets SpinStopUpdate advance reels
        // without waiting for each bounce, except during a live scatter anticipation. Reels still
        // cannot stop before the result arrives, because SpinStopUpdate waits for IsSpinResult.
        IsSpinStop = true;
        ReelStopStartDelay = 0f;
        return null;
    }

    /// <summary>
    /// Spins the stop update.
    /// </summary>
    public virtual void SpinStopUpdate()
    {
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }
        // Once every reel has settled, the spin ends. SpinComplete clears IsSpinning, so this runs
        // a single time.
        if (CurReelStopEffectCompleteIndex >= CurReelDataListCount - 1)
        {
            if (SpinEventDataN.IsSpinning)
            {
                SpinComplete();
            }
        }

        if (!IsReelStopComplete)
        {
            // Once every reel has bounced, the spin counts as ended for the effect gates, even
            // before the last reel settles.
            if (CurReelStopAgainCompleteIndex >= CurReelDataListCount - 1)
            {
                IsReelStopComplete = true;
                SpinEventDataN.IsSpinningEnd = true;
                return;
            }

            #region Spin Stop Start
            // Before the first reel stops, the first delay has to run out and the server result
            // has to be present. Then the counters restart with reel 0 as the current stop.
            if (!IsReelStopStart)
            {
                if (ReelStopStartDelay > 0)
                {
                    ReelStopStartDelay -= Time.deltaTime;
                    return;
                }

                if (!SpinEventDataN.IsSpinResult)
                {
                    return;
                }

                IsReelStopStart = true;
                ReelStopDelay = 0f;
                CurReelStopIndex = 0;
                CurReelStopDataCompleteIndex = -1;

                CurReelStopCompleteIndex = -1;
                CurReelStopAgainCompleteIndex = -1;
                CurReelStopEffectCompleteIndex = -1;
            }
            #endregion

            #region Reel Stop Start
            // Pause between reels, set by SpinStop: 0.004 s normally, or ReelStopFastDelaySet (4
            // s) for an anticipation.
            if (ReelStopDelay > 0)
            {
                ReelStopDelay -= Time.deltaTime;
                return;
            }

            // Each reel gets its result once. SpinStop writes the result symbols into the column,
            // AfterSpinStop runs near-miss tracking and the stop sound, and the data counter
            // records that reel.
            if (CurReelStopIndex > CurReelStopDataCompleteIndex)
            {
                SpinStop(CurReelStopIndex);
                AfterSpinStop(CurReelStopIndex);
                CurReelStopDataCompleteIndex = CurReelStopIndex;
            }
            #endregion

            #region Check Spin Stop Next
            // Without a stop request, the next reel starts stopping only after the current one has
            // bounced, so reels land one after another.
            if (!IsSpinStop)
            {
                if (CurReelStopIndex == CurReelStopAgainCompleteIndex)
                {
                    if (CurReelStopIndex < CurReelDataListCount - 1)
                    {
                        CurReelStopIndex++;
                    }
                    else
                    {
                        SpinEventDataN.IsSpinningEnd = true;
                    }
                }
            }
            else
            {
                // With a stop request, reels advance on every pass. While a scatter anticipation
                // is live (the chain is unbroken and can still reach the minimum), each reel still
                // waits for the previous bounce so the anticipation plays out.
                if (CurReelStopIndex < CurReelDataListCount - 1)
                {
                    if (IsScaterReelEffectEver && !IsScaterBreak && !IsScaterNotEnough)
                    {
                        if (CurReelStopIndex == CurReelStopAgainCompleteIndex)
                        {
                            CurReelStopIndex++;
                        }
                    }
                    else
                    {
                        CurReelStopIndex++;
                    }
                }
                else
                {
                    if (CurReelStopIndex == CurReelStopAgainCompleteIndex)
                    {
                        SpinEventDataN.IsSpinningEnd = true;
                    }
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// Spins the complete.
    /// </summary>
    public virtual void SpinComplete()
    {
        // Clears IsSpinning, which the effect, level-up, free-spin and auto-spin updates wait for,
        // and marks reel effects complete, which ResultEffectUpdate needs before it shows lines.
        SpinEventDataN.IsSpinning = false;
        IsReelStopEffectComplete = true;

        StopSpinBgm();
        ShowDoubleNextSpinValueView();

        Dispatcher.Dispatch("SpinEnd", SpinEventDataN);

        // The server's chip update for paid spins is applied only now, after the reels have
        // stopped, replacing the locally deducted bet shown in OnSpin.
        UpdateChipsAfterSpinStop();
    }

    /// <summary>
    /// Stops the spin bgm.
    /// </summary>
    protected virtual void StopSpinBgm()
    {
        SpinningAudioAs.Stop();
    }

    /// <summary>
    /// Update Chips After SpinStop.
    /// </summary>
    public virtual void UpdateChipsAfterSpinStop()
    {
        if (!SpinEventDataN.IsFreeSpin && ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N);
        }
    }

    protected virtual void ShowDoubleNextSpinValueView()
    {
        // Offers the collect view for an armed double win when the spin did not start free spins
        // and the view is not already open. The free-spin branch is reached from
        // OnFreeSpinEndEndTip, which clears IsFreeSpinning before IsFreeSpin and uses the round
        // total.
        if (isDoubleWinSpinning && !SpinEventDataN.IsFreeSpinning && !SpinEventDataN.IsFreeSpinData && !GamePlayControllers.Instance.TipBigWin_N.rewardAdCollectView.gameObject.activeSelf)
        {
            if (SpinEventDataN.IsFreeSpin)
            {
                GamePlayControllers.Instance.TipBigWin_N.rewardAdCollectView.OnShowView(SpinEventDataN.FreeSpinAmountSum / 2 + RewardAdManager.Instance.DoubleNextSpinExBonus / 2);
            }
            else
            {
                // The amount shown is half of the doubled win plus half of the ad bonus. Example:
                // win 800 with bonus 200 shows 400 + 100 = 500.
                GamePlayControllers.Instance.TipBigWin_N.rewardAdCollectView.OnShowView(SpinEventDataN.SpinResultWin / 2 + RewardAdManager.Instance.DoubleNextSpinExBonus / 2);
            }
        }
    }

    /// <summary>
    /// Spins the stop.
    /// </summary>
    /// <param name="reelIndex">Reel index.</param>
    public virtual void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1f)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // symbolListStartIndex becomes the first symbol at or above reel y + SymbolHeight x rows,
        // just above the window, so the result is written off screen and scrolls down into place.
        // If no symbol is that high it stays 0.
        int symbolListStartIndex = 0;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            if (CurReelSymbolListDic[reelIndex][i].transform.localPosition.y >= CurSlotReelPosList[reelIndex].y + CurSlotData.ReelsData.SymbolHeight * CurReelDataList[reelIndex].Count)
            {
                symbolListStartIndex = i;
                break;
            }
        }
        // Forced SymbolAdd calls extend the column until start + rows is at most Count - 1, so
        // there is a lead-in slot, all result rows and at least one more symbol above the start.
        while (symbolListStartIndex + CurReelDataList[reelIndex].Count > CurReelSymbolListDic[reelIndex].Count - 1)
        {
            SymbolAdd(reelIndex, true, 1f, false);
        }

        // The lead-in and trailing symbols use the novice or normal strip.
        Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect = CurReelSymbolDataListDic;
        if (ClientBase.JoinRoomResp_N.novice_level > ClientBase.JoinZoneResp_N.game_level && CurReelSymbolDataListDic_Novice.Count > 2)
        {
            reelSymbolDataListDicSelect = CurReelSymbolDataListDic_Novice;
        }
        symbolListStartIndex = AddSymbolBeforeResult(reelSymbolDataListDicSelect, reelIndex, symbolListStartIndex, intialAlpha);
        while (symbolListStartIndex + CurReelDataList[reelIndex].Count > CurReelSymbolListDic[reelIndex].Count - 1)
        {
            SymbolAdd(reelIndex, true, 1f, false);
        }

        bool hasScater = false;

        CurReelSymbolResultListDic[reelIndex].Clear();

        for (int j = 0; j < CurReelDataList[reelIndex].Count; j++)
        {
            SymbolData curSymbolData = null;
            SymbolData curSymbolDataLine = null;
            // Non-sticky machines, and sticky machines outside free spins, show the real result.
            // In sticky free spins, a cell that already holds a sticky wild shows the extra strip
            // symbol under the sticky copy, while curSymbolDataLine still carries the real result.
            if (!CurSlotData.RewardsData.Sticky)
            {
                curSymbolData = CurReelSymbolResultDataListDic[reelIndex][j];
                curSymbolDataLine = null;
            }
            else
            {
                if (!SpinEventDataN.IsFreeSpin)
                {
                    curSymbolData = CurReelSymbolResultDataListDic[reelIndex][j];
                    curSymbolDataLine = null;
                }
                else
                {
                    if (CurReelSymbolResultStickyListDic[reelIndex][j] == null)
                    {
                        curSymbolData = CurReelSymbolResultDataListDic[reelIndex][j];
                        curSymbolDataLine = CurReelSymbolResultDataListDic[reelIndex][j];
                    }
                    else
                    {
                        curSymbolData = CurReelSymbolResultDataExtraDic[reelIndex][j];
                        curSymbolDataLine = CurReelSymbolResultDataListDic[reelIndex][j];
                    }
                }
            }

            CurReelSymbolListDic[reelIndex][symbolListStartIndex + j].Intial(curSymbolData, curSymbolDataLine, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][symbolListStartIndex + j].SetSymbolIconAlpha(intialAlpha);

            CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][symbolListStartIndex + j]);
            // Scatters and wild scatters are counted and stored per cell only while the scatter
            // chain is unbroken. After IsScaterBreak is set they are still shown but not counted.
            if ((ScaterSymbolData != null && curSymbolData.Id == ScaterSymbolData.Id) || (WildScaterSymbolData != null && curSymbolData.Id == WildScaterSymbolData.Id))
            {
                hasScater = true;
                if (!IsScaterBreak)
                {
                    CurReelSymbolResultScaterListDic[reelIndex][j] = CurReelSymbolResultListDic[reelIndex][j];
                    ScaterCount++;
                }
            }
            if ((WildSymbolData != null && curSymbolData.Id == WildSymbolData.Id))
            {
                WildCount++;
            }
        }

        // The start moves past the result rows, so the trailing fill begins at the first symbol
        // above them.
        symbolListStartIndex += CurReelDataList[reelIndex].Count;

        symbolListStartIndex = AddSymbolAfterResult(reelIndex == 0 ? reelSymbolDataListDicSelect : reelSymbolDataListDicSelect, reelIndex, symbolListStartIndex, intialAlpha);

        // Walking from top to bottom, wilds (types 1 and 12) and scatters (type 2) are moved to
        // the end of the sibling list so they draw above their neighbours. Because the walk ends
        // at the bottom, the lowest of them is drawn on top.
        int wildTopCount = 0;
        for (var i = CurReelSymbolResultListDic[reelIndex].Count - 1; i >= 0; i--)
        {
            if (CurReelSymbolResultListDic[reelIndex][i].CurSymbolData != null)
            {
                if ((CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Type == 1
                    || CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Type == 12))
                {
                    wildTopCount++;
                    CurReelSymbolResultListDic[reelIndex][i].transform.SetAsLastSibling();
                }
                else if (CurReelSymbolResultListDic[reelIndex][i].CurSymbolData.Type == 2)
                {
                    CurReelSymbolResultListDic[reelIndex][i].transform.SetAsLastSibling();
                }
            }
        }
        // Chips are placed right after the result symbols exist, and also on calls with IsToDone.
        AddWinnerChallengeItem(reelIndex);

        // IsToDone writes the symbols only and skips the stop sound, scatter tracking and the
        // next-reel delay.
        if (IsToDone)
        {
            return;
        }

        PlaySpinStopAudio(reelIndex);

        // Left-to-right machines break the chain at the first reel without a scatter, or when a
        // scatter reel does not directly follow the last one. The chain is then marked not enough
        // if, counting every remaining reel as a possible scatter, it cannot reach MinCount
        // (FreeSpinMinCount in free spins). Example with 5 reels and MinCount 3: 0 scatters after
        // reel 1 gives 0 + 3 = 3, still possible; 0 after reel 2 gives 2, not enough.
        if (CurSlotData.ScatersData != null && !IsScaterBreak)
        {
            if (CurSlotData.ScatersData.IsLeftToRight)
            {
                if (!hasScater)
                {
                    IsScaterBreak = true;
                }
                else if (reelIndex != ScaterReelIndex + 1)
                {
                    IsScaterBreak = true;
                }
                else
                {
                    ScaterReelIndex = reelIndex;
                }
            }
            if (!SpinEventDataN.IsFreeSpin)
            {
                if (ScaterCount + (CurSlotData.ReelsData.ReelData.Count - 1 - reelIndex) < CurSlotData.ScatersData.MinCount)
                {
                    IsScaterNotEnough = true;
                }
            }
            else
            {
                if (ScaterCount + (CurSlotData.ReelsData.ReelData.Count - 1 - reelIndex) < CurSlotData.ScatersData.FreeSpinMinCount)
                {
                    IsScaterNotEnough = true;
                }
            }
        }

        // When the count is one scatter short of the minimum and this is not the last reel, the
        // next reel gets a 4 s delay and SpinFastEffect speeds it up. Example: MinCount 3 and
        // scatters on reels 0 and 1 trigger it after reel 1. The flag is consumed at once, so each
        // qualifying reel starts one effect.
        if (!IsScaterBreak && !IsScaterNotEnough)
        {
            if (reelIndex < CurReelDataListCount - 1)
            {
                if (!SpinEventDataN.IsFreeSpin)
                {
                    if (ScaterCount >= CurSlotData.ScatersData.MinCount - 1)
                    {
                        IsScaterReelEffect = true;
                        IsScaterReelEffectEver = true;
                        ReelStopDelay = ReelStopFastDelaySet;
                    }
                }
                else
                {
                    if (ScaterCount >= CurSlotData.ScatersData.FreeSpinMinCount - 1)
                    {
                        IsScaterReelEffect = true;
                        IsScaterReelEffectEver = true;
                        ReelStopDelay = ReelStopFastDelaySet;
                    }
                }
            }
            if (IsScaterReelEffect)
            {
                IsScaterReelEffect = false;
                StartCoroutine(SpinFastEffect(reelIndex));
            }
        }
        else
        {
            // A broken or unreachable chain uses the normal short delay.
            ReelStopDelay = GetNormalReelStopDelay();
        }
    }

    /// <summary>
    /// Adds the symbol before result.
    /// </summary>
    /// <returns>The symbol before result.</returns>
    /// <param name="reelIndex">Reel index.</param>
    /// <param name="topIndex">Top index.</param>
    /// <param name="intialAlpha">Intial alpha.</param>
    protected virtual int AddSymbolBeforeResult(Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect, int reelIndex, int topIndex, float intialAlpha)
    {
        // Writes the lead-in symbol at the start slot, just below the result rows. Its strip index
        // is (length - (start + 3) + length) % length. With 3 rows this is the entry just before
        // the window taken for CurReelSymbolResultDataExtraDic; for example, a 30-symbol strip
        // with start 1 gives 26. Without start indexes, strip entry 0 is used.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes.Count > reelIndex)
        {
            int symbolIndex = ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes[reelIndex] + 3;
            symbolIndex = reelSymbolDataListDicSelect[reelIndex].Count - symbolIndex;
            symbolIndex = (symbolIndex + reelSymbolDataListDicSelect[reelIndex].Count) % reelSymbolDataListDicSelect[reelIndex].Count;
            SymbolData curSymbolData = reelSymbolDataListDicSelect[reelIndex][symbolIndex];
            CurReelSymbolListDic[reelIndex][topIndex].Intial(curSymbolData, null, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][topIndex].SetSymbolIconAlpha(intialAlpha);
            topIndex++;
        }
        else
        {
            SymbolData curSymbolData = reelSymbolDataListDicSelect[reelIndex][0];
            CurReelSymbolListDic[reelIndex][topIndex].Intial(curSymbolData, null, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][topIndex].SetSymbolIconAlpha(intialAlpha);
            topIndex++;
        }

        return topIndex;
    }

    /// <summary>
    /// Adds the symbol after result.
    /// </summary>
    /// <returns>The symbol after result.</returns>
    /// <param name="reelIndex">Reel index.</param>
    /// <param name="topIndex">Top index.</param>
    /// <param name="intialAlpha">Intial alpha.</param>
    protected virtual int AddSymbolAfterResult(Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect, int reelIndex, int topIndex, float intialAlpha)
    {
        // Fills every symbol above the result from the strip and stores the position so spinning
        // continues from there. SpinReelIndex becomes length x 10 - start + 1, which stays
        // positive for starts up to ten strip lengths. Example: strip 30, start 1 gives 300, so
        // entries 0, 1, 2 and so on follow.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes.Count > reelIndex)
        {
            SpinReelIndex[reelIndex] = reelSymbolDataListDicSelect[reelIndex].Count * 10 - ClientBase.Svr_SpinEventData_N.SpinResp_N.strip_start_indexes[reelIndex] + 1;
            for (int i = topIndex; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                int symbolIndex = SpinReelIndex[reelIndex];
                symbolIndex = symbolIndex % reelSymbolDataListDicSelect[reelIndex].Count;
                SymbolData curSymbolData = reelSymbolDataListDicSelect[reelIndex][symbolIndex];
                CurReelSymbolListDic[reelIndex][i].Intial(curSymbolData, null, SpinEventDataN);
                CurReelSymbolListDic[reelIndex][i].SetSymbolIconAlpha(intialAlpha);
                SpinReelIndex[reelIndex]++;
            }
        }
        else
        {
            // Without start indexes only the first symbol above the result is set, to strip entry
            // 0, and SpinReelIndex keeps its value.
            SymbolData symbolDataFirst = reelSymbolDataListDicSelect[reelIndex][0];
            if (topIndex < CurReelSymbolListDic[reelIndex].Count)
            {
                CurReelSymbolListDic[reelIndex][topIndex].Intial(symbolDataFirst, null, SpinEventDataN);
                CurReelSymbolListDic[reelIndex][topIndex].SetSymbolIconAlpha(intialAlpha);
            }
        }

        return topIndex;
    }

    /// <summary>
    /// Gets the normal reel stop delay.
    /// </summary>
    /// <returns>The normal reel stop delay.</returns>
    protected virtual float GetNormalReelStopDelay()
    {
        // 0.001 x ReelStopFastDelaySet (4) = 0.004 s, so without anticipation the next reel may
        // start stopping almost at once; SpinStopUpdate's wait for each bounce does the real
        // pacing.
        return 0.001f * ReelStopFastDelaySet;
    }

    /// <summary>
    /// How many result symbols get a chip this spin. It is set from
    /// ClientBase.UserWinnerChallengeSpinCollect when a result arrives and reset to 0 in
    /// SpinStartIntial.
    /// </summary>
    protected int winnerChallengeChipCount = 0;

    /// <summary>
    /// Adds the winner challenge chip to the stopped reel.
    /// </summary>
    /// <param name="reelIndex">Reel index.</param>
    public virtual void AddWinnerChallengeItem(int reelIndex)
    {
        // Gives chips to reels winnerChallengeStartReelIndex, +1, +2, modulo 3, one chip per reel,
        // so only reels 0 to 2 can receive one and counts above 3 add nothing more. Example: start
        // 2 and count 2 give reels 2 and 0. The chip goes on the lowest row above row 0 whose
        // symbol type is not -1.
        if (IsShowWinnerChallenge)
        {
            if (winnerChallengeChipCount > 0)
            {
                for (int i = 0; i < winnerChallengeChipCount; i++)
                {
                    if (reelIndex == (winnerChallengeStartReelIndex + i) % 3)
                    {
                        for (int indexCount = 1; indexCount < CurReelSymbolResultListDic[reelIndex].Count; indexCount++)
                        {
                            if (CurReelSymbolResultListDic[reelIndex][indexCount].CurSymbolData != null && CurReelSymbolResultListDic[reelIndex][indexCount].CurSymbolData.Type != -1)
                            {
                                CurReelSymbolResultListDic[reelIndex][indexCount].AddWinnerChallengeChip();
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ons the check winner challenge active.
    /// </summary>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnCheckWinnerChallengeActive(IEventData EventData)
    {
        // Chips are shown only while the challenge response exists, time is left, and the active
        // index is inside its challenge list. The event is passed back unchanged.
        IsShowWinnerChallenge = false;
        if (ClientBase.UserWinnerChallengeResp_N != null && ClientBase.WinnerChallengeLeftTime > System.TimeSpan.FromMilliseconds(0) && ClientBase.UserWinnerChallengeResp_N != null && ClientBase.UserWinnerChallengeActiveIndex < ClientBase.UserWinnerChallengeResp_N.winnerChallenge.Count)
        {
            IsShowWinnerChallenge = true;
        }
        return EventData;
    }

    /// <summary>
    /// Ons the get slots machine jackpot list.
    /// </summary>
    /// <returns>The get slots machine jackpot list.</returns>
    /// <param name="IEventData_">I event data.</param>
    protected virtual IEventData OnGetSlotsMachineJackpotList(IEventData EventData)
    {
        // Jackpot lists for other machines are ignored; only the current room triggers
        // RefreshJackpot. The cast throws on another event data type.
        SlotEnterMachineEventData SlotEnterMachineEventData = (SlotEnterMachineEventData)EventData;
        if (SlotEnterMachineEventData.machineId == ClientBase.CurrentRoomId)
        {
            RefreshJackpot();
        }
        return EventData;
    }

    /// <summary>
    /// Ons the win slots machine jackpot.
    /// </summary>
    /// <returns>The win slots machine jackpot.</returns>
    /// <param name="IEventData_">I event data.</param>
    protected virtual IEventData OnWinSlotsMachineJackpot(IEventData EventData)
    {
        // Returns the event untouched.
        return EventData;
    }

    /// <summary>
    /// Ons the win slots machine jackpotChip update.
    /// </summary>
    /// <returns>The win slots machine jackpot chip update.</returns>
    /// <param name="IEventData_">I event data.</param>
    protected virtual IEventData OnWinSlotsMachineJackpotChipUpdate(IEventData EventData)
    {
        // Forwards the jackpot chip update as a regular Svr_ChipsUpdate, so the balance display
        // handles it like any other chip change.
        if (EventData != null)
        {
            Svr_ChipsUpdateEventData Svr_ChipsUpdateEventData = (Svr_ChipsUpdateEventData)EventData;
            Dispatcher.Dispatch("Svr_ChipsUpdate", Svr_ChipsUpdateEventData);
        }
        return EventData;
    }
    /// <summary>
    /// Refreshs the jackpot.
    /// </summary>
    protected virtual void RefreshJackpot()
    {
    }

    /// <summary>
    /// Afters the spin stop.
    /// </summary>
    /// <param name="reelIndex">Reel index.</param>
    public virtual void AfterSpinStop(int reelIndex)
    {
        // Per-reel stop hook. After reel 2 it hides the last win frame. It always hides the
        // nervous effect, then follows a near-miss chain on the middle row (index 1), and finally
        // plays the stop sound.
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }
        // Needs more than 2 win frames, and hides the last frame in the list.
        if (reelIndex == 2)
        {
            if (WinEffectList.Count > reelIndex)
            {
                WinEffectList[WinEffectList.Count - 1].gameObject.SetActive(false);
                if (WinEffectList[WinEffectList.Count - 1].AnimationState != null)
                {
                    WinEffectList[WinEffectList.Count - 1].AnimationState.ClearTracks();
                }
            }
        }
        if (NervousSpinEffect != null)
        {
            NervousSpinEffect.gameObject.SetActive(false);
        }
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            // Near-miss chain: a middle symbol on reel 0 that is in NervousSpinItemList1 starts
            // it; on reel 1 a middle symbol in NervousSpinItemList2 continues it and triggers the
            // slow next reel; on reel 2 it continues only if the spin won. PlayReelStopAu uses
            // NervousReel to pick the bonus stop sound.
            SymbolController middleSymbolController = CurReelSymbolResultListDic[reelIndex][1];
            switch (reelIndex)
            {
                case 0:
                    for (int i = 0; i < NervousSpinItemList1.Count; i++)
                    {
                        if (middleSymbolController.CurSymbolData.Id == NervousSpinItemList1[i])
                        {
                            NervousReel = 0;
                            // NervousSpin acts only for reel 1, so for reel 0 only the chain state
                            // and stop sound change.
                            StartCoroutine(NervousSpin(NervousReel));
                            break;
                        }
                    }
                    break;
                case 1:

                    if (NervousReel >= 0)
                    {
                        for (int i = 0; i < NervousSpinItemList2.Count; i++)
                        {
                            if (middleSymbolController.CurSymbolData.Id == NervousSpinItemList2[i])
                            {
                                NervousReel = 1;
                                StartCoroutine(NervousSpin(NervousReel));
                                break;
                            }
                        }
                    }
                    break;
                case 2:
                    if (NervousReel >= 0 && SpinEventDataN.SpinResultWin>0)
                    {
                        NervousReel = 2;
                    }
                    break;
                default:
                    break;
            }
        }

        PlayReelStopAu(reelIndex);
    }

    protected virtual void PlayReelStopAu(int reelIndex)
    {
        // A reel that is part of the near-miss chain plays its own entry from BonusStopAuList, if
        // the list is that long; other reels play the normal stop sound.
        if (NervousReel == reelIndex)
        {
            if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex]);
            }
        }
        else
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu);
        }
    }

    /// <summary>
    /// Nervouss the spin.
    /// </summary>
    /// <returns>The spin.</returns>
    public virtual IEnumerator NervousSpin(int reelIndex)
    {
        // For reel 1 only: the next reel gets a 4 s stop delay and is sped up by SpinFastEffect.
        // After 0.4 s the nervous spin animation "animation" loops until AfterSpinStop hides it
        // when the next reel stops.
        if (reelIndex == 1)
        {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));
            yield return new WaitForSeconds(0.4f);
            if (NervousSpinEffect != null)
            {
                NervousSpinEffect.gameObject.SetActive(true);
                NervousSpinEffect.AnimationState.SetAnimation(0, "animation", true);
            }
        }
    }

    /// <summary>
    /// Plaies the spin stop audio.
    /// </summary>
    /// <param name="ReelIndex">Reel index.</param>
    public virtual void PlaySpinStopAudio(int ReelIndex)
    {
    }
    /// <summary>
    /// Spins the fast effect.
    /// </summary>
    public virtual IEnumerator SpinFastEffect(int reelIndex)
    {
        // After 0.4 s, the reel after reelIndex becomes the fast reel at 4 times speed and the
        // anticipation loop plays. A negative reel index ends the coroutine without effect.
        yield return new WaitForSeconds(0.4f);
        if (reelIndex < 0)
        {
            yield break;
        }
        // NoScaterReel is matched as a substring of the 1-based reel number, so for reel index 2
        // it looks for "3" anywhere in the string. A listed reel gets no anticipation and its stop
        // delay is cancelled.
        if (!string.IsNullOrEmpty(CurSlotData.ReelsData.NoScaterReel))
        {
            if (CurSlotData.ReelsData.NoScaterReel.Contains((reelIndex + 1).ToString()))
            {
                ReelStopDelay = 0;
                yield break;
            }
        }
        FastReelIndex = reelIndex + 1;
        ReelSpeedY = ReelSpeedY * 1f;
        if (UserModel.Instance.IsSound)
        {
            SpinningAudioAs.clip = ABSlotSound.Instance.ReelSpiningAu;
            SpinningAudioAs.loop = true;
            SpinningAudioAs.Play();
        }
        yield return new WaitForSeconds(ReelStopFastDelaySet - 0.2f);
    }

    /// <summary>
    /// Scaters the effect.
    /// </summary>
    public virtual IEnumerator SpecialGet(int reelIndex)
    {
        // Runs when a reel settles. It plays the wild drop effect, starts get effects on the
        // reel's special symbols, and picks a scatter sound from ScaterCount.
        PlayWildDropEffect(reelIndex);
        bool spcialGetEffectPlayed = false;
        bool specialGetSoundPlayed = false;
        bool scaterEffectPlayed = false;
        bool scaterGetSoundPlayed = false;
        for (int j = 0; j < CurReelSymbolResultListDic[reelIndex].Count; j++)
        {
            SymbolController curSymbolIndex = CurReelSymbolResultListDic[reelIndex][j];
            // Outside sticky free spins, wilds (types 1 and 12) and unbroken scatters start their
            // get effect, except on the last reel.
            if (!CurSlotData.RewardsData.Sticky || !SpinEventDataN.IsFreeSpin)
            {
                if (curSymbolIndex.CurSymbolData.Type == 1
                    || curSymbolIndex.CurSymbolData.Type == 12
                    || curSymbolIndex.CurSymbolData.Type == 2)
                {
                    if (reelIndex < CurSlotData.ReelsData.ReelData.Count - 1)
                    {
                        if (curSymbolIndex.CurSymbolData.Type == 1 || curSymbolIndex.CurSymbolData.Type == 12)
                        {
                            curSymbolIndex.SpecialGetEffectStart(curSymbolIndex.CurSymbolData.EffectGetKeep);
                            spcialGetEffectPlayed = true;
                        }
                        else if (curSymbolIndex.CurSymbolData.Type == 2 && !IsScaterBreak)
                        {
                            curSymbolIndex.SpecialGetEffectStart(curSymbolIndex.CurSymbolData.EffectGetKeep);
                            scaterEffectPlayed = true;
                        }
                    }
                }
            }
            else
            {
                // In sticky free spins, a new wild gets a sticky copy. The copy is cloned into a
                // lazily created container at the same world position and stored per cell.
                // Existing sticky cells replay their effect, and plain symbols under a sticky are
                // marked sticky.
                if (curSymbolIndex.CurSymbolData != null)
                {
                    if (curSymbolIndex.CurSymbolData.Type == 1
                        || curSymbolIndex.CurSymbolData.Type == 12)
                    {
                        if (CurReelSymbolResultStickyListDic[reelIndex][j] == null)
                        {
                            if (CurSlotStickyReelsContainer == null)
                            {
                                CurSlotStickyReelsContainer = (Instantiate(CurSlotStickyReelsContainerSet.gameObject) as GameObject).GetComponent<RectTransform>();
                                CurSlotStickyReelsContainer.SetParent(CurSlotStickyReels.transform, false);
                            }
                            GameObject stickyObject = Instantiate(ABSlotSymbolPrefab.Instance.Symbol) as GameObject;
                            stickyObject.transform.SetParent(CurSlotStickyReelsContainer, false);
                            stickyObject.transform.position = curSymbolIndex.transform.position;
                            stickyObject.transform.SetParent(CurSlotStickyReelsContainer, false);
                            // The sticky copy always shows WildSymbolData, even when the settled
                            // symbol is a type 12 wild, and no copy is made when the machine has
                            // no type 1 symbol.
                            if (WildSymbolData != null)
                            {
                                CurReelSymbolResultStickyListDic[reelIndex][j] = stickyObject.GetComponent<SymbolController>();
                                CurReelSymbolResultStickyListDic[reelIndex][j].Intial(WildSymbolData, WildSymbolData, SpinEventDataN);
                                CurReelSymbolResultStickyListDic[reelIndex][j].IsSticky = true;
                                CurReelSymbolResultStickyListDic[reelIndex][j].StickySet();
                                spcialGetEffectPlayed = true;
                                CurReelSymbolResultStickyListDic[reelIndex][j].StickyEffectStart(curSymbolIndex.CurSymbolData.Effect, StickyEffectPlayIndex, StickyEffectPlayTime, false);
                                curSymbolIndex.StickySet();
                            }
                        }
                        else
                        {
                            CurReelSymbolResultStickyListDic[reelIndex][j].StickySet();
                            spcialGetEffectPlayed = true;
                            CurReelSymbolResultStickyListDic[reelIndex][j].StickyEffectStart(curSymbolIndex.CurSymbolData.Effect, StickyEffectPlayIndex, StickyEffectPlayTime, false);
                            curSymbolIndex.StickySet();
                        }
                    }
                    else if (curSymbolIndex.CurSymbolData.Type == 2)
                    {
                        if (!IsScaterBreak)
                        {
                            curSymbolIndex.SpecialGetEffectStart(curSymbolIndex.CurSymbolData.EffectGetKeep);
                            scaterEffectPlayed = true;
                        }
                    }
                    else
                    {
                        if (CurReelSymbolResultStickyListDic[reelIndex][j] == null)
                        {
                            continue;
                        }
                        curSymbolIndex.StickySet();
                    }
                }
            }
        }
        if (spcialGetEffectPlayed)
        {
            if (!specialGetSoundPlayed)
            {
                specialGetSoundPlayed = true;
            }
        }
        if (scaterEffectPlayed)
        {
            if (!scaterGetSoundPlayed)
            {
                // The clip for the Nth scatter is entry N - 1 of ScatterGetAuList, and counts
                // beyond the list use the last clip. Example: 3 clips with ScaterCount 5 plays
                // index 2.
                if (ScaterCount <= ABSlotSound.Instance.ScatterGetAuList.Count && ScaterCount > 0)
                {
                    ABSlotSound.Instance.ScatterGetAu = ABSlotSound.Instance.ScatterGetAuList[ScaterCount - 1];
                    AudioManager.PlayOnShoot(ABSlotSound.Instance.ScatterGetAu);
                }
                else if (ABSlotSound.Instance.ScatterGetAuList.Count > 0)
                {
                    ABSlotSound.Instance.ScatterGetAu = ABSlotSound.Instance.ScatterGetAuList[ABSlotSound.Instance.ScatterGetAuList.Count - 1];
                    AudioManager.PlayOnShoot(ABSlotSound.Instance.ScatterGetAu);
                }
                scaterGetSoundPlayed = true;
            }
        }
        yield break;
    }

    public virtual void PlayWildDropEffect(int reelIndex)
    {
        // The drop animation plays on the reel's own WildEffectList entry when the middle row
        // (index 1) holds a type 1 wild; type 12 does not trigger it.
        if (CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            SymbolController middleSymbolController = CurReelSymbolResultListDic[reelIndex][1];
            if (middleSymbolController.CurSymbolData.Type == 1)
            {
                if (reelIndex < WildEffectList.Count)
                {
                    WildEffectList[reelIndex].gameObject.SetActive(true);
                    WildEffectList[reelIndex].AnimationState.ClearTracks();
                    WildEffectList[reelIndex].AnimationState.SetAnimation(0, WildDropAnimationName, false);
                }
            }
        }
    }

    public virtual void StopWildDropEffect()
    {
        // Hides every wild drop effect and clears its tracks when the animation state exists.
        for (int reelIndex = 0; reelIndex < WildEffectList.Count; reelIndex++)
        {
            WildEffectList[reelIndex].gameObject.SetActive(false);
            if (WildEffectList[reelIndex].AnimationState != null)
            {
                WildEffectList[reelIndex].AnimationState.ClearTracks();
            }
        }
    }

    /// <summary>
    /// Ons the spin end.
    /// </summary>
    /// <returns>The spin end.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnSpinEnd(IEventData EventData)
    {
        // Collects chips when a spin ends. SpinStartIntial collects again before the next spin,
        // and RemoveWinnerChallengeChip decides per symbol whether there is a chip to take.
        CollectWinnerChallengeChips();
        return EventData;
    }

    /// <summary>
    /// Chip icons in flight, destroyed by CleanWinnerChallengeChips after their animation.
    /// </summary>
    protected List<GameObject> WinnerChallengeChips;

    public virtual void CollectWinnerChallengeChips()
    {
        // For each result symbol that gives up a chip, a chip icon is created in MiddleContainer
        // with its own Canvas (override sorting, order 24), so it draws above the reels.
        if (WinnerChallengeChips == null)
        {
            WinnerChallengeChips = new List<GameObject>();
        }

        for (int reelIndex = 0; reelIndex < CurReelSymbolResultListDic.Count; reelIndex++)
        {
            for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
            {
                if (CurReelSymbolResultListDic[reelIndex][i] != null && CurReelSymbolResultListDic[reelIndex][i].RemoveWinnerChallengeChip())
                {
                    GameObject chip = Instantiate(GamePlayControllers.Instance.WinnerChallengeChipIcon);
                    chip.transform.SetParent(MiddleContainer.transform, false);
                    chip.transform.SetAsLastSibling();
                    Canvas chipCanvas = chip.AddComponent<Canvas>();
                    chipCanvas.overrideSorting = true;
                    chipCanvas.sortingOrder = 24;
                    // The start is the symbol's local position offset by (53, -34) plus the reels'
                    // own offset. The icon pulses to 1.2 and back over 0.6 s and, after 0.3 s,
                    // moves to (205, -235) over 0.3 s.
                    chip.transform.localPosition = CurReelSymbolResultListDic[reelIndex][i].transform.localPosition + new Vector3(53, -34) + CurSlotReels.transform.localPosition;
                    chip.transform.DOScale(1.2f, 0.3f).SetLoops(2, LoopType.Yoyo);
                    chip.transform.DOLocalMove(new Vector3(205, -235), 0.3f).SetDelay(0.3f).SetEase(Ease.Flash);
                    WinnerChallengeChips.Add(chip);
                }
            }
        }

        // Runs even when nothing was added; the cleanup returns at once on an empty list.
        StartCoroutine(CleanWinnerChallengeChips());
    }

    public virtual IEnumerator CleanWinnerChallengeChips()
    {
        // Waits 0.6 s, the length of the pulse and the move, then destroys every chip in the
        // shared list. Chips added by another call during the wait are destroyed with this batch.
        if (WinnerChallengeChips.Count <= 0)
        {
            yield break;
        }

        yield return new WaitForSeconds(0.6f);

        for (int i = 0; i < WinnerChallengeChips.Count; i++)
        {
            Destroy(WinnerChallengeChips[i]);
        }
        WinnerChallengeChips.Clear();
    }
    /// <summary>
    /// Results the effect intial.
    /// </summary>
    public virtual void ResultEffectIntial()
    {
        // Resets line cycling so ResultEffectUpdate rebuilds its key lists for the new result, and
        // clears symbol effects through ResultEffectClear.
        IsTopGameOverEffect = false;
        IsLineGameOverEffect = false;

        IsLineEffectFreeSpinNeed = false;
        IsLineEffectFreeSpin = false;

        CurLineKeys = null;
        if (CurLineKeyList == null)
        {
            CurLineKeyList = new List<int>();
        }
        CurLineKeyList.Clear();

        CurLineGroupKeys = null;
        if (CurLineGroupKeyList == null)
        {
            CurLineGroupKeyList = new List<string>();
        }
        CurLineGroupKeyList.Clear();

        ResultEffectClear();

        LineEffectCircled = false;
        LineEffectIndex = 0;
        LineEffectDelay = 0f;
        // DOKill(true) completes any running shake tweens, snapping the background and machine
        // back to where the shake ends, before the next spin.
        if (IsLineEffectBigTimeShakeSet)
        {
            SlotBgController.Instance.transform.DOKill(true);
            Instance.transform.DOKill(true);
        }

        // The big line effect is hidden and frozen on the start of its animation until
        // OnLineEffectBigStart shows it again.
        if (LineEffectBigGo != null)
        {
            LineEffectBigGo.gameObject.SetActive(false);
            LineEffectBigEffect.freeze = true;
            if (LineEffectBigEffect.AnimationState != null)
            {
                LineEffectBigEffect.AnimationState.SetAnimation(0, "animation", false);
            }
        }
    }

    /// <summary>
    /// Results the effect clear.
    /// </summary>
    public virtual void ResultEffectClear(bool IsStickyIgnore = false)
    {
        // Hides all win frames, removes gray, then clears reward effects on every result symbol
        // and, on sticky machines, every sticky copy; IsStickyIgnore is passed to each symbol. It
        // returns early before the result lists exist.
        for (int i = 0; i < WinEffectList.Count; i++)
        {
            WinEffectList[i].gameObject.SetActive(false);
            if (WinEffectList[i].AnimationState != null)
            {
                WinEffectList[i].AnimationState.ClearTracks();
            }
        }

        RevertSymbolGrayEffect();

        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            if (CurReelSymbolResultListDic[reelIndex] != null && CurReelSymbolResultListDic[reelIndex].Count > 0)
            {
                for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
                {
                    if (CurReelSymbolResultListDic[reelIndex][i] != null)
                    {
                        CurReelSymbolResultListDic[reelIndex][i].RewardEffectClear(IsStickyIgnore);
                    }
                }
            }
            if (CurSlotData.RewardsData.Sticky)
            {
                if (CurReelSymbolResultStickyListDic[reelIndex] != null && CurReelSymbolResultStickyListDic[reelIndex].Count > 0)
                {
                    for (int i = 0; i < CurReelSymbolResultStickyListDic[reelIndex].Count; i++)
                    {
                        if (CurReelSymbolResultStickyListDic[reelIndex][i] != null)
                        {
                            CurReelSymbolResultStickyListDic[reelIndex][i].RewardEffectClear(IsStickyIgnore);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Results the effect update.
    /// </summary>
    public virtual void ResultEffectUpdate()
    {
        // Runs only after all reels settle and the spin has ended.
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
        {
            return;
        }
        if (CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }

        // The first pass for a result snapshots line and group keys and highlights every winning
        // cell. ResultEffectIntial nulls CurLineKeys at the next spin. With no winning line the
        // array stays empty, so this block runs again on later frames.
        if (CurLineKeys == null || CurLineKeys.Length == 0)
        {
            CurLineKeys = new int[CurLineRewardDataDic.Keys.Count];
            CurLineRewardDataDic.Keys.CopyTo(CurLineKeys, 0);
            for (int i = 0; i < CurLineKeys.Length; i++)
            {
                CurLineKeyList.Add(CurLineKeys[i]);
            }

            CurLineGroupKeys = new string[CurLineRewardGroupKeyListDic.Keys.Count];
            CurLineRewardGroupKeyListDic.Keys.CopyTo(CurLineGroupKeys, 0);
            for (int i = 0; i < CurLineGroupKeys.Length; i++)
            {
                CurLineGroupKeyList.Add(CurLineGroupKeys[i]);
            }

            ResultSymbolEffectStart();
        }

        // Lines are cycled in unscaled time, so the display keeps its pace if the time scale
        // changes.
        if (LineEffectDelay > 0f)
        {
            LineEffectDelay -= Time.unscaledDeltaTime;
            return;
        }
        // Each line stays up for LineEffectDelaySet (2 s). With one bet line the wait becomes 200
        // s, so the single line stays shown.
        LineEffectDelay = LineEffectDelaySet;
        if (SpinEventDataN.BetLine == 1)
        {
            LineEffectDelay = LineEffectDelaySet * 100;
        }

        if (!IsTopGameOverEffect)
        {
            IsTopGameOverEffect = true;
        }

        ResultLineEffectIntial();

        if (IsLineGameOverEffect)
        {
            IsLineGameOverEffect = false;
        }
        // Special free spins show no line cycle. When a free spin was won, the scatters are
        // highlighted and free spins started before the normal line display; otherwise only the
        // next line is shown.
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {

        }
        else if (IsLineEffectFreeSpin)
        {
            ResultLineFreeSpinEffect();
            IsLineEffectFreeSpin = false;
            ResultLineNormalEffectStart();
        }
        else
        {
            ResultLineNormalEffectStart();
        }
    }

    /// <summary>
    /// Results the symbol effect intial.
    /// </summary>
    public virtual void ResultSymbolEffectIntial()
    {
        // Turns off the reward highlight on every visible result cell. It indexes by ReelData
        // rows, so each result list has to hold at least that many controllers.
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            if (CurReelSymbolResultListDic[reelIndex] == null || CurReelSymbolResultListDic[reelIndex].Count <= 0)
            {
                continue;
            }

            for (int indexCount = 0; indexCount < CurReelDataList[reelIndex].Count; indexCount++)
            {
                CurReelSymbolResultListDic[reelIndex][indexCount].IsRewardEffect = false;
                CurReelSymbolResultListDic[reelIndex][indexCount].RewardEffectRefresh();
            }
        }
    }

    /// <summary>
    /// Results the symbol effect start.
    /// </summary>
    public virtual void ResultSymbolEffectStart()
    {
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        // The frame animation is chosen by win size: under 10 times the bet is small, otherwise
        // big. Example: bet 100 gives small for 800 and big for 1500.
        if (CurLineKeys.Length > 0)
        {
            if (SpinEventDataN.SpinResultWin > 0)
            {
                if (SpinEventDataN.SpinResultWin < SpinEventDataN.Bet * 10)
                {
                    PlaySmallWinAnimation();
                }
                else
                {
                    PlayBigWinFrameAnimation();
                }
            }
        }
        // Sets IsRewardEffect on every cell of every winning line; a cell shared by several lines
        // is refreshed once.
        for (int i = 0; i < CurLineKeys.Length; i++)
        {
            int key = CurLineKeyList[i];
            SymbolData curSymbolData = null;
            for (int indexCount = 0; indexCount < CurLineRewardDataDic[key].IndexList.Count; indexCount++)
            {
                if (CurReelSymbolResultDataListDic[indexCount] == null || CurReelSymbolResultDataListDic[indexCount].Count <= 0)
                {
                    continue;
                }

                curSymbolData = CurReelSymbolResultDataListDic[indexCount][CurLineRewardDataDic[key].IndexList[indexCount]];

                if (curSymbolData.Type == -1 && curSymbolData.Type != 1 && curSymbolData.Type != 12)
                {
                    continue;
                }
                if (!CurReelSymbolResultListDic[indexCount][CurLineRewardDataDic[key].IndexList[indexCount]].IsRewardEffect)
                {
                    CurReelSymbolResultListDic[indexCount][CurLineRewardDataDic[key].IndexList[indexCount]].IsRewardEffect = true;
                    CurReelSymbolResultListDic[indexCount][CurLineRewardDataDic[key].IndexList[indexCount]].RewardEffectRefresh();
                }
            }
        }
    }

    /// <summary>
    /// Play small win animation
    /// </summary>
    public virtual void PlaySmallWinAnimation()
    {
        // Restarts every win frame from its setup pose and loops SmallWinAnimationName.
        for (int i = 0; i < WinEffectList.Count; i++)
        {
            WinEffectList[i].gameObject.SetActive(true);
            if (WinEffectList[i].AnimationState != null)
            {
                WinEffectList[i].AnimationState.ClearTracks();
            }
            WinEffectList[i].Skeleton.SetToSetupPose();
            WinEffectList[i].AnimationState.SetAnimation(0, SmallWinAnimationName, true);
        }
    }

    /// <summary>
    /// Results the line effect intial.
    /// </summary>
    public virtual void ResultLineEffectIntial()
    {
        // Before each line is shown, get effects and line highlights are cleared on all cells. On
        // sticky machines the line highlight is cleared on the sticky copy where one exists,
        // because that copy is what shows it.
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        if (!CurSlotData.RewardsData.Sticky)
        {
            for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
            {
                for (int indexCount = 0; indexCount < CurReelDataList[reelIndex].Count; indexCount++)
                {
                    CurReelSymbolResultListDic[reelIndex][indexCount].SpecialGetEffectReset();
                    CurReelSymbolResultListDic[reelIndex][indexCount].IsLineRewardEffect = false;
                    CurReelSymbolResultListDic[reelIndex][indexCount].RewardLineEffectRefresh(1);
                }
            }
        }
        else
        {
            for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
            {
                for (int indexCount = 0; indexCount < CurReelDataList[reelIndex].Count; indexCount++)
                {
                    if (CurReelSymbolResultStickyListDic[reelIndex][indexCount] == null)
                    {
                        CurReelSymbolResultListDic[reelIndex][indexCount].SpecialGetEffectReset();
                        CurReelSymbolResultListDic[reelIndex][indexCount].IsLineRewardEffect = false;
                        CurReelSymbolResultListDic[reelIndex][indexCount].RewardLineEffectRefresh(1);
                    }
                    else
                    {
                        CurReelSymbolResultListDic[reelIndex][indexCount].SpecialGetEffectReset();
                        CurReelSymbolResultStickyListDic[reelIndex][indexCount].IsLineRewardEffect = false;
                        CurReelSymbolResultStickyListDic[reelIndex][indexCount].RewardLineEffectRefresh(1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Results the line free spin effect.
    /// </summary>
    public virtual void ResultLineFreeSpinEffect()
    {
        // Highlights every stored scatter cell, on its sticky copy when one exists, and then
        // starts free spins.
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            for (int indexCount = 0; indexCount < CurReelDataList[reelIndex].Count; indexCount++)
            {
                if (CurReelSymbolResultScaterListDic[reelIndex][indexCount] != null)
                {
                    if (CurSlotData.RewardsData.Sticky && CurReelSymbolResultStickyListDic != null && CurReelSymbolResultStickyListDic[reelIndex][indexCount] != null)
                    {
                        if (!CurReelSymbolResultStickyListDic[reelIndex][indexCount].IsLineRewardEffect)
                        {
                            CurReelSymbolResultStickyListDic[reelIndex][indexCount].SpecialGetEffectReset();
                            CurReelSymbolResultStickyListDic[reelIndex][indexCount].IsLineRewardEffect = true;
                            CurReelSymbolResultStickyListDic[reelIndex][indexCount].RewardLineEffectRefresh(1);
                        }
                    }
                    else if (!CurReelSymbolResultScaterListDic[reelIndex][indexCount].IsLineRewardEffect)
                    {
                        if (CurReelSymbolResultStickyListDic != null && CurReelSymbolResultStickyListDic[reelIndex][indexCount] != null)
                        {
                            CurReelSymbolResultStickyListDic[reelIndex][indexCount].SpecialGetEffectReset();
                        }
                        CurReelSymbolResultScaterListDic[reelIndex][indexCount].IsLineRewardEffect = true;
                        CurReelSymbolResultScaterListDic[reelIndex][indexCount].RewardLineEffectRefresh(1);
                    }
                }
            }
        }

        // The scatter sound and the free-spin start run once per result; IsFreeSpinEffect stays
        // set until the next spin.
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffect)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.ScaterAu);
            SpinEventDataN.IsFreeSpinEffect = true;
            StartCoroutine(ResultLineFreeSpin());
        }
    }

    /// <summary>
    /// Results the line free spin.
    /// </summary>
    /// <returns>The line free spin.</returns>
    public virtual IEnumerator ResultLineFreeSpin()
    {
        // Waits 2 s during free spins or 0.6 s otherwise before SpinFreeStart, so the scatter
        // highlight is seen first.
        if (SpinEventDataN.IsFreeSpin)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            yield return new WaitForSeconds(0.6f);
        }
        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }

    /// <summary>
    /// Sets the all symbol gray.
    /// </summary>
    public virtual void SetAllSymbolGray()
    {
        // Grays every visible symbol; ResultLineNormalEffectStart then lights only the current
        // line's cells.
        for (int i = 0; i < CurReelSymbolListDic.Count; i++)
        {
            for (int j = 0; j < CurReelSymbolListDic[i].Count; j++)
            {
                CurReelSymbolListDic[i][j].SetSymbolGray();
            }
        }
    }

    /// <summary>
    /// Reverts the symbol gray effect.
    /// </summary>
    public virtual void RevertSymbolGrayEffect()
    {
        // Removes gray from every visible symbol.
        for (int i = 0; i < CurReelSymbolListDic.Count; i++)
        {
            for (int j = 0; j < CurReelSymbolListDic[i].Count; j++)
            {
                CurReelSymbolListDic[i][j].CleanSymbolGray();
            }
        }
    }

    /// <summary>
    /// Results the line normal effect start.
    /// </summary>
    public virtual void ResultLineNormalEffectStart()
    {
        // Shows one winning line per call. All symbols are grayed, win frames appear only on the
        // line's reels, and its cells are highlighted. Wild cells take the next entry of the
        // line's WildMultipliers in reel order.
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        if (CurLineRewardDataDic.Count <= 0)
        {
            return;
        }

        List<int> indexList = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int rewardSymbolId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;
        SymbolData curSymbolData = null;
        bool hasEmptySymbol = false;
        bool isWildRange = false;
        int wildMultipliersCount = 0;
        int wildMultiplier = 1;
        List<int> WildMultipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        int totalWildMultiplier = 1;

        SetAllSymbolGray();

        // If any cell on the line is type -1, only type 1 wilds on that line are lit.
        for (int indexCount = 0; indexCount < indexList.Count; indexCount++)
        {
            curSymbolData = CurReelSymbolResultDataListDic[indexCount][indexList[indexCount]];
            if (curSymbolData.Type == -1)
            {
                hasEmptySymbol = true;
                break;
            }
        }

        // All frames are hidden first, then shown again only for reels that light a cell.
        for (var i = 0; i < WinEffectList.Count; i++)
        {
            SetWinAnimationVisibleForWinItem(i, false);
        }

        for (int indexCount = 0; indexCount < indexList.Count; indexCount++)
        {
            curSymbolData = CurReelSymbolResultDataListDic[indexCount][indexList[indexCount]];
            if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
            {
                isWildRange = true;
            }

            if (curSymbolData.Type == -1 && curSymbolData.Type != 1 && curSymbolData.Type != 12)
            {
                continue;
            }
            if (hasEmptySymbol == true && curSymbolData.Type != 1)
            {
                continue;
            }

            if (indexCount < WinEffectList.Count)
            {
                SetWinAnimationVisibleForWinItem(indexCount, true);
            }
            if (!CurSlotData.RewardsData.Sticky)
            {
                if (!CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect)
                {
                    CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect = true;
                    if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
                    {
                        // Example: WildMultipliers [2, 3] with wilds on reels 1 and 3 shows x2 on
                        // reel 1 and x3 on reel 3; a third wild gets 1.
                        if (WildMultipliers != null && wildMultipliersCount <= WildMultipliers.Count - 1)
                        {
                            wildMultiplier = WildMultipliers[wildMultipliersCount];
                            totalWildMultiplier *= wildMultiplier;
                            CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(wildMultiplier);
                            wildMultipliersCount++;
                            continue;
                        }
                    }
                    CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(1);
                }
            }
            else
            {
                if (CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]] != null)
                {
                    if (!CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].IsLineRewardEffect = true;
                        if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
                        {
                            if (WildMultipliers != null && wildMultipliersCount <= WildMultipliers.Count - 1)
                            {
                                wildMultiplier = WildMultipliers[wildMultipliersCount];
                                totalWildMultiplier *= wildMultiplier;
                                CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(wildMultiplier);
                                wildMultipliersCount++;
                                continue;
                            }
                        }
                        CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(1);
                    }
                }
                else
                {
                    if (!CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect = true;
                        if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
                        {
                            if (WildMultipliers != null && wildMultipliersCount <= WildMultipliers.Count - 1)
                            {
                                wildMultiplier = WildMultipliers[wildMultipliersCount];
                                totalWildMultiplier *= wildMultiplier;
                                CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(wildMultiplier);
                                wildMultipliersCount++;
                                continue;
                            }
                        }
                        CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(1);
                    }
                }
            }
        }
        // The wild sound plays only during the first pass through the lines.
        if (!LineEffectCircled)
        {
            if (isWildRange)
            {
                PlayWildWinAu();
            }
        }
        // The index wraps to 0 after the last line, marking the cycle as completed and re-arming
        // the scatter effect when free spins were won.
        LineEffectIndex++;
        if (LineEffectIndex >= CurLineRewardDataDic.Count)
        {
            if (IsLineEffectFreeSpinNeed)
            {
                IsLineEffectFreeSpin = true;
            }
            LineEffectIndex = 0;
            LineEffectCircled = true;
        }
    }

    protected virtual void PlayWildWinAu()
    {
        // Overridable so a machine can play its own wild sound.
        AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
    }

    /// <summary>
    /// Toggle the visible of "win effect list item" by index
    /// </summary>
    /// <param name="reelIndx">Game reel index</param>
    /// <param name="visible">Index list turn from</param>
    public virtual void SetWinAnimationVisibleForWinItem(int reelIndx, bool visible)
    {
        // Indexes without a win frame are ignored.
        if (reelIndx < WinEffectList.Count)
        {
            WinEffectList[reelIndx].gameObject.SetActive(visible);
        }
    }

    /// <summary>
    /// Results the line group effect start.
    /// </summary>
    public virtual void ResultLineGroupEffectStart()
    {
        // Group variant: shows every line that shares a group key together. Each line's cells are
        // lit from the left until the first cell that is neither the reward symbol nor a wild, and
        // a win text is built.
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            if (SpinEventDataN.IsLineBigData)
            {
                SpinEventDataN.IsLineBigData = false;
            }
            return;
        }
        if (CurLineGroupKeyList.Count <= 0)
        {
            return;
        }

        bool isWildRange = false;

        // The key is the symbol id alone in all-line mode, or "id_rows" in line mode, so the id is
        // the text before '_'.
        string key = CurLineGroupKeyList[LineEffectIndex];

        //allLine=1时Key=取得分符号id
        //allLine=0时Key=取得分符号 和 位置
        int rewardSymbolId = 0;
        if (!key.Contains("_"))
        {
            rewardSymbolId = System.Convert.ToInt32(key);
        }
        else
        {
            rewardSymbolId = System.Convert.ToInt32(key.Split(new char[] { '_' })[0]);
        }

        int totalWildMultiplier = 1;

        // Multipliers of all lines in the group feed one shared totalWildMultiplier.
        for (int glIndexCount = 0; glIndexCount < CurLineRewardGroupKeyListDic[key].Count; glIndexCount++)
        {
            List<int> indexList = CurLineRewardDataDic[CurLineRewardGroupKeyListDic[key][glIndexCount]].IndexList;
            SymbolData curSymbolData = null;
            bool isLineBroken = false;
            int wildMultipliersCount = 0;
            int wildMultiplier = 1;
            List<int> WildMultipliers = CurLineRewardDataDic[CurLineRewardGroupKeyListDic[key][glIndexCount]].WildMultipliers;
            for (int indexCount = 0; indexCount < indexList.Count; indexCount++)
            {
                curSymbolData = CurReelSymbolResultDataListDic[indexCount][indexList[indexCount]];

                if (curSymbolData.Id != rewardSymbolId && curSymbolData.Type != 1 && curSymbolData.Type != 12)
                {
                    isLineBroken = true;
                }
                if (isLineBroken == false)
                {
                    if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
                    {
                        isWildRange = true;
                    }
                    if (!CurSlotData.RewardsData.Sticky)
                    {
                        if (!CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect)
                        {
                            CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect = true;
                            if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
                            {
                                if (WildMultipliers != null && wildMultipliersCount <= WildMultipliers.Count - 1)
                                {
                                    wildMultiplier = WildMultipliers[wildMultipliersCount];
                                    totalWildMultiplier *= wildMultiplier;
                                    CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(wildMultiplier);
                                    wildMultipliersCount++;
                                    continue;
                                }
                            }
                            CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(1);
                        }
                    }
                    else
                    {
                        if (CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]] != null)
                        {
                            if (!CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].IsLineRewardEffect)
                            {
                                CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].IsLineRewardEffect = true;
                                if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
                                {
                                    if (WildMultipliers != null && wildMultipliersCount <= WildMultipliers.Count - 1)
                                    {
                                        wildMultiplier = WildMultipliers[wildMultipliersCount];
                                        totalWildMultiplier *= wildMultiplier;
                                        CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(wildMultiplier);
                                        wildMultipliersCount++;
                                        continue;
                                    }
                                }
                                CurReelSymbolResultStickyListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(1);
                            }
                        }
                        else
                        {
                            if (!CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect)
                            {
                                CurReelSymbolResultListDic[indexCount][indexList[indexCount]].IsLineRewardEffect = true;
                                if (curSymbolData.Type == 1 || curSymbolData.Type == 12)
                                {
                                    if (WildMultipliers != null && wildMultipliersCount <= WildMultipliers.Count - 1)
                                    {
                                        wildMultiplier = WildMultipliers[wildMultipliersCount];
                                        totalWildMultiplier *= wildMultiplier;
                                        CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(wildMultiplier);
                                        wildMultipliersCount++;
                                        continue;
                                    }
                                }
                                CurReelSymbolResultListDic[indexCount][indexList[indexCount]].RewardLineEffectRefresh(1);
                            }
                        }
                    }
                }
            }
        }
        if (!LineEffectCircled)
        {
            if (isWildRange)
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu);
            }
            else
            {
                AudioClip symbolEffectAu = ABSlotSound.Instance.SymbolEffectAuGet(rewardSymbolId);
                if (symbolEffectAu != null)
                {
                    ABSlotSound.Instance.SymbolEffectAu = symbolEffectAu;
                    AudioManager.PlayOnShoot(ABSlotSound.Instance.SymbolEffectAu);
                }
            }
        }

        SymbolData symbolData = CurSlotData.SymbolDataGet_Id(rewardSymbolId);
        string winMessage = string.Empty;
        winMessage = (CurLineRewardDataDic[CurLineRewardGroupKeyListDic[key][0]].RewardBonusAmount * SpinEventDataN.BetMultiplier).ToString();
        if (totalWildMultiplier > 1)
        {
            winMessage += string.Format(" (x{0})", totalWildMultiplier);
        }
        if (CurLineRewardGroupKeyListDic[key].Count > 1)
        {
            winMessage += string.Format(" (x{0})", CurLineRewardGroupKeyListDic[key].Count);
        }
        if (totalWildMultiplier > 1 || CurLineRewardGroupKeyListDic[key].Count > 1)
        {
            winMessage += string.Format(" = {0}", CurLineRewardDataDic[CurLineRewardGroupKeyListDic[key][0]].RewardBonusAmount * SpinEventDataN.BetMultiplier * totalWildMultiplier * CurLineRewardGroupKeyListDic[key].Count);
        }
        if (!CurSlotData.RewardsData.AllLine)
        {
            for (int glIndexCount = 0; glIndexCount < CurLineRewardGroupKeyListDic[key].Count; glIndexCount++)
            {
                if (glIndexCount == 0)
                {
                    winMessage += " (line ";
                }
                winMessage += string.Format("{0}", CurLineRewardGroupKeyListDic[key][glIndexCount] + 1);
                if (glIndexCount < CurLineRewardGroupKeyListDic[key].Count - 1)
                {
                    winMessage += ",";
                }
                else
                {
                    winMessage += ")";
                }
            }
        }

        // Wraps after the last group, like the per-line version, re-arming the scatter effect when
        // free spins were won.
        LineEffectIndex++;

        if (LineEffectIndex >= CurLineRewardGroupKeyListDic.Count)
        {
            if (IsLineEffectFreeSpinNeed)
            {
                IsLineEffectFreeSpin = true;
            }
            LineEffectIndex = 0;
            LineEffectCircled = true;
        }

        // The big line effect is requested once per spin, guarded by IsLineBigEffect.
        if (SpinEventDataN.IsLineBigData && !SpinEventDataN.IsLineBigEffect)
        {
            SpinEventDataN.IsLineBigEffect = true;
            Dispatcher.Dispatch("LineEffectSymbolBig");
        }
    }

    /// <summary>
    /// Ons the refresh word puzzle progress.
    /// </summary>
    /// <returns>The refresh word puzzle progress.</returns>
    /// <param name="EventData">Event data.</param>
    private IEventData OnRefreshWordPuzzleProgress(IEventData EventData)
    {
        // When word puzzle progress with a word arrives, the auto spin wait is stretched to at
        // least 1.5 s.
        if (ClientBase.WordPuzzleProgress_N != null && ClientBase.WordPuzzleProgress_N.word != string.Empty)
        {
            if (AutoSpinDelay <= 1.5f)
            {
                AutoSpinDelay = 1.5f;
            }
        }

        return null;
    }

    /// <summary>
    /// Ons the line effect big.
    /// </summary>
    /// <returns>The line effect big.</returns>
    /// <param name="IEventData_">I event data.</param>
    public virtual IEventData OnLineEffectBig(IEventData IEventData)
    {
        // The big line effect runs as a coroutine, so its waits do not hold up the Dispatcher.
        StartCoroutine(OnLineEffectBigStart());
        return null;
    }

    /// <summary>
    /// Ons the line effect big start.
    /// </summary>
    /// <returns>The line effect big start.</returns>
    public virtual IEnumerator OnLineEffectBigStart()
    {
        // Waits 1.8 s (0.9 x LineEffectDelaySet), then returns at once if there is no big effect
        // object.
        yield return new WaitForSeconds(LineEffectDelaySet * 0.9f);

        if (LineEffectBigGo == null)
        {
            yield break;
        }
        // The effect starts 720 units above its set position, is briefly frozen on its first frame
        // while the sound plays, and then drops to its set position and runs.
        LineEffectBigGo.transform.SetParent(FrontContainer.transform, true);
        LineEffectBigGo.transform.SetAsFirstSibling();
        LineEffectBigGo.transform.localPosition = (Vector3)(LineEffectBigPosSet + new Vector2(0, 720));
        LineEffectBigGo.gameObject.SetActive(true);
        LineEffectBigEffect.freeze = false;
        LineEffectBigEffect.AnimationState.ClearTracks();
        LineEffectBigEffect.AnimationState.SetAnimation(0, "animation", false);
        yield return new WaitForSeconds(0.01f);
        LineEffectBigEffect.freeze = true;
        yield return new WaitForSeconds(0.01f);
        AudioManager.PlayOnShoot(ABSlotSound.Instance.LineEffectBigAu);
        if (SpinEventDataN.IsSpinningEnd)
        {
            if (IsLineEffectBigTimeShakeSet)
            {
                // If the spin has ended, the background and the machine shake 20 units vertically
                // with vibrato 8 and randomness 90 for LineEffectBigTimeSet, after
                // LineEffectBigTimeShakeDelaySet.
                SlotBgController.Instance.transform.DOShakePosition(LineEffectBigTimeSet, new Vector3(0f, 20f, 0f), 8, 90).SetEase(Ease.Linear).SetDelay(LineEffectBigTimeShakeDelaySet);
                Instance.transform.DOShakePosition(LineEffectBigTimeSet, new Vector3(0f, 20f, 0f), 8, 90).SetEase(Ease.Linear).SetDelay(LineEffectBigTimeShakeDelaySet);
            }
        }
        LineEffectBigGo.transform.localPosition = (Vector3)LineEffectBigPosSet;
        LineEffectBigEffect.freeze = false;

        StartCoroutine(OnLineEffectBigComplete());
    }

    public virtual IEnumerator OnLineEffectBigComplete()
    {
        // Uses real time, so it completes even while Time.timeScale is 0. It then returns the
        // effect to TipContainer and releases the gates waiting on IsLineBigEffectComplete.
        yield return new WaitForSecondsRealtime(LineEffectBigTimeSet);
        LineEffectBigGo.transform.SetParent(TipContainer.transform, true);
        LineEffectBigGo.transform.localScale = Vector3.one;
        LineEffectBigGo.transform.localPosition = Vector3.zero;
        LineEffectBigGo.gameObject.SetActive(false);
        SpinEventDataN.IsLineBigEffectComplete = true;
    }

    /// <summary>
    /// Bigs the win effect update.
    /// </summary>
    public virtual void BigWinEffectUpdate()
    {
        // Starts the big win once per spin, and only after the spin has fully ended, outside
        // special free spins and double-win mode, and after any free-spin start and big line
        // effects are done.
        if (SpinEventDataN == null)
        {
            return;
        }
        if (SpinEventDataN.IsSpinning)
        {
            return;
        }
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            return;
        }
        if (!SpinEventDataN.IsSpinningEnd)
        {
            return;
        }
        if (!SpinEventDataN.IsBigWinData)
        {
            return;
        }
        if (SpinEventDataN.IsBigWinEffect)
        {
            return;
        }
        if(isDoubleWinSpinning)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLineBigData && !SpinEventDataN.IsLineBigEffectComplete)
        {
            return;
        }
        SpinEventDataN.IsBigWinEffect = true;
        Dispatcher.Dispatch("BigWinEffect");
    }

    /// <summary>
    /// Ons the big win effect.
    /// </summary>
    /// <returns>The big win effect.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnWinBigEffect(IEventData EventData)
    {
        StartCoroutine(OnBigWinEffectStart());
        return null;
    }

    /// <summary>
    /// Ons the big win effect start.
    /// </summary>
    /// <returns>The big win effect start.</returns>
    public virtual IEnumerator OnBigWinEffectStart()
    {
        // Waits 2 s first unless free spins or a big line effect were involved, then checks the
        // spin state again, so a new spin started during the wait cancels the tip.
        if (!SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsLineBigData)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        if (SpinEventDataN.IsSpinning || !SpinEventDataN.IsSpinningEnd || !SpinEventDataN.IsBigWinData || SpinEventDataN.BigWinType <= 0)
        {
            yield break;
        }
        TipBigWin_N.BetEventData_N = BetEventDataN;
        TipBigWin_N.SpinEventData_N = SpinEventDataN;

        TipBigWin_N.gameObject.SetActive(true);
        TipBigWin_N.Show();
    }

    /// <summary>
    /// Play big win frame animation
    /// </summary>
    public virtual void PlayBigWinFrameAnimation()
    {
        // BigWinType >= 0 includes the 0 set by SpinStartIntial, so this frame animation also
        // plays for wins of 10 times the bet or more that have no big-win tier.
        if (SpinEventDataN.BigWinType >= 0)
        {
            for (int i = 0; i < WinEffectList.Count; i++)
            {
                WinEffectList[i].gameObject.SetActive(true);
                if (WinEffectList[i].AnimationState != null)
                {
                    WinEffectList[i].AnimationState.ClearTracks();
                }
                WinEffectList[i].Skeleton.SetToSetupPose();
                WinEffectList[i].AnimationState.SetAnimation(0, BigWinAnimationName, true);
            }
        }
    }

    /// <summary>
    /// Ons the big win effect end.
    /// </summary>
    /// <returns>The big win effect end.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnWinBigEffectEnd(IEventData EventData)
    {
        // The tip's end event leads either to the fortune booster or straight to the completion
        // steps.
        StartCoroutine(OnWinBigEffectComplete());
        return null;
    }
    /// <summary>
    /// Ons the fortune booster view closed.
    /// </summary>
    public void OnFortuneBoosterViewClosed()
    {
        // Clears the booster responses so OnWinBigEffectComplete will not reopen the view, then
        // runs the completion steps.
        ClientBase.UpdateFortuneBoosterSpinResp_N = null;
        ClientBase.UpdateFortuneBoosterResultResp_N = null;
        StartCoroutine(OnWinBigEffectCompleteProcess());
    }

    /// <summary>
    /// Ons the big win effect complete.
    /// </summary>
    /// <returns>The big win effect complete.</returns>
    public virtual IEnumerator OnWinBigEffectComplete()
    {
        // A pending booster spin response shows that view first; its close callback runs the
        // completion steps.
        if (ClientBase.UpdateFortuneBoosterSpinResp_N != null)
        {
            FortuneBoosterView_N.OnShowView();
        }
        else
        {
            StartCoroutine(OnWinBigEffectCompleteProcess());
        }
        yield break;
    }

    private IEnumerator OnWinBigEffectCompleteProcess()
    {
        // Hides the big-win tip after a fixed update, may show the rate prompt once, and only then
        // sets IsBigWinEffectComplete, which releases the level-up, free-spin and auto-spin
        // updates.
        Dispatcher.Dispatch("Svr_BroadcastMessageForSelf");
        yield return new WaitForFixedUpdate();
        TipBigWin_N.transform.localScale = Vector3.one;
        TipBigWin_N.gameObject.SetActive(false);

        // A stored LocalVersionNumber below 120 is raised to 120 and the rate-popup flag cleared,
        // so the prompt can appear once more.
        if (UserModel.Instance.LocalVersionNumber < 120)
        {
            UserModel.Instance.LocalVersionNumber = 120;
            UserModel.Instance.IsRatePop = false;
        }
        if (!UserModel.Instance.IsRated && !UserModel.Instance.IsRatePop)
        {
            RateControllers.IsShow = true;
            UserModel.Instance.IsRatePop = true;
            MainController.Instance.NavigateTo("Rate");
            // Polls in real time every 0.2 s until the rate screen closes.
            while (RateControllers.IsShow)
            {
                yield return new WaitForSecondsRealtime(0.2f);
            }
        }
        SpinEventDataN.IsBigWinEffectComplete = true;
    }

    /// <summary>
    /// Levels up effect update.
    /// </summary>
    public virtual void LevelUpEffectUpdate()
    {
        // Starts the level-up effect after the spin has ended and after the free-spin start, big
        // line and big win effects are done.
        if (SpinEventDataN == null)
        {
            return;
        }
        if (SpinEventDataN.IsSpinning)
        {
            return;
        }
        if (!SpinEventDataN.IsSpinningEnd)
        {
            return;
        }
        if (!SpinEventDataN.IsLevelUpData)
        {
            return;
        }
        if (SpinEventDataN.IsLevelUpEffect)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLineBigData && !SpinEventDataN.IsLineBigEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsBigWinData && !SpinEventDataN.IsBigWinEffectComplete)
        {
            return;
        }
        // With no stored level-up event data, the flag is dropped instead of starting an effect.
        if (ClientBase.Svr_ExpsLevelUpEventData_N == null)
        {
            SpinEventDataN.IsLevelUpData = false;
            return;
        }
        if (ClientBase.Svr_ExpsLevelUpEventData_N.IsLevelUp)
        {
            ClientBase.Svr_ExpsLevelUpEventData_N.IsLevelUpEffect = true;
        }
        SpinEventDataN.IsLevelUpEffect = true;
        Dispatcher.Dispatch("LevelUpEffect");
    }

    /// <summary>
    /// Ons the svr exps level up.
    /// </summary>
    /// <returns>The svr exps level up.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnSvr_ExpsLevelUp(IEventData EventData)
    {
        // Only records that a level-up arrived; LevelUpEffectUpdate starts the effect when the
        // gates allow.
        SpinEventDataN.IsLevelUpData = true;
        return null;
    }

    /// <summary>
    /// Ons the level up effect.
    /// </summary>
    /// <returns>The level up effect.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnLevelUpEffect(IEventData EventData)
    {
        return null;
    }

    /// <summary>
    /// Ons the level up effect end.
    /// </summary>
    /// <returns>The level up effect end.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnLevelUpEffectEnd(IEventData EventData)
    {
        // Completing the effect releases FreeSpinUpdate, AutoSpinUpdate and SpecialFreeSpinUpdate,
        // and lets OnSpin accept spins again.
        SpinEventDataN.IsLevelUpEffectComplete = true;
        return null;
    }

    /// <summary>
    /// Ons the bankrupt detect.
    /// </summary>
    /// <returns>The bankrupt detect.</returns>
    public IEnumerator OnBankruptDetect()
    {
        // Polls every 0.2 s until the spin has ended, and gives way to a pending level-up.
        while (!SpinEventDataN.IsSpinningEnd)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (SpinEventDataN.IsLevelUpData)
        {
            yield break;
        }

        // Checks the low-chip condition again, then stops auto spin and shows the mega offer once.
        // The counter and flag keep it from showing again in this machine.
        if (NeedCheckLowChipsSale && ClientBase.JoinZoneResp_N.chips < BetEventDataN.Bet * 10 && LowChipsSaleShowedCount <= 0)
        {
            Dispatcher.Dispatch("SpinAutoStop");
            PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.MEGA_OFFER;
            MainController.Instance.NavigateTo("Promote");
            LowChipsSaleShowedCount++;
            NeedCheckLowChipsSale = false;
        }
    }

    /// <summary>
    /// Armed in OnSpin only when chips cover at least 10 bets before a paid spin.
    /// </summary>
    protected bool NeedCheckLowChipsSale = false;

    /// <summary>
    /// Number of low-chip offers shown in this machine; the offer shows only while it is 0.
    /// </summary>
    protected int LowChipsSaleShowedCount = 0;

    /// <summary>
    /// Ons the free spin start.
    /// </summary>
    /// <returns>The free spin start.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnFreeSpinStart(IEventData EventData)
    {
        // A retrigger during free spins adds FreeSpinCountAdd to both the remaining and the total
        // counts and plays the add effect. Example: a retrigger of 5 with 3 left gives 8.
        if (SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.FreeSpinCount += SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum += SpinEventDataN.FreeSpinCountAdd;
            Dispatcher.Dispatch("SpinFreeAddEffect", SpinEventDataN);
        }
        else
        {
            // A first trigger enters free-spin mode with the award as both counts, starts the
            // total at this spin's win, and shows the start tip.
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
            SpinEventDataN.FreeSpinType = 0;
            SpinEventDataN.IsFreeSpinEver = true;
            SpinEventDataN.IsFreeSpin = true;
            SpinEventDataN.FreeSpinCount = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountSum = SpinEventDataN.FreeSpinCountAdd;
            SpinEventDataN.FreeSpinCountAdd = 0;
            SpinEventDataN.FreeSpinAmountSum = SpinEventDataN.SpinResultWin;
            Dispatcher.Dispatch("SpinFreeStartStartTip", SpinEventDataN);
        }
        return null;
    }

    /// <summary>
    /// Ons the free spin add effect.
    /// </summary>
    /// <returns>The free spin add effect.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnFreeSpinAddEffect(IEventData EventData)
    {
        return null;
    }

    /// <summary>
    /// Ons the free spin add end effect.
    /// </summary>
    /// <returns>The free spin add end effect.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnFreeSpinAddEndEffect(IEventData EventData)
    {
        // Marks the add effect done and waits 0.8 s (0.4 x 2 s) before the next free spin.
        SpinEventDataN.FreeSpinCountAdd = 0;
        SpinEventDataN.IsFreeSpinEffectComplete = true;
        FreeSpinDelay = LineEffectDelaySet * 0.4f;
        return null;
    }

    /// <summary>
    /// Ons the free spin start start tip.
    /// </summary>
    /// <returns>The free spin start start tip.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        // Game time is paused (timeScale 0) while the start tip shows, and OnFreeSpinStartEndTip
        // restores it. Clearing IsLineEffectFreeSpinNeed stops the line cycle from re-arming the
        // free-spin effect.
        Time.timeScale = 0f;
        IsLineEffectFreeSpinNeed = false;
        FreeSpinStartStartTip.transform.SetParent(FrontContainer.transform, true);
        FreeSpinStartStartTip.transform.localScale = Vector3.one;
        FreeSpinStartStartTip.transform.localPosition = Vector3.zero;
        FreeSpinStartStartTip.gameObject.SetActive(true);
        TipFreeSpinStartStart _TipFreeSpinStartStart = FreeSpinStartStartTip.GetComponent<TipFreeSpinStartStart>();
        _TipFreeSpinStartStart.Show(SpinEventDataN);
        if (FreeSpinStartStartClip != null)
        {
            AudioManager.PlayOnShoot(FreeSpinStartStartClip);
        }
        return null;
    }

    /// <summary>
    /// Ons the free spin start end tip.
    /// </summary>
    /// <returns>The free spin start end tip.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnFreeSpinStartEndTip(IEventData EventData)
    {
        // Resumes time and hides the tip. FreeSpinType is kept for a fresh round and cleared for a
        // resumed one.
        Time.timeScale = 1f;
        if (FreeSpinStartStartTip != null)
        {
            FreeSpinStartStartTip.transform.SetParent(TipContainer.transform, true);
            FreeSpinStartStartTip.gameObject.SetActive(false);
        }

        if (SpinEventDataN.FreeSpinType > 0)
        {
            SpinEventDataN.InFreeSpinType = SpinEventDataN.FreeSpinType;
            if (SpinEventDataN.IsFreeSpinContinue)
            {
                SpinEventDataN.FreeSpinType = 0;
            }
        }

        SpinEventDataN.IsFreeSpinEffectComplete = true;

        SpinEventDataN.IsFreeSpinning = true;

        IsFreeSpinEndStartTip = false;

        // The big line and big win data of the triggering spin are dropped, so their effects do
        // not play over the free-spin round.
        if (SpinEventDataN.IsLineBigData)
        {
            SpinEventDataN.IsLineBigData = false;
        }
        if (SpinEventDataN.IsBigWinData)
        {
            SpinEventDataN.IsBigWinData = false;
        }

        // Switches background, frame and music to free-spin mode, and sets FreeSpinDelay to 0 so
        // the first free spin starts without a wait.
        SlotBgController.Instance.SetBg(ABSlotSprite.Instance.BgFreeSprite[0]);
        BgFrame.sprite = ABSlotSprite.Instance.FrameFreeBgSprite[0];
        if (Frame != null)
        {
            Frame.sprite = ABSlotSprite.Instance.FrameSprite[0];
        }
        ChangeBGM(true);

        FreeSpinDelay = 0f;
        return null;
    }

    protected virtual void ChangeBGM(bool isFreespin)
    {
        // Swaps between the free-spin and normal background music.
        if (isFreespin)
        {
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgFreeSpinAu);
        }
        else
        {
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgAu);
        }
    }

    /// <summary>
    /// Shows the effect before free spin delay.
    /// </summary>
    public virtual void ShowEffectBeforeFreeSpinDelay()
    {
    }

    /// <summary>
    /// Shows the effect after free spin delay.
    /// </summary>
    public virtual void ShowEffectAfterFreeSpinDelay()
    {
    }

    /// <summary>
    /// Frees the spin update.
    /// </summary>
    public virtual void FreeSpinUpdate()
    {
        // Drives automatic free spins once all pending effects and the bottom bar's win count-up
        // have finished.
        if (SpinEventDataN == null || SpinEventDataN.IsSpinning)
        {
            return;
        }
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            return;
        }
        if (!SpinEventDataN.IsFreeSpinning)
        {
            return;
        }
        if (!SpinEventDataN.IsFreeSpin)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLineBigEffect && !SpinEventDataN.IsLineBigEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsBigWinData && !SpinEventDataN.IsBigWinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLevelUpData && !SpinEventDataN.IsLevelUpEffectComplete)
        {
            return;
        }

        if (SpinEventDataN.SpinResultWin > 0 && BottomBar.Instance != null && !BottomBar.Instance.IsWinEffectComplete())
        {
            return;
        }

        ShowEffectBeforeFreeSpinDelay();

        // Counts down in unscaled time, so the pause from the start tip does not stall it.
        if (FreeSpinDelay > 0f)
        {
            FreeSpinDelay -= Time.unscaledDeltaTime;
            return;
        }

        ShowEffectAfterFreeSpinDelay();

        // With no spins left, the end tip is requested once, guarded by IsFreeSpinEndStartTip.
        if (SpinEventDataN.FreeSpinCount <= 0)
        {
            if (!IsFreeSpinEndStartTip)
            {
                IsFreeSpinEndStartTip = true;
                Dispatcher.Dispatch("SpinFreeEndStartTip", SpinEventDataN);
            }
            return;
        }
        // Spins through the Dispatcher, so OnSpin's guards and free-spin counter apply. The next
        // free spin then waits 2 s.
        Dispatcher.Dispatch("Spin", BetEventDataN);

        if (SpinEventDataN.FreeSpinCount <= 0)
        {
            FreeSpinDelay = 0f;
        }
        else
        {
            FreeSpinDelay = LineEffectDelaySet;
        }
    }
    /// <summary>
    /// Specials the free spin update.
    /// </summary>
    public virtual void SpecialFreeSpinUpdate()
    {
        // Like FreeSpinUpdate but for special free spins: no spin count and no end tip, only the
        // gates and a 2 s wait between spins.
        if (SpinEventDataN == null || SpinEventDataN.IsSpinning)
        {
            return;
        }
        if (!SpinEventDataN.IsSpecialFreeSpinning)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLineBigEffect && !SpinEventDataN.IsLineBigEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsBigWinData && !SpinEventDataN.IsBigWinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLevelUpData && !SpinEventDataN.IsLevelUpEffectComplete)
        {
            return;
        }

        if (SpinEventDataN.SpinResultWin > 0 && BottomBar.Instance != null && !BottomBar.Instance.IsWinEffectComplete())
        {
            return;
        }
        if (SpecialFreeSpinDelay > 0f)
        {
            SpecialFreeSpinDelay -= Time.unscaledDeltaTime;
            return;
        }
        Dispatcher.Dispatch("Spin", BetEventDataN);
        SpecialFreeSpinDelay = LineEffectDelaySet;
    }

    /// <summary>
    /// Ons the free spin end start tip.
    /// </summary>
    /// <returns>The free spin end start tip.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        // Shows the end tip with the round's totals and plays its clip if one is set.
        FreeSpinEndStartTip.gameObject.SetActive(true);
        TipFreeSpinEndStart _TipFreeSpinEndStart = FreeSpinEndStartTip.GetComponent<TipFreeSpinEndStart>();
        _TipFreeSpinEndStart.ShowWithEffect(SpinEventDataN, 0);
        if (FreeSpinEndStartClip != null)
        {
            AudioManager.PlayOnShoot(FreeSpinEndStartClip);
        }
        return null;
    }

    /// <summary>
    /// Ons the free spin end end tip.
    /// </summary>
    /// <returns>The free spin end end tip.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        // The free-spin big win is decided from the round total: 15 times the bet gives tier 1, 30
        // times tier 2, 50 times tier 3. Example: bet 100 and total 3500 gives tier 2.
        if (FreeSpinEndStartTip != null)
        {
            FreeSpinEndStartTip.gameObject.SetActive(false);
        }
        if (SpinEventDataN.FreeSpinAmountSum >= SpinEventDataN.Bet * 15)
        {
            SpinEventDataN.IsBigWinData = true;
            SpinEventDataN.IsBigWinEffectComplete = false;
            // IsBigWinEffect is set directly, so BigWinEffectUpdate does not open a second tip.
            SpinEventDataN.IsBigWinEffect = true;
            if (SpinEventDataN.FreeSpinAmountSum >= SpinEventDataN.Bet * 50)
            {
                SpinEventDataN.BigWinType = 3;
            }
            else if (SpinEventDataN.FreeSpinAmountSum >= SpinEventDataN.Bet * 30)
            {
                SpinEventDataN.BigWinType = 2;
            }
            else if (SpinEventDataN.FreeSpinAmountSum >= SpinEventDataN.Bet * 15)
            {
                SpinEventDataN.BigWinType = 1;
            }
            if(isDoubleWinSpinning)
            {
                SpinEventDataN.IsBigWinEffect = false;
                // IsFreeSpinning is cleared before ShowDoubleNextSpinValueView, because that view
                // is offered only when free spinning is off.
                SpinEventDataN.IsFreeSpinning = false;
                ShowDoubleNextSpinValueView();
            }
            else
            {
                TipBigWin_N.BetEventData_N = BetEventDataN;
                TipBigWin_N.SpinEventData_N = SpinEventDataN;
                TipBigWin_N.gameObject.SetActive(true);
                TipBigWin_N.Show();
            }
        }
        else if(isDoubleWinSpinning)
        {
            SpinEventDataN.IsFreeSpinning = false;
            ShowDoubleNextSpinValueView();
        }
        // Free-spin state is reset, with SpinResultWin holding the round total, then the server's
        // chip update is applied and the normal background and music come back.
        SpinEventDataN.IsFreeSpin = false;
        SpinEventDataN.FreeSpinCount = 0;
        SpinEventDataN.FreeSpinCountSum = 0;
        SpinEventDataN.SpinResultWin = SpinEventDataN.FreeSpinAmountSum;
        SpinEventDataN.FreeSpinAmountSum = 0;
        SpinEventDataN.IsFreeSpinning = false;
        IsFreeSpinEndStartTip = false;
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N);
        }
        Dispatcher.Dispatch("SpinFreeEndBackToGame", SpinEventDataN);

        SlotBgController.Instance.SetBg(ABSlotSprite.Instance.BgSprite[0]);
        BgFrame.sprite = ABSlotSprite.Instance.FrameBgSprite[0];
        if (Frame != null)
        {
            Frame.sprite = ABSlotSprite.Instance.FrameSprite[0];
        }
        ChangeBGM(false);

        return null;
    }

    /// <summary>
    /// Ons the spin auto.
    /// </summary>
    /// <returns>The spin auto.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnSpinAuto(IEventData EventData)
    {
        // Copies the count to both this controller and SpinEventDataN; OnSpin decrements only the
        // copy on SpinEventDataN.
        SpinAutoEventData _SpinAutoEventData = (SpinAutoEventData)EventData;
        IsAutoSpin = true;
        AutoSpinCount = _SpinAutoEventData.AutoSpinCount;
        if (SpinEventDataN != null)
        {
            SpinEventDataN.IsAutoSpin = IsAutoSpin;
            SpinEventDataN.AutoSpinCount = AutoSpinCount;
        }
        return null;
    }

    /// <summary>
    /// Ons the spin auto stop.
    /// </summary>
    /// <returns>The spin auto stop.</returns>
    /// <param name="EventData">Event data.</param>
    public virtual IEventData OnSpinAutoStop(IEventData EventData)
    {
        // Clears auto spin on both this controller and SpinEventDataN, and zeroes the wait.
        IsAutoSpin = false;
        AutoSpinCount = 0;
        AutoSpinDelay = 0f;
        if (SpinEventDataN != null)
        {
            SpinEventDataN.IsAutoSpin = false;
            SpinEventDataN.AutoSpinCount = 0;
        }
        return null;
    }

    /// <summary>
    /// Autos the spin update.
    /// </summary>
    public virtual void AutoSpinUpdate()
    {
        // Auto spin waits until free spins are over, the spin has ended, and every pending effect
        // and win count-up is done.
        if (SpinEventDataN == null)
        {
            return;
        }
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinning)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpin)
        {
            return;
        }
        if (!SpinEventDataN.IsAutoSpin)
        {
            return;
        }
        if (SpinEventDataN.AutoSpinCount <= 0)
        {
            return;

        }
        if (SpinEventDataN.IsSpinning)
        {
            return;
        }
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLineBigEffect && !SpinEventDataN.IsLineBigEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsBigWinData && !SpinEventDataN.IsBigWinEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.IsLevelUpData && !SpinEventDataN.IsLevelUpEffectComplete)
        {
            return;
        }
        if (SpinEventDataN.SpinResultWin > 0 && BottomBar.Instance != null && !BottomBar.Instance.IsWinEffectComplete())
        {
            return;
        }
        // Counts down in unscaled time. When the wait runs out it reloads (0.6 s after a loss, 2 s
        // after a win) and spins, unless BottomBar shows the double-next-spin prompt, in which
        // case auto spin stops. BottomBar.Instance has to exist here.
        if (AutoSpinDelay > 0)
        {
            AutoSpinDelay -= Time.unscaledDeltaTime;
        }
        else
        {
            if (SpinEventDataN.SpinResultWin <= 0)
            {
                AutoSpinDelay = AutoSpinUnWinDelaySet;
            }
            else
            {
                AutoSpinDelay = AutoSpinWinDelaySet;
            }
            if (BottomBar.Instance.CheckAndShowDoubleNextSpin())
            {
                Dispatcher.Dispatch("SpinAutoStop");
            }
            else
            {
                Dispatcher.Dispatch("Spin");
            }
        }
    }

    /// <summary>
    /// Jumps the type of to other machine.
    /// </summary>
    /// <param name="machineId">Machine identifier.</param>
    public void JumpToOtherMachine(int machineId)
    {
        // Hands the switch to MainController.
        MainController.Instance.ChangeMachine(machineId);
    }

    /// <summary>
    /// Games the process.
    /// </summary>
    public virtual void GameProcess()
    {
        // Order within a frame matters: reels move before the stop sequencer checks positions, and
        // results are shown before the big-win, level-up and spin-starting updates that wait on
        // their flags.
        SpinUpdate();
        SpinStopUpdate();
        ResultEffectUpdate();
        BigWinEffectUpdate();
        LevelUpEffectUpdate();
        SpecialFreeSpinUpdate();
        FreeSpinUpdate();
        AutoSpinUpdate();
    }

    public virtual void Update()
    {
        // All per-frame work goes through GameProcess.
        GameProcess();
    }
}

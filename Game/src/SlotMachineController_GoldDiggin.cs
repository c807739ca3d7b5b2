/*
 * Runs a slot game laid out as a 5×3 grid, where grid position p maps to reel p % 5 and row p / 5.
 * The game has bet-tiered chip symbols, a hold-and-respin chip bonus, a free-spin mode that plays
 * on the middle reel only, and four jackpot meters, all built as overrides of
 * SlotMachineController. Bet changes choose the chip symbol id and the jackpot level. Each server
 * spin result is patched in OnSvr_SpinResult, which swaps in the chip id and holds back the chip
 * payout, before the base class sees it. As reels stop, SpinStop writes chip values and
 * AfterSpinStop counts scatters and chips to pick sounds; SpinComplete then pins the landed chips
 * and starts or finishes the bonus. ChipBonusEndEffect pays the pinned chips one by one, while
 * jackpot wins arrive as events and queue in WonJackpotValueList until they can be shown.
 */
using DG.Tweening;
using ProtoMessage;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This script is attached to GameObject “SlotMachineController”.
/// It is inherited from SlotMachineController.
/// It controls how game UI and game logic interact.
/// It handles game event data and server data.
/// </summary>
public class SlotMachineController_GoldDiggin : SlotMachineController
{
    /// <summary>
    /// One flag per reel, filled in SlotMachineIntial. A true entry makes SpinUpdate stop moving
    /// that reel and makes SpinStop ignore it, so held chips or hidden free-spin reels stay still
    /// while the other reels spin. Reels 1 and 3 are held for the whole of free spins, and any reel
    /// whose three rows are all pinned chips is held during the chip bonus.
    /// </summary>
    protected List<bool> IsReelStick;

    /// <summary>
    /// Chips Bonus reel.
    /// </summary>
    public GameObject ChipsBonusReels;

    /// <summary>
    /// Symbols on the chips bonus reel.
    /// Reel index, position index, SymbolController
    /// </summary>
    public Dictionary<int, Dictionary<int, SymbolController>> ChipsBonusSymbolListDic;

    /// <summary>
    /// List of the spark animation while a reel is stopping.
    /// </summary>
    public List<GameObject> NervouseSpinParticleList;

    /// <summary>
    /// Background image of bonus game.(shadow)
    /// </summary>
    public Image FrameBgBig;

    /// <summary>
    /// SetChipItemText shows these three sprites for the chip multipliers 997, 998 and 999, in that
    /// order, in place of a number.
    /// </summary>
    public Sprite CoinJackpotMiniSprite;
    public Sprite CoinJackpotMinorSprite;
    public Sprite CoinJackpotMajorSprite;

    /// <summary>
    /// The chip tier strip slides to local x 316 when shown and back to 416 when hidden.
    /// ChipImgList[k] stands for chip symbol id 12 + k.
    /// </summary>
    public Image ChipImgListBg;
    public List<Image> ChipImgList;
    public Image ChangeChipTipView;
    public GameObject ChangeChipTipViewPanel;
    public Image ChangeChipTipViewChipItem;

    /// <summary>
    /// The jackpot win popup. ShowJackpotWinView sets both title renderers to
    /// JackpotWinViewTitleSpr1 for level 1 and to JackpotWinViewTitleSpr2 for every other level.
    /// </summary>
    public TipJackpotWin JackpotWinView;
    public SpriteRenderer JackpotWinViewTitle1;
    public SpriteRenderer JackpotWinViewTitle2;
    public Sprite JackpotWinViewTitleSpr1;
    public Sprite JackpotWinViewTitleSpr2;

    #region Jackpot Tip
    /// <summary>
    /// The tip that appears when the bet moves the jackpot level up or down. ShowJackpotTip picks
    /// either the lock set or the unlock set of these objects and hides all the rest.
    /// </summary>
    public Image JackpotTipBg;

    public Sprite JackpotTipBgLockSpr;
    public Sprite JackpotTipBgUnlockSpr;
    public Image JackpotTipIconLock;
    public Image JackpotTipIconUnlock;
    public Image JackpotTipLockImg;
    public Image JackpotTipUnlockImg;

    public GameObject JackpotTipUnlockSmall;
    public Text JackpotTipUnlockSmallText;

    public GameObject JackpotTipUnlockBig;

    public GameObject JackpotTipLock;
    public GameObject JackpotTipLockName1;
    public GameObject JackpotTipLockName2;
    public Text JackpotTipLockText;

    /// <summary>
    /// CheckCurJackpotLevel turns on JackpotShadowGrand when the level is above 1 and
    /// JackpotShadowMajor when it is above 2.
    /// </summary>
    public GameObject JackpotShadowAll;
    public GameObject JackpotShadowGrand;
    public GameObject JackpotShadowMajor;
    #endregion

    /// <summary>
    /// A status bar shared by free spins, the chip bonus and the feature end. FreespinTipText holds
    /// messages such as the respin count, "FREE SPIN x OF y", the running bonus payout or "FEATURE
    /// COMPLETED".
    /// </summary>
    public Image FreespinTipBg;
    public Text FreespinTipText;
    public ParticleSystem FreespinTipFireWork;

    /// <summary>
    /// Shows how many chips the chip bonus has collected so far. The number comes from the chipInfo
    /// count of the latest spin response, or of the join response when no spin has happened yet.
    /// </summary>
    public Image ChipBonusCountBg;
    public Text ChipBonusCountText;

    /// <summary>
    /// The free-spin intro panel. PlayFreespinEnterAnimation shows it while the reels are hidden,
    /// and OnClickFreespinStart closes it and shows the reels again.
    /// </summary>
    public Image FreespinStartView;
    public Text FreespinStartViewCountText;
    /// <summary>
    /// The free-spin summary panel. StartFreeSpinEnd shows it only when the free-spin total is
    /// below 15 times the bet.
    /// </summary>
    public Image FreespineEndView;
    public NumberStepWin FreespinEndViewText;

    /// <summary>
    /// The chip bonus intro panel. Its two buttons stay disabled until the ShowChipBonusStartView
    /// timeline ends, and OnClickChipBonusStart closes the panel.
    /// </summary>
    public Image ChipBonusStartView;
    public SkeletonGraphic ChipBonusStartViewAnimtion;
    public Button ChipBonusStartViewButton1;
    public Button ChipBonusStartViewButton2;
    /// <summary>
    /// Payout particles used while chips are paid. The first one starts at the chip's cell. The
    /// second one is used only for jackpot chips and starts at that jackpot's meter. Both move to
    /// (0, 180).
    /// </summary>
    public ParticleSystem ChipBonusWinValueParticle;
    public ParticleSystem ChipBonusWinValueParticle2;

    /// <summary>
    /// A particle sweep that plays when the jackpot level changes after the first check. It moves
    /// from local x -396 to 650 over 1.8 seconds and then turns itself off.
    /// </summary>
    public GameObject JackpotChangeLevelParticle;

    #region Audios
    /// <summary>
    /// One-shot sound clips played through AudioManager.PlayOnShoot, apart from
    /// SpecialFreespinBgmAu, which MusicManager plays as background music when the chip bonus
    /// begins.
    /// </summary>
    public AudioClip ChipChangeLevelAu;
    public AudioClip JackpotChangeLevelAu;
    public AudioClip EnterFreeSpinAnimationAu;
    public AudioClip ChipWinSmallAu;
    public AudioClip ChipWinSmallAu2;
    public AudioClip ChipWinBigAu;
    public AudioClip EnterChipBonusAu;
    public AudioClip EnterChipBonusAnimationAu1;
    public AudioClip EnterChipBonusAnimationAu2;
    public AudioClip ChipDropAu;
    public AudioClip ChipDropInSpecialAu;
    public AudioClip SpecialFreespinBgmAu;
    #endregion

    /// <summary>
    /// The jackpot meters for levels 1 to 4. ChangeJackpotMult and RefreshJackpot address them by
    /// level number.
    /// </summary>
    public NumberStepJackpot JackpotValue1;
    public NumberStepJackpot JackpotValue2;
    public NumberStepJackpot JackpotValue3;
    public NumberStepJackpot JackpotValue4;

    /// <summary>
    /// The chip symbol id for the current bet tier, from 12 to 15 (see GetChipId). Server chip
    /// elements with id 12 are rewritten to this id, and every chip that is placed or pinned uses
    /// it.
    /// </summary>
    private int CurChipId = 12;
    /// <summary>
    /// Set by OnSvr_SpinResult when a spin outside the bonus returns remaining bonus spins.
    /// SpinComplete uses it once to start the chip bonus and then clears it. It also stops
    /// ShowDoubleNextSpinValueView while it is set.
    /// </summary>
    private bool NeedChipBonusStart = false;
    /// <summary>
    /// Set in SpinComplete when a spin pays lines outside both features. ResultEffectUpdate reads
    /// it to run the all-lines animation once before the base class cycles through the lines one at
    /// a time.
    /// </summary>
    private bool NeedCheckWinWilds = false;
    /// <summary>
    /// The last jackpot level, where a lower number means more jackpots are open. ShowJackpotTip
    /// compares the new level against it, and GetRandomChipMult will not roll the 999 chip while it
    /// is above 2.
    /// </summary>
    private int CurJackpotLevel = 3;

    /// <summary>
    /// Jackpot payouts that have been announced but not yet shown, keyed by jackpot type (1 to 4)
    /// and kept in arrival order. OnWinSlotsMachineJackpot adds to it. CheckNormalJackpotWin,
    /// ChipBonusEndEffect and RemoveOneJackpotWin take entries out.
    /// </summary>
    private Dictionary<int, List<long>> WonJackpotValueList;
    /// <summary>
    /// Slot 0 is null so that a jackpot type from 1 to 4 can be used directly as an index.
    /// </summary>
    private List<NumberStepJackpot> JackpotValueTextList;
    /// <summary>
    /// A chip balance update that is held back until the jackpot popup appears, so the balance
    /// changes together with the popup. Only one update is held at a time.
    /// </summary>
    private Svr_ChipsUpdateEventData JackpotWinValueChipUpdateData = null;

    /// <summary>
    /// The three GameObjects below sit under this inspector header.
    /// </summary>
    [Header("in SymbolController")]
    public GameObject SpecialItemAnimationBig;
    public GameObject SpecialItemAnimationSmall;
    public GameObject ScatterItemAnimation;

    /// <summary>
    /// Set on the first bet check. Before it is set, the chip tip is not shown when the room opens
    /// inside free spins or the chip bonus.
    /// </summary>
    private bool CurChipHasInit = false;
    /// <summary>
    /// Works the same way as CurChipHasInit, but for the jackpot level tip and the level-change
    /// sweep.
    /// </summary>
    private bool JackpotHasInit = false;
    /// <summary>
    /// Set briefly inside SlotMachineIntial when the join response still has chip bonus spins left.
    /// </summary>
    private bool isEnterRoomChipsBonus = false;
    /// <summary>
    /// Counts the reels stopped in the current spin. AfterSpinStop increments it, SpinStartIntial
    /// resets it, and SpinUpdate uses it to move the stop indexes past held reels.
    /// </summary>
    private int StoppedReelCount = 0;

    /// <summary>
    /// Weights for rolling the display value of a chip outside free spins. Each key is a bet
    /// multiplier, with 997, 998 and 999 standing for jackpot chips, and each value is the chance
    /// GetRandomChipMult subtracts as it walks the table. These values only decorate chips while
    /// the reels spin; paid chips take their values from the server.
    /// </summary>
    public Dictionary<int, float> NormalChipPercent = new Dictionary<int, float>()
    {
        { 1, 0.5044136f },
        { 2, 0.16813788f },
        { 3, 0.1261034f },
        { 4, 0.08406894f },
        { 5, 0.04203447f },
        { 10, 0.021017235f },
        { 15, 0.010508617f },
        { 20, 0.008406894f },
        { 50, 0.004203447f },
        { 100, 0.002101723f },
        { 997, 0.021017235f },
        { 998, 0.00630517f },
        { 999, 0.001681379f },
    };

    /// <summary>
    /// The same kind of table as NormalChipPercent, but GetRandomChipMult uses it while free spins
    /// are running.
    /// </summary>
    public Dictionary<int, float> FreespinChipPercent = new Dictionary<int, float>()
    {
        { 5, 0.464684f },
        { 10, 0.18587361f },
        { 15, 0.1394052f },
        { 20, 0.0464684f },
        { 25, 0.0464684f },
        { 30, 0.0464684f },
        { 40, 0.023234202f },
        { 50, 0.00929368f },
        { 60, 0.00464684f },
        { 80, 0.00464684f },
        { 100, 0.00232342f },
        { 997, 0.023234202f },
        { 998, 0.00232342f },
        { 999, 0.000929368f },
    };

    /// <summary>
    /// The number of scatter (Type 2) symbols seen so far in this spin, counted outside both
    /// features. Two or more starts the nervous spin on the next reel, and the count also decides
    /// whether the scatter landing sound plays.
    /// </summary>
    private int ScatterCountInStoppedReel = 0;
    /// <summary>
    /// The number of newly landed chips seen so far in this spin, leaving out cells that already
    /// hold a pinned chip. It decides whether the chip drop sound plays on reels 3 and 4.
    /// </summary>
    private int ChipCountInStoppedReel = 0;
    private int chipBonusLeftCount = 0;
    /// <summary>
    /// The time left for the all-lines phase that plays before the per-line cycle.
    /// ResultEffectClear resets it to exactly 0.1f, and ResultEffectUpdate checks for that exact
    /// value to detect the first frame.
    /// </summary>
    public float AllLineEffectDelay = 0.1f;
    private bool IsFreeSpinEndClick = false;
    /// <summary>
    /// Becomes true two seconds after the free-spin summary counter finishes. OnClickFreeSpinEnd
    /// does nothing until then.
    /// </summary>
    private bool IsFreeSpinEndCanClose = false;
    /// <summary>
    /// Holds the running CloseChangeChipView coroutine so the next spin can stop it before starting
    /// a new one.
    /// </summary>
    private IEnumerator CloseChangeChipViewAction;

    public override void Awake()
    {
        base.Awake();

        // Both collections must exist before any jackpot event or bet change arrives, because
        // OnWinSlotsMachineJackpot and RefreshJackpot use them without checking for null.
        WonJackpotValueList = new Dictionary<int, List<long>>();
        JackpotValueTextList = new List<NumberStepJackpot>() { null, JackpotValue1, JackpotValue2, JackpotValue3, JackpotValue4 };
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Intial()
    {
        base.Intial();
    }

    public override IEnumerator IntialSlot()
    {
        yield return StartCoroutine(base.IntialSlot());
    }

    /// <summary>
    /// Releases the inspector references and the pinned chip map before the base class tears down.
    /// </summary>
    public override void OnDestroy()
    {
        FrameBgBig = null;
        ChangeChipTipView = null;
        ChangeChipTipViewChipItem = null;
        ChipBonusStartViewAnimtion = null;
        CoinJackpotMiniSprite = null;
        CoinJackpotMinorSprite = null;
        CoinJackpotMajorSprite = null;
        ChipImgListBg = null;
        ChipImgList.Clear();
        JackpotWinView = null;
        JackpotWinViewTitleSpr1 = null;
        JackpotWinViewTitleSpr2 = null;
        JackpotTipBg = null;
        JackpotTipBgLockSpr = null;
        JackpotTipBgUnlockSpr = null;
        JackpotTipIconLock = null;
        JackpotTipIconUnlock = null;
        JackpotTipLockImg = null;
        JackpotTipUnlockImg = null;
        FreespinTipBg = null;
        ChipBonusCountBg = null;
        ChipBonusStartView = null;

        ChipsBonusSymbolListDic.Clear();
        base.OnDestroy();
    }

    /// <summary>
    /// Closes the chip tip before the pay table opens so the tip does not stay on top of it.
    /// </summary>
    public override IEventData OnPayTableStart(IEventData EventData)
    {
        OnCloseChangeChipTipView();
        return base.OnPayTableStart(EventData);
    }

    /// <summary>
    /// Runs after base.OnBet. The steps that follow read BetEventDataN.Bet to pick the chip tier
    /// and the jackpot level and to refresh the meter multipliers.
    /// </summary>
    public override IEventData OnBet(IEventData EventData)
    {
        IEventData eventData = base.OnBet(EventData);
        OnCloseChangeChipTipView();
        CheckCurChipItems();
        CheckCurJackpotLevel();
        ChangeJackpotMult();
        return eventData;
    }

    /// <summary>
    /// Swaps every chip symbol on the reel strips and on the visible reels to the chip id for the
    /// new bet tier, then shows the tier strip and tip. It does nothing until both reel maps exist.
    /// </summary>
    private void CheckCurChipItems()
    {
        // For example, a bet of 300 gives chip id 13. If CurChipId is 12, every symbol with id 12
        // becomes id 13.
        int nextChipId = GetChipId();

        if (CurReelSymbolDataListDic != null && CurReelSymbolListDic != null)
        {
            if (nextChipId != CurChipId)
            {
                // The strip data is changed first so that symbols added later come out as the new
                // chip. The live symbols are then reinitialised in place.
                SymbolData symbolData = CurSlotData.SymbolDataGet_Id(nextChipId);

                for (int i = 0; i < CurReelSymbolDataListDic.Count; i++)
                {
                    for (int j = 0; j < CurReelSymbolDataListDic[i].Count; j++)
                    {
                        if (CurReelSymbolDataListDic[i][j].Id == CurChipId)
                        {
                            CurReelSymbolDataListDic[i][j] = symbolData;
                        }
                    }
                }

                for (int i = 0; i < CurReelSymbolListDic.Count; i++)
                {
                    for (int j = 0; j < CurReelSymbolListDic[i].Count; j++)
                    {
                        if (CurReelSymbolListDic[i][j].CurSymbolData.Id == CurChipId)
                        {
                            CurReelSymbolListDic[i][j].Intial(symbolData, null, SpinEventDataN);
                        }
                    }
                }
                // CurChipId must be updated only after both loops have run, because the loops
                // search for the old id.
                CurChipId = nextChipId;

                // On the first check inside a resumed free spin or chip bonus, the tip is skipped
                // (the empty branch). Every other tier change shows the strip and the popup.
                if (!CurChipHasInit &&
                    (ClientBase.JoinRoomResp_N.left_free_spin_number > 0 ||
                    ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num > 0)) { }
                else
                {
                    ShowChipList();
                    ShowChangeChipView();
                }
            }
            else if (!CurChipHasInit && ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num <= 0
                && ClientBase.JoinRoomResp_N.left_free_spin_number <= 0)
            {
                // The first check in a normal session shows the tip even when the tier is
                // unchanged, so the player sees the starting chip.
                ShowChipList();
                ShowChangeChipView();
            }
            CurChipHasInit = true;
        }
    }

    /// <summary>
    /// Maps the bet to a chip symbol id with inclusive upper limits. A bet of 100 or less gives 12,
    /// up to 500 gives 13, up to 5000 gives 14, and anything higher gives 15.
    /// </summary>
    private int GetChipId()
    {
        if (BetEventDataN.Bet <= 100)
        {
            return 12;
        }
        if (BetEventDataN.Bet <= 500)
        {
            return 13;
        }
        if (BetEventDataN.Bet <= 5000)
        {
            return 14;
        }
        return 15;
    }

    /// <summary>
    /// Asks SlotJackpotManager for the level at the current bet, updates the shadows, and on a
    /// change shows the tip and plays the sweep.
    /// </summary>
    private void CheckCurJackpotLevel()
    {
        int level = SlotJackpotManager.Instance.GetJackpotLevel(ClientBase.CurrentRoomId, BetEventDataN.Bet);
        // The shadows are refreshed on every bet, even when the level is unchanged.
        JackpotShadowGrand.gameObject.SetActive(level > 1);
        JackpotShadowMajor.gameObject.SetActive(level > 2);

        // The first call always enters this block, and so does any later call that changes the
        // level.
        if (!JackpotHasInit || level != CurJackpotLevel)
        {
            // On the first call inside a resumed feature the tip is skipped (the empty branch).
            // Outside that case, the first call shows a tip only when the level is not 1, and it
            // passes isInit so the tip does not fade its highlight.
            if (!JackpotHasInit &&
                    (ClientBase.JoinRoomResp_N.left_free_spin_number > 0 ||
                    ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num > 0)) { }
            else {
                if (JackpotHasInit || level != 1)
                    ShowJackpotTip(level, !JackpotHasInit);
            }
            CurJackpotLevel = level;

            // The sound and the sweep from x -396 to 650 play only on real level changes after the
            // first call. DOKill stops any sweep already running so the two do not overlap.
            if (JackpotHasInit)
            {
                AudioManager.PlayOnShoot(JackpotChangeLevelAu, 1);

                JackpotChangeLevelParticle.transform.localPosition = new Vector3(-396, 251, 0);
                JackpotChangeLevelParticle.SetActive(true);
                
                JackpotChangeLevelParticle.transform.DOKill();
                JackpotChangeLevelParticle.transform.DOLocalMoveX(650, 1.8f)
                    .SetEase(Ease.Linear)
                    .OnComplete(() =>
                    {
                        JackpotChangeLevelParticle.SetActive(false);
                    });
            }
        }
        JackpotHasInit = true;
    }

    /// <summary>
    /// Builds the jackpot tip. A drop in level number after the first call shows the unlock
    /// variant; anything else shows the lock variant. The tip scales in over 0.2 seconds and scales
    /// out after 5 seconds.
    /// </summary>
    private void ShowJackpotTip(int newLevel, bool isInit)
    {
        JackpotTipIconLock.gameObject.SetActive(false);
        JackpotTipIconUnlock.gameObject.SetActive(false);
        JackpotTipLock.gameObject.SetActive(false);
        JackpotTipUnlockSmall.gameObject.SetActive(false);
        JackpotTipUnlockBig.gameObject.SetActive(false);
        JackpotTipLockImg.gameObject.SetActive(false);
        JackpotTipUnlockImg.gameObject.SetActive(false);

        // For example, going from level 3 to level 1 unlocks. Going to level 2 from anywhere other
        // than level 1 or 2 unlocks. Any rise in level number, or the first call, shows the lock
        // variant.
        if (!isInit && newLevel < CurJackpotLevel)
        {
            JackpotTipBg.sprite = JackpotTipBgUnlockSpr;

            JackpotTipIconUnlock.gameObject.SetActive(true);
            // Reaching level 1 shows the large unlock art. Other unlocks show the small art with
            // the minimum bet for level 1.
            if (newLevel == 1)
            {
                JackpotTipUnlockBig.gameObject.SetActive(true);
            }
            else
            {
                JackpotTipUnlockSmall.gameObject.SetActive(true);
                // ToString("N0") formats the bet with group separators.
                JackpotTipUnlockSmallText.text = "BET " + SlotJackpotManager.Instance.GetJackpotLevelMinBet(ClientBase.CurrentRoomId, 1).ToString("N0") + " OR MORE FOR THE";
            }

            JackpotTipUnlockImg.gameObject.SetActive(true);

            JackpotTipUnlockImg.transform.DOKill();
            JackpotTipUnlockImg.color = new Color(1, 1, 1, 0);
            if (!isInit)
            {
                JackpotTipUnlockImg.DOFade(1, 0.7f).SetDelay(1);
                JackpotTipUnlockImg.DOFade(0, 0.7f).SetDelay(3);
            }
        }
        else
        {
            // Lock variant. At level 2 it names the level 1 minimum bet; at any other level it
            // names the level 2 minimum bet.
            JackpotTipBg.sprite = JackpotTipBgLockSpr;

            JackpotTipIconLock.gameObject.SetActive(true);
            JackpotTipLock.gameObject.SetActive(true);
            int currentBet = 0;
            if (newLevel == 2)
            {
                JackpotTipLockName1.gameObject.SetActive(false);
                JackpotTipLockName2.gameObject.SetActive(true);
                currentBet = SlotJackpotManager.Instance.GetJackpotLevelMinBet(ClientBase.CurrentRoomId, 1);
            }
            else
            {
                JackpotTipLockName1.gameObject.SetActive(true);
                JackpotTipLockName2.gameObject.SetActive(false);
                currentBet = SlotJackpotManager.Instance.GetJackpotLevelMinBet(ClientBase.CurrentRoomId, 2);
            }
            JackpotTipLockText.text = "INCREASE BET TO " + currentBet.ToString("N0") + " OR MORE TO ENABLE";
            JackpotTipLockImg.gameObject.SetActive(true);

            JackpotTipLockImg.transform.DOKill();
            JackpotTipLockImg.color = new Color(1, 1, 1, 0);
            if (!isInit)
            {
                JackpotTipLockImg.DOFade(1, 0.7f).SetDelay(1);
                JackpotTipLockImg.DOFade(0, 0.7f).SetDelay(3);
            }
        }
        JackpotTipBg.gameObject.SetActive(true);

        // DOKill cancels pending scale tweens from an earlier tip so the 5-second scale-out starts
        // again from this call.
        JackpotTipBg.transform.DOKill();
        JackpotTipBg.transform.DOScale(1, 0.2f);
        JackpotTipBg.transform.DOScale(0, 0.2f).SetDelay(5);
    }

    /// <summary>
    /// Prepares the feature state before the base class builds the reels, then restores a chip
    /// bonus that was still running when the room was joined.
    /// </summary>
    public override void SlotMachineIntial()
    {
        // Makes one false flag per reel and one empty pinned-chip map per reel.
        // RefreshChipBonusItems and SpinUpdate index both by reel without checking for missing
        // keys.
        IsReelStick = new List<bool>();
        for (int i = 0; i < CurSlotData.ReelsData.ReelData.Count; i++)
        {
            IsReelStick.Add(false);
        }
        if (ChipsBonusSymbolListDic == null)
        {
            ChipsBonusSymbolListDic = new Dictionary<int, Dictionary<int, SymbolController>>();
        }
        ChipsBonusSymbolListDic.Clear();
        for (int i = 0; i < CurSlotData.ReelsData.ReelData.Count; i++)
        {
            Dictionary<int, SymbolController> item = new Dictionary<int, SymbolController>();
            ChipsBonusSymbolListDic.Add(i, item);
        }
        // When the room is joined in the middle of a chip bonus and the machine has a saved bet
        // index, SkipLocalBet is set while the base class initialises. It is switched back off
        // below in every case.
        isEnterRoomChipsBonus = ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num > 0;
        if (isEnterRoomChipsBonus && ClientBase.SlotMachineData_N.LastBetindex >= 0)
        {
            UserModel.Instance.SkipLocalBet = true;
        }
        base.SlotMachineIntial();

        if (isEnterRoomChipsBonus)
        {
            isEnterRoomChipsBonus = false;
            SpinEventDataN.IsSpecialFreeSpinning = true;
            // Resumes the bonus with a 3-second delay before the next respin and pins the chips
            // from the join response using isJoinRoom.
            SpecialFreeSpinDelay = 3;
            RefreshChipBonusItems(true);
            FreespinTipBg.gameObject.SetActive(true);
            ChipBonusCountBg.gameObject.SetActive(true);
            RefreshRespinTip();

            // When free spins are also running, the middle cell of reel 2 becomes the chip. It
            // takes the value of the join chip at position 7 (reel 2, row 1).
            if(SpinEventDataN.IsFreeSpin && CurReelSymbolListDic.Count > 2 && CurReelSymbolListDic[2].Count > 2)
            {
                SymbolData middleSymbolData = CurSlotData.SymbolDataGet_Id(CurChipId);
                CurReelSymbolListDic[2][2].Intial(middleSymbolData, null, SpinEventDataN);

                for (int i = 0; i < ClientBase.JoinRoomResp_N.chipInfo.Count; i++)
                {
                    if(ClientBase.JoinRoomResp_N.chipInfo[i].position == 7)
                    {
                        SetChipItemText((SymbolController_GoldDiggin)CurReelSymbolListDic[2][2], ClientBase.JoinRoomResp_N.chipInfo[i]);
                    }
                }
            }
        }
        UserModel.Instance.SkipLocalBet = false;
        LineContainer.Instance.initLinePos();
    }

    /// <summary>
    /// After the base class adds the first symbols, this places the join-response chips onto the
    /// live reels when a chip bonus is still running. Position p goes to reel p % 5, row p / 5. The
    /// row is offset by one because reel index 0 is the symbol above the visible three.
    /// </summary>
    protected override void SymbolAddFirstTime()
    {
        base.SymbolAddFirstTime();
        if(ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num > 0)
        {
            List<ChipInfo> JoinChipList = ClientBase.JoinRoomResp_N.chipInfo;
            for (int i = 0; i < JoinChipList.Count; i++)
            {
                ChipInfo item = JoinChipList[i];
                if (item.position < 15)
                {
                    int reelIndex = item.position % 5;
                    int column = item.position / 5;

                    // During resumed free spins, reels 1 and 2 are skipped, and reel 3 is skipped
                    // except for row 1, so chips are not drawn on reels that free spins keep
                    // still.
                    if (ClientBase.JoinRoomResp_N.left_free_spin_number > 0
                            && (reelIndex == 1 || reelIndex == 2 || (reelIndex == 3 && column != 1)))
                    {
                        continue;
                    }
                    SymbolData symbolData = CurSlotData.SymbolDataGet_Id(CurChipId);
                    CurReelSymbolListDic[reelIndex][column + 1].Intial(symbolData, null, SpinEventDataN);
                    SetChipItemText((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][column + 1], item);
                }
            }
        }
    }

    /// <summary>
    /// On join with both free spins and a chip bonus running, reel 2 asks the base class for the
    /// current chip id instead of symbolIndex, so the single free-spin reel opens on a chip.
    /// </summary>
    public override int getEnterRoomSymbolIndex(
        int symbolIndex,
        int reelIndex,
        Dictionary<int, List<SymbolData>> reelSymbolDataListDicSelect)
    {
        if(ClientBase.JoinRoomResp_N.left_free_spin_number > 0
            && ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num > 0
            && reelIndex == 2)
        {
            symbolIndex = CurChipId;
        }
        return base.getEnterRoomSymbolIndex(symbolIndex, reelIndex, reelSymbolDataListDicSelect);
    }

    /// <summary>
    /// Closes the tip, ignores the call while a spin is running, and during the chip bonus lowers
    /// the respin counter on the newest response (the latest spin if there is one, otherwise the
    /// join response) before the base class starts the spin.
    /// </summary>
    public override IEventData OnSpin(IEventData EventData)
    {
        OnCloseChangeChipTipView();
        if (SpinEventDataN.IsSpinning)
            return null;
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            if(ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
            {
                ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num--;
            }
            else
            {
                ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num--;
            }
        }

        // The base result is not used and this override always returns null. After it, the tip bar
        // shows the free-spin or respin count, or is hidden outside both features.
        base.OnSpin(EventData);
        if (SpinEventDataN.IsFreeSpin || SpinEventDataN.IsSpecialFreeSpinning)
        {
            RefreshRespinTip();
        }
        else
        {
            FreespinTipBg.gameObject.SetActive(false);
        }
        return null;
    }

    /// <summary>
    /// Resets the per-spin counters that AfterSpinStop and SpinUpdate rely on, then closes the chip
    /// tip with no delay. Any earlier close coroutine is stopped first so only one fade runs.
    /// </summary>
    public override void SpinStartIntial()
    {
        StoppedReelCount = 0;
        ScatterCountInStoppedReel = 0;
        ChipCountInStoppedReel = 0;
        base.SpinStartIntial();
        if (CloseChangeChipViewAction != null)
            StopCoroutine(CloseChangeChipViewAction);

        CloseChangeChipViewAction = CloseChangeChipView(0);
        StartCoroutine(CloseChangeChipViewAction);
    }

    /// <summary>
    /// Moves only the reels that are not held. For a held reel i, the stop indexes move to i once
    /// reel i-1 has finished its stop effect and StoppedReelCount is above i, so the base stop
    /// sequence can go past reels that never spin.
    /// </summary>
    public override void SpinUpdate()
    {
        if (SpinEventDataN == null || !SpinEventDataN.IsSpinning)
        {
            return;
        }

        for (int i = 0; i < CurReelDataListCount; i++)
        {
            if (IsReelStick[i])
            {
                if (CurReelStopEffectCompleteIndex == i - 1)
                {
                    if(StoppedReelCount > i)
                    {
                        CurReelStopEffectCompleteIndex = i;
                        CurReelStopAgainCompleteIndex = i;
                        CurReelStopCompleteIndex = i;
                    }
                }
            }
            else
            {
                Spin(i);
                SymbolRemove(i);
                SymbolAdd(i);
            }
        }
    }

    /// <summary>
    /// The symbol count is recorded before the base call so that indexes from count to the end
    /// cover only the symbols the base just added.
    /// </summary>
    public override void SymbolAdd(int reelIndex, bool force = false, float intialAlpha = 1, bool isFirst = false)
    {
        int count = CurReelSymbolListDic[reelIndex].Count;
        base.SymbolAdd(reelIndex, force, intialAlpha, isFirst);

        // During the chip bonus, new chips (id 12 or above) are shown in full colour and every
        // other new symbol is grayed.
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            for (int i = count; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                if (CurReelSymbolListDic[reelIndex][i].CurSymbolData.Id >= 12)
                {
                    ((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i]).SetIsGray(false);
                    CurReelSymbolListDic[reelIndex][i].CleanSymbolGray();
                }
                else
                {
                    ((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i]).SetIsGray(true);
                    CurReelSymbolListDic[reelIndex][i].SetSymbolGray();
                }
            }
        }

        // While free spins run, new symbols on reel 2 are kept at full scale to match the enlarged
        // middle reel.
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 2)
        {
            for (int i = count; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                CurReelSymbolListDic[reelIndex][i].Container.transform.localScale = Vector3.one;
                ((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i]).CoinPanel.transform.localScale = Vector3.one;
            }
        }

        // Every new chip gets a randomly rolled multiplier for display only. Chips that land in
        // the bonus get their server values later in SpinStop.
        for (int i = count; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            if (CurReelSymbolListDic[reelIndex][i].CurSymbolData.Id >= 12)
            {
                ChipInfo chip = new ChipInfo();
                chip.mul = GetRandomChipMult();
                SetChipItemText((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i], chip);
            }
        }
    }

    /// <summary>
    /// Subtracts each weight in turn from a uniform random value and returns the key whose weight
    /// takes it below zero. For example, 0.6 minus 0.5044 leaves 0.0956, and minus 0.1681 goes
    /// negative, so the result is 2.
    /// </summary>
    private int GetRandomChipMult()
    {
        float randomValue = UnityEngine.Random.value;
        Dictionary<int, float> chipPercent = NormalChipPercent;
        if (SpinEventDataN.IsFreeSpinning)
        {
            chipPercent = FreespinChipPercent;
        }
        foreach (var item in chipPercent)
        {
            randomValue -= item.Value;
            if (randomValue < 0)
            {
                // The 999 chip is not shown while CurJackpotLevel is above 2. Hitting it breaks
                // out to the fallback value of 5.
                if (item.Key == 999 && CurJackpotLevel > 2)
                {
                    break;
                }
                return item.Key;
            }
        }
        return 5;
    }

    /// <summary>
    /// Plays the special landing animation on each result symbol of a stopped reel. During the chip
    /// bonus only chips are animated. It then starts the base coroutine without waiting for it.
    /// </summary>
    public override IEnumerator SpecialGet(int reelIndex)
    {
        for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
        {
            SymbolController item = CurReelSymbolResultListDic[reelIndex][i];

            if (SpinEventDataN.IsSpecialFreeSpinning && item.CurSymbolData.Id < 12)
            {
                continue;
            }

            ((SymbolController_GoldDiggin)item).PlaySpecialItemAnimation();
        }

        // If no more than one scatter has landed by reel 3, IsScaterBreak is set before the base
        // coroutine runs.
        if (reelIndex == 3 && ScatterCountInStoppedReel <= 1)
        {
            IsScaterBreak = true;
        }

        StartCoroutine(base.SpecialGet(reelIndex));
        yield break;
    }

    /// <summary>
    /// Patches the server response before the base class reads it. It flags a bonus start, clears
    /// two element slots during free spins, maps chip id 12 to the current tier, and on the
    /// bonus-ending spin holds back the payout and pairs jackpot amounts with chips.
    /// </summary>
    public override IEventData OnSvr_SpinResult(IEventData EventData)
    {
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null ||
            ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }

        // A spin outside the bonus that comes back with remaining bonus spins means the bonus was
        // triggered. SpinComplete acts on this flag.
        if (!SpinEventDataN.IsSpecialFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num > 0)
        {
            NeedChipBonusStart = true;
        }

        if (SpinEventDataN.IsFreeSpinning)
        {
            ClientBase.Svr_SpinEventData_N.SpinResp_N.element[2] = 0;
            ClientBase.Svr_SpinEventData_N.SpinResp_N.element[12] = 0;
        }

        // For example, when CurChipId is 14, every element 12 becomes 14 so the result grid uses
        // the chip art for the current bet tier.
        for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.element.Count; i++)
        {
            if(ClientBase.Svr_SpinEventData_N.SpinResp_N.element[i] == 12)
            {
                ClientBase.Svr_SpinEventData_N.SpinResp_N.element[i] = CurChipId;
            }
        }

        IEventData EventData2 = base.OnSvr_SpinResult(EventData);

        // The very large delay stops the first respin from running until OnClickChipBonusStart
        // sets it to 1.5.
        if (NeedChipBonusStart)
        {
            SpecialFreeSpinDelay = 99999f;
        }
        // The payout is settled when the bonus runs out of respins, or when a spin outside the
        // bonus fills all 15 cells. In both cases win_sum is taken off the shown win here and
        // added back by ChipBonusEndEffect after the chips are counted up.
        if (
            (SpinEventDataN.IsSpecialFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num <= 0)
            || (!SpinEventDataN.IsSpecialFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count >= 15)
            )
        {
            if (!SpinEventDataN.IsFreeSpin)
            {
                SpinEventDataN.SpinResultWin -= ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
            }
            else
            {
                SpinEventDataN.SpinResultWin -= ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
                SpinEventDataN.FreeSpinAmountSum -= ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
            }

            // Jackpot amounts are paired in order with chips whose multiplier is above 996. For
            // example, chips with mul 5, 997 and 999 and chip_jackpot_win [a, b] give a to the 997
            // chip and b to the 999 chip.
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_jackpot_win.Count > 0)
            {
                int index = 0;
                for (int i = 0; i < ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count; i++)
                {
                    ChipInfo item = ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo[i];
                    if (item.mul > 996)
                    {
                        item.jackpot_win = ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_jackpot_win[index];
                        index++;
                        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_jackpot_win.Count <= index)
                        {
                            break;
                        }
                    }
                }
            }
        }
        return EventData2;
    }

    public override void SpinStopIntial()
    {
        base.SpinStopIntial();
    }

    /// <summary>
    /// Skips the base chip update outside free spins when the bonus is ending or the board is full.
    /// In that case ChipBonusEndEffect sends the update once the payout has been counted up.
    /// </summary>
    public override void UpdateChipsAfterSpinStop()
    {
        if ((!SpinEventDataN.IsFreeSpinning
            && ((SpinEventDataN.IsSpecialFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num <= 0)
            || ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count >= 15)))
        {
            return;
        }
        base.UpdateChipsAfterSpinStop();
    }

    /// <summary>
    /// Stops a non-held reel, finds its visible cells and writes chip values onto them. The values
    /// come from the server when a bonus is running, triggered or filled; otherwise they are rolled
    /// at random.
    /// </summary>
    public override void SpinStop(int reelIndex, bool IsToDone = false, float intialAlpha = 1f)
    {
        if (IsReelStick.Count > reelIndex && IsReelStick[reelIndex])
        {
            return;
        }

        base.SpinStop(reelIndex, IsToDone, intialAlpha);

        // Finds the first symbol at or above the top edge of the reel (the reel y plus the symbol
        // height times the row count). The three symbols after it are the ones given chip values.
        // If no symbol qualifies, count stays 0.
        int count = 0;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            if (CurReelSymbolListDic[reelIndex][i].transform.localPosition.y >= CurSlotReelPosList[reelIndex].y + CurSlotData.ReelsData.SymbolHeight * CurReelDataList[reelIndex].Count)
            {
                count = i;
                break;
            }
        }

        // During free spins, the symbols at count and count + 4, on either side of the three, are
        // set to entry 2 of the free-spin strip for reel 2.
        if(SpinEventDataN.IsFreeSpinning)
        {
            SymbolData symbolDataCoin = CurReelSymbolDataListDic_FreeSpin[2][2];
            CurReelSymbolListDic[reelIndex][count].Intial(symbolDataCoin, null, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][count + 4].Intial(symbolDataCoin, null, SpinEventDataN);
        }

        if (SpinEventDataN.IsSpecialFreeSpinning ||
            ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num > 0
            || ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count >= 15)
        {
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count; j++)
                {
                    ChipInfo item = ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo[j];
                    // Loop step i looks for the chip at position reelIndex + (2 - i) ×
                    // CurReelDataListCount, and only writes it onto a symbol that is a chip. For
                    // example, on reel 1 with 5 reels, i = 0 looks for position 11.
                    if (item.position == reelIndex + ((2 - i) * CurReelDataListCount) &&
                        CurReelSymbolListDic[reelIndex][count + i + 1].CurSymbolData.Id >= 12)
                    {
                        SetChipItemText((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][count + i + 1], item);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                if (CurReelSymbolListDic[reelIndex][count + i + 1].CurSymbolData.Id >= 12)
                {
                    ChipInfo chip = new ChipInfo();
                    chip.mul = GetRandomChipMult();
                    SetChipItemText((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][count + i + 1], chip);
                }
            }
        }

        // This repeats the chip-colour and gray-others rule from SymbolAdd on the stopped reel,
        // because the symbols above may have been reinitialised.
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            for (int i = count; i < CurReelSymbolListDic[reelIndex].Count; i++)
            {
                if (CurReelSymbolListDic[reelIndex][i].CurSymbolData.Id >= 12)
                {
                    ((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i]).SetIsGray(false);
                    CurReelSymbolListDic[reelIndex][i].CleanSymbolGray();
                }
                else
                {
                    ((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i]).SetIsGray(true);
                    CurReelSymbolListDic[reelIndex][i].SetSymbolGray();
                }
            }
        }
    }

    /// <summary>
    /// Reels stop almost at once when IsSpinStop is set, and 0.5 seconds apart otherwise.
    /// </summary>
    protected override float GetNormalReelStopDelay()
    {
        if (IsSpinStop)
        {
            return 0.00001f;
        }
        return 0.5f;
    }

    /// <summary>
    /// Clears any leftover nervous-spin ReelStopDelay so the next spin begins with no extra stop
    /// delay.
    /// </summary>
    public override IEventData OnSpinStop(IEventData EventData)
    {
        base.OnSpinStop(EventData);

        if(ReelStopDelay > 0)
        {
            ReelStopDelay = 0.0f;
        }

        return null;
    }

    /// <summary>
    /// Runs after each reel stops. It rebuilds results for held reels, updates the scatter and chip
    /// counts, chooses one stop sound, and counts the reel toward StoppedReelCount.
    /// </summary>
    public override void AfterSpinStop(int reelIndex)
    {
        if (reelIndex < 0 || reelIndex >= CurReelDataListCount)
        {
            return;
        }

        // A held reel never moved, so its results are taken straight from visible symbols 1 to the
        // row count, and it is registered with AddWinnerChallengeItem.
        if (IsReelStick.Count > reelIndex && IsReelStick[reelIndex])
        {
            CurReelSymbolResultListDic[reelIndex].Clear();
            for (int i = 0; i < CurReelDataList[reelIndex].Count; i++)
            {
                CurReelSymbolResultListDic[reelIndex].Add(CurReelSymbolListDic[reelIndex][1 + i]);
            }
            AddWinnerChallengeItem(reelIndex);
        }

        if (IsReelStick.Count > reelIndex &&
            !IsReelStick[reelIndex] &&
            NervouseSpinParticleList.Count > reelIndex &&
            NervouseSpinParticleList[reelIndex] != null)
        {
            NervouseSpinParticleList[reelIndex].SetActive(false);
        }

        // Scatters are counted only outside both features. Once two have landed, NervousSpin is
        // started for the following reel.
        bool BonusStopAu = false;
        if (!SpinEventDataN.IsSpecialFreeSpinning &&
            !SpinEventDataN.IsFreeSpinning &&
            CurReelSymbolResultListDic.Count >= reelIndex && CurReelSymbolResultListDic[reelIndex].Count >= 1)
        {
            for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
            {
                SymbolController item = CurReelSymbolResultListDic[reelIndex][i];
                if (item.CurSymbolData.Type == 2)
                {
                    ScatterCountInStoppedReel++;
                    BonusStopAu = true;
                }
            }
            if (ScatterCountInStoppedReel >= 2)
            {
                StartCoroutine(NervousSpin(reelIndex));
            }
        }
        // The scatter sound is dropped on reel 3 unless at least 2 scatters have landed, and on
        // reel 4 unless at least 3 have.
        if(reelIndex == 3 && ScatterCountInStoppedReel < 2
            || reelIndex == 4 && ScatterCountInStoppedReel < 3)
        {
            BonusStopAu = false;
        }

        // Result index i matches row 2 - i in the pinned map, so chips that are already pinned are
        // not counted again.
        bool ChipStopAu = false;
        for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
        {
            SymbolController item = CurReelSymbolResultListDic[reelIndex][i];
            if (item.CurSymbolData.Id >= 12)
            {
                if (!ChipsBonusSymbolListDic.ContainsKey(reelIndex) ||
                    !ChipsBonusSymbolListDic[reelIndex].ContainsKey(2 - i))
                {
                    ChipCountInStoppedReel++;
                    ChipStopAu = true;
                }
            }
        }
        // Outside the bonus, the chip sound is dropped on reel 3 unless at least 3 chips have
        // landed, and on reel 4 unless at least 6 have.
        if (!SpinEventDataN.IsSpecialFreeSpinning)
        {
            if (reelIndex == 3 && ChipCountInStoppedReel < 3
            || reelIndex == 4 && ChipCountInStoppedReel < 6)
            {
                ChipStopAu = false;
            }
        }

        // Held reels play no sound. Otherwise one sound plays, chosen in this order: the scatter
        // sound for this reel, then the chip drop sound (a separate clip during the bonus), then
        // the plain reel stop sound.
        if (IsReelStick.Count <= reelIndex || !IsReelStick[reelIndex])
        {
            //play bonus tip
            if (BonusStopAu)
            {
                if (ABSlotSound.Instance.BonusStopAuList.Count > reelIndex)
                {
                    AudioManager.PlayOnShoot(ABSlotSound.Instance.BonusStopAuList[reelIndex], 1);
                }
            }
            else if (ChipStopAu)
            {
                if (SpinEventDataN.IsSpecialFreeSpinning)
                {
                    AudioManager.PlayOnShoot(ChipDropInSpecialAu, 1);
                }
                else
                {
                    AudioManager.PlayOnShoot(ChipDropAu, 1);
                }
            }
            else
            {
                AudioManager.PlayOnShoot(ABSlotSound.Instance.ReelStopAu, 1);
            }
        }
        // This is incremented for held reels too, because SpinUpdate relies on this count to move
        // past them.
        StoppedReelCount++;
    }

    /// <summary>
    /// Speeds up the stop of the next reel after a scatter tease. It sets the fast ReelStopDelay,
    /// starts SpinFastEffect, and shows the next reel's spark particle after 0.4 seconds. It does
    /// nothing if the next reel has no particle.
    /// </summary>
    public override IEnumerator NervousSpin(int reelIndex)
    {
        if (NervouseSpinParticleList.Count > reelIndex + 1 &&
            NervouseSpinParticleList[reelIndex + 1] != null)
        {
            ReelStopDelay = ReelStopFastDelaySet;
            StartCoroutine(SpinFastEffect(reelIndex));

            yield return new WaitForSeconds(0.4f);
            NervouseSpinParticleList[reelIndex + 1].SetActive(true);
        }
    }

    /// <summary>
    /// Left empty so the base class plays no stop sound here; AfterSpinStop chooses and plays it
    /// instead.
    /// </summary>
    public override void PlaySpinStopAudio(int ReelIndex)
    {

    }

    public override IEventData OnSpinEnd(IEventData EventData)
    {
        return base.OnSpinEnd(EventData);
    }

    /// <summary>
    /// Runs after the base spin completion. The chip-bonus lifecycle happens in this order: pin
    /// chips, start the bonus, update bonus counters, show pending jackpots, end the bonus, refresh
    /// the meters, and flag the wild line check.
    /// </summary>
    public override void SpinComplete()
    {
        base.SpinComplete();

        // New chips are pinned first, so the reel holds and chip counts below reflect this spin.
        RefreshChipBonusItems();

        // The trigger sets IsSpecialFreeSpinning before the block below, so the bonus counters and
        // tip are already filled in on the triggering spin. Bottom controls stay disabled until
        // ChipBonusEndEffect turns them back on.
        if (NeedChipBonusStart)
        {
            AudioManager.PlayOnShoot(EnterChipBonusAu, 1);

            SpinEventDataN.IsSpecialFreeSpinning = true;
            NeedChipBonusStart = false;

            BottomOpEventData betOpData = new BottomOpEventData();
            betOpData.IsEnable = false;
            Dispatcher.Dispatch("BottomOpEnable", betOpData);

            StartCoroutine(ShowChipBonusStartView());

            // During free spins the music stops; ShowChipBonusStartView switches to the bonus
            // music later.
            if (SpinEventDataN.IsFreeSpinning)
            {
                MusicManager.Instance.Stop();
            }
        }

        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            ChipBonusCountText.text = ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count.ToString();
            RefreshRespinTip();

            // The firework plays when the respin counter reads exactly 3 while the tip bar is
            // visible.
            if (FreespinTipBg.gameObject.activeSelf && ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num == 3)
            {
                FreespinTipFireWork.transform.localPosition = new Vector3(-114, 0);
                FreespinTipFireWork.gameObject.SetActive(true);
                FreespinTipFireWork.Stop();
                FreespinTipFireWork.Play();
            }

            // Sets a floor of 2.5 seconds between respins. A larger value, such as the hold set on
            // the trigger spin, is kept.
            if (SpecialFreeSpinDelay < 2.5f)
            {
                SpecialFreeSpinDelay = 2.5f;
            }
        }
        else if (ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count < 15)
        {
            // Outside the bonus, a spin that does not fill the board shows any jackpot that has
            // been queued.
            CheckNormalJackpotWin();
        }
        // The bonus ends when no respins are left, or when 15 chips fill the board. A full board
        // is paid through the same end effect with isAllCoinInOneSpin set, and the bottom controls
        // are disabled while it runs.
        if (SpinEventDataN.IsSpecialFreeSpinning && ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num <= 0)
        {
            SpecialFreeSpinDelay = 99999f;
            StartCoroutine(ChipBonusEndEffect(false));
        }
        else if (ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count >= 15)
        {
            SpinEventDataN.IsSpecialFreeSpinning = true;

            FreespinTipBg.gameObject.SetActive(true);
            FreespinTipText.text = "0";
            SpecialFreeSpinDelay = 99999f;

            BottomOpEventData betOpData = new BottomOpEventData();
            betOpData.IsEnable = false;
            Dispatcher.Dispatch("BottomOpEnable", betOpData);

            StartCoroutine(ChipBonusEndEffect(true));
        }

        if (SpinEventDataN.IsLevelUpData)
        {
            ChangeJackpotMult();
        }

        // A line win clears the special animations on id 10 symbols (chips are left alone).
        // Outside the bonus and free-spin awards, and with at most 15 chips, it arms the all-lines
        // animation.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N.line_pay.Count > 0)
        {
            ClearItemSpecialAnimation(false);
            if (!SpinEventDataN.IsSpecialFreeSpinning && SpinEventDataN.FreeSpinCountAdd <= 0 
                && ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count <= 15)
            {
                NeedCheckWinWilds = true;
            }
        }
    }

    /// <summary>
    /// Shows the first queued jackpot payout found, then clears every queue and redraws the meters.
    /// Only one popup appears even when more than one level was won.
    /// </summary>
    private void CheckNormalJackpotWin()
    {
        bool hasWinJackpot = false;
        foreach (var item in WonJackpotValueList)
        {
            if (item.Value.Count > 0)
            {
                hasWinJackpot = true;
                ShowJackpotWinView(item.Key, item.Value[0]);
                break;
            }
        }
        if (hasWinJackpot)
        {
            //clear all jackpot win after show jackpot
            foreach (var item in WonJackpotValueList)
            {
                item.Value.Clear();
            }
            RefreshJackpot();
        }
    }

    /// <summary>
    /// Opens the jackpot popup for the given level and amount, then sends the held balance update.
    /// On a full board the bet is taken off both the change and the final chip figures before
    /// sending. Auto spin is stopped.
    /// </summary>
    private void ShowJackpotWinView(int level, long chip, bool isAllCoinInOneSpin = false)
    {
        JackpotWinView.SpinEventData_N = SpinEventDataN;
        JackpotWinView.BetEventData_N = BetEventDataN;

        if(level == 1)
        {
            JackpotWinViewTitle1.sprite = JackpotWinViewTitleSpr1;
            JackpotWinViewTitle2.sprite = JackpotWinViewTitleSpr1;
        }
        else
        {
            JackpotWinViewTitle1.sprite = JackpotWinViewTitleSpr2;
            JackpotWinViewTitle2.sprite = JackpotWinViewTitleSpr2;
        }
        JackpotWinView.gameObject.SetActive(true);
        JackpotWinView.Show(chip);

        if (JackpotWinValueChipUpdateData != null)
        {
            if (isAllCoinInOneSpin)
            {
                JackpotWinValueChipUpdateData.UpdateChipsResp_N.changeChips -= BetEventDataN.Bet;
                JackpotWinValueChipUpdateData.UpdateChipsResp_N.finalChips -= BetEventDataN.Bet;
            }

            Dispatcher.Dispatch("Svr_ChipsUpdate", JackpotWinValueChipUpdateData);
            JackpotWinValueChipUpdateData = null;
        }
        if(SpinEventDataN.IsAutoSpin)
            Dispatcher.Dispatch("SpinAutoStop");
    }

    /// <summary>
    /// Before the base per-line cycle, this plays an all-lines phase while line keys exist and
    /// AllLineEffectDelay is above zero. The base class runs only after that time has counted down
    /// to zero or below.
    /// </summary>
    public override void ResultEffectUpdate()
    {
        if (!IsReelStopEffectComplete || !SpinEventDataN.IsSpinningEnd)
        {
            return;
        }
        if (CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }

        if (CurLineKeys != null && CurLineKeys.Length > 0 && AllLineEffectDelay > 0)
        {
            // The first frame is detected by the exact reset value 0.1f together with the wild
            // flag. PlayAllLineSymbolAnimation then sets the delay to 1.0, so about one second of
            // the all-lines effect plays. Without the flag, only the 0.1-second wait passes.
            if (AllLineEffectDelay == 0.1f && NeedCheckWinWilds)
            {
                NeedCheckWinWilds = false;
                AllLineEffectDelay = 0;
                PlayAllLineSymbolAnimation();
                LineContainer.Instance.CleanLines();
                LineContainer.Instance.showLines(CurLineKeys);
            }
            AllLineEffectDelay -= UnityEngine.Time.deltaTime;
        }
        else
        {
            base.ResultEffectUpdate();
        }
    }

    /// <summary>
    /// Turns on the reward effect for every rewarded symbol on every winning line. RewardSymbolId
    /// serves as the number of leading reels counted, capped at the length of the line's index
    /// list. It plays the wild sound if any Type 1 symbol is part of a win, and sets both delays to
    /// one second.
    /// </summary>
    private void PlayAllLineSymbolAnimation()
    {
        if (CurLineKeys != null && CurLineKeys.Length == 0)
        {
            return;
        }
        bool hasWild = false;

        for (int ctrlIndex = 0; ctrlIndex < CurLineKeys.Length; ctrlIndex++)
        {
            List<int> curSymbolIndex = CurLineRewardDataDic[CurLineKeys[ctrlIndex]].IndexList;
            int rewardSymbolId = CurLineRewardDataDic[CurLineKeys[ctrlIndex]].RewardSymbolId;
            for (int symbolIndex = 0; symbolIndex < Math.Min(curSymbolIndex.Count, rewardSymbolId); symbolIndex++)
            {
                SymbolController item = CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]];

                if (item.CurSymbolData.Type == 1)
                {
                    hasWild = true;
                }
                item.IsLineRewardEffect = true;
                item.RewardLineEffectRefresh(1);
            }
        }
        if (hasWild)
        {
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu, 1);
        }
        AllLineEffectDelay = 1.0F;
        LineEffectDelay = 1.0F;
    }

    /// <summary>
    /// Turns on the reward effect only for wild (Type 1) symbols on winning lines. When it finds
    /// any, it sets the all-lines delay to 0.5 seconds and the line delay to 1 second, and plays
    /// the wild sound.
    /// </summary>
    private void CheckWinWild()
    {
        if (CurLineKeys != null && CurLineKeys.Length == 0)
        {
            return;
        }

        bool hasWild = false;
        for (int ctrlIndex = 0; ctrlIndex < CurLineKeys.Length; ctrlIndex++)
        {
            List<int> curSymbolIndex = CurLineRewardDataDic[CurLineKeys[ctrlIndex]].IndexList;
            int rewardSymbolId = CurLineRewardDataDic[CurLineKeys[ctrlIndex]].RewardSymbolId;
            for (int symbolIndex = 0; symbolIndex < Math.Min(curSymbolIndex.Count, rewardSymbolId); symbolIndex++)
            {
                SymbolController item = CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]];

                if (item.CurSymbolData.Type == 1)
                {
                    item.IsLineRewardEffect = true;
                    item.RewardLineEffectRefresh(1);
                    hasWild = true;
                }
            }
        }
        if (hasWild)
        {
            AllLineEffectDelay = 0.5F;
            LineEffectDelay = 1.0F;
            AudioManager.PlayOnShoot(ABSlotSound.Instance.WildAu, 1);
        }
    }

    /// <summary>
    /// Draws one winning line per call and moves LineEffectIndex forward, wrapping to 0 and setting
    /// LineEffectCircled after the last line. It waits while the all-lines phase is still counting
    /// down.
    /// </summary>
    public override void ResultLineNormalEffectStart()
    {
        if (CurReelSymbolResultListDic == null || CurReelSymbolResultListDic.Count <= 0)
        {
            return;
        }
        if (CurLineRewardDataDic.Count <= 0)
        {
            return;
        }
        if (CurLineKeys != null && CurLineKeys.Length > 0 && AllLineEffectDelay > 0)
        {
            return;
        }

        LineContainer.Instance.CleanLines();
        LineContainer.Instance.showOneLine(CurLineKeys[LineEffectIndex]);

        List<int> curSymbolIndex = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].IndexList;
        int rewardSymbolId = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;
        SymbolData curReelSymbolData = null;

        bool HasWildOrMult = false;
        int WildIndex = 0;
        int WildMulti = 0;
        List<int> WildMultipliers = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].WildMultipliers;
        int multAll = 1;
        int reelRewardCount = CurLineRewardDataDic[CurLineKeys[LineEffectIndex]].RewardSymbolId;

        // SetAllSymbolGray is overridden below to do nothing, so this call grays nothing in this
        // game.
        SetAllSymbolGray();

        for (int i = 0; i < WinEffectList.Count; i++)
        {
            SetWinAnimationVisibleForWinItem(i, false);
        }

        for (int symbolIndex = 0; symbolIndex < curSymbolIndex.Count; symbolIndex++)
        {
            curReelSymbolData = CurReelSymbolResultDataListDic[symbolIndex][curSymbolIndex[symbolIndex]];

            // Symbols of Type 1 and 12 take the line's WildMultipliers in order. A third such
            // symbol on a line with only two multipliers falls back to a plain ×1 effect.
            if (curReelSymbolData.Type == 1
                || curReelSymbolData.Type == 12)
            {
                HasWildOrMult = true;
            }

            // Symbols past the rewarded count are still checked for wild type above, but they get
            // no effect.
            if (symbolIndex >= reelRewardCount)
            {
                continue;
            }

            if (symbolIndex < WinEffectList.Count)
            {
                SetWinAnimationVisibleForWinItem(symbolIndex, true);
            }

            // Without sticky rewards, the effect goes on the result symbol. With sticky rewards,
            // it goes on the sticky symbol when one exists and on the result symbol otherwise.
            // Both branches use the same multiplier rule.
            if (!CurSlotData.RewardsData.Sticky)
            {
                if (!CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].IsLineRewardEffect)
                {
                    CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].IsLineRewardEffect = true;
                    if (curReelSymbolData.Type == 1 || curReelSymbolData.Type == 12)
                    {
                        if (WildMultipliers != null && WildIndex <= WildMultipliers.Count - 1)
                        {
                            WildMulti = WildMultipliers[WildIndex];
                            multAll *= WildMulti;
                            CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].RewardLineEffectRefresh(WildMulti);
                            WildIndex++;
                            continue;
                        }
                    }
                    CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].RewardLineEffectRefresh(1);
                }
            }
            else
            {
                if (CurReelSymbolResultStickyListDic[symbolIndex][curSymbolIndex[symbolIndex]] != null)
                {
                    if (!CurReelSymbolResultStickyListDic[symbolIndex][curSymbolIndex[symbolIndex]].IsLineRewardEffect)
                    {
                        CurReelSymbolResultStickyListDic[symbolIndex][curSymbolIndex[symbolIndex]].IsLineRewardEffect = true;
                        if (curReelSymbolData.Type == 1 || curReelSymbolData.Type == 12)
                        {
                            if (WildMultipliers != null && WildIndex <= WildMultipliers.Count - 1)
                            {
                                WildMulti = WildMultipliers[WildIndex];
                                multAll *= WildMulti;
                                CurReelSymbolResultStickyListDic[symbolIndex][curSymbolIndex[symbolIndex]].RewardLineEffectRefresh(WildMulti);
                                WildIndex++;
                                continue;
                            }
                        }
                        CurReelSymbolResultStickyListDic[symbolIndex][curSymbolIndex[symbolIndex]].RewardLineEffectRefresh(1);
                    }
                }
                else if (!CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].IsLineRewardEffect)
                {
                    CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].IsLineRewardEffect = true;
                    if (curReelSymbolData.Type == 1 || curReelSymbolData.Type == 12)
                    {
                        if (WildMultipliers != null && WildIndex <= WildMultipliers.Count - 1)
                        {
                            WildMulti = WildMultipliers[WildIndex];
                            multAll *= WildMulti;
                            CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].RewardLineEffectRefresh(WildMulti);
                            WildIndex++;
                            continue;
                        }
                    }
                    CurReelSymbolResultListDic[symbolIndex][curSymbolIndex[symbolIndex]].RewardLineEffectRefresh(1);
                }
            }
        }

        // During free spins the middle cell of reel 2 is refreshed on every line, so it stays lit
        // whichever line is drawn.
        if (SpinEventDataN.IsFreeSpinning)
        {
            CurReelSymbolResultListDic[2][1].RewardLineEffectRefresh(1);
        }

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

    /// <summary>
    /// Does nothing, so cycling through lines never grays the other symbols.
    /// </summary>
    public override void SetAllSymbolGray()
    {
    }

    /// <summary>
    /// A free-spin award from a spin in this session plays the scatter intro and the start panel.
    /// Otherwise, for example when rejoining inside free spins, the middle-reel layout is set up at
    /// once and the end tip is called directly.
    /// </summary>
    public override IEventData OnFreeSpinStartStartTip(IEventData EventData)
    {
        if (hasSpinned && ClientBase.Svr_SpinEventData_N != null
            && ClientBase.Svr_SpinEventData_N.SpinResp_N != null
            && ClientBase.Svr_SpinEventData_N.SpinResp_N.free_spin_num > 0)
        {
            FreespinStartViewCountText.text = SpinEventDataN.FreeSpinCount.ToString();
            StartCoroutine(PlayFreespinEnterAnimation());
        }
        else
        {
            InitFreespin();
            FreespinTipBg.gameObject.SetActive(true);
            OnFreeSpinStartEndTip(EventData);
        }

        if (SpinEventDataN.IsAutoSpin)
            Dispatcher.Dispatch("SpinAutoStop");

        RefreshRespinTip();

        return null;
    }

    /// <summary>
    /// Animates every scatter for 2.5 seconds, then shows the start panel, switches to the
    /// free-spin music, prepares the middle reel, and hides both reel layers until
    /// OnClickFreespinStart.
    /// </summary>
    private IEnumerator PlayFreespinEnterAnimation()
    {
        for (int reelIndex = 0; reelIndex < CurReelSymbolResultListDic.Count; reelIndex++)
        {
            for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
            {
                SymbolController_GoldDiggin item = (SymbolController_GoldDiggin)CurReelSymbolResultListDic[reelIndex][i];
                if (item.CurSymbolData.Type == 2)
                {
                    item.RewardEffectClear(false);
                    item.PlayScatterAnimation();
                }
            }
        }
        yield return new WaitForSeconds(2.5F);

        FreespinStartView.gameObject.SetActive(true);

        MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgFreeSpinAu);

        InitFreespin();
        CurSlotReels.gameObject.SetActive(false);
        ChipsBonusReels.gameObject.SetActive(false);

    }

    /// <summary>
    /// Converts the machine to its single-reel free-spin layout. It builds the free-spin strip for
    /// reel 2, holds and hides reels 1 and 3, fills reel 2 at full scale, and fades in the large
    /// frame background.
    /// </summary>
    private void InitFreespin()
    {
        // When reel 2's free-spin strip has more than two entries and entry 1 has an id above 0,
        // the strip is replaced with 33 entries: each of ids 1 to 11 placed between two id 0
        // symbols.
        if (CurReelSymbolDataListDic_FreeSpin.ContainsKey(2) &&
            CurReelSymbolDataListDic_FreeSpin[2].Count > 2 &&
            CurReelSymbolDataListDic_FreeSpin[2][1].Id > 0)
        {
            List<SymbolData> symbolDataList = new List<SymbolData>();
            for (int i = 1; i < 12; i++)
            {
                SymbolData symbolData = CurSlotData.SymbolDataGet_Id(0);
                symbolDataList.Add(symbolData);
                symbolData = CurSlotData.SymbolDataGet_Id(i);
                symbolDataList.Add(symbolData);
                symbolData = CurSlotData.SymbolDataGet_Id(0);
                symbolDataList.Add(symbolData);
            }
            CurReelSymbolDataListDic_FreeSpin[2] = symbolDataList;
        }
        // Reels 1 and 3 stay held until OnFreeSpinEndEndTip releases them.
        IsReelStick[1] = true;
        IsReelStick[3] = true;
        for (int i = 0; i < CurReelSymbolListDic[1].Count; i++)
        {
            CurReelSymbolListDic[1][i].gameObject.SetActive(false);
        }
        for (int i = 0; i < CurReelSymbolListDic[3].Count; i++)
        {
            CurReelSymbolListDic[3][i].gameObject.SetActive(false);
        }
        int reelIndex = 2;
        SymbolData symbolDataEmpty = CurSlotData.SymbolDataGet_Id(0);
        int count = 0;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            CurReelSymbolListDic[reelIndex][i].Container.transform.localScale = Vector3.one;
            ((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i]).CoinPanel.transform.localScale = Vector3.one;
            // Symbols more than 10 units below the reel origin are set to id 0. The rest take
            // strip entries in order, wrapping with a modulo.
            if (CurReelSymbolListDic[reelIndex][i].transform.localPosition.y < CurSlotReelPosList[reelIndex].y - 10)
            {
                CurReelSymbolListDic[reelIndex][i].Intial(symbolDataEmpty, null, SpinEventDataN);
            }
            else
            {
                SymbolData symbolData = CurReelSymbolDataListDic_FreeSpin[reelIndex][count % CurReelSymbolDataListDic_FreeSpin[reelIndex].Count];
                CurReelSymbolListDic[reelIndex][i].Intial(symbolData, null, SpinEventDataN);
                count++;
            }
            CurReelSymbolListDic[reelIndex][i].SetSymbolIconAlpha(1);
        }

        for (int i = 0; i < CurReelSymbolListDic_Free[reelIndex].Count; i++)
        {
            CurReelSymbolListDic_Free[reelIndex][i].Container.transform.localScale = Vector3.one;
            ((SymbolController_GoldDiggin)CurReelSymbolListDic_Free[reelIndex][i]).CoinPanel.transform.localScale = Vector3.one;
        }

        // FrameBgBig fades in over 0.3 seconds. OnFreeSpinEndEndTip sets its alpha back to zero.
        FrameBgBig.DOFade(1, 0.3f);
        FreespinTipFireWork.gameObject.SetActive(false);
    }

    public override IEventData OnFreeSpinEndStartTip(IEventData EventData)
    {
        StartCoroutine(StartFreeSpinEnd(EventData));
        return null;
    }

    /// <summary>
    /// Waits 2 seconds if the last spin won and 0.6 seconds otherwise. It then skips the summary
    /// when the free-spin total is at least 15 times the bet, or else counts up the summary panel.
    /// </summary>
    protected IEnumerator StartFreeSpinEnd(IEventData EventData)
    {
        if (SpinEventDataN.SpinResultWin > 0)
        {
            yield return new WaitForSeconds(2);
        }
        else
        {
            yield return new WaitForSeconds(0.6F);
        }

        if (SpinEventDataN.FreeSpinAmountSum >= SpinEventDataN.Bet * 15)
        {
            OnFreeSpinEndEndTip(null);
        }
        else
        {
            // The counter is reset to 0 before the panel shows. Speed is a third of the total, so
            // a total of 9000 gives a speed of 3000.
            FreespinEndViewText.SetToTar(0);
            IsFreeSpinEndCanClose = false;
            FreespineEndView.gameObject.SetActive(true);
            FreespinEndViewText.TarNumber = SpinEventDataN.FreeSpinAmountSum;
            FreespinEndViewText.Speed = SpinEventDataN.FreeSpinAmountSum / 3;
            StartCoroutine(OnFreeSpinEndAutoClose());
        }
    }

    /// <summary>
    /// The summary panel closes only after OnFreeSpinEndAutoClose has allowed it.
    /// </summary>
    public void OnClickFreeSpinEnd()
    {
        if (!IsFreeSpinEndCanClose)
        {
            return;
        }

        OnFreeSpinEndEndTip(null);
    }

    /// <summary>
    /// Checks every 0.2 seconds of real time until the counter reaches its target, or until
    /// IsFreeSpinEndClick is set. It then waits another 2 seconds and allows the panel to close. It
    /// never closes the panel itself.
    /// </summary>
    private IEnumerator OnFreeSpinEndAutoClose()
    {
        while (!IsFreeSpinEndClick && FreespinEndViewText.TarNumber != FreespinEndViewText.CurNumber)
        {
            yield return new WaitForSecondsRealtime(0.2f);
        }
        yield return new WaitForSecondsRealtime(2);

        IsFreeSpinEndCanClose = true;
    }

    /// <summary>
    /// Reverses InitFreespin. It releases and shows reels 1 and 3, shrinks reel 2 back to 0.4 scale
    /// with chip coins at 0.875, clears the frame background and effects, and restores the base
    /// music before the base class finishes the free-spin end.
    /// </summary>
    public override IEventData OnFreeSpinEndEndTip(IEventData EventData)
    {
        IsReelStick[1] = false;
        IsReelStick[3] = false;
        for (int i = 0; i < CurReelSymbolListDic[1].Count; i++)
        {
            CurReelSymbolListDic[1][i].gameObject.SetActive(true);
            CurReelSymbolListDic[1][i].RewardEffectClear(false);
        }
        for (int i = 0; i < CurReelSymbolListDic[3].Count; i++)
        {
            CurReelSymbolListDic[3][i].gameObject.SetActive(true);
            CurReelSymbolListDic[3][i].RewardEffectClear(false);
        }

        int reelIndex = 2;
        for (int i = 0; i < CurReelSymbolListDic[reelIndex].Count; i++)
        {
            CurReelSymbolListDic[reelIndex][i].Container.transform.localScale = new Vector3(0.4f, 0.4f, 1);
            SymbolData symbolData = CurReelSymbolDataListDic[reelIndex][i % CurReelSymbolDataListDic.Count];
            CurReelSymbolListDic[reelIndex][i].Intial(symbolData, null, SpinEventDataN);
            CurReelSymbolListDic[reelIndex][i].SetSymbolIconAlpha(1);

            // Chip coin panels are scaled to 0.875 on top of the 0.4 container so the coins match
            // normal reel size.
            if(symbolData.Id >= 12)
            {
                ((SymbolController_GoldDiggin)CurReelSymbolListDic[reelIndex][i]).CoinPanel.transform.localScale = new Vector3(0.875f, 0.875f, 1);
            }
        }

        for (int i = 0; i < CurReelSymbolListDic_Free[reelIndex].Count; i++)
        {
            CurReelSymbolListDic_Free[reelIndex][i].Container.transform.localScale = new Vector3(0.4f, 0.4f, 1);
            if (CurReelSymbolListDic_Free[reelIndex][i].CurSymbolData.Id >= 12)
            {
                ((SymbolController_GoldDiggin)CurReelSymbolListDic_Free[reelIndex][i]).CoinPanel.transform.localScale = new Vector3(0.875f, 0.875f, 1);
            }
        }

        FrameBgBig.color = new Color(1, 1, 1, 0);
        FreespinTipText.text = " FEATURE COMPLETED";
        ResultEffectClear(false);
        ResultEffectIntial();
        CurLineRewardDataDic.Clear();
        MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgAu);

        FreespineEndView.gameObject.SetActive(false);
        return base.OnFreeSpinEndEndTip(EventData);
    }

    /// <summary>
    /// Every clear resets AllLineEffectDelay to 0.1f, which re-arms the all-lines check in
    /// ResultEffectUpdate for the next result.
    /// </summary>
    public override void ResultEffectClear(bool IsStickyIgnore = false)
    {
        LineContainer.Instance.CleanLines();
        base.ResultEffectClear(IsStickyIgnore);
        AllLineEffectDelay = 0.1f;
    }

    /// <summary>
    /// Clears reward effects on id 10 symbols across all live reels. When clearCoin is set it also
    /// clears them on chips (id 12 and above).
    /// </summary>
    private void ClearItemSpecialAnimation(bool clearCoin = true)
    {
        for (int i = 0; i < CurReelSymbolListDic.Count; i++)
        {
            for (int j = 0; j < CurReelSymbolListDic[i].Count; j++)
            {
                SymbolController_GoldDiggin item = (SymbolController_GoldDiggin)CurReelSymbolListDic[i][j];
                if (item.CurSymbolData.Id == 10
                    || (item.CurSymbolData.Id >= 12 && clearCoin))
                {
                    item.RewardEffectClear(false);
                }
            }
        }
    }

    /// <summary>
    /// Pins each chip from the join response or the latest spin onto ChipsBonusReels, then holds
    /// every reel whose three rows are all pinned. Positions of 15 or more are ignored.
    /// </summary>
    private void RefreshChipBonusItems(bool isJoinRoom = false)
    {
        List<ChipInfo> item_params = isJoinRoom ?
            ClientBase.JoinRoomResp_N.chipInfo : ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo;
        for (int i = 0; i < item_params.Count; i++)
        {
            ChipInfo item = item_params[i];
            if (item.position < 15)
            {
                int reelIndex = item.position % 5;
                int column = item.position / 5;

                // Cells that are already pinned are skipped, so each position is pinned only once
                // for the length of the bonus.
                if (ChipsBonusSymbolListDic[reelIndex].ContainsKey(column))
                    continue;

                // During free spins only position 7 (reel 2, row 1) is pinned on reels 1 to 3.
                // Chips on the hidden or shrunk cells are left out.
                if ((SpinEventDataN.IsFreeSpinning ||
                    (isJoinRoom && ClientBase.JoinRoomResp_N.left_free_spin_number > 0))
                    && ((reelIndex == 1 || reelIndex == 2 || reelIndex == 3)
                    && item.position != 7))
                {
                    continue;
                }

                AddOneChipBonusItem(reelIndex, column, item);
                if (SpinEventDataN.IsFreeSpinning && item.position == 7)
                {
                    ChipsBonusSymbolListDic[reelIndex][column].Container.transform.localScale = Vector3.one;
                    ((SymbolController_GoldDiggin)ChipsBonusSymbolListDic[reelIndex][column]).CoinPanel.transform.localScale = Vector3.one;
                }
            }
        }

        // The reels are re-checked while the bonus runs, or after any spin that returned chips.
        // Holding a full reel is what makes SpinUpdate leave it still.
        if (SpinEventDataN.IsSpecialFreeSpinning || (!isJoinRoom && item_params.Count > 0))
        {
            ClearItemSpecialAnimation();
            for (int j = 0; j < CurReelDataListCount; j++)
            {
                if (ChipsBonusSymbolListDic[j].Count >= 3)
                {
                    IsReelStick[j] = true;
                }
            }

            //freespin中间一列卷轴假停
            if (SpinEventDataN.IsFreeSpinning)
            {
                IsReelStick[2] = true;
            }
        }
    }

    /// <summary>
    /// Takes a pooled symbol for the reel, turns it into the current chip, moves it onto
    /// ChipsBonusReels at the cell's position, and records it in the pinned map so it stays put
    /// while the reel below keeps spinning.
    /// </summary>
    private void AddOneChipBonusItem(int reelIndex, int column, ChipInfo chipInfo)
    {
        SymbolController symbolController = SymbolGetFree(reelIndex);
        SymbolData symbolData = CurSlotData.SymbolDataGet_Id(CurChipId);

        symbolController.transform.SetParent(ChipsBonusReels.transform);
        symbolController.Intial(symbolData, null, SpinEventDataN);
        symbolController.SetSymbolIconAlpha(1);
        ((SymbolController_GoldDiggin)symbolController).SetIsGray(false);
        symbolController.CleanSymbolGray();
        // Row 0 is placed highest. For example, row 0 sits two symbol heights above the reel
        // origin and row 2 sits at the origin.
        symbolController.transform.localPosition = CurSlotReelPosList[reelIndex] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight * (2 - column));
        // Taking the symbol out of the free pool stops SymbolGetFree from handing it out again
        // while it is pinned.
        CurReelSymbolListDic_Free[reelIndex].Remove(symbolController);
        ChipsBonusSymbolListDic[reelIndex].Add(column, symbolController);
        SetChipItemText((SymbolController_GoldDiggin)symbolController, chipInfo);
        if (SpinEventDataN.IsFreeSpinning && reelIndex == 2 && column == 1)
        {
            ChipsBonusSymbolListDic[reelIndex][column].Container.transform.localScale = Vector3.one;
        }
        ((SymbolController_GoldDiggin)symbolController).PlaySpecialItemAnimation();
    }

    /// <summary>
    /// Shows a jackpot sprite for multipliers 997, 998 and 999. Any other multiplier shows its
    /// value as multiplier × bet in short form. Only one of the image and the text is left active.
    /// </summary>
    private void SetChipItemText(SymbolController_GoldDiggin item, ChipInfo chipInfo)
    {
        if (chipInfo.mul == 997)
        {
            item.ChipJackpotImg.sprite = CoinJackpotMiniSprite;
        }
        else if (chipInfo.mul == 998)
        {
            item.ChipJackpotImg.sprite = CoinJackpotMinorSprite;
        }
        else if (chipInfo.mul == 999)
        {
            item.ChipJackpotImg.sprite = CoinJackpotMajorSprite;
        }
        else
        {
            item.ChipValueText.text = GetChipText(chipInfo.mul * BetEventDataN.Bet);
        }

        // Any multiplier above 996 uses the image. A multiplier above 999 would keep whatever
        // sprite the symbol already had.
        if (chipInfo.mul > 996)
        {
            item.ChipJackpotImg.SetNativeSize();
            item.ChipJackpotImg.color = Color.white;

            item.ChipJackpotImg.gameObject.SetActive(true);
            item.ChipValueText.gameObject.SetActive(false);
        }
        else
        {
            item.ChipJackpotImg.gameObject.SetActive(false);
            item.ChipValueText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Shortens large values with float division. For example, 2500 becomes "2.5K", 1,500,000
    /// becomes "1.5M", and 999 stays "999".
    /// </summary>
    private string GetChipText(int value)
    {
        if (value >= 1000000)
        {
            return value / 1000000.0F + "M";
        }

        if (value >= 1000)
        {
            return value / 1000.0F + "K";
        }
        return value.ToString();
    }

    /// <summary>
    /// Destroys every pinned chip and empties the pinned maps. It releases reels 0, 2 and 4, and
    /// releases reels 1 and 3 only outside free spins, because free spins keep those two held.
    /// </summary>
    private void CleanChipBonusItems()
    {
        for (int j = 0; j < CurReelDataListCount; j++)
        {
            foreach (var item in ChipsBonusSymbolListDic[j])
            {
                // The chip is detached before Destroy so it leaves ChipsBonusReels at once rather
                // than at the end of the frame.
                item.Value.transform.parent = null;
                Destroy(item.Value.gameObject);
            }
            ChipsBonusSymbolListDic[j].Clear();
        }

        IsReelStick[0] = false;
        IsReelStick[2] = false;
        IsReelStick[4] = false;

        if (!SpinEventDataN.IsFreeSpinning)
        {
            IsReelStick[1] = false;
            IsReelStick[3] = false;
        }
    }

    /// <summary>
    /// Plays the special animation on every chip in the results. During free spins it skips reels 1
    /// and 3, and every cell of reel 2 except row 1.
    /// </summary>
    private void PlayCoinsAnimation()
    {
        for (int reelIndex = 0; reelIndex < CurReelDataListCount; reelIndex++)
        {
            for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
            {
                SymbolController item = CurReelSymbolResultListDic[reelIndex][i];
                if (SpinEventDataN.IsFreeSpinning && 
                    (reelIndex == 1 || (reelIndex == 2 && i != 1) || reelIndex == 3))
                {
                    continue;
                }

                if (item.CurSymbolData.Id >= 12)
                {
                    ((SymbolController_GoldDiggin)item).PlaySpecialItemAnimation();
                }
            }
        }
    }

    /// <summary>
    /// The chip bonus intro timeline. It hides the tip, waits 2 seconds, plays a sound, waits 2
    /// more seconds, then shows the panel with its spine animation, plays two sounds 1.5 seconds
    /// apart, and 3 seconds later scales the animation away. The buttons become active 0.2 seconds
    /// after that, about 8.7 seconds from the start.
    /// </summary>
    private IEnumerator ShowChipBonusStartView()
    {
        FreespinTipBg.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);

        AudioManager.PlayOnShoot(EnterChipBonusAu, 1);
        yield return new WaitForSeconds(2);
        ChipBonusStartViewButton1.interactable = false;
        ChipBonusStartViewButton2.interactable = false;

        ChipBonusStartViewAnimtion.transform.localScale = Vector3.zero;

        ChipBonusStartView.gameObject.SetActive(true);

        // The spine is reset to its setup pose so that "animation" plays from its first frame each
        // time.
        ChipBonusStartViewAnimtion.AnimationState.ClearTracks();
        ChipBonusStartViewAnimtion.Skeleton.SetToSetupPose();
        ChipBonusStartViewAnimtion.AnimationState.SetAnimation(0, "animation", false);
        ChipBonusStartViewAnimtion.transform.DOScale(1, 0.1f);

        FreespinTipFireWork.gameObject.SetActive(false);
        FreespinTipText.text = "SELECT SPIN TO START FEATURE";
        if (SpinEventDataN.IsAutoSpin)
            Dispatcher.Dispatch("SpinAutoStop");

        AudioManager.PlayOnShoot(EnterChipBonusAnimationAu1, 1);

        yield return new WaitForSeconds(1.5F);
        AudioManager.PlayOnShoot(EnterChipBonusAnimationAu2, 1);
        yield return new WaitForSeconds(3F);

        ChipBonusStartViewAnimtion.transform.DOScale(0, 0.3f);
        yield return new WaitForSeconds(0.2F);
        ChipBonusStartViewButton1.interactable = true;
        ChipBonusStartViewButton2.interactable = true;

        FreespinTipBg.gameObject.SetActive(true);

        MusicManager.Instance.ChangeMusic(SpecialFreespinBgmAu);
    }

    /// <summary>
    /// Plays the scatter animation on every scatter and brings it to the front. It also pushes
    /// LineEffectDelay out so line cycling stops, and starts ResultLineFreeSpin once, guarded by
    /// IsFreeSpinEffect.
    /// </summary>
    public override void ResultLineFreeSpinEffect()
    {
        for (int reelIndex = 0; reelIndex < CurReelSymbolResultListDic.Count; reelIndex++)
        {
            for (int i = 0; i < CurReelSymbolResultListDic[reelIndex].Count; i++)
            {
                SymbolController_GoldDiggin item = (SymbolController_GoldDiggin)CurReelSymbolResultListDic[reelIndex][i];
                if (item.CurSymbolData.Type == 2)
                {
                    item.RewardEffectClear(false);
                    item.PlayScatterAnimation();
                    item.transform.SetAsLastSibling();
                }
            }
        }
        AudioManager.PlayOnShoot(EnterFreeSpinAnimationAu, 1);
        LineEffectDelay = 99999f;
        if (SpinEventDataN.IsFreeSpinData && !SpinEventDataN.IsFreeSpinEffect)
        {
            SpinEventDataN.IsFreeSpinEffect = true;
            StartCoroutine(ResultLineFreeSpin());
        }
    }

    /// <summary>
    /// Waits LineEffectDelaySet during free spins. Otherwise it waits 2.5 seconds and plays the
    /// intro sound. It then dispatches SpinFreeStart to begin the free-spin flow.
    /// </summary>
    public override IEnumerator ResultLineFreeSpin()
    {
        if (SpinEventDataN.IsFreeSpin)
        {
            yield return new WaitForSeconds(LineEffectDelaySet);
        }
        else
        {
            yield return new WaitForSeconds(2.5F);

            AudioManager.PlayOnShoot(EnterFreeSpinAnimationAu, 1);
        }

        Dispatcher.Dispatch("SpinFreeStart", SpinEventDataN);
    }

    /// <summary>
    /// Keeps the bonus graying while the chip bonus runs. Otherwise it clears the gray flag on
    /// every live and pooled symbol after the base class restores their colour.
    /// </summary>
    public override void RevertSymbolGrayEffect()
    {
        if(SpinEventDataN.IsSpecialFreeSpinning)
        {
            return;
        }
        base.RevertSymbolGrayEffect();
        for (int i = 0; i < CurReelSymbolListDic.Count; i++)
        {
            for (int j = 0; j < CurReelSymbolListDic[i].Count; j++)
            {
                ((SymbolController_GoldDiggin)CurReelSymbolListDic[i][j]).SetIsGray(false);
            }
        }
        for (int i = 0; i < CurReelSymbolListDic_Free.Count; i++)
        {
            for (int j = 0; j < CurReelSymbolListDic_Free[i].Count; j++)
            {
                ((SymbolController_GoldDiggin)CurReelSymbolListDic_Free[i][j]).SetIsGray(false);
            }
        }
    }

    /// <summary>
    /// Settles the chip bonus. It sorts the chips, shows a pending level-1 jackpot on a full board,
    /// counts up each chip's payout with particles, restores the payout that was held back, clears
    /// the pinned chips, and brings back controls and music.
    /// </summary>
    private IEnumerator ChipBonusEndEffect(bool isAllCoinInOneSpin = false)
    {
        if (!isAllCoinInOneSpin && ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count < 15)
        {
            FreespinTipText.text = "RESPIN COMPLETED";
        }
        yield return new WaitForSeconds(2);

        // The join response is used when there has been no spin in this session. The chosen list
        // is sorted in place.
        List<ChipInfo> sortedItems = ClientBase.JoinRoomResp_N.chipInfo;
        if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
        {
            sortedItems = ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo;
        }

        // Sorts by reel (p % 5) and then by row (p / 5). For example, positions 5, 1 and 0 become
        // 0, 5, 1.
        sortedItems.Sort((ChipInfo left, ChipInfo right) =>
        {
            if (left.position == right.position)
            {
                return 0;
            }
            if (left.position % 5 > right.position % 5)
            {
                return 1;
            }
            if (left.position % 5 == right.position % 5
                && left.position / 5 > right.position / 5)
            {
                return 1;
            }
            return -1;
        });
        long winValue = 0;

        FreespinTipText.text = winValue.ToString("N0");

        // On a full board with a queued level-1 jackpot, that popup is shown first and every queue
        // is cleared. The count-up then waits, checking every 0.5 seconds, until the popup's
        // background is hidden.
        if (sortedItems.Count >= 15 && WonJackpotValueList.ContainsKey(1) && WonJackpotValueList[1].Count > 0)
        {
            ShowJackpotWinView(1, WonJackpotValueList[1][0], true);
            //clear all jackpot win after show jackpot
            foreach (var item in WonJackpotValueList)
            {
                item.Value.Clear();
            }

            yield return new WaitForSeconds(0.8f);
            while (JackpotWinView != null && JackpotWinView.gameObject != null
                && JackpotWinView.gameObject.activeSelf && JackpotWinView.BgImage.gameObject.activeSelf)
            {
                yield return new WaitForSeconds(0.5f);
            }
        }

        for (int i = 0; i < sortedItems.Count; i++)
        {
            // During free spins, positions 1, 2, 3, 6, 8, 11, 12 and 13 are skipped. These are the
            // cells on reels 1 to 3 other than position 7.
            if (SpinEventDataN.IsFreeSpin && (sortedItems[i].position == 1 || sortedItems[i].position == 2 || sortedItems[i].position == 3
                || sortedItems[i].position == 6 || sortedItems[i].position == 8 || sortedItems[i].position == 11
                || sortedItems[i].position == 12 || sortedItems[i].position == 13))
            {
                continue;
            }
            PlayGetChipBonusRewardAnimation(sortedItems[i]);
            // A jackpot chip updates its meter. 997 maps to type 4, 998 to type 3, and 999 to type
            // 2. The meter shows the amount from the server, or else the computed amount, divided
            // by the meter's multiplier.
            if (sortedItems[i].mul > 996)
            {
                int JackpotType = 1;
                if (sortedItems[i].mul == 997)
                {
                    JackpotType = 4;
                }
                else if (sortedItems[i].mul == 998)
                {
                    JackpotType = 3;
                }
                else if (sortedItems[i].mul == 999)
                {
                    JackpotType = 2;
                }
                if (sortedItems[i].jackpot_win > 0)
                {
                    JackpotValueTextList[JackpotType].SetNumberText(sortedItems[i].jackpot_win / JackpotValueTextList[JackpotType].GetJackpotMulti());
                }
                else
                {
                    JackpotValueTextList[JackpotType].SetNumberText(GetChipBonusWinValue(sortedItems[i].mul) / JackpotValueTextList[JackpotType].GetJackpotMulti());
                }
            }

            // Each chip takes about 0.9 seconds: 0.3 seconds before it adds to the total, 0.2
            // seconds before the particles stop, and a 0.4-second gap.
            yield return new WaitForSeconds(0.3f);

            if (sortedItems[i].jackpot_win > 0)
            {
                winValue += sortedItems[i].jackpot_win;
            }
            else
            {
                winValue += GetChipBonusWinValue(sortedItems[i].mul);
            }

            // A paid jackpot chip removes one queued win of its type, so CheckNormalJackpotWin
            // does not show it again.
            RemoveOneJackpotWinByMul(sortedItems[i].mul);

            FreespinTipText.text = winValue.ToString("N0");

            yield return new WaitForSeconds(0.2f);
            ChipBonusWinValueParticle.Stop();
            if (sortedItems[i].mul > 996)
            {
                ChipBonusWinValueParticle2.Stop();
            }

            yield return new WaitForSeconds(0.4f);
        }

        yield return new WaitForSeconds(1f);

        // This adds back the win_sum that OnSvr_SpinResult took off. Outside free spins the
        // balance update is sent now. During free spins it also goes into the free-spin total.
        if (!SpinEventDataN.IsFreeSpin)
        {
            SpinEventDataN.SpinResultWin += ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
            Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.Svr_SpinEventData_N.Svr_ChipsUpdateEventData_N);
        }
        else
        {
            SpinEventDataN.SpinResultWin += ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
            SpinEventDataN.FreeSpinAmountSum += ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum;
        }
        // The flag is cleared before CleanChipBonusItems and RevertSymbolGrayEffect, because
        // RevertSymbolGrayEffect does nothing while the flag is set.
        SpinEventDataN.IsSpecialFreeSpinning = false;

        CleanChipBonusItems();
        PlayCoinsAnimation();

        FreespinTipBg.gameObject.SetActive(SpinEventDataN.IsFreeSpinning);
        FreespinTipFireWork.gameObject.SetActive(false);
        ChipBonusCountBg.gameObject.SetActive(false);
        Dispatcher.Dispatch("RefreshWinValue");

        // Outside free spins, and when there is no big win, the result stays on screen for 3
        // seconds before the controls return.
        if (!SpinEventDataN.IsFreeSpin && !SpinEventDataN.IsBigWinData)
        {
            yield return new WaitForSeconds(3f);
        }

        RefreshRespinTip();
        BottomOpEventData betOpData = new BottomOpEventData();
        betOpData.IsEnable = true;
        Dispatcher.Dispatch("BottomOpEnable", betOpData);
        RevertSymbolGrayEffect();

        if (SpinEventDataN.IsFreeSpinning)
        {
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgFreeSpinAu);
        }
        else
        {
            MusicManager.Instance.ChangeMusic(ABSlotSound.Instance.BgAu);
        }

        if (!SpinEventDataN.IsFreeSpinning)
        {
            ShowDoubleNextSpinValueView();
        }
    }

    /// <summary>
    /// A jackpot chip is worth the manager's base multiplier for its type times the multiplier at
    /// the current bet. Any other chip is worth mul × bet; for example, mul 5 at a bet of 200 is
    /// worth 1000.
    /// </summary>
    private long GetChipBonusWinValue(int mul)
    {
        if (mul > 996)
        {
            int JackpotType = 1;
            if (mul == 997)
            {
                JackpotType = 4;
            }
            else if (mul == 998)
            {
                JackpotType = 3;
            }
            else if (mul == 999)
            {
                JackpotType = 2;
            }
            int JackpotMult = SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, JackpotType, BetEventDataN.Bet);
            return SlotJackpotManager.Instance.GetJackpotBaseMult(ClientBase.CurrentRoomId, JackpotType) * JackpotMult;
        }
        return mul * BetEventDataN.Bet;
    }
    /// <summary>
    /// Maps a jackpot chip multiplier to its jackpot type (997 to 4, 998 to 3, 999 to 2) and
    /// removes one queued win of that type. Other multipliers do nothing.
    /// </summary>
    private void RemoveOneJackpotWinByMul(int mul)
    {
        if (mul == 997)
        {
            RemoveOneJackpotWin(4);
        }
        else if (mul == 998)
        {
            RemoveOneJackpotWin(3);
        }
        else if (mul == 999)
        {
            RemoveOneJackpotWin(2);
        }
    }
    /// <summary>
    /// Takes the oldest queued win off the list. The meter then shows the next queued win, or the
    /// base value once the queue is empty.
    /// </summary>
    private void RemoveOneJackpotWin(int jackpotType)
    {
        if (WonJackpotValueList.ContainsKey(jackpotType) && WonJackpotValueList[jackpotType].Count > 0)
        {
            WonJackpotValueList[jackpotType].RemoveAt(0);

            if (WonJackpotValueList[jackpotType].Count > 0)
            {
                if (JackpotValueTextList.Count > jackpotType)
                {
                    JackpotValueTextList[jackpotType].SetNumberText(WonJackpotValueList[jackpotType][0] / JackpotValueTextList[jackpotType].GetJackpotMulti());
                }
            }
            else if (JackpotValueTextList.Count > jackpotType)
            {
                JackpotValueTextList[jackpotType].SetNumberText(SlotJackpotManager.Instance.GetJackpotBaseMult(ClientBase.CurrentRoomId, jackpotType));
            }
        }
    }

    /// <summary>
    /// Plays the payout sound and the particles for one chip. Jackpot chips play the big sound and
    /// also send the second particle from a fixed point for their type; other chips pick one of two
    /// small sounds at random.
    /// </summary>
    private void PlayGetChipBonusRewardAnimation(ChipInfo chipInfo)
    {
        Vector3 vector3 = Vector3.zero;
        if (chipInfo.mul > 996)
        {
            AudioManager.PlayOnShoot(ChipWinBigAu, 1);
            if (chipInfo.mul == 997)
            {
                vector3 = new Vector3(274, 229);
            }
            else if (chipInfo.mul == 998)
            {
                vector3 = new Vector3(130, 229);
            }
            else if (chipInfo.mul == 999)
            {
                vector3 = new Vector3(-44, 229);
            }
            else
            {
                vector3 = new Vector3(-236, 229);
            }
        }
        else
        {
            if (UnityEngine.Random.value > 0.5f)
            {
                AudioManager.PlayOnShoot(ChipWinSmallAu, 1);
            }
            else
            {
                AudioManager.PlayOnShoot(ChipWinSmallAu2, 1);
            }
        }
        if (chipInfo.position < 15)
        {
            int reelIndex = chipInfo.position % 5;
            int column = chipInfo.position / 5;

            // The particle starts 40 units below the centre of the chip's cell, using the same
            // row-to-height rule as AddOneChipBonusItem.
            Vector2 tempVector2 = CurSlotReelPosList[reelIndex] + new Vector2(0, CurSlotData.ReelsData.SymbolHeight * (2 - column) - 40);
            ChipBonusWinValueParticle.transform.localPosition = tempVector2;
            ChipBonusWinValueParticle.gameObject.SetActive(true);
            ChipBonusWinValueParticle.Play();
            ChipBonusWinValueParticle.transform.DOKill();
            if (chipInfo.mul > 996)
            {
                ChipBonusWinValueParticle2.transform.localPosition = vector3;
                ChipBonusWinValueParticle2.gameObject.SetActive(true);
                ChipBonusWinValueParticle2.Play();
                ChipBonusWinValueParticle2.transform.DOKill();
                ChipBonusWinValueParticle2.transform.DOLocalMove(new Vector3(0, 180), 0.3f).SetEase(Ease.Linear);
            }
            ChipBonusWinValueParticle.transform.DOLocalMove(new Vector3(0, 180), 0.3f).SetEase(Ease.Linear);
        }
    }

    /// <summary>
    /// Does not show the double-next-spin view while a bonus is pending or running.
    /// </summary>
    protected override void ShowDoubleNextSpinValueView()
    {
        if (NeedChipBonusStart || SpinEventDataN.IsSpecialFreeSpinning)
        {
            return;
        }
        base.ShowDoubleNextSpinValueView();
    }

    /// <summary>
    /// When free spins are running, it refreshes the tip text and plays the tip firework at x 85 if
    /// the tip bar is visible.
    /// </summary>
    public override IEventData OnFreeSpinStart(IEventData EventData)
    {
        IEventData ED = base.OnFreeSpinStart(EventData);
        if (SpinEventDataN.IsFreeSpin)
        {
            RefreshRespinTip();
            if (FreespinTipBg.gameObject.activeSelf)
            {
                FreespinTipFireWork.transform.localPosition = new Vector3(85, 0);
                FreespinTipFireWork.gameObject.SetActive(true);
                FreespinTipFireWork.Stop();
                FreespinTipFireWork.Play();
            }
        }
        return ED;
    }

    /// <summary>
    /// During the chip bonus, shows the remaining respins and the chip count, taken from the latest
    /// spin response if there is one and from the join response otherwise. During free spins, shows
    /// spins used out of the total; for example, a total of 10 with 7 left shows "FREE SPIN 3 OF
    /// 10".
    /// </summary>
    private void RefreshRespinTip()
    {
        if (SpinEventDataN.IsSpecialFreeSpinning)
        {
            int respinCount = ClientBase.JoinRoomResp_N.chip_bonus_left_spin_num;
            ChipBonusCountText.text = ClientBase.JoinRoomResp_N.chipInfo.Count.ToString();
            if (ClientBase.Svr_SpinEventData_N != null && ClientBase.Svr_SpinEventData_N.SpinResp_N != null)
            {
                respinCount = ClientBase.Svr_SpinEventData_N.SpinResp_N.chip_bonus_left_spin_num;
                ChipBonusCountText.text = ClientBase.Svr_SpinEventData_N.SpinResp_N.chipInfo.Count.ToString();
            }
            FreespinTipText.text = respinCount + " RESPIN REMAINING";
        }
        else if (SpinEventDataN.IsFreeSpin)
        {
            int count = SpinEventDataN.FreeSpinCount;
            FreespinTipText.text = "FREE SPIN <color=white>" + (SpinEventDataN.FreeSpinCountSum - count) + "</color> OF <color=white>"
                + SpinEventDataN.FreeSpinCountSum + "</color>";
        }
    }

    /// <summary>
    /// Slides the chip tier strip in and highlights the entry for the current chip. For example,
    /// CurChipId 14 shows ChipImgList[2] in white and dims the others to 0.4 gray.
    /// </summary>
    private void ShowChipList()
    {
        if (CurChipId < 12)
        {
            return;
        }
        ChipImgListBg.transform.DOKill();
        ChipImgListBg.transform.DOLocalMoveX(316, 0.5f);
        for (int i = 0; i < ChipImgList.Count; i++)
        {
            if (CurChipId == i + 12)
            {
                ChipImgList[i].color = Color.white;
            }
            else
            {
                ChipImgList[i].color = new Color(0.4f, 0.4f, 0.4f, 1);
            }
        }
    }

    /// <summary>
    /// Fades the chip change popup in over 0.4 seconds, shows the current chip's sprite looked up
    /// by its id as text, and plays the chip level sound. CloseChangeChipView or
    /// OnCloseChangeChipTipView hide it.
    /// </summary>
    private void ShowChangeChipView()
    {
        if (CurChipId < 12)
        {
            return;
        }
        ChangeChipTipView.color = new Color(1, 1, 1, 0);
        ChangeChipTipViewPanel.transform.localScale = Vector3.zero;
        ChangeChipTipView.gameObject.SetActive(true);
        ChangeChipTipView.DOFade(1, 0.4f);
        ChangeChipTipViewPanel.transform.DOScale(1, 0.4f);
        ChangeChipTipViewChipItem.sprite = ABSlotSprite.Instance.GetSymbolSprite(CurChipId.ToString());
        AudioManager.PlayOnShoot(ChipChangeLevelAu, 1);
    }

    /// <summary>
    /// Hides the popup at once, with no fade, and slides the tier strip back to x 416.
    /// </summary>
    public void OnCloseChangeChipTipView()
    {
        ChangeChipTipView.gameObject.SetActive(false);

        ChipImgListBg.transform.DOKill();
        ChipImgListBg.transform.DOLocalMoveX(416, 0.5f);
    }

    /// <summary>
    /// Fades and shrinks the popup over 0.4 seconds, after an optional delay, and turns it off 0.5
    /// seconds later.
    /// </summary>
    private IEnumerator CloseChangeChipView(float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        ChangeChipTipView.DOFade(0, 0.4f);
        ChangeChipTipViewPanel.transform.DOScale(0, 0.4f);
        yield return new WaitForSeconds(0.5f);
        ChangeChipTipView.gameObject.SetActive(false);
    }

    /// <summary>
    /// The free-spin start panel button. It shows both reel layers again, clears the result
    /// effects, and dispatches SpinFreeStartEndTip to continue the free-spin flow.
    /// </summary>
    public void OnClickFreespinStart()
    {
        CurSlotReels.gameObject.SetActive(true);
        ChipsBonusReels.gameObject.SetActive(true);
        FreespinStartView.gameObject.SetActive(false);
        FreespinTipBg.gameObject.SetActive(true);
        ResultEffectClear();
        Dispatcher.Dispatch("SpinFreeStartEndTip", SpinEventDataN);
    }

    /// <summary>
    /// The chip bonus start button. It shows both reel layers, closes the panel, and lowers
    /// SpecialFreeSpinDelay from its very large hold to 1.5 seconds so the first respin can run. It
    /// also plays the tip firework at x -114.
    /// </summary>
    public void OnClickChipBonusStart()
    {
        CurSlotReels.gameObject.SetActive(true);
        ChipsBonusReels.gameObject.SetActive(true);
        ChipBonusStartView.gameObject.SetActive(false);
        SpecialFreeSpinDelay = 1.5f;

        FreespinTipBg.gameObject.SetActive(true);
        ChipBonusCountBg.gameObject.SetActive(true);
        FreespinTipFireWork.transform.localPosition = new Vector3(-114, 0);
        FreespinTipFireWork.gameObject.SetActive(true);
        FreespinTipFireWork.Stop();
        FreespinTipFireWork.Play();

        RefreshRespinTip();
    }

    /// <summary>
    /// Each meter shows the multiplier for its level at the current bet. This runs after every bet
    /// change and after a level-up spin.
    /// </summary>
    private void ChangeJackpotMult()
    {
        JackpotValue1.ShowNumberText(SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, 1, BetEventDataN.Bet));
        JackpotValue2.ShowNumberText(SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, 2, BetEventDataN.Bet));
        JackpotValue3.ShowNumberText(SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, 3, BetEventDataN.Bet));
        JackpotValue4.ShowNumberText(SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, 4, BetEventDataN.Bet));
    }

    /// <summary>
    /// Queues a jackpot payout under its type. The meter shows the amount, divided by its
    /// multiplier, only when this is the only queued win of that type; later wins wait until
    /// RemoveOneJackpotWin moves the queue on.
    /// </summary>
    protected override IEventData OnWinSlotsMachineJackpot(IEventData EventData)
    {
        JackpotWinEventData JackpotData = (JackpotWinEventData)EventData;
        if (JackpotData == null)
        {
            return null;
        }
        if (!WonJackpotValueList.ContainsKey(JackpotData.jackpot_type))
        {
            WonJackpotValueList.Add(JackpotData.jackpot_type, new List<long>());
        }
        WonJackpotValueList[JackpotData.jackpot_type].Add(JackpotData.chips);

        if (JackpotValueTextList.Count > JackpotData.jackpot_type && WonJackpotValueList[JackpotData.jackpot_type].Count == 1)
        {
            JackpotValueTextList[JackpotData.jackpot_type].SetNumberText(WonJackpotValueList[JackpotData.jackpot_type][0] / JackpotValueTextList[JackpotData.jackpot_type].GetJackpotMulti());
        }
        return EventData;
    }

    /// <summary>
    /// Holds the jackpot balance update until ShowJackpotWinView sends it. If an update is already
    /// held, that one is sent first so it is not overwritten.
    /// </summary>
    protected override IEventData OnWinSlotsMachineJackpotChipUpdate(IEventData EventData)
    {
        if (EventData != null)
        {
            if (JackpotWinValueChipUpdateData != null)
            {
                Dispatcher.Dispatch("Svr_ChipsUpdate", JackpotWinValueChipUpdateData);
                JackpotWinValueChipUpdateData = null;
            }
            JackpotWinValueChipUpdateData = (Svr_ChipsUpdateEventData)EventData;
        }
        return EventData;
    }

    /// <summary>
    /// Redraws every jackpot meter from the manager's current values for this room. It does nothing
    /// before a bet exists or before the room has jackpot data.
    /// </summary>
    protected override void RefreshJackpot()
    {
        if (BetEventDataN == null)
        {
            return;
        }

        if (!SlotJackpotManager.ClaimJackpotRespList.ContainsKey(ClientBase.CurrentRoomId))
        {
            return;
        }

        Dictionary<int, SlotJackpotManager.JackpotCurrentInfo> JackpotControlInfoList = SlotJackpotManager.Instance.GetJackpotCurrentValueList(ClientBase.CurrentRoomId);
        foreach (var item in JackpotControlInfoList)
        {
            // Keys other than 1 to 4 fall through to the default and update JackpotValue4.
            NumberStepJackpot curJackpot = JackpotValue4;
            int curJackpotBase = SlotJackpotManager.Instance.GetJackpotBaseMult(ClientBase.CurrentRoomId, item.Key);
            switch (item.Key)
            {
                case 1:
                    curJackpot = JackpotValue1;
                    break;
                case 2:
                    curJackpot = JackpotValue2;
                    break;
                case 3:
                    curJackpot = JackpotValue3;
                    break;
                case 4:
                    curJackpot = JackpotValue4;
                    break;
                default:
                    break;
            }

            // A queued win takes priority over the live value. After that comes a live value with
            // its target and speed, and otherwise the base value. Each case first sets the
            // multiplier for the current bet.
            if (WonJackpotValueList.ContainsKey(item.Key) && WonJackpotValueList[item.Key].Count > 0)
            {
                curJackpot.SetJackpotMulti(SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, item.Key, BetEventDataN.Bet));
                curJackpot.SetNumberText(WonJackpotValueList[item.Key][0] / curJackpot.GetJackpotMulti());
            }
            else if (item.Value.curValue > 0)
            {
                curJackpot.SetJackpotMulti(SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, item.Key, BetEventDataN.Bet));
                curJackpot.SetNumberText(item.Value.curValue);
                curJackpot.SetTarNumber(item.Value.tarValue);
                curJackpot.SetSpeed(item.Value.speed);
            }
            else
            {
                curJackpot.SetJackpotMulti(SlotJackpotManager.Instance.GetJackpotMult(ClientBase.CurrentRoomId, item.Key, BetEventDataN.Bet));
                curJackpot.SetNumberText(curJackpotBase);
            }
        }
    }
}

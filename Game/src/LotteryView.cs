/*
 * Drives the lottery screen: it shows and hides itself, refreshes puzzle progress on server
 * events, and plays DOTween fly animations for tickets being spent and prizes being collected.
 * Start wires the reel's and the ticket items' callbacks and registers six Dispatcher handlers,
 * which OnDestroy unregisters in matching pairs. A round flows from a ticket item's play callback
 * into StartSpinReel, then from the server result into the reel view. A later
 * LotteryCollectPrizeEffect event reaches RunCollectPrizeEffect, which reads the reward from
 * ClientBase.PlayLotteryResp. Each prize flight ends by dispatching LotteryReceivePrizeViewClosed,
 * which this view handles itself to refresh puzzles and notify the reel.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LotteryView : MonoBehaviour
{
    public List<GameObject> ProgressItemList;
    public List<LotteryPuzzleItemView> PuzzleList;
    /// <summary>
    /// FlyTicketPrizeEffect indexes this list as 0, 1 and 2 for bronze, silver and gold ticket
    /// rewards, so the list order must follow that.
    /// </summary>
    public List<LotteryPlayItemView> TicketInfoList;
    public Canvas TopBarChipsCanvas;
    public LotteryReelView LotteryReelView_1;
    public LotteryReceivePrizeView LotteryReceivePrizeView;
    public LotteryPuzzleCompleteView LotteryPuzzleCompleteView;
    public Text FreeTicketCountDownText;
    public GameObject TicketFlyIcon;
    public GameObject TickeFlyStartPos;
    public GameObject TickeFlyEndPos;
    public GameObject TickeFlyControlPos;
    public Image PrizeFlyIcon;
    public GameObject PrizeFlyStartPos;
    public GameObject Puzzle1EndPos;
    public GameObject Puzzle2EndPos;
    public GameObject Puzzle3EndPos;
    public GameObject Puzzle1ControlPos;
    public GameObject Puzzle2ControlPos;
    public GameObject Puzzle3ControlPos;
    public GameObject Ticket1EndPos;
    public GameObject Ticket2EndPos;
    public GameObject Ticket3EndPos;
    public GameObject Ticket1ControlPos;
    public GameObject Ticket3ControlPos;
    public GameObject BronzeTicketFlyIcon;
    public GameObject SilverTicketFlyIcon;
    public GameObject GoldTicketFlyIcon;
    public GameObject FlyTicketControlPos1;
    public GameObject FlyTicketControlPos2;
    public GameObject FlyTicketEndPos;
    public AudioClip LotteryBackgroundAu;
    public AudioClip HallBackgroundAu;
    public GameObject FreeTicketIcon;
    public LotteryGuideView LotteryGuideView;
    /// <summary>
    /// Scale of FreeTicketIcon captured in Start; RunFreeTicketAnimation resets to it before each
    /// pulse so repeated pulses don't compound.
    /// </summary>
    Vector3 ProgressTicketStartScale;

    /// <summary>
    /// Lookup tables keyed by ticket level, filled in Start from the inspector positions and read
    /// when building prize flight paths.
    /// </summary>
    Dictionary<LotteryManager.TicketLevel, GameObject> PuzzleEndPosDict = new Dictionary<LotteryManager.TicketLevel, GameObject>();
    Dictionary<LotteryManager.TicketLevel, GameObject> PuzzleControlPosDict = new Dictionary<LotteryManager.TicketLevel, GameObject>();
    Dictionary<LotteryManager.TicketLevel, GameObject> TicketEndPosDict = new Dictionary<LotteryManager.TicketLevel, GameObject>();
    Dictionary<LotteryManager.TicketLevel, GameObject> TicketControlPosDict = new Dictionary<LotteryManager.TicketLevel, GameObject>();
    public InputField TestInputField;

    void Start()
    {
        // The reel reports a spent ticket here so its icon flies from its slot; the ticket items
        // below report a play request that starts the reel.
        LotteryReelView_1.OnClickPlayCallback = this.OnFlyPlayTicket;
        ProgressTicketStartScale = FreeTicketIcon.transform.localScale;
        for (int i = 0; i < TicketInfoList.Count; i++)
        {
            TicketInfoList[i].OnClickPlayCallback = StartSpinReel;
        }
        // Each table is filled only while empty, so Add never meets a key that is already present.
        if (PuzzleEndPosDict.Count == 0)
        {
            PuzzleEndPosDict.Add(LotteryManager.TicketLevel.BRONZE, Puzzle1EndPos);
            PuzzleEndPosDict.Add(LotteryManager.TicketLevel.SILVER, Puzzle2EndPos);
            PuzzleEndPosDict.Add(LotteryManager.TicketLevel.GOLD, Puzzle3EndPos);
        }
        if (PuzzleControlPosDict.Count == 0)
        {
            PuzzleControlPosDict.Add(LotteryManager.TicketLevel.BRONZE, Puzzle1ControlPos);
            PuzzleControlPosDict.Add(LotteryManager.TicketLevel.SILVER, Puzzle2ControlPos);
            PuzzleControlPosDict.Add(LotteryManager.TicketLevel.GOLD, Puzzle3ControlPos);
        }
        if (TicketEndPosDict.Count == 0)
        {
            TicketEndPosDict.Add(LotteryManager.TicketLevel.BRONZE, Ticket1EndPos);
            TicketEndPosDict.Add(LotteryManager.TicketLevel.SILVER, Ticket2EndPos);
            TicketEndPosDict.Add(LotteryManager.TicketLevel.GOLD, Ticket3EndPos);
        }
        if (TicketControlPosDict.Count == 0)
        {
            TicketControlPosDict.Add(LotteryManager.TicketLevel.BRONZE, Ticket1ControlPos);
            TicketControlPosDict.Add(LotteryManager.TicketLevel.SILVER, Ticket1ControlPos);
            TicketControlPosDict.Add(LotteryManager.TicketLevel.GOLD, Ticket3ControlPos);
        }
        // Every name registered here is unregistered in OnDestroy with the same handler; a new
        // registration needs its partner there.
        Dispatcher.Register("Svr_PlayLotteryResultResp", ReceivePlayLotteryResultMessage);
        Dispatcher.Register("Svr_JoinLotteryResp", ReceiveLotteryInfoMessage);
        Dispatcher.Register("Svr_UpdateLotteryTicketResp", RefreshTicketCount);
        Dispatcher.Register("LotteryPuzzleCompleteViewClosed", RefreshPuzzle);
        Dispatcher.Register("LotteryReceivePrizeViewClosed", OnReceivePrizeViewClosed);
        Dispatcher.Register("LotteryCollectPrizeEffect", RunCollectPrizeEffect);
        // The test input starts hidden; OnTestValueEnd only reads it.
        if (TestInputField != null)
            TestInputField.gameObject.SetActive(false);
    }


    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_PlayLotteryResultResp", ReceivePlayLotteryResultMessage);
        Dispatcher.Unregister("Svr_JoinLotteryResp", ReceiveLotteryInfoMessage);
        Dispatcher.Unregister("Svr_UpdateLotteryTicketResp", RefreshTicketCount);
        Dispatcher.Unregister("LotteryPuzzleCompleteViewClosed", RefreshPuzzle);
        Dispatcher.Unregister("LotteryReceivePrizeViewClosed", OnReceivePrizeViewClosed);
        Dispatcher.Unregister("LotteryCollectPrizeEffect", RunCollectPrizeEffect);
    }
    void Update()
    {

    }
    /// <summary>
    /// Resets the reel and closes either popup still open from an earlier visit.
    /// </summary>
    public void Init()
    {
        LotteryReelView_1.Init();
        if (LotteryReceivePrizeView.gameObject.activeSelf)
            LotteryReceivePrizeView.OnCloseView();
        if (LotteryPuzzleCompleteView.gameObject.activeSelf)
            LotteryPuzzleCompleteView.OnCloseView();
    }
    public void OnShowView()
    {
        Init();
        this.gameObject.SetActive(true);
        // The guide shows only while the user model says it hasn't been shown.
        if (!UserModel.Instance.IsShowLotteryGuide)
        {
            LotteryGuideView.OnShowView();
        }
        // Raises the top bar's canvas above lower sort orders while the lottery is open; OnClose
        // puts it back to 1.
        TopBarChipsCanvas.sortingOrder = 31;
        // Asks the server for lottery state, then redraws at once from cached data; the
        // Svr_JoinLotteryResp reply redraws again through ReceiveLotteryInfoMessage.
        ClientGameSlot.Instance.Send_JoinLottery();
        RefreshView(null);
        MusicManager.Instance.ChangeMusic(LotteryBackgroundAu);
    }

    /// <summary>
    /// Dispatcher handlers share the IEventData-in, IEventData-out signature; this one ignores its
    /// argument and returns null, so it is also called directly with null.
    /// </summary>
    public IEventData RefreshView(IEventData eventData)
    {
        RefreshPuzzle(null);
        RefreshTicketCount(null);
        SetTicketProgress();
        return null;
    }

    /// <summary>
    /// Runs on LotteryReceivePrizeViewClosed, which the prize flight effects below dispatch when
    /// their icon lands.
    /// </summary>
    public IEventData OnReceivePrizeViewClosed(IEventData eventData)
    {
        RefreshPuzzle(null);
        SetTicketProgress();
        LotteryReelView_1.OnReceicePrizeViewClosed();
        return null;
    }
    public void OnClose()
    {
        this.gameObject.SetActive(false);
        MusicManager.Instance.ChangeMusic(HallBackgroundAu);
        TopBarChipsCanvas.sortingOrder = 1;
        // Chip updates held back during the lottery are dispatched now, play winnings first, then
        // puzzle rewards, and each is cleared so it can't be sent twice.
        if (ClientBase.PlayLotteryUpdateChipsData != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.PlayLotteryUpdateChipsData);
            ClientBase.PlayLotteryUpdateChipsData = null;
        }
        if (ClientBase.LotteryPuzzleUpdateChipsData != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", ClientBase.LotteryPuzzleUpdateChipsData);
            ClientBase.LotteryPuzzleUpdateChipsData = null;
        }
    }

    public void SetTicketProgress(bool isRefresh = false)
    {
    }

    public IEventData RefreshTicketCount(IEventData eventData)
    {
        return null;
    }

    public IEventData RefreshPuzzle(IEventData eventData)
    {
        // Each puzzle item recomputes its own progress; this view passes it no data.
        for (int i = 0; i < PuzzleList.Count; i++)
        {
            PuzzleList[i].SetProgress();
        }
        return null;
    }

    private IEventData ReceiveLotteryInfoMessage(IEventData eventData)
    {
        RefreshView(null);
        return null;
    }

    private IEventData ReceivePlayLotteryResultMessage(IEventData eventData)
    {
        SetTicketProgress(true);
        // The reel view receives the raw result event and runs the spin.
        LotteryReelView_1.OnSvr_ReceiveLotterySpinResult(eventData);
        return null;
    }

    private IEventData ReceiveLotteryResultMessage(IEventData eventData)
    {

        this.LotteryReceivePrizeView.OnShowView();
        return null;
    }


    public void StartSpinReel(LotteryManager.TicketLevel level)
    {
        // The coroutine runs on this component, so Unity stops it if this view's GameObject is
        // deactivated.
        StartCoroutine(LotteryReelView_1.OnBonusEffectStart(level));
    }

    public void OnFlyPlayTicket(LotteryManager.TicketLevel level)
    {
        // Builds a curve from the level's ticket slot to FlyTicketEndPos, passing 10 as the last
        // argument; bronze and silver use FlyTicketControlPos1 as the control point, gold uses
        // FlyTicketControlPos2, and any other level does nothing.
        switch (level)
        {
            case LotteryManager.TicketLevel.BRONZE:
                Vector3[] path1 = BezierUtils.GetBeizerList(Ticket1EndPos.transform.localPosition, FlyTicketControlPos1.transform.localPosition, FlyTicketEndPos.transform.localPosition, 10);
                FlyPlayTicketEffect(BronzeTicketFlyIcon, Ticket1EndPos.transform.localPosition, path1);
                break;
            case LotteryManager.TicketLevel.SILVER:
                path1 = BezierUtils.GetBeizerList(Ticket2EndPos.transform.localPosition, FlyTicketControlPos1.transform.localPosition, FlyTicketEndPos.transform.localPosition, 10);
                FlyPlayTicketEffect(SilverTicketFlyIcon, Ticket2EndPos.transform.localPosition, path1);
                break;
            case LotteryManager.TicketLevel.GOLD:
                path1 = BezierUtils.GetBeizerList(Ticket3EndPos.transform.localPosition, FlyTicketControlPos2.transform.localPosition, FlyTicketEndPos.transform.localPosition, 10);
                FlyPlayTicketEffect(GoldTicketFlyIcon, Ticket3EndPos.transform.localPosition, path1);
                break;
        }
    }

    IEventData RunCollectPrizeEffect(IEventData eventData)
    {
        // The reward comes from the last stored play response, not from eventData; reward types
        // other than the four below play no effect.
        switch ((RewardType)ClientBase.PlayLotteryResp.reward_type)
        {
            case RewardType.PuzzlePiece:
                FlyPuzzlePrizeEffect();
                break;
            case RewardType.BronzeTicket:
                // Ticket prizes fly from PrizeFlyStartPos to the matching ticket slot, using the
                // level tables built in Start.
                Vector3[] path = BezierUtils.GetBeizerList(PrizeFlyStartPos.transform.localPosition, TicketControlPosDict[LotteryManager.TicketLevel.BRONZE].transform.localPosition, TicketEndPosDict[LotteryManager.TicketLevel.BRONZE].transform.localPosition, 10);
                FlyTicketPrizeEffect(path);
                break;
            case RewardType.SilverTicket:
                path = BezierUtils.GetBeizerList(PrizeFlyStartPos.transform.localPosition, TicketControlPosDict[LotteryManager.TicketLevel.SILVER].transform.localPosition, TicketEndPosDict[LotteryManager.TicketLevel.SILVER].transform.localPosition, 10);
                FlyTicketPrizeEffect(path);
                break;
            case RewardType.GoldTicket:
                path = BezierUtils.GetBeizerList(PrizeFlyStartPos.transform.localPosition, TicketControlPosDict[LotteryManager.TicketLevel.GOLD].transform.localPosition, TicketEndPosDict[LotteryManager.TicketLevel.GOLD].transform.localPosition, 10);
                FlyTicketPrizeEffect(path);
                break;
        }
        return null;
    }
    void FlyPuzzlePrizeEffect()
    {
        // reward_num is read as the puzzle's ticket level; it must be one of the three keys put in
        // the tables in Start, or the dictionary lookups throw KeyNotFoundException.
        LotteryManager.TicketLevel puzzleLevel = (LotteryManager.TicketLevel)ClientBase.PlayLotteryResp.reward_num;
        Vector3[] path = BezierUtils.GetBeizerList(PrizeFlyStartPos.transform.localPosition, PuzzleControlPosDict[puzzleLevel].transform.localPosition, PuzzleEndPosDict[puzzleLevel].transform.localPosition, 10);
        // The flying icon copies the sprite currently shown in the reel's prize popup and starts
        // at 1.6 times scale.
        PrizeFlyIcon.sprite = LotteryReelView_1.LotteryReceivePrizeView.PrizeIcon.sprite;
        PrizeFlyIcon.SetNativeSize();
        PrizeFlyIcon.transform.localPosition = PrizeFlyStartPos.transform.localPosition;
        PrizeFlyIcon.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        PrizeFlyIcon.gameObject.SetActive(true);
        float time = 0.8f;
        // Kills tweens left on the icon from an earlier flight and zeroes its rotation so the spin
        // starts from a known angle.
        PrizeFlyIcon.transform.DOKill();
        PrizeFlyIcon.transform.localEulerAngles = Vector3.zero;
        // Path, spin and shrink all last 0.8 s, so the OnComplete on the scale tween marks the end
        // of the whole flight.
        PrizeFlyIcon.transform.DOLocalPath(path, time, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.OutSine);
        PrizeFlyIcon.transform.DOLocalRotate(new Vector3(1, 1, -360), time, RotateMode.FastBeyond360).SetEase(Ease.OutSine);
        PrizeFlyIcon.transform.DOScale(0, time).SetEase(Ease.InCubic).OnComplete(() =>
        {
            PrizeFlyIcon.gameObject.SetActive(false);
            // Dispatching this calls OnReceivePrizeViewClosed on this view, refreshing puzzles
            // before the matching piece plays its effect.
            Dispatcher.Dispatch("LotteryReceivePrizeViewClosed");
            // Only the first puzzle item whose level matches plays its effect.
            for (int i = 0; i < PuzzleList.Count; i++)
            {
                if (PuzzleList[i].TicketLevel == puzzleLevel)
                {
                    StartCoroutine(PuzzleList[i].ShowEffect());
                    break;
                }
            }
        });
    }
    void FlyTicketPrizeEffect(Vector3[] path)
    {
        PrizeFlyIcon.sprite = LotteryReelView_1.LotteryReceivePrizeView.PrizeIcon.sprite;
        PrizeFlyIcon.SetNativeSize();
        PrizeFlyIcon.transform.localPosition = PrizeFlyStartPos.transform.localPosition;
        PrizeFlyIcon.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
        PrizeFlyIcon.gameObject.SetActive(true);
        // Same setup as the puzzle flight, but shorter (0.5 s) and without rotation.
        PrizeFlyIcon.transform.DOKill();
        PrizeFlyIcon.transform.DOLocalPath(path, 0.5f, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.OutSine);
        PrizeFlyIcon.transform.DOScale(0, 0.5f).SetEase(Ease.OutSine).OnComplete(() =>
        {
            PrizeFlyIcon.gameObject.SetActive(false);
            Dispatcher.Dispatch("LotteryReceivePrizeViewClosed");
            // reward_type is read again when the flight ends, so it follows whatever
            // PlayLotteryResp holds at that moment; the ticket item pulsed is picked by list
            // index.
            switch ((RewardType)ClientBase.PlayLotteryResp.reward_type)
            {
                case RewardType.BronzeTicket:
                    TicketInfoList[0].RunTicketScaleAnimation();
                    break;
                case RewardType.SilverTicket:
                    TicketInfoList[1].RunTicketScaleAnimation();
                    break;
                case RewardType.GoldTicket:
                    TicketInfoList[2].RunTicketScaleAnimation();
                    break;
            }
        }); ;
    }

    void FlyPlayTicketEffect(GameObject ticketIcon, Vector3 startPos, Vector3[] path)
    {
        ticketIcon.transform.localPosition = startPos;
        // Copies X into Y and Z; the Y squash below leaves Y at 0, so this restores it for the
        // next flight.
        ticketIcon.transform.localScale = new Vector3(ticketIcon.transform.localScale.x, ticketIcon.transform.localScale.x, ticketIcon.transform.localScale.x);
        ticketIcon.gameObject.SetActive(true);
        ticketIcon.transform.DOKill();
        ticketIcon.transform.DOLocalPath(path, 0.8f, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.OutSine);
        // The ticket flattens vertically over 0.8 s while following the path, then hides.
        ticketIcon.transform.DOScaleY(0, 0.8f).SetEase(Ease.InQuad).OnComplete(() =>
        {
            ticketIcon.gameObject.SetActive(false);
        });
    }

    void RunFreeTicketAnimation()
    {
        FreeTicketIcon.transform.DOKill();
        FreeTicketIcon.transform.localScale = ProgressTicketStartScale;
        // Yoyo with 2 loops grows to 1.4 times and back: a start scale of 1 reaches 1.4 after 0.3
        // s and returns to 1 by 0.6 s.
        FreeTicketIcon.transform.DOScale(ProgressTicketStartScale * 1.4f, 0.3f).SetEase(Ease.InSine).SetLoops(2, LoopType.Yoyo);
    }

    public void OnTestValueEnd()
    {
        int value = 0;
        // Any text that isn't a whole number stores -1.
        if (Int32.TryParse(TestInputField.text, out value))
        {
            ClientGameSlot.Instance.TestLotteryIndex = value;
        }
        else
        {
            ClientGameSlot.Instance.TestLotteryIndex = -1;
        }
    }
}

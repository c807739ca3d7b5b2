/*
 * Drives a modal word-puzzle popup: three puzzle pages in a pager, a tray of collected letters, a
 * reward panel and a countdown, with tweened open, close, win and collect animations. Its state
 * comes from the server snapshot in ClientBase.WordPuzzleCollected_N, which OnShowView requests
 * and ReceiveWordPuzzleCollectedMessage applies to the counts, reward panel, puzzle panels and
 * letter tray. Letter placement events lower the local letter counts. When the placement completes
 * that page's panel, they play the win animation that reveals the collect button. Collecting sends
 * the page index, and the reward reply plays the coin animation. It then either requests the
 * snapshot again or, if at least two puzzles were already collected, flies the leftover letters
 * away and waits for the extra-reward chips.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
using ProtoBuf;
using ProtoMessage;

public class WordPuzzleView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text TextTimeLeft;
    public Text TextMinBet;
    public GameObject Title;
    public GameObject RewardPanel;
    public Text TextReward;
    public Button BtnCollect;
    public GameObject ImageComplete;
    public PageView PuzzlePageView;
    /// <summary>
    /// Indexed by puzzle page; Init pairs entry i with PuzzleConfigList[i], so there can be no more
    /// panels than config lists.
    /// </summary>
    public List<WordPuzzlePanel> PuzzlePanelList;
    public List<GameObject> PageIndexList;
    public RectTransform ContentRectTransform;
    public GameObject GuideView;
    public GameObject GuideContentPanel;
    public GameObject LetterBgItemPrefab;
    public GameObject LetterPanel;
    public WordLetterItem WordLetterItemPrefab;
    /// <summary>
    /// Letter tray slots; Init fills it with LetterCount new items only when it is empty in the
    /// scene, and only then builds FlyLetterPath.
    /// </summary>
    public List<WordLetterItem> LetterItemList;
    public GameObject LetterFlyEndPos;
    public GameObject LetterFlyControlPos;
    public GameObject LetterFlyPanel;
    public Text TextExtraReward;

    private TimeSpan LeftTime;
    /// <summary>
    /// One list of cell strings per puzzle page, passed in order to the matching
    /// WordPuzzlePanel.Init; most entries are empty strings.
    /// </summary>
    private List<List<string>> PuzzleConfigList = new List<List<string>>
    {
        new List<string>
        {
            "", "", "", "", "",
            "T", "", "V", "", "W", "E", "L", "C", "O", "M", "E", "", "", "", "", "", "", "", "G", "", "", "N", "E", "V", "A", "D", "A", "", "", "", "", "", "", "", "S", 
        },
        new List<string>
        {
            "", "C", "L", "A", "S", "S", "I", "C", "", "", "", "", "", "L", "", "", "D", "O", "W", "N", "T", "O", "W", "N", "", "", "", "", "", "T", "", "", "", "", "", "", "", "S", "", "", 
        },
        new List<string>
        {
            "", "", "G", "", "", "", "", "", "", "C", "A", "S", "I", "N", "O", "", "", "", "M", "", "", "", "", "", "", "", "", "E", "", "", "", "", "", "", "", "S", "P", "I", "N", "", "", 
        },
    };
    /// <summary>
    /// Latest server snapshot; OnLetterPut lowers its letter counts locally so the tray reflects
    /// placements before the next snapshot arrives.
    /// </summary>
    private ProtoMessage.WordPuzzleCollected WordPuzzleCollected_N;
    /// <summary>
    /// Page shown in the pager; it is also the puzzle index sent when collecting and the page
    /// RefreshRewardPanel shows after a snapshot.
    /// </summary>
    private int CurPageIndex;

    /// <summary>
    /// Bezier points from the first tray slot through LetterFlyControlPos to LetterFlyEndPos, built
    /// once in Init and shared by every flying letter.
    /// </summary>
    private Vector3[] FlyLetterPath;
    /// <summary>
    /// Set by the extra-reward reply; RunFlyLetterAnimation polls until it is non-null.
    /// </summary>
    private Svr_ChipsUpdateEventData ExtraAddChipsData;
    public WordLetterMoveItem LetterMoveItem;
    public AudioClip WordCompleteAu;
    public CoinCollectEffect CoinCollectEffect_WordPuzzle;
    public GameObject CompleteBoardAnimation;
    public SkeletonGraphic FireWorksSpine;
    public GameObject CompleteAnimationTouchPanel;
    private WordLetterItem letterItem;
    private bool hasInit = false;
    /// <summary>
    /// Number of puzzles the latest snapshot marks as collected; at 3 or more the tray is cleared,
    /// and at 2 or more a collect reply starts the letter fly-out.
    /// </summary>
    private int CompletePuzzleCount = 0;
    private const int LetterCount = 15;
    /// <summary>
    /// Lets the close tween start only once; OnShowView clears it.
    /// </summary>
    private bool IsWaitingClose = false;

    void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so once awake the view handles these
        // messages even while inactive.
        Dispatcher.Register("Svr_WordPuzzleCollected", ReceiveWordPuzzleCollectedMessage);
        Dispatcher.Register("WordPuzzleLetterBack", OnLetterBack);
        Dispatcher.Register("WordPuzzleLetterPut", OnLetterPut);
        Dispatcher.Register("Svr_WordPuzzleReward", OnReceiveCollectReward);
        Dispatcher.Register("Svr_WordPuzzleExtraReward", OnReceiveExtraReward);

        // The pager reports swipes through OnPageChanged, which keeps CurPageIndex and the reward
        // panel in step.
        PuzzlePageView.OnPageChanged = OnPageChanged;
        Init();
    }

    void Start()
    {
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_WordPuzzleCollected", ReceiveWordPuzzleCollectedMessage);
        Dispatcher.Unregister("WordPuzzleLetterBack", OnLetterBack);
        Dispatcher.Unregister("WordPuzzleLetterPut", OnLetterPut);
        Dispatcher.Unregister("Svr_WordPuzzleReward", OnReceiveCollectReward);
        Dispatcher.Unregister("Svr_WordPuzzleExtraReward", OnReceiveExtraReward);

        FireWorksSpine = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the shared countdown each frame; a days part switches to the longer format, e.g. 1
        // day 3 h 4 min 5 s shows TIME LEFT: 1D 03:04:05.
        LeftTime = ClientBase.WordPuzzleLeftTime;
        if (LeftTime.Days > 0)
        {
            TextTimeLeft.text = string.Format("TIME LEFT: {0}D {1:D2}:{2:D2}:{3:D2}", LeftTime.Days, LeftTime.Hours, LeftTime.Minutes, LeftTime.Seconds);
        }
        else
        {
            TextTimeLeft.text = string.Format("TIME LEFT: {0:D2}:{1:D2}:{2:D2}", LeftTime.Hours, LeftTime.Minutes, LeftTime.Seconds);
        }
        // Once time runs out the view closes itself; the flag keeps this from calling the close
        // each frame while the shrink tween runs.
        if (LeftTime <= TimeSpan.FromMilliseconds(0) && !IsWaitingClose)
        {
            OnCloseView();
        }
    }

    public void OnShowView()
    {
        Dispatcher.Dispatch("SpinAutoStop");

        // The cached snapshot is used to choose the first page before the reply to the request
        // below arrives.
        WordPuzzleCollected_N = ClientBase.WordPuzzleCollected_N;

        //发送请求
        ClientGameSlot.Instance.Send_WordPuzzleCollected();

        gameObject.SetActive(true);
        IsWaitingClose = false;

        CompleteAnimationTouchPanel.SetActive(false);

        // The mask starts fully transparent and fades to 0.85 alpha while the background grows
        // from zero with an overshoot ease to the scene's rectify ratio.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);

        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1f * ConfigSceneModel.RectifyRatio, 0.4f).SetEase(Ease.OutBack);

        // A zero-duration tween sets the guide scale at once.
        GuideContentPanel.transform.DOScale(1f * ConfigSceneModel.RectifyRatio, 0);

        // First-time users see the guide with page 2 selected; OnHideGuide later scrolls the
        // content back to page 0.
        if (!UserModel.Instance.IsShowWordPuzzleGuide)
        {
            CurPageIndex = 2;
            OnShowGuide();
        }
        else
        {
            CurPageIndex = 0;
            // Otherwise the view opens on the first uncollected puzzle, or on page 0 when all are
            // collected or no snapshot is cached.
            if (WordPuzzleCollected_N != null)
            {
                for (int i = 0; i < WordPuzzleCollected_N.puzzles.Count; i++)
                {
                    if (!WordPuzzleCollected_N.puzzles[i].is_collected)
                    {
                        CurPageIndex = i;
                        break;
                    }
                }
            }
        }

        // The page jump runs 0.1 s later in unscaled time, after the object has been activated.
        StartCoroutine(RefreshView());
    }

    /// <summary>
    /// Moves the pager to CurPageIndex and calls OnPageChanged itself to update the page indicators
    /// and the reward panel.
    /// </summary>
    public IEnumerator RefreshView()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        PuzzlePageView.pageTo(CurPageIndex);
        OnPageChanged(CurPageIndex);
        yield break;
    }

    public void OnStartSpinning()
    {
        OnCloseView();
    }

    /// <summary>
    /// Plays the button sound, fades the mask and shrinks the background, and deactivates the
    /// object only when the shrink completes; later calls do nothing until OnShowView clears the
    /// flag.
    /// </summary>
    public void OnCloseView()
    {
        if (!IsWaitingClose)
        {
            IsWaitingClose = true;

            AudioManager.PlayOnShoot("btn", 1.0f);

            MaskLayer.DOFade(0f, 0.4f);
            ImageBg.transform.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Runs once per instance from Awake: gives each panel its index and config, applies collected
    /// positions if a snapshot is present, and builds the letter tray.
    /// </summary>
    private void Init()
    {
        if (hasInit)
        {
            return;
        }
        hasInit = true;

        //拼词游戏页面
        for (int i = 0; i < PuzzlePanelList.Count; i++)
        {
            PuzzlePanelList[i].PuzzleIndex = i;
            PuzzlePanelList[i].Init(PuzzleConfigList[i]);

            if (WordPuzzleCollected_N != null && i < WordPuzzleCollected_N.puzzles.Count)
            {
                PuzzlePanelList[i].SetCompleteItems(WordPuzzleCollected_N.puzzles[i].collcted_positions);
            }
        }

        //底部单词框
        if (LetterItemList.Count == 0)
        {
            // The fly path is computed from slot 0's local position right after it is parented, so
            // all letters later follow that one curve.
            for (int i = 0; i < LetterCount; i++)
            {
                letterItem = Instantiate(WordLetterItemPrefab);
                letterItem.transform.SetParent(LetterPanel.transform, false);
                letterItem.LetterMoveItem = LetterMoveItem;
                LetterItemList.Add(letterItem);
                if (i == 0)
                {
                    FlyLetterPath = BezierUtils.GetBeizerList(letterItem.transform.localPosition, LetterFlyControlPos.transform.localPosition, LetterFlyEndPos.transform.localPosition, 10);
                }
            }
        }
    }

    /// <summary>
    /// Applies a new snapshot: recounts collected puzzles, shows the minimum bet when it is
    /// positive, refreshes the current page's reward panel, marks collected cells and rebuilds the
    /// tray; a null snapshot changes nothing.
    /// </summary>
    private IEventData ReceiveWordPuzzleCollectedMessage(IEventData eventData)
    {
        WordPuzzleCollected_N = ClientBase.WordPuzzleCollected_N;
        if (WordPuzzleCollected_N == null)
        {
            return null;
        }

        CompletePuzzleCount = 0;
        for (int i = 0; i < WordPuzzleCollected_N.puzzles.Count; i++)
        {
            if (WordPuzzleCollected_N.puzzles[i].is_collected)
            {
                CompletePuzzleCount++;
            }
        }

        if (WordPuzzleCollected_N.min_bet > 0)
        {
            TextMinBet.text = "MIN BET: " + WordPuzzleCollected_N.min_bet.NormalNumberString(7);
        }
        RefreshRewardPanel(CurPageIndex);

        // Panels are updated only when the snapshot has an entry for every panel; a shorter list
        // leaves all panels as they were.
        if (WordPuzzleCollected_N.puzzles.Count >= PuzzlePanelList.Count)
        {
            for (int i = 0; i < PuzzlePanelList.Count; i++)
            {
                PuzzlePanelList[i].SetCompleteItems(WordPuzzleCollected_N.puzzles[i].collcted_positions);
            }
        }
        RefreshLetterPanel();

        return null;
    }

    /// <summary>
    /// Picks one of three layouts for the page. Collected shows the title and complete badge with
    /// the panel at y -28. Complete but uncollected hides the title and shows a pulsing collect
    /// button with the panel raised to y 48. Any other case shows the title only, at y -28. An
    /// index out of range, or no snapshot, leaves the panel unchanged.
    /// </summary>
    private void RefreshRewardPanel(int index)
    {
        if (WordPuzzleCollected_N == null)
        {
            return;
        }
        if (index >= 0 && index < WordPuzzleCollected_N.puzzles.Count)
        {
            var puzzleData = WordPuzzleCollected_N.puzzles[index];
            TextReward.text = puzzleData.reward.NormalNumberString(7);
            if (puzzleData.is_collected)
            {
                Title.SetActive(true);
                BtnCollect.gameObject.SetActive(false);
                ImageComplete.SetActive(true);
                RewardPanel.transform.localPosition = new Vector3(RewardPanel.transform.localPosition.x, -28);
            }
            else if (CheckComplete(index))
            {
                Title.SetActive(false);
                BtnCollect.gameObject.SetActive(true);
                BtnCollect.transform.localScale = new Vector3(0.73f, 0.73f, 0.73f);
                // Earlier scale tweens are killed first so the endless 0.73-to-0.68 yoyo pulses do
                // not stack.
                BtnCollect.transform.DOKill();
                BtnCollect.transform.DOScale(0.68f, 0.5f).SetLoops(-1, LoopType.Yoyo);
                ImageComplete.SetActive(false);
                RewardPanel.transform.localPosition = new Vector3(RewardPanel.transform.localPosition.x, 28 + 20);
            }
            else
            {
                Title.SetActive(true);
                BtnCollect.gameObject.SetActive(false);
                ImageComplete.SetActive(false);
                RewardPanel.transform.localPosition = new Vector3(RewardPanel.transform.localPosition.x, -28);
            }
        }
    }

    /// <summary>
    /// Packs letters with a positive count into the leftmost slots in snapshot order and blanks the
    /// rest. For example, counts A:2, B:0, C:1 put A in slot 0 and C in slot 1 and empty slots 2
    /// onward. It needs a snapshot and no more positive-count letters than slots.
    /// </summary>
    public void RefreshLetterPanel()
    {
        // With three or more puzzles collected, every slot from index 1 onward is blanked and slot
        // 0 is not touched.
        if (CompletePuzzleCount >= 3)
        {
            for (int i = 1; i < LetterItemList.Count; i++)
            {
                LetterItemList[i].RefreshItem(string.Empty, 0);
            }
        }
        else
        {
            int j = 0;
            for (int i = 0; i < WordPuzzleCollected_N.collected_words.Count; i++)
            {
                if (WordPuzzleCollected_N.collected_words[i].count > 0)
                {
                    LetterItemList[j].RefreshItem(WordPuzzleCollected_N.collected_words[i].word, WordPuzzleCollected_N.collected_words[i].count);
                    j++;
                }
            }

            for (int i = j; i < LetterItemList.Count; i++)
            {
                LetterItemList[i].RefreshItem(string.Empty, 0);
            }
        }
    }

    /// <summary>
    /// Requests the reward for the page being shown; OnReceiveCollectReward handles the reply.
    /// </summary>
    public void OnCollectReward()
    {
        //发送请求
        ClientGameSlot.Instance.Send_WordPuzzleReward(CurPageIndex);
    }

    /// <summary>
    /// Hands the chips update to the coin effect, logs an app event with the completion ordinal
    /// (collected count from the last snapshot plus one, e.g. 1 for the first) and starts the
    /// collect animation. A null payload still plays the animation.
    /// </summary>
    public IEventData OnReceiveCollectReward(IEventData eventData)
    {
        if (eventData != null)
        {
            CoinCollectEffect_WordPuzzle.ChipsUpdateEventData = (Svr_ChipsUpdateEventData)eventData;
        }
        Dictionary<string, object> dict = new Dictionary<string, object> { 
                { "count", CompletePuzzleCount + 1 },
            };
        FBEventManager.Instance.LogAppEvent("word_prize_complete", null, dict);
        Debug.LogWarning("word_prize_complete: " + (CompletePuzzleCount + 1));
        StartCoroutine(RunCollectRewardAnimation());

        return null;
    }

    public IEventData OnReceiveExtraReward(IEventData eventData)
    {
        // Stored for RunFlyLetterAnimation, which waits on it; the cast throws if a non-null
        // payload of another type arrives.
        ExtraAddChipsData = (Svr_ChipsUpdateEventData)eventData;

        return null;
    }

    public IEventData OnLetterBack(IEventData eventData)
    {
        RefreshLetterPanel();
        return null;
    }

    /// <summary>
    /// Lowers the count of each snapshot entry matching the placed letter, refreshes the tray, and
    /// plays the win animation if the placement completed its puzzle panel.
    /// </summary>
    public IEventData OnLetterPut(IEventData eventData)
    {
        if (eventData != null)
        {
            Svr_WordPuzzlePutLetterEventData putData = (Svr_WordPuzzlePutLetterEventData)eventData;
            if (putData != null)
            {
                for (int i = 0; i < WordPuzzleCollected_N.collected_words.Count; i++)
                {
                    if (WordPuzzleCollected_N.collected_words[i].word == putData.Letter)
                    {
                        WordPuzzleCollected_N.collected_words[i].count--;
                    }
                }

                RefreshLetterPanel();

                if (CheckComplete(putData.PuzzleIndex))
                {
                    AudioManager.PlayOnShoot(WordCompleteAu, 1.0f);
                    StartCoroutine(RunWinAnimation());
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Shows only the new page's indicator and refreshes the reward panel for that page.
    /// </summary>
    public void OnPageChanged(int index)
    {
        for (int i = 0; i < PageIndexList.Count; i++)
        {
            PageIndexList[i].SetActive(i == index);
            CurPageIndex = index;
        }
        RefreshRewardPanel(index);
    }

    public void OnShowGuide()
    {
        GuideView.SetActive(true);
        ImageComplete.SetActive(false);
    }

    /// <summary>
    /// On the first dismissal, saves that the guide was seen and demonstrates paging. The content
    /// slides to x -660 over 1 s and page 1 becomes current; after a 0.5 s pause it slides back and
    /// the pager returns to page 0. Later dismissals only refresh the reward panel.
    /// </summary>
    public void OnHideGuide()
    {
        GuideView.SetActive(false);
        if (!UserModel.Instance.IsShowWordPuzzleGuide)
        {
            UserModel.Instance.IsShowWordPuzzleGuide = true;
            UserModel.Instance.Save(false);

            ContentRectTransform.DOKill();
            ContentRectTransform.DOLocalMoveX(-660, 1f).OnComplete(() =>
            {
                CurPageIndex = 1;
                OnPageChanged(CurPageIndex);

                ContentRectTransform.DOKill();
                ContentRectTransform.DOLocalMoveX(0, 1f).SetDelay(0.5f).OnComplete(() =>
                {
                    CurPageIndex = 0;
                    PuzzlePageView.pageTo(CurPageIndex);
                    OnPageChanged(CurPageIndex);
                });
            });
        }
        else
        {
            RefreshRewardPanel(CurPageIndex);
        }
    }

    /// <summary>
    /// Delegates to the panel; a null entry counts as incomplete, and an index out of range throws.
    /// </summary>
    public bool CheckComplete(int index)
    {
        bool isComplete = false;
        if (PuzzlePanelList[index] != null)
        {
            isComplete = PuzzlePanelList[index].CheckComplete();
        }
        return isComplete;
    }

    /// <summary>
    /// Win sequence in unscaled time. With the touch blocker on, the board animation plays for 1.5
    /// s and fireworks start at 0.5 s. The title then fades out and the reward panel rises to y 48.
    /// The blocker turns off, and the collect button grows to 0.73 and pulses; the fireworks are
    /// hidden 1.7 s later.
    /// </summary>
    public IEnumerator RunWinAnimation()
    {
        CompleteAnimationTouchPanel.SetActive(true);

        CompleteBoardAnimation.SetActive(true);
        yield return new WaitForSecondsRealtime(0.5f);

        FireWorksSpine.gameObject.SetActive(true);
        FireWorksSpine.AnimationState.ClearTracks();
        FireWorksSpine.AnimationState.SetAnimation(0, "animation1", false);

        yield return new WaitForSecondsRealtime(1.0f);
        CompleteBoardAnimation.SetActive(false);

        yield return new WaitForSecondsRealtime(0.5f);

        Image ImageTitle = Title.GetComponent<Image>();
        ImageTitle.DOKill();
        ImageTitle.DOFade(0f, 0.5f).OnComplete(() =>
        {
            ImageTitle.gameObject.SetActive(false);
            // The colour is reset to opaque white once the title is hidden, so a later fade-in
            // starts from a known value.
            ImageTitle.color = Vector4.one;
        });
        yield return new WaitForSecondsRealtime(0.4f);

        RewardPanel.transform.DOKill();
        RewardPanel.transform.DOLocalMoveY(28 + 20, 0.5f).SetEase(Ease.OutCirc);
        yield return new WaitForSecondsRealtime(0.1f);

        CompleteAnimationTouchPanel.SetActive(false);

        BtnCollect.transform.localScale = Vector3.zero;
        BtnCollect.gameObject.SetActive(true);

        BtnCollect.transform.DOKill();
        BtnCollect.transform.DOScale(0.73f, 0.5f).OnComplete(() =>
        {
            BtnCollect.transform.DOKill();
            BtnCollect.transform.DOScale(0.68f, 0.5f).SetLoops(-1, LoopType.Yoyo);
        });

        yield return new WaitForSecondsRealtime(1.7f);
        FireWorksSpine.gameObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Blocks touch and polls every 0.5 s for the extra-reward reply. Each slot that holds letters
    /// then flies along FlyLetterPath, spinning and shrinking, with the slots 0.25 s apart; empty
    /// slots add no delay.
    /// </summary>
    public IEnumerator RunFlyLetterAnimation()
    {
        CompleteAnimationTouchPanel.SetActive(true);

        while (ExtraAddChipsData == null)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }

        for (int index = 0; index < LetterItemList.Count; index++)
        {
            float flyTime = 1.0f;
            if (LetterItemList[index].LetterCount > 0)
            {
                // Reparenting with the world position kept lets the letter leave the tray layout
                // without jumping.
                LetterItemList[index].transform.SetParent(LetterFlyPanel.transform, true);

                LetterItemList[index].DOKill();

                LetterItemList[index].transform.DOLocalPath(FlyLetterPath,
                                                            flyTime,
                                                            PathType.Linear,
                                                            PathMode.Full3D,
                                                            10).SetEase(Ease.OutSine);

                LetterItemList[index].transform.DORotate(new Vector3(1, 360, 1), flyTime, RotateMode.FastBeyond360);
                LetterItemList[index].transform.DOScale(0, 1.1f).SetEase(Ease.InCirc);
                yield return new WaitForSecondsRealtime(0.25f);
            }
            // The tail runs on the last slot's pass whether or not that slot flew. It shows the
            // extra chip amount and dispatches the chips update 1.5 s later. After 3.5 s more it
            // requests the snapshot again and releases the blocker.
            if (index == LetterItemList.Count - 1)
            {
                yield return new WaitForSecondsRealtime(0.5f);
                TextExtraReward.text = "+ " + ExtraAddChipsData.UpdateChipsResp_N.changeChips.NormalNumberString(7);
                TextExtraReward.color = new Vector4(1f, 1f, 1f, 0f);
                TextExtraReward.transform.localPosition = new Vector3(0, -40, 0);

                TextExtraReward.transform.DOKill();
                TextExtraReward.DOKill();

                TextExtraReward.gameObject.SetActive(true);
                // The text pops in at 1.2/0.96 scale while fading in, settles to 1/0.8 and holds
                // 0.4 s. It then rises from y -40 to 0 while fading out, about 2 s in all.
                Sequence s = DOTween.Sequence();
                s.Append(TextExtraReward.transform.DOScale(new Vector3(1.2f, 0.96f, 1.2f), 0.3f).SetEase(Ease.InSine));
                s.Join(TextExtraReward.DOFade(1f, 0.3f).SetEase(Ease.InSine));
                s.Append(TextExtraReward.transform.DOScale(new Vector3(1f, 0.8f, 1f), 0.3f).SetEase(Ease.OutSine));
                s.AppendInterval(0.4f);
                s.Append(TextExtraReward.transform.DOLocalMoveY(0, 1.0f).SetEase(Ease.OutSine));
                s.Join(TextExtraReward.DOFade(0f, 1.0f).SetEase(Ease.OutSine));

                if (ExtraAddChipsData != null)
                {
                    yield return new WaitForSecondsRealtime(1.5f);
                    Dispatcher.Dispatch("Svr_ChipsUpdate", ExtraAddChipsData);
                }

                yield return new WaitForSecondsRealtime(3.5f);

                ClientGameSlot.Instance.Send_WordPuzzleCollected();
                CompleteAnimationTouchPanel.SetActive(false);
            }
        }
        yield break;
    }

    /// <summary>
    /// Collect sequence: coin effect and complete badge, then the button shrinks away, the reward
    /// panel drops to y -28 and the title fades back in. After 2 s, the letter fly-out starts if
    /// the last snapshot had at least two puzzles collected. Otherwise the snapshot is requested
    /// again and the blocker stays up 3.5 s more.
    /// </summary>
    public IEnumerator RunCollectRewardAnimation()
    {
        CompleteAnimationTouchPanel.SetActive(true);
        CoinCollectEffect_WordPuzzle.RunEffect();

        ImageComplete.SetActive(true);

        BtnCollect.transform.DOKill();
        BtnCollect.transform.DOScale(0, 0.5f);
        yield return new WaitForSecondsRealtime(0.4f);

        RewardPanel.transform.DOKill();
        RewardPanel.transform.DOLocalMoveY(-28, 0.5f).SetEase(Ease.OutCirc);
        yield return new WaitForSecondsRealtime(0.3f);

        Image ImageTitle = Title.GetComponent<Image>();
        ImageTitle.DOKill();
        ImageTitle.color = new Vector4(1f, 1f, 1f, 0f);
        ImageTitle.gameObject.SetActive(true);
        ImageTitle.DOFade(1f, 0.5f);

        yield return new WaitForSecondsRealtime(2.0f);

        if (CompletePuzzleCount >= 2)
        {
            StartCoroutine(RunFlyLetterAnimation());
        }
        else
        {
            ClientGameSlot.Instance.Send_WordPuzzleCollected();
            yield return new WaitForSecondsRealtime(3.5f);
        }
        CompleteAnimationTouchPanel.SetActive(false);

        yield break;
    }
}

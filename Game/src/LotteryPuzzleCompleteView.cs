/*
 * Plays a reward reveal in timed steps: OnShowViewProcess shows the title, then the puzzle
 * animation and particles, then unrolls the reward panel sideways and starts the collect button
 * pulse. OnCollect runs once, after which OnBonusCollectProcess waits for chip data on ClientBase,
 * plays the coin effect, closes the popup and dispatches LotteryPuzzleCompleteViewClosed.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;

public class LotteryPuzzleCompleteView : PopupView
{
    public Text ChipsNumberText;
    public CoinCollectEffect CoinCollectEffect;
    public LotteryManager.TicketLevel TicketLevel;

    public GameObject TitleAnimation;
    public GameObject PuzzleAnimation;
    public GameObject PuzzleParticle;
    public System.Collections.Generic.List<Image> PuzzleList1;
    public System.Collections.Generic.List<Image> PuzzleList2;
    public GameObject RewardPanel;
    public GameObject CollectBtn;
    public AudioClip PuzzleCompleteAu;

    private bool IsReceivedChips;
    private bool IsCollected;
    // Use this for initialization
    void Start()
    {

    }

    public void OnShowView(LotteryManager.TicketLevel level)
    {
    }

    public IEnumerator OnShowViewProcess()
    {
        TitleAnimation.SetActive(false);
        PuzzleAnimation.SetActive(false);
        PuzzleParticle.SetActive(false);

        RewardPanel.transform.DOKill();
        // X scale 0 with Y and Z at 1, so DOScaleX later unrolls the panel horizontally.
        RewardPanel.transform.localScale = new Vector3(0f, 1f, 1f);

        CollectBtn.transform.DOKill();
        CollectBtn.transform.localScale = Vector3.zero;

        // Real-time waits keep the sequence running with timeScale at 0; the reward panel starts
        // unrolling 1.4 seconds in (0.2 + 0.2 + 1).
        yield return new WaitForSecondsRealtime(0.2f);
        TitleAnimation.SetActive(true);
        yield return new WaitForSecondsRealtime(0.2f);
        PuzzleAnimation.SetActive(true);
        PuzzleParticle.SetActive(true);

        yield return new WaitForSecondsRealtime(1f);
        //显示领取dialog
        RewardPanel.transform.DOScaleX(1f, 0.5f);
        yield return new WaitForSecondsRealtime(0.5f);

        CollectBtn.transform.DOScale(1.05f, 0.5f).OnComplete(() =>
        {
            CollectBtn.transform.DOKill();
            CollectBtn.transform.DOScale(1, 0.5f).SetLoops(-1, LoopType.Yoyo);
        });

    }

    public void OnCollect()
    {
        // IsCollected is never reset in this class, so collection runs at most once per instance.
        if (!IsCollected)
        {
            IsCollected = true;
            
            CollectBtn.transform.DOKill();
            CollectBtn.transform.DOScale(0, 0.5f);

            StartCoroutine(OnBonusCollectProcess());
        }
    }

    public override void OnCloseView()
    {
        base.OnCloseView();
    }

    public IEnumerator OnBonusCollectProcess()
    {
        // Polls every half second until ClientBase.LotteryPuzzleUpdateChipsData is set; if it
        // never arrives the coroutine keeps waiting.
        while (ClientBase.LotteryPuzzleUpdateChipsData == null)
        {
            yield return new WaitForSecondsRealtime(0.5f);
        }

        CoinCollectEffect.ChipsUpdateEventData = ClientBase.LotteryPuzzleUpdateChipsData;
        CoinCollectEffect.RunEffect();
        // Cleared after being handed to the effect, so a later popup waits for fresh data.
        ClientBase.LotteryPuzzleUpdateChipsData = null;
        yield return new WaitForSecondsRealtime(2f);
		OnCloseView();
		// The closed event is dispatched 0.3 seconds after closing starts.
		yield return new WaitForSecondsRealtime(0.3f);
		Dispatcher.Dispatch("LotteryPuzzleCompleteViewClosed");
    }
}

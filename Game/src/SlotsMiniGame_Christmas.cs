/*
 * Runs the Christmas bonus mini-game panel. OnShowView stores the bet and starts ShowViewProcess,
 * which animates the bag and boxes in, starts StartBonusGame and asks ClientGameSlot for a bonus
 * play. StartBonusGame makes the boxes shine and polls ClientBase.PlayChristmasBonusResp_N until
 * it is non-null. ShowResultBox then opens one box per value in the response's stick_list and sums
 * those values into the shown multiplier. If surplus is 0 the panel collects on its own; otherwise
 * the player picks OnRetry or OnCollect, which hands TotalWin to EndView. The shared response
 * field is both the result data and the "result arrived" signal, so it is set to null before each
 * request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;

public class SlotsMiniGame_Christmas : MonoBehaviour
{
    public Text TextCurrentOffer;
    public Text TextOfferLeft;
    public Image MaskLayer;
    public GameObject ImageBg;
    public GameObject BagPanel;
    public SkeletonGraphic Title;
    public Image FlyX2Box;
    public Button TakeOffBtn;
    public Button TryAgainBtn;
    public SkeletonGraphic BagAnimation;
    public List<SlotsMiniGame_ChristmasBox> BoxList;
    public SlotsMiniGame_Christmas_End EndView;

    public AudioClip ShiningBgm;
    public AudioClip OpenBoxAu1;
    public AudioClip OpenBoxAu2;
    public AudioClip OpenBoxAu3;
    public AudioClip OpenBoxAu4;
    public AudioClip ButtonAu;
    public AudioClip CollectAu;

    private bool IsWaitingClose;
    private bool IsShowingResult;
    private int ShowMult;
    private int OpenIndex;
    private long CurBet;
    private long TotalWin;
    /// <summary>
    /// Local position that the x2 marker flies to when a round has mul equal to 2.
    /// </summary>
    private Vector3 FlyX2BoxPos = new Vector3(-110, -272);

    void Start()
    {
        // Paired with the Unregister in OnDestroy; the handler only refreshes the label for plays
        // left.
        Dispatcher.Register("Svr_SlotsChristmasBonusGameResult", OnGetBonusGameResult);
    }

    public virtual void OnDestroy()
    {
        Dispatcher.Unregister("Svr_SlotsChristmasBonusGameResult", OnGetBonusGameResult);
        Title = null;

        BagAnimation = null;
    }

    /// <summary>
    /// The body runs only when a caller starts this as a coroutine. The buttons are disabled before
    /// the delay, so they can't be pressed while waiting. When IsRecover is true, an existing
    /// response is kept, so the poll in StartBonusGame can end right after its 2.5 s shine.
    /// </summary>
    public IEnumerator OnShowView(long bet, float delayTime = 0f, bool IsRecover = false)
    {
        TakeOffBtn.interactable = false;
        TryAgainBtn.interactable = false;
        FlyX2Box.gameObject.SetActive(false);
        yield return new WaitForSeconds(delayTime);

        CurBet = bet;
        gameObject.SetActive(true);
        IsWaitingClose = false;

        if (!IsRecover)
        {
            // Clearing the response here makes StartBonusGame wait for a fresh server result.
            ClientBase.PlayChristmasBonusResp_N = null;
        }

        StartCoroutine(ShowViewProcess());
    }

    public IEnumerator ShowViewProcess()
    {
        // The earlier fade is killed before alpha is reset, so an old tween can't overwrite the
        // new fade.
        MaskLayer.DOKill();
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);

        BagAnimation.AnimationState.ClearTracks();
        BagAnimation.AnimationState.SetAnimation(0, "daizi_1", false);
        // The looping daizi_2 is queued to start right after the one-shot daizi_1 ends.
        BagAnimation.AnimationState.AddAnimation(0, "daizi_2", true, 0);

        // Boxes are shrunk to zero first, so they stay invisible during the 0.3 s wait below.
        for (int i = 0; i < BoxList.Count; i++)
        {
            BoxList[i].transform.DOKill();
            BoxList[i].transform.localScale = Vector3.zero;
            BoxList[i].gameObject.SetActive(true);
        }

        BagPanel.transform.localPosition = new Vector3(0, -300);

        TextCurrentOffer.text = string.Empty;
        TextOfferLeft.text = "2";
        Dispatcher.Dispatch("PlayBonusGameBgm");
        yield return new WaitForSeconds(0.3f);

        for (int i = 0; i < BoxList.Count; i++)
        {
            BoxList[i].gameObject.SetActive(true);
            BoxList[i].transform.DOKill();
            // Each box starts at (0, -260) and moves to its FinalPos. Its scale goes from 0 to 1.1
            // in 0.25 s, then back to 1 over the next 0.25 s.
            BoxList[i].transform.localPosition = new Vector3(0, -260);
            BoxList[i].transform.localScale = Vector3.zero;

            BoxList[i].transform.DOLocalMove(BoxList[i].FinalPos, 0.25f);
            BoxList[i].transform.DOScale(1.1f, 0.25f);
            BoxList[i].transform.DOScale(1f, 0.25f).SetDelay(0.25f);
            BoxList[i].ShowGray();
        }

        // The bag, placed at y = -300 above, rises to y = 0 after a 0.3 s delay.
        BagPanel.transform.DOLocalMoveY(0, 0.3f).SetDelay(0.3f);

        yield return new WaitForSeconds(1.75f);
        StartCoroutine(StartBonusGame());
        // The request is sent after the coroutine starts; the 2.5 s shine in StartBonusGame runs
        // while the response is awaited.
        ClientGameSlot.Instance.PlayChristmasBonus();
    }

    public IEnumerator StartBonusGame()
    {
        // While this flag is set, OnRetry and OnCollect do nothing. ShowResultBox clears it when
        // it ends.
        IsShowingResult = true;
        TakeOffBtn.interactable = false;
        TryAgainBtn.interactable = false;
        for (int i = 0; i < BoxList.Count; i++)
        {
            BoxList[i].ShowShining();
        }
        Dispatcher.Dispatch("StopBonusGameBgm");
        AudioManager.PlayOnShoot(ShiningBgm);
        yield return new WaitForSeconds(2.5f);
        // Checks every 0.3 s for as long as the response stays null.
        while (ClientBase.PlayChristmasBonusResp_N == null)
        {
            yield return new WaitForSeconds(0.3f);
        }

        for (int i = 0; i < BoxList.Count; i++)
        {
            BoxList[i].ShowGray();
        }
        
        // Each round overwrites TotalWin, so OnCollect shows the reward of the latest round only.
        TotalWin = ClientBase.PlayChristmasBonusResp_N.reward;
        OpenIndex = 0;
        ShowMult = 0;
        StartCoroutine(ShowResultBox());
    }

    public IEnumerator ShowResultBox()
    {
        Dispatcher.Dispatch("StopBonusGameBgm");
        if (ClientBase.PlayChristmasBonusResp_N == null)
        {
            yield break;
        }

        List<int> resultList = ClientBase.PlayChristmasBonusResp_N.stick_list;

       
        // An empty or missing stick_list falls back to the sticky_list from the room-join
        // response.
        if (resultList == null || resultList.Count == 0)
        {
            resultList = ClientBase.JoinRoomResp_N.sticky_list;
        }

        // A coin flip chooses whether boxes are scanned forward or in reverse. This decides which
        // box opens when several share a MultValue.
        bool isUpper = Random.Range(0, 2) == 1 ? true : false;

        // For each result value, the first unopened box with a matching MultValue opens, and break
        // stops after that one. A value with no match opens nothing and adds no delay. Example:
        // [2, 5] makes the label show "x2", then "x7".
        for (int j = 0; j < resultList.Count; j++)
        {
            for (int i = 0; i < BoxList.Count; i++)
            {
                SlotsMiniGame_ChristmasBox box;
                if (isUpper)
                {
                    box = BoxList[i];
                }
                else
                {
                    box = BoxList[BoxList.Count - i - 1];
                }
                if (box.MultValue == resultList[j] && !box.IsOpened)
                {
                    box.ShowOpen();
                    OpenIndex++;
                    PlayOpenBoxAudio();
                    ShowMult += resultList[j];
                    // The label changes 0.3 s after the open animation starts, and the next value
                    // waits 0.7 s more, so each opened box takes 1 s.
                    yield return new WaitForSeconds(0.3f);
                    TextCurrentOffer.text = "x" + ShowMult;

                    yield return new WaitForSeconds(0.7f);
                    break;
                }
            }
        }

        // With mul 2, one more box opens and the x2 marker flies from 100 units above it to
        // FlyX2BoxPos. ShowMult is not changed.
        if (ClientBase.PlayChristmasBonusResp_N.mul == 2)
        {
            SlotsMiniGame_ChristmasBox box = BoxList[Random.Range(0, 1)];
            box.ShowOpen();
            OpenIndex++;
            PlayOpenBoxAudio();

            FlyX2Box.transform.localPosition = box.transform.localPosition + new Vector3(0f, 100f);
            FlyX2Box.gameObject.SetActive(true);
            FlyX2Box.transform.DOLocalMove(FlyX2BoxPos, 0.45f);
            yield return new WaitForSeconds(1f);
        }

        // Opened boxes keep their open animation; only unopened boxes are greyed.
        for (int i = 0; i < BoxList.Count; i++)
        {
            if (!BoxList[i].IsOpened)
            {
                BoxList[i].ShowGray();
            }
        }
        Dispatcher.Dispatch("PlayBonusGameBgm");
        IsShowingResult = false;

        // With no plays left, the buttons stay disabled and StartAutoClose calls OnCollect after
        // 1.2 s.
        if(ClientBase.PlayChristmasBonusResp_N != null && ClientBase.PlayChristmasBonusResp_N.surplus == 0)
        {
            TakeOffBtn.interactable = false;
            TryAgainBtn.interactable = false;
            StartCoroutine(StartAutoClose());
        }
        else
        {
            TakeOffBtn.interactable = true;
            TryAgainBtn.interactable = true;
        }
    }

    /// <summary>
    /// Call this after OpenIndex is incremented. Values 1 to 4 pick a clip; any other value plays
    /// nothing.
    /// </summary>
    public void PlayOpenBoxAudio()
    {
        switch (OpenIndex)
        {
            case 1:
                AudioManager.PlayOnShoot(OpenBoxAu1);
                break;
            case 2:
                AudioManager.PlayOnShoot(OpenBoxAu2);
                break;
            case 3:
                AudioManager.PlayOnShoot(OpenBoxAu3);
                break;
            case 4:
                AudioManager.PlayOnShoot(OpenBoxAu4);
                break;
        }
    }

    public void OnRetry()
    {
        if (!IsShowingResult && ClientBase.PlayChristmasBonusResp_N != null && ClientBase.PlayChristmasBonusResp_N.surplus > 0)
        {
            AudioManager.PlayOnShoot(ButtonAu);
            TextCurrentOffer.text = string.Empty;
            // Shows surplus minus one at once (surplus 2 shows "1"). OnGetBonusGameResult later
            // replaces it with the server's count.
            TextOfferLeft.text = (ClientBase.PlayChristmasBonusResp_N.surplus - 1).ToString();
            // Cleared before StartBonusGame so that its poll waits for the new round's response.
            ClientBase.PlayChristmasBonusResp_N = null;
            FlyX2Box.gameObject.SetActive(false);
            StartCoroutine(StartBonusGame());
            ClientGameSlot.Instance.PlayChristmasBonus();
        }
    }

    public void OnCollect()
    {
        if (!IsShowingResult)
        {
            AudioManager.PlayOnShoot(CollectAu);
            Dispatcher.Dispatch("StopBonusGameBgm");
            gameObject.SetActive(false);
            // TotalWin is read from the field, so clearing the response afterwards does not affect
            // the shown win.
            EndView.OnShowView(TotalWin);
            Dispatcher.Dispatch("ChristmasBonusShowEnd");
            ClientBase.PlayChristmasBonusResp_N = null;
            ClientGameSlot.Instance.EndChristmasBonus();
        }
    }

    public IEnumerator StartAutoClose()
    {
        yield return new WaitForSeconds(1.2f);
        OnCollect();
    }

    public IEventData OnGetBonusGameResult(IEventData EventData)
    {
        if (ClientBase.PlayChristmasBonusResp_N != null)
        {
            TextOfferLeft.text = ClientBase.PlayChristmasBonusResp_N.surplus.ToString();
        }
        return null;
    }
}

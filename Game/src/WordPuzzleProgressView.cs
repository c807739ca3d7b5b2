/*
 * Drives the word puzzle progress bar from client-side puzzle data and dispatched events.
 * OnRefreshView decides whether the bar shows at all, and the progress and spin-end handlers do
 * nothing while it is hidden. After a spin with a pending letter, the letter pops up and flies
 * along a precomputed Bezier path to its landing point, and the pending progress is cleared. Bet
 * changes switch between the minimum-bet tip and the bar.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/************************************************************************************
    说明：word puzzle进度条相关UI显示
*************************************************************************************/
public class WordPuzzleProgressView : MonoBehaviour
{
    public GameObject ImageBg;
    public Image ProgressBar;

    public GameObject LetterIcon;
    public Text TextMinBetTip;
    public Text TextProgress;

    public GameObject TouchPanel;

    public GameObject ReceiveLetterBlock;
    public Text ReceiveLetterText;
    public GameObject FlyLetterPathControl;
    public GameObject FlyLetterEndPos;  //飞字母落点
    /// <summary>
    /// Fixed local start of the flight, also used to reset the letter block's position before each
    /// flight.
    /// </summary>
    Vector3 FlyLetterStartPos = new Vector3(0.0f ,276.0f, 0.0f); //飞字母起点 ReceiveLetterText位置

    public WordPuzzleView WordPuzzleView_N;

    float CollectProgress;
    bool IsShowWordPuzzleProgress = false;

    Vector3[] FlyLetterPath;
    
    void Start()
    {
        Dispatcher.Register("Svr_WordPuzzleProgress", OnRefreshProgress);
        Dispatcher.Register("Svr_WordPuzzleCollected", OnRefreshView);
        Dispatcher.Register("WordPuzzleTimeEnd", OnRefreshView);
        Dispatcher.Register("Bet", OnRefreshMinBet);
        Dispatcher.Register("SpinEnd", OnSpinEnd);

        CollectProgress = 0.0f;
        // Runs both refreshes once at startup. Passing null to OnRefreshMinBet counts as not
        // qualified, so the tip shows and the bar hides until a Bet event arrives.
        OnRefreshView(null);
        OnRefreshMinBet(null);
        
        runLetterIconAnimation();

        // Built once at Start from the control and end objects' local positions, so moving those
        // objects later does not change the path.
        FlyLetterPath = BezierUtils.GetBeizerList(FlyLetterStartPos, FlyLetterPathControl.transform.localPosition, FlyLetterEndPos.transform.localPosition, 10);
    }
    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_WordPuzzleProgress", OnRefreshProgress);
        Dispatcher.Unregister("Svr_WordPuzzleCollected", OnRefreshView);
        Dispatcher.Unregister("WordPuzzleTimeEnd", OnRefreshView);
        Dispatcher.Unregister("Bet", OnRefreshMinBet);
        Dispatcher.Unregister("SpinEnd", OnSpinEnd);
    }

    public IEventData OnRefreshProgress(IEventData EventData)
    {
        if (!IsShowWordPuzzleProgress)
        {
            return null;
        }
        if (ClientBase.WordPuzzleCollected_N.max_bet > 0)
        {
            // Pending bet divided by the maximum: total_bet 250 with max_bet 1000 gives 0.25,
            // shown as "25%". With max_bet zero the previous value is kept.
            CollectProgress = (float)ClientBase.WordPuzzleProgress_N.total_bet / (float)ClientBase.WordPuzzleCollected_N.max_bet;
        }

        string LetterStr = ClientBase.WordPuzzleProgress_N.word;
        // The touch panel is shown while a letter is pending and hidden once the word is empty.
        if (LetterStr != string.Empty)
        {
            TouchPanel.SetActive(true);
        }
        else if(TouchPanel.activeSelf)
        {
            TouchPanel.SetActive(false);
        }

        // Stops any earlier fill tween so the new one animates from the current fill.
        ProgressBar.DOKill();
        ProgressBar.DOFillAmount(CollectProgress,1.0f);
        TextProgress.text = CollectProgress.ToString("0%");

        return null;
    }

    public IEventData OnRefreshView(IEventData EventData)
    {
        IsShowWordPuzzleProgress = false;
        // Shown only when collected data exists, time is left and at least one puzzle is not yet
        // collected. Otherwise the background hides and the bar is left as it is.
        if (ClientBase.WordPuzzleCollected_N != null && ClientBase.WordPuzzleLeftTime > TimeSpan.FromMilliseconds(0))
        {
            for (int i = 0; i < ClientBase.WordPuzzleCollected_N.puzzles.Count; i++)
            {
                if (ClientBase.WordPuzzleCollected_N.puzzles[i].is_collected == false)
                {
                    IsShowWordPuzzleProgress = true;
                    break;
                }
            }
        }
        ImageBg.SetActive(IsShowWordPuzzleProgress);
        
        if (IsShowWordPuzzleProgress)
        {
            if (ClientBase.WordPuzzleCollected_N != null)
            {
                TextMinBetTip.text = string.Format("Bet {0}+ to qualify for WORD PRIZE", ClientBase.WordPuzzleCollected_N.min_bet);
            }
            if (ClientBase.WordPuzzleCollected_N != null && ClientBase.WordPuzzleCollected_N.max_bet > 0)
            {
                // Uses the collected total rather than the pending one, and sets the fill
                // instantly.
                CollectProgress = (float)ClientBase.WordPuzzleCollected_N.total_bet / (float)ClientBase.WordPuzzleCollected_N.max_bet;
            }

            ProgressBar.DOKill();
            ProgressBar.fillAmount = CollectProgress;
            TextProgress.text = CollectProgress.ToString("0%");
        }

        return null;
    }

    public IEventData OnRefreshMinBet(IEventData EventData)
    {
        bool IsQualify = false;
        BetEventData eData = (BetEventData)EventData;
        if (eData != null && ClientBase.WordPuzzleCollected_N != null)
        {
            // With min_bet 500, a bet of 400 shows the tip and hides the bar, and a bet of 500
            // does the reverse.
            IsQualify = eData.Bet >= ClientBase.WordPuzzleCollected_N.min_bet;
        }

        TextMinBetTip.gameObject.SetActive(!IsQualify);
        ProgressBar.gameObject.SetActive(IsQualify);
        return null;
    }

    public IEventData OnSpinEnd(IEventData EventData)
    {
        // Runs only when a letter was earned. The text is copied here, before the pending word is
        // cleared below.
        if (IsShowWordPuzzleProgress && ClientBase.WordPuzzleProgress_N != null && ClientBase.WordPuzzleProgress_N.word != string.Empty)
        {
            ReceiveLetterText.text = ClientBase.WordPuzzleProgress_N.word;
            ReceiveLetterBlock.SetActive(true);

            ReceiveLetterBlock.transform.DOKill();
            ReceiveLetterBlock.transform.localScale = Vector3.zero;
            ReceiveLetterBlock.transform.localPosition = FlyLetterStartPos;
            
            // The block pops to 1.3 over 0.4s and settles to 1.0 over 0.1s. After a 0.1s pause it
            // then shrinks and flies along the path together in 0.4s.
            ReceiveLetterBlock.transform.DOScale(1.3f, 0.4f).OnComplete(()=> {
                ReceiveLetterBlock.transform.DOKill();
                ReceiveLetterBlock.transform.DOScale(1.0f, 0.1f).OnComplete(()=> {
                    ReceiveLetterBlock.transform.DOKill();
                    ReceiveLetterBlock.transform.DOScale(0.0f, 0.4f).SetDelay(0.1f).SetEase(Ease.InSine);
                    // When the flight ends, the icon wiggle restarts and the touch panel hides.
                    ReceiveLetterBlock.transform.DOLocalPath(FlyLetterPath,0.4f, PathType.Linear, PathMode.Full3D,10).SetEase(Ease.InSine).SetDelay(0.1f).OnComplete(() => {
                        runLetterIconAnimation();
                        OnCloseReceiveView();                    
                    });
                });
            });

            // Cleared at once rather than after the animation, so the next SpinEnd does not replay
            // this letter unless the word is set again.
            ClientBase.WordPuzzleProgress_N.total_bet = 0;
            ClientBase.WordPuzzleProgress_N.word = string.Empty;

            ProgressBar.DOKill();
            ProgressBar.fillAmount = 0.0f;
            TextProgress.text = "0%";
        }
        return null;
    }

    private void runLetterIconAnimation()
    {
        // Waits a random 0 to 5 seconds, tilts the icon back and forth on z for 0.5s, then calls
        // itself, so the wiggle keeps repeating at random gaps.
        float interBetween = UnityEngine.Random.Range(0f, 5f);
        LetterIcon.transform.DOKill();
        LetterIcon.transform.localEulerAngles = Vector3.zero;
        var seq = DOTween.Sequence();
        seq.AppendInterval(interBetween);
        seq.Append(LetterIcon.transform.DORotate(new Vector3(1.0f, 1.0f, 5.0f),0.1f).SetEase(Ease.InSine));
        seq.Append(LetterIcon.transform.DORotate(new Vector3(1.0f, 1.0f, -5.0f), 0.1f).SetEase(Ease.InOutSine));
        seq.Append(LetterIcon.transform.DORotate(new Vector3(1.0f, 1.0f, 5.0f), 0.1f).SetEase(Ease.InOutSine));
        seq.Append(LetterIcon.transform.DORotate(new Vector3(1.0f, 1.0f, -5.0f), 0.1f).SetEase(Ease.InOutSine));
        seq.Append(LetterIcon.transform.DORotate(new Vector3(1.0f, 1.0f, 0.0f), 0.1f).SetEase(Ease.OutSine).OnComplete(()=> {
            runLetterIconAnimation();
        }));
    }

    public void OnCloseReceiveView()
    {
        TouchPanel.SetActive(false);
    }
    
    public void OnWordPuzzleView()
    {
        WordPuzzleView_N.OnShowView();
    }

    
}

/*
 * Runs a slot-game tournament side panel. It picks the tournament level from the current bet, then
 * shows a loading, playing or result view based on the level data held in the data field.
 * Dispatcher events (bet, spin, spin end, server results, tournament start and end) change the
 * level, the player's win and the spin state. Update ticks the countdowns and limits how often the
 * pool text and the six leaderboard rows are redrawn. RefreshPlayers ranks the player against the
 * data's user list and passes each row to RefreshOnePlayer, which fills a
 * SlotsTournamentPlayerItem. When a ProgressPanel is set, the panel slides in and out horizontally
 * and hides itself after five seconds.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
public class SlotsTournamentPanel : MonoBehaviour
{
    /// <summary>
    /// Level last chosen by SetTournamentLevel; the switch in ShowContent sets bet labels and pool
    /// sprites only for 1, 2 and 3.
    /// </summary>
    public int TournamentLevel = 1;
    /// <summary>
    /// Seconds since the win pool text was last redrawn; Update redraws it once this passes 1.
    /// </summary>
    protected float windetlatime = 0;
    /// <summary>
    /// Seconds since the rows were last refreshed. The count is frozen while spinning, and Update
    /// refreshes the rows once it passes 5. OnSpinEnd may preset it to shorten or skip the wait.
    /// </summary>
    protected float playerdetlatime = 0;
    /// <summary>
    /// Data for TournamentLevel; null means nothing is loaded, so ShowContent shows the loading
    /// view.
    /// </summary>
    protected TournamentLevelData data;
    public SlotsTournamentWinner SlotsTournamentWinner_N;
    public GameObject LoadingPanel;
    public GameObject PlayingPanel;
    public GameObject ResultPanel;
    public GameObject PlayerPanel;
    public Image LoadingLight;
    public SlotsTournamentPlayerItem PlayerItem;
    protected List<SlotsTournamentPlayerItem> PlayerList;
    public Text WinPool;
    public Text LeftTime;
    public Text BetLimit;
    public Text NextTime;
    public Image WinPoolBg;
    public Sprite WinPoolBgSp1;
    public Sprite WinPoolBgSp2;
    public Sprite WinPoolBgSp3;
    public Image ProgressImg;
    public Text MyWinValue;
    public Text MyRankValue;
    public UserInfoPanel MyHeadIcon;
    public GameObject ProgressPanel;
    public ParticleSystem MyRankParticle;
    public Vector3 MyRankParticlePos;
    public AudioClip CountdownAu;
    public Text TournamentEventLeftTimeText;

    /// <summary>
    /// Best rank reached at the current level, reset to 100 on a level change; reaching any lower
    /// rank replays the rank particle.
    /// </summary>
    protected int MyHighestRank = 100;
    private bool isSpinning = false;
    /// <summary>
    /// True until the first ChangeTournamentLevel run, so only that first run waits 2 seconds
    /// instead of 0.3.
    /// </summary>
    private bool isInit = true;
    /// <summary>
    /// Running coroutines are kept so they can be stopped: the auto-hide timer and the delayed
    /// level change.
    /// </summary>
    private System.Collections.IEnumerator AutoHideAction;
    private System.Collections.IEnumerator ChangeLevelCoroutine;


    // Use this for initialization
    public void Awake()
    {
        // Six rows are built once. ShowContent's loops index rows 0 to 5, and RefreshPlayers fills
        // three top rows and then three following rows.
        PlayerList = new List<SlotsTournamentPlayerItem>();
        for (int i = 0; i < 6; ++i)
        {
            SlotsTournamentPlayerItem tempItem = (SlotsTournamentPlayerItem)GameObject.Instantiate(PlayerItem);
            tempItem.transform.SetParent(PlayerPanel.transform, false);
            PlayerList.Add(tempItem);
        }

        // Each handler registered here is removed in OnDestroy with the same event name and
        // method.
        Dispatcher.Register("Svr_SpinResult", OnSvr_SpinResult);
        Dispatcher.Register("Bet", OnBet);
        Dispatcher.Register("RefreshHighestWin", OnRefreshMyWin);
        Dispatcher.Register("Svr_SlotsTournamentStart", OnTournamentStart);
        Dispatcher.Register("Svr_SlotsTournamentEnd", OnTournamentEnd);
        Dispatcher.Register("Svr_SlotsUpdateTournamentWin", OnSvr_UpdateTournamentWin);
        Dispatcher.Register("Spin", OnSpin);
        Dispatcher.Register("SpinEnd", OnSpinEnd);

        if (MyHeadIcon)
        {
            MyHeadIcon.RefreshUserInfo(ClientBase.JoinZoneResp_N.user_info.avatar, ClientBase.JoinZoneResp_N.user_info.name, UserModel.Instance.UserID);
        }

        // Without a slide-out ProgressPanel the panel starts hidden; with one, it slides in and
        // the auto-hide timer starts.
        if (!ProgressPanel)
        {
            this.gameObject.SetActive(false);
        }

        if (ProgressPanel)
        {
            OnShowInPad();
            // The timer is stored only after OnShowInPad has run, because that method stops and
            // clears any stored auto-hide timer.
            AutoHideAction = this.AutoHideInPad(5);
            StartCoroutine(AutoHideAction);
        }

        if(LoadingLight)
        {
            // Any earlier tween on the light is killed first. The added 360 degrees every 2
            // seconds then loops forever.
            LoadingLight.DOKill();
            LoadingLight.transform.DORotate(new Vector3(0, 0, 360), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.Flash).SetLoops(-1);
        }
    }

    // Use this for initialization
    public void Start()
    {

    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_SpinResult", OnSvr_SpinResult);
        Dispatcher.Unregister("Bet", OnBet);
        Dispatcher.Unregister("RefreshHighestWin", OnRefreshMyWin);
        Dispatcher.Unregister("Svr_SlotsTournamentStart", OnTournamentStart);
        Dispatcher.Unregister("Svr_SlotsTournamentEnd", OnTournamentEnd);
        Dispatcher.Unregister("Svr_SlotsUpdateTournamentWin", OnSvr_UpdateTournamentWin);
        Dispatcher.Unregister("Spin", OnSpin);
        Dispatcher.Unregister("SpinEnd", OnSpinEnd);

    }

    public virtual IEventData OnBet(IEventData EventData)
    {
        BetEventData Svr_BetEventData_N = (BetEventData)EventData;

        // The level follows the bet, so a bet moving into another band switches the leaderboard
        // shown.
        SetTournamentLevel(Svr_BetEventData_N.Bet);

        return null;
    }

    /// <summary>
    /// Colour stage of LeftTime set by ChangeTimeStep; -1 matches no stage, so the next call always
    /// restyles the text.
    /// </summary>
    private int TimeStep = -1;

    public void SetTournamentLevel(int bet)
    {
        int level = TournamentModel.Instance.getTournamentLevel(bet);
        // Once the event clock has run out, only levels still playing can be shown. Example: a bet
        // that maps to level 2 while only level 1 is playing gives level 1.
        if (ClientBase.TournamentLeftTime <= TimeSpan.Zero)
        {
            List<int> playingLeve = TournamentModel.Instance.getPlayingTournamentLevel();
            if (playingLeve.Count > 0 
                && !playingLeve.Contains(level))
            {
                level = playingLeve[0];
            }
        }
        if (TournamentLevel != level)
        {
            // A second change during the delay cancels the first, so only the newest level is
            // displayed.
            if (ChangeLevelCoroutine != null)
            {
                StopCoroutine(ChangeLevelCoroutine);
            }

            this.TournamentLevel = level;
            this.data = TournamentModel.Instance.getTournamentLevelData(TournamentLevel);
            // Resetting TimeStep makes the next ChangeTimeStep call recolour LeftTime for the new
            // round.
            this.TimeStep = -1;

            MyHighestRank = 100;
            // Unity cannot start coroutines on an inactive GameObject, so an inactive panel gets
            // its content at once without the loading delay.
            if (this.gameObject.activeSelf)
            {
                ChangeLevelCoroutine = ChangeTournamentLevel();
                StartCoroutine(ChangeLevelCoroutine);
            }
            else
            {
                ShowContent();
                if(ProgressPanel && ProgressPanel.activeSelf)
                {
                    OnShowInPad();
                }
            }
        }
    }

    public IEnumerator ChangeTournamentLevel()
    {
        LoadingPanel.SetActive(true);
        PlayingPanel.SetActive(false);
        ResultPanel.SetActive(false);
        PlayerPanel.SetActive(false);

        // The first change waits 2 seconds and later changes wait 0.3 seconds, with the loading
        // view covering the wait.
        if (isInit)
        {
            isInit = false;
            yield return new WaitForSeconds(2f);
        }
        else
        {
            yield return new WaitForSeconds(0.3f);
        }

        ShowContent();

        if (ProgressPanel && ProgressPanel.activeSelf)
        {
            OnShowInPad();
        }
    }

    /// <summary>
    /// Chooses the view from data: loading when there is no data or the end response is pending,
    /// results for up to 30 seconds after the 300-second round, and playing otherwise.
    /// </summary>
    public void ShowContent()
    {
        if (data == null)
        {
            LoadingPanel.SetActive(true);
            PlayingPanel.SetActive(false);
            ResultPanel.SetActive(false);
            PlayerPanel.SetActive(false);

            // Counts as visible when the panel itself is active with no ProgressPanel, or when the
            // ProgressPanel is active.
            if (!ProgressPanel && this.gameObject.activeSelf ||
                (ProgressPanel && ProgressPanel.activeSelf))
            {
                if (ClientBase.TournamentLeftTime > TimeSpan.Zero)
                {
                    // While the event clock runs, a visible panel without data asks ClientGameSlot
                    // to start the tournament for the current level.
                    ClientGameSlot.Instance.StartTournament(TournamentLevel);
                }
                else
                {
                    List<int> playingLeve = TournamentModel.Instance.getPlayingTournamentLevel();
                    if (playingLeve.Count > 0)
                    {
                        // Bet 0 goes through the normal level mapping; because the event clock is
                        // at zero, a level outside the playing list becomes the first playing
                        // level.
                        SetTournamentLevel(0);
                    }
                    else if (ProgressPanel)
                    {
                        // No level is playing and the event is over, so the slide-out panel and
                        // its ProgressPanel are hidden.
                        this.gameObject.SetActive(false);
                        ProgressPanel.gameObject.SetActive(false);
                    }
                }
            }

            return;
        }

        // The round is over but the end response has not arrived, so the loading view stays.
        if (data.isOver && !data.isRequestEnd)
        {
            LoadingPanel.SetActive(true);
            PlayingPanel.SetActive(false);
            ResultPanel.SetActive(false);
            PlayerPanel.SetActive(false);
        }
        else if (data.passTime > 300)
        {
            if (data.overTime > 30)
            {
                data = null;
                TournamentModel.Instance.removeTournamentLevelData(TournamentLevel);
                ShowContent();
            }
            else
            {
                for (int i = 0; i < 6; ++i)
                {
                    PlayerList[i].ChangeValueToWin(true);
                }
                LoadingPanel.SetActive(false);
                PlayingPanel.SetActive(false);

                // The result panel appears only while the event clock is still running; the rows
                // are shown either way.
                if (ClientBase.TournamentLeftTime > TimeSpan.Zero)
                {
                    ResultPanel.SetActive(true);
                }

                PlayerPanel.SetActive(true);
                if (data.isOver)
                {
                    // Calling Update here fills the NEXT countdown at once instead of on the next
                    // frame.
                    Update();
                }
                RefreshPlayers(true);

                if (ProgressPanel && ProgressPanel.activeSelf)
                {
                    OnShowInPad();
                }
            }
        }
        else
        {
            for (int i = 0; i < 6; ++i)
            {
                PlayerList[i].ChangeValueToWin(false);
            }
            LoadingPanel.SetActive(false);
            PlayingPanel.SetActive(true);
            ResultPanel.SetActive(false);
            PlayerPanel.SetActive(true);
            // Both timers are preset to 10, so the Update call below passes the 1-second and
            // 5-second limits and redraws the pool and the rows immediately.
            windetlatime = 10f;
            playerdetlatime = 10f;
            isSpinning = false;
            Update();

            // Levels other than 1 to 3 keep the bet label and pool sprite from the previous level.
            switch (TournamentLevel)
            {
                case 1:
                    BetLimit.text = "50-500 BET";
                    WinPoolBg.sprite = WinPoolBgSp1;
                    break;
                case 2:
                    BetLimit.text = "1000-5000 BET";
                    WinPoolBg.sprite = WinPoolBgSp2;
                    break;
                case 3:
                    BetLimit.text = "10000+ BET";
                    WinPoolBg.sprite = WinPoolBgSp3;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Sorts the users and fills the six rows. Does nothing with fewer than 5 users because rows
    /// index into that list. The player's rank is 1 plus the number of users with at least as many
    /// points, at most 100.
    /// </summary>
    public void RefreshPlayers(bool showWinner = false)
    {
        data.TournamentUsers.SortTournamentUsers();

        if (data.TournamentUsers.TournamentUserData.Count < 5)
        {
            return;
        }

        // calculate my rank
        int MyRank = data.TournamentUsers.TournamentUserData.Count + 1;
        // Example: points 900, 700, 500, 300, 100 with mywinpool 600 put the first lower point at
        // index 2, so MyRank is 3. If no point is lower, MyRank stays at count + 1.
        for (int i = 0; i < data.TournamentUsers.TournamentUserData.Count; ++i)
        {
            if (data.TournamentUsers.TournamentUserData[i].point < data.mywinpool)
            {
                MyRank = i + 1;
                break;
            }
        }
        // OtherRank is the rank shown in the first of the last three rows. Example with 20 users:
        // MyRank 8 gives 7, so rows show 7, 8, 9. MyRank 21 gives 19, so rows show 19, 20, 21. The
        // result view keeps 4, so rows show 4, 5, 6.
        int OtherRank = 4;
        if (MyRank > 100)
        {
            MyRank = 100;
        }
        if (!showWinner)
        {
            if (MyRank >= 100 || MyRank > data.TournamentUsers.TournamentUserData.Count)
            {
                OtherRank = MyRank - 2;
            }
            else if (MyRank > 5)
            {
                OtherRank = MyRank - 1;
            }
        }

        // -1 means no payout values. Example: finalwinpool 10000 and mywinpool 2000 give a pool of
        // 10060.
        float winpool = -1f;
        if (showWinner)
            winpool = data.finalwinpool + 0.03f * data.mywinpool;

        // The first three rows always show ranks 1 to 3.
        for (int i = 0; i < PlayerList.Count && i < 3; ++i)
        {
            RefreshOnePlayer(i + 1, MyRank, i, winpool, showWinner);
        }

        // other player
        for (int i = 3; i < PlayerList.Count; ++i)
        {
            RefreshOnePlayer(OtherRank, MyRank, i, winpool, showWinner);
            ++OtherRank;
        }
    }

    /// <summary>
    /// Fills one row. The player's own rank shows the player's data, and any other rank reads a
    /// user entry. In the result view, a player ranked below 5 takes the last row.
    /// </summary>
    private void RefreshOnePlayer(int rank, int myRank, int pos, float winpool, bool showWinner = false)
    {
        double win = 0;
        // With a pool of 10060, ranks 1 to 3 get 70, 20 and 10 percent, rounded to nearest: about
        // 7042, 2012 and 1006. Every other rank gets 0.
        if (winpool >= 0)
        {
            if (rank == 1)
            {
                win = System.Math.Floor(0.7f * winpool + 0.5f);
            }
            else if (rank == 2)
            {
                win = System.Math.Floor(0.2f * winpool + 0.5f);
            }
            else if (rank == 3)
            {
                win = System.Math.Floor(0.1f * winpool + 0.5f);
            }
            else
            {
                win = 0f;
            }
        }

        // In the result view a player ranked below 5 replaces the last row (rank 6), shown with
        // value 0.
        if (showWinner && myRank > 5 && pos == (PlayerList.Count - 1))
        {
            if (showWinner)
            {
                PlayerList[pos].RefreshUserInfo(ClientBase.JoinZoneResp_N.user_info.avatar, UserModel.Instance.UserID, myRank, 0);
            }
            else
            {
                PlayerList[pos].RefreshUserInfo(ClientBase.JoinZoneResp_N.user_info.avatar, UserModel.Instance.UserID, myRank, data.mywinpool);
            }

            if (ProgressImg)
            {
                // Bar height is 8 px per rank above 99. Example: rank 99 gives 0 and rank 1 gives
                // 784; rank 100 or more gives 0.
                if (myRank >= 100)
                    ProgressImg.GetComponent<RectTransform>().sizeDelta = new Vector2(52, 0);
                else
                    ProgressImg.GetComponent<RectTransform>().sizeDelta = new Vector2(52, 8 * (99 - myRank));
            }

            if (MyWinValue)
            {
                MyWinValue.text = UIExtension.NormalNumberString(data.mywinpool, 12);
            }
            if (MyRankValue)
            {
                MyRankValue.text = myRank.ToString();
            }
        }
        else if (rank == myRank)
        {
            if (showWinner)
            {
                PlayerList[pos].RefreshUserInfo(ClientBase.JoinZoneResp_N.user_info.avatar, UserModel.Instance.UserID, myRank, (long)win);
            }
            else
            {
                PlayerList[pos].RefreshUserInfo(ClientBase.JoinZoneResp_N.user_info.avatar, UserModel.Instance.UserID, myRank, data.mywinpool);

                // MyHighestRank only decreases, so the particle plays each time the player climbs
                // to a new best rank. Toggling the particle off and on restarts it at the row's
                // position.
                if(myRank < MyHighestRank)
                {
                    // rank inceased, show particle
                    MyHighestRank = myRank;
                    MyRankParticle.gameObject.SetActive(false);
                    MyRankParticle.transform.localPosition = PlayerList[pos].transform.localPosition + MyRankParticlePos;
                    MyRankParticle.gameObject.SetActive(true);
                }
            }

            if (ProgressImg)
            {
                if (myRank >= 100)
                    ProgressImg.GetComponent<RectTransform>().sizeDelta = new Vector2(52, 0);
                else
                    ProgressImg.GetComponent<RectTransform>().sizeDelta = new Vector2(52, 8 * (99 - myRank));
            }

            if (MyWinValue)
            {
                MyWinValue.text = UIExtension.NormalNumberString(data.mywinpool, 12);
            }
            if (MyRankValue)
            {
                MyRankValue.text = myRank.ToString();
            }
        }
        else
        {
            // Ranks after the player's own rank read one entry earlier in the list, because the
            // player fills one rank number without a list entry. Example: with MyRank 3, rank 4
            // reads index 2.
            int TournmentUserIndex = rank - 1;
            if (rank > myRank)
            {
                TournmentUserIndex = rank - 2;
            }
            if (showWinner)
            {
                PlayerList[pos].RefreshUserInfo(data.TournamentUsers.TournamentUserData[TournmentUserIndex].headUrl, string.Empty, rank, (long)win);
            }
            else
            {
                PlayerList[pos].RefreshUserInfo(data.TournamentUsers.TournamentUserData[TournmentUserIndex].headUrl, string.Empty, rank, data.TournamentUsers.TournamentUserData[TournmentUserIndex].point);
            }
        }
    }

    public IEventData OnRefreshMyWin(IEventData EventData)
    {
        if (EventData != null)
        {
            SpinEventData Svr_SpinEventData_N = (SpinEventData)EventData;

            // Free spins, missing data or a finished round leave the rows unchanged.
            if (Svr_SpinEventData_N.IsFreeSpin == false &&
                data != null &&
                !data.isOver)
            {
                RefreshPlayers();
            }
        }

        return null;
    }

    public virtual IEventData OnSvr_SpinResult(IEventData EventData)
    {
        // Reads the shared spin response held by ClientBase rather than the event argument.
        if (ClientBase.Svr_SpinEventData_N.SpinResp_N == null ||
            ClientBase.Svr_SpinEventData_N.SpinResp_N.element == null)
        {
            return null;
        }

        // Only a positive tournament win overwrites mywinpool, so a spin with 0 keeps the earlier
        // value.
        if (data != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.tournament_win > 0)
        {
            data.mywinpool = ClientBase.Svr_SpinEventData_N.SpinResp_N.tournament_win;
        }

        return null;
    }

    public IEventData OnTournamentStart(IEventData eventData)
    {
        // Data is fetched again for the current level; without data the view is left unchanged.
        this.data = TournamentModel.Instance.getTournamentLevelData(TournamentLevel);

        if (data != null)
        {
            ShowContent();
        }

        return eventData;
    }

    public IEventData OnTournamentEnd(IEventData eventData)
    {
        // The view is refreshed first, then the winner popup is shown only for a visible panel and
        // a positive chip reward.
        ShowContent();

        if (!ProgressPanel && this.gameObject.activeSelf ||
            (ProgressPanel && ProgressPanel.activeSelf))
        {
            TournamentEndEventData TournamentEventData = (TournamentEndEventData)eventData;
            if (TournamentEventData != null && TournamentEventData.chips > 0)
            {
                // The coroutine runs on this panel, so it keeps running while the winner object is
                // still inactive.
                StartCoroutine(SlotsTournamentWinner_N.ShowContent(TournamentEventData.rank, TournamentEventData.chips, TournamentEventData.tournament_id));
            }
        }

        return eventData;
    }

    public virtual IEventData OnSvr_UpdateTournamentWin(IEventData EventData)
    {
        Svr_SlotsPotBonusRewardEventData UpdateTournamentMyWin = (Svr_SlotsPotBonusRewardEventData)EventData;

        // Same rule as for spin results: only a positive win replaces the stored value.
        if (data != null && UpdateTournamentMyWin != null && UpdateTournamentMyWin.tournament_win > 0)
        {
            data.mywinpool = UpdateTournamentMyWin.tournament_win;
        }

        return null;
    }

    public void OnShowInPad()
    {
        // An x of -350 or more means the panel is already shown at -300 or sliding in, so nothing
        // is restarted.
        if (this.gameObject.transform.localPosition.x >= -350)
            return;

        this.gameObject.transform.DOKill();
        this.gameObject.transform.DOLocalMoveX(-300, 0.5f);

        if (AutoHideAction != null)
        {
            // Showing the panel cancels any pending auto-hide.
            StopCoroutine(AutoHideAction);
            AutoHideAction = null;
        }
    }

    public void OnHideInPad()
    {
        this.gameObject.transform.DOKill();
        // Slides to -460, below the -350 threshold, so a later OnShowInPad slides it back in.
        this.gameObject.transform.DOLocalMoveX(-460, 0.5f); 
        if (AutoHideAction != null)
        {
            StopCoroutine(AutoHideAction);
            AutoHideAction = null;
        }
    }

    public System.Collections.IEnumerator AutoHideInPad(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        OnHideInPad();
    }

    public void ChangeTimeStep(TimeSpan leftTime)
    {
        // Stages: over 60 s green, over 10 s yellow, over 6 s small red, otherwise large pulsing
        // red. Example: 8 seconds left gives stage 2.
        int newTimeStep = 0;
        if (leftTime.TotalSeconds > 60)
        {
            newTimeStep = 0; // green
        }
        else if (leftTime.TotalSeconds > 10)
        {
            newTimeStep = 1; // yellow
        }
        else if (leftTime.TotalMilliseconds > 6000)
        {
            newTimeStep = 2; // red & ui small
        }
        else
        {
            newTimeStep = 3; // red & ui big
        }

        // check changed
        if (newTimeStep != this.TimeStep)
        {
            this.TimeStep = newTimeStep;

            this.LeftTime.transform.DOKill();
            this.LeftTime.transform.localScale = Vector3.one;
            // AudioManager.Stop is called on every stage change, so entering a stage other than 3
            // ends the countdown clip.
            AudioManager.Stop();

            switch (this.TimeStep)
            {
                case 0:
                    LeftTime.color = new Color(0.2f, 1f, 0.2f, 1f);
                    break;
                case 1:
                    LeftTime.color = new Color(1f, 1f, 0.0f, 1f);
                    break;
                case 2:
                    LeftTime.color = new Color(1f, 0.2f, 0.2f, 1f);
                    break;
                case 3:
                    LeftTime.color = new Color(1f, 0.2f, 0.2f, 1f);
                    // Ten half-second yoyo loops pulse the text to 1.5x for about 5 seconds.
                    this.LeftTime.transform.DOScale(1.5f, 0.5f).SetLoops(10, LoopType.Yoyo);
                    if(CountdownAu)
                    {
                        AudioManager.Play(CountdownAu);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    public IEventData OnSpin(IEventData EventData)
    {
        isSpinning = true;
        // Row refreshes pause during a spin and the count restarts from zero.
        playerdetlatime = 0;

        return null;
    }

    public IEventData OnSpinEnd(IEventData EventData)
    {
        isSpinning = false;
        playerdetlatime = 0;

        if (ClientBase.Svr_SpinEventData_N != null 
            && ClientBase.Svr_SpinEventData_N.SpinResp_N != null
            && ClientBase.Svr_SpinEventData_N.SpinResp_N.win_sum == 0)
        {
            // Random.Range with ints excludes 10, so this gives 5.7 down to 3.3. Values of 5.7 and
            // 5.4 already pass 5 and refresh on the next frame; 3.3 refreshes after about 1.7
            // seconds. Spins that win keep the full 5-second wait.
            playerdetlatime = 6 - UnityEngine.Random.Range(1, 10) * 0.3f;
        }

        return null;
    }

    // Update is called once per frame
    public void Update()
    {
        if (data != null)
        {
            if (data.isOver)
            {
                // Counts down to the next round. Example: overTime 12 shows 00:18.
                TimeSpan timeleft = TimeSpan.FromSeconds(30 - data.overTime);
                NextTime.text = "NEXT IN " + string.Format("<color=\"yellow\">{0:D2}:{1:D2}</color>", timeleft.Minutes, timeleft.Seconds);
                // refresh UI when after tournment end.
                if (data.overTime > 30)
                {
                    this.ShowContent();
                }
            }
            else
            {
                // Unscaled time keeps the refresh pace independent of Time.timeScale.
                windetlatime += Time.unscaledDeltaTime;
                if (!isSpinning)
                {
                    playerdetlatime += Time.unscaledDeltaTime;
                }
                // Example: passTime 245 shows 00:55.
                TimeSpan timeleft = TimeSpan.FromSeconds(300 - data.passTime);
                LeftTime.text = string.Format("{0:D2}:{1:D2}", timeleft.Minutes, timeleft.Seconds);

                if (!ProgressPanel && this.gameObject.activeSelf ||
                    (ProgressPanel && ProgressPanel.activeSelf))
                {
                    ChangeTimeStep(timeleft);
                }

                if (windetlatime > 1)
                {
                    windetlatime = 0;
                    WinPool.text = UIExtension.NormalNumberString(data.GetWinPool(), 12);
                }
                if (!isSpinning && playerdetlatime > 5)
                {
                    playerdetlatime = 0;
                    RefreshPlayers();
                }
                // After 300 seconds ShowContent moves the panel into the result view.
                if (data.passTime > 300)
                {
                    ShowContent();
                }
            }
        }

        if (this.gameObject.activeSelf)
        {
            if(ClientBase.TournamentLeftTime > TimeSpan.Zero)
            {
                // Under an hour shows minutes:seconds, under a day shows hours:minutes, otherwise
                // days and hours. Example: 1 day 5 hours shows 1D 5H.
                if(ClientBase.TournamentLeftTime.TotalHours < 1)
                {
                    TournamentEventLeftTimeText.text = string.Format("{0:D2}:{1:D2}", ClientBase.TournamentLeftTime.Minutes, ClientBase.TournamentLeftTime.Seconds);
                }
                else if(ClientBase.TournamentLeftTime.TotalDays < 1)
                {
                    TournamentEventLeftTimeText.text = string.Format("{0:D2}:{1:D2}", ClientBase.TournamentLeftTime.Hours, ClientBase.TournamentLeftTime.Minutes);
                }
                else
                {
                    TournamentEventLeftTimeText.text = string.Format("{0}D {1}H", ClientBase.TournamentLeftTime.Days, ClientBase.TournamentLeftTime.Hours);
                }
            }
            else
            {
                TournamentEventLeftTimeText.text = "00:00";
            }
        }

    }

}

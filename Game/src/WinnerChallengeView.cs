/*
 * Runs a Unity panel that shows winner-challenge progress items and a countdown. Opening it stops
 * auto-spin, asks the server for challenge info, fades in the mask, pops in the background and
 * fills the items from the cached response. When the "Svr_GetWinnerChallengeInfo" event arrives,
 * the items are filled again. That handler is registered in Awake and removed in OnDestroy. Update
 * redraws the countdown each frame, and the two tab methods swap pages and tab sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

public class WinnerChallengeView : MonoBehaviour
{
    public Image MaskLayer;
    public GameObject ImageBg;
    public Text TimeText;

    public GameObject Page1;
    public Image PageTitleBg1;
    public Image PageTitle1;

    public GameObject Page2;
    public Image PageTitleBg2;
    public Image PageTitle2;

    public GameObject MainContent;


    public Sprite PageTitleBgSp;
    public Sprite PageTitleBgSp_dis;
    public Sprite PageTitle1Sp;
    public Sprite PageTitle1Sp_dis;
    public Sprite PageTitle2Sp;
    public Sprite PageTitle2Sp_dis;

    /// <summary>
    /// Starts at 1, so ChangeToPage1 does nothing until page 2 has been shown; the scene must begin
    /// in the page 1 layout.
    /// </summary>
    int PageIndex = 1;

    public List<WinnerChallengeProgressItem> ProgressItemList;


    public void Awake()
    {
        Dispatcher.Register("Svr_GetWinnerChallengeInfo", OnRefreshtWinnerChallengeInfo);
    }

    void Start()
    {
        

    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_GetWinnerChallengeInfo", OnRefreshtWinnerChallengeInfo);
    }


    // Update is called once per frame
    void Update()
    {
        if (TimeText)
        {
            // TotalHours is cast to int so that spans over a day keep counting hours, e.g. 26 : 05
            // : 09 rather than 02 : 05 : 09.
            TimeText.text = ((int)ClientBase.WinnerChallengeLeftTime.TotalHours).ToString("D2") + " : " + ClientBase.WinnerChallengeLeftTime.Minutes.ToString("D2") + " : " + ClientBase.WinnerChallengeLeftTime.Seconds.ToString("D2");
        }
    }

    public void OnShowView()
    {
        // pause the gameslots
        Dispatcher.Dispatch("SpinAutoStop");

        ClientGameSlot.Instance.GetWinnerChallengeInfo();

        this.gameObject.SetActive(true);

        // A zero Vector4 is fully transparent black, so DOFade animates alpha from 0 to 0.85 over
        // 0.4 seconds.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);

        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1.0f, 0.4f).SetEase(Ease.OutBack);


        OnRefreshProgress();

        // Called directly so the countdown text is filled at once instead of on the next frame.
        Update();
    }

    public IEventData OnRefreshtWinnerChallengeInfo(IEventData EventData)
    {
        OnRefreshProgress();

        return null;
    }


    public void OnRefreshProgress()
    {
        if (ClientBase.UserWinnerChallengeResp_N != null)
        {
            // Once an unfinished entry is met, every later entry in response order is grayed; e.g.
            // finished, unfinished, unfinished shows items 1 and 2 normal and item 3 gray.
            bool isCanCollect = true;

            for (int i = 0; i < ClientBase.UserWinnerChallengeResp_N.winnerChallenge.Count; i++)
            {
                ProtoMessage.WinnerChallenge time = ClientBase.UserWinnerChallengeResp_N.winnerChallenge[i];

                // Ids are 1-based; id 0 or ids past the list are skipped.
                if (time.id > 0 && time.id - 1 < ProgressItemList.Count)
                {
                    ProgressItemList[time.id - 1].setReward(time.reward);
                    ProgressItemList[time.id - 1].initProgress(time.chip, time.need_chip);
                    ProgressItemList[time.id - 1].setCollected(time.is_finish);
                    ProgressItemList[time.id - 1].setGray(!isCanCollect);

                    if (!time.is_finish)
                    {
                        isCanCollect = false;
                    }
                }
            }
        }

    }

    public void ChangeToPage1()
    {
        if (PageIndex != 1)
        {
            PageIndex = 1;

            Page1.SetActive(true);
            Page2.SetActive(false);

            PageTitleBg1.sprite = PageTitleBgSp;
            PageTitleBg2.sprite = PageTitleBgSp_dis;
            PageTitle1.sprite = PageTitle1Sp;
            PageTitle2.sprite = PageTitle2Sp_dis;

            // Content is moved to the top of the draw order first, then the selected tab
            // background after it, so that tab is drawn over the content.
            MainContent.transform.SetAsLastSibling();

            PageTitleBg1.transform.SetAsLastSibling();
        }
        
    }

    public void ChangeToPage2()
    {
        if (PageIndex != 2)
        {
            PageIndex = 2;

            Page1.SetActive(false);
            Page2.SetActive(true);

            PageTitleBg1.sprite = PageTitleBgSp_dis;
            PageTitleBg2.sprite = PageTitleBgSp;
            PageTitle1.sprite = PageTitle1Sp_dis;
            PageTitle2.sprite = PageTitle2Sp;

            MainContent.transform.SetAsLastSibling();

            PageTitleBg2.transform.SetAsLastSibling();
        }

    }


    public void OnClose()
    {
        // Only hides the panel; the event handler stays registered until OnDestroy.
        this.gameObject.SetActive(false);
    }
}

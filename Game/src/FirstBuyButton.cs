/*
 * Shows a countdown button for the first-purchase offer while the player has never paid and the
 * offer's end time, stored as ticks, is still ahead. OnRefreshView derives the remaining time from
 * that end time, Update counts it down each frame, and reaching zero calls OnRefreshView again; a
 * "PurchaseSuccess" event hides the button.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class FirstBuyButton : MonoBehaviour
{
    public Text TimeText;

    private TimeSpan TimeLeft = TimeSpan.FromMilliseconds(0.0);

    private System.Text.StringBuilder LeftTimeString = new System.Text.StringBuilder(string.Empty);

    private void Start()
    {
        Dispatcher.Register("PurchaseSuccess", OnSvr_StoreBuySucessCollect);

    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("PurchaseSuccess", OnSvr_StoreBuySucessCollect);
    }

    public void OnRefreshView()
    {
        bool active = false;
        if (ClientBase.GetUserProfileResp_N == null || ClientBase.GetUserProfileResp_N.pay_times > 0)
        {
            active = false;
        }
        else
        {
            // Both sides are DateTime ticks, so the button stays visible only until the local
            // clock passes FirstBuyEndTime.
            active = (UserModel.Instance.FirstBuyEndTime > DateTime.Now.Ticks);
        }
        gameObject.SetActive(active);
        if (active)
        {
            TimeLeft = new DateTime(UserModel.Instance.FirstBuyEndTime) - DateTime.Now;
        }
        else
        {
            TimeLeft = TimeSpan.FromMilliseconds(0.0);
        }
    }

    private void Update()
    {
        if (TimeLeft > TimeSpan.FromMilliseconds(0.0))
        {
            // Unscaled delta time keeps the countdown running when Time.timeScale changes.
            TimeLeft -= TimeSpan.FromSeconds(Time.unscaledDeltaTime);
            LeftTimeString.Length = 0;
            // Hours is only the hours component, so a span of 26 hours renders as 02:00:00.
            LeftTimeString.AppendFormat("{0}:{1}:{2}", TimeLeft.Hours.ToString("D2"), TimeLeft.Minutes.ToString("D2"), TimeLeft.Seconds.ToString("D2"));
            TimeText.text = LeftTimeString.ToString();
            if (TimeLeft <= TimeSpan.FromMilliseconds(0.0))
            {
                OnRefreshView();
            }
        }
    }

    public void OnClickButton()
    {
        FBEventManager.Instance.LogAppEvent("SpecialOffer_button_click");
        PromoteController.ViewType = PromoteController.PROMOTE_VIEW_TYPE.SPECIAL_OFFER;
        // A room id of 0 is treated as being in the lobby.
        if (ClientBase.CurrentRoomId == 0)
        {
            PromoteController.Entrance = DataAnalysisManager.POSITION_TYPE.lobby;
        }
        else
        {
            PromoteController.Entrance = DataAnalysisManager.POSITION_TYPE.slotRoom;
        }
        MainController.Instance.NavigateTo("Promote");
    }

    public IEventData OnSvr_StoreBuySucessCollect(IEventData EventData)
    {
        gameObject.SetActive(false);
        TimeLeft = TimeSpan.FromMilliseconds(0.0);
        return null;
    }
}

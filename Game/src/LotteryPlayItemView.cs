/*
 * Shows one ticket level's count, switching between a play panel and a get panel, and opens or
 * closes the lottery store for that level. While the store is open the get panel's canvas is
 * raised to sorting order 45. The LotteryShopViewClosed event, registered in Start and removed in
 * OnDestroy, puts it back to 31.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LotteryPlayItemView : MonoBehaviour
{
    public GameObject PlayPanel;
    public GameObject GetPanel;
    public GameObject TicketIcon;
    public Text TicketNumberText;

    public LotteryManager.TicketLevel TicketLevel;
    public System.Action<LotteryManager.TicketLevel> OnClickPlayCallback;
    public LotteryStoreView LotteryStoreView;

    private long TicketCount;
    private Vector3 TicketStartScale;

    private Sequence ActionSequence;

    // Use this for initialization
    void Start()
    {
        Dispatcher.Register("LotteryShopViewClosed", OnStoreViewClosed);

        // Captures the icon's scale as set in the scene before any animation changes it.
        TicketStartScale = TicketIcon.transform.localScale;

        RunTicketAnimation();
    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("LotteryShopViewClosed", OnStoreViewClosed);
    }

    public void OnClickPlay()
    {
        
    }

    /// <summary>
    /// Zero or negative counts show the get panel instead of the play panel.
    /// </summary>
    public void RefreshNumber(long number)
    {
        TicketCount = number;
        TicketNumberText.text = UIExtension.NormalNumberString(number, 5L);
        PlayPanel.SetActive(number > 0);
        GetPanel.SetActive(number <= 0);
    }

    public void OnClickBuy()
    {
        // The same button toggles the store: it closes the store if it is open, otherwise it
        // raises the panel and opens the store for this level.
        if (LotteryStoreView.gameObject.activeSelf)
        {
            LotteryStoreView.OnCloseView();
        }
        else
        {
            GetPanel.GetComponent<Canvas>().sortingOrder = 45;
            LotteryStoreView.OnShowView(TicketLevel);
        }
    }

    public IEventData OnStoreViewClosed(IEventData eventData)
    {
        GetPanel.GetComponent<Canvas>().sortingOrder = 31;
        return null;
    }

    private void RunTicketAnimation()
    {
    }

    public void RunTicketScaleAnimation()
    {
    }
}

/*
 * Hosts the inbox popup. OnShowView animates the mask and background in, clears old rows, shows a
 * spinning loading panel and waits until ClientBase.ClaimInboxInfo is filled in. It then builds
 * one InboxItemView per entry, skipping reward entries when no inbox video ad is available. The
 * InboxInitComplete event hides the loading panel; this view dispatches it when no offer is
 * present, and otherwise an offer item dispatches it once its product is found. The handler also
 * clears ClaimInboxInfo, so the next opening waits for fresh data. Items call RemoveInboxItemView
 * as they finish, and SliderValue keeps the scroll rect and slider in step.
 */
using DG.Tweening;
using ProtoMessage;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InboxView : MonoBehaviour
{
    #region Field

    /// <summary>
    /// Must equal the reward type code in InboxItemView.
    /// </summary>
    private const int RewardWindowType = 2;

    [SerializeField] private Transform contentTransform;
    [SerializeField] private Transform loadingPanel;
    [SerializeField] private Transform loadingIcon;
    [SerializeField] private Text emptyTipText;
    [SerializeField] private ScrollRect scrollRect;
    [SerializeField] private Slider slider;

    private float sliderValue;
    private List<InboxItemView> inboxItemViewList;
    public GameObject InboxItemView;
    public Image MaskLayer;
    public GameObject ImageBg;
    public static int InboxNumberMax = 20;
    [SerializeField]
    private CoinCollectEffect coinCollectEffect;
    #endregion

    #region Property

    /// <summary>
    /// Setting the value moves both the scroll rect and the slider, and both UI callbacks route
    /// through here, so each control follows the other. A value of 1 is the top of the content and
    /// 0 the bottom.
    /// </summary>
    public float SliderValue
    {
        get
        {
            return sliderValue;
        }
        set
        {
            sliderValue = value;
            scrollRect.verticalNormalizedPosition = sliderValue;
            slider.value = sliderValue;
        }
    }

    #endregion

    #region Init

    private void Awake()
    {
        Dispatcher.Register("InboxInitComplete", OnInboxInitComplete);
        Dispatcher.Register("InboxUpdateChips", OnInitUpdateCip);
    }

    private void OnDestroy()
    {
        Dispatcher.Unregister("InboxInitComplete", OnInboxInitComplete);
        Dispatcher.Unregister("InboxUpdateChips", OnInitUpdateCip);
    }

    void Start()
    {
    }

    /// <summary>
    /// Runs every frame, which also catches rows whose deferred Destroy took effect after
    /// RemoveInboxItemView had already counted them.
    /// </summary>
    void Update()
    {
        UpdateSliderState();
    }

    #endregion

    #region Events

    /// <summary>
    /// Hides the loading panel and clears the cached inbox data, so the next OnShowView waits for a
    /// new ClaimInboxInfo. With several offers, each offer item dispatches this event; later calls
    /// hide an already hidden panel.
    /// </summary>
    private IEventData OnInboxInitComplete(IEventData eventData)
    {
        RemoveLoading();
        ClientBase.ClaimInboxInfo = null;
        return null;
    }

    IEventData OnInitUpdateCip(IEventData eventData)
    {
        StartCoroutine(DelayShowCoinEffect(eventData));
        return null;
    }
    /// <summary>
    /// Waits 0.4 s, the same length as the item shrink tween, before running the coin effect. The
    /// event data must be a Svr_ChipsUpdateEventData, or the cast throws.
    /// </summary>
    IEnumerator DelayShowCoinEffect(IEventData eventData)
    {
        yield return new WaitForSeconds(0.4f);
        coinCollectEffect.ChipsUpdateEventData = (Svr_ChipsUpdateEventData)eventData;
        coinCollectEffect.RunEffect();
    }

    #endregion

    #region Method

    public void OnShowView()
    {
        gameObject.SetActive(true);
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
        InitInboxItems();
    }

    /// <summary>
    /// Fades the mask out and shrinks the background. When the tween ends, the popup is deactivated
    /// and every row is destroyed.
    /// </summary>
    public void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn", 1f);
        MaskLayer.DOFade(0, 0.4f);
        ImageBg.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
            for (int i = 0; i < contentTransform.childCount; i++)
            {
                Destroy(contentTransform.GetChild(i).gameObject);
            }
        });
    }

    /// <summary>
    /// Starts a fresh item list and destroys the existing rows. Destroy takes effect at frame end,
    /// so childCount still counts those rows during this call. Then it shows loading and starts
    /// waiting for data.
    /// </summary>
    private void InitInboxItems()
    {
        inboxItemViewList = new List<InboxItemView>();

        for (int i = 0; i < contentTransform.childCount; i++)
        {
            Destroy(contentTransform.GetChild(i).gameObject);
        }

        ShowLoading();
        StartCoroutine(DelayInitInboxItems());
    }

    private IEnumerator DelayInitInboxItems()
    {
        // Checks each frame until ClaimInboxInfo is set. Because OnInboxInitComplete nulls it,
        // reopening the view waits for new data.
        yield return new WaitUntil(() => { return ClientBase.ClaimInboxInfo != null; });
        
        if (ClientBase.ClaimInboxInfo.ShowInboxInfoList != null && ClientBase.ClaimInboxInfo.ShowInboxInfoList.Count > 0)
        {
            for (int j = 0; j < ClientBase.ClaimInboxInfo.ShowInboxInfoList.Count; j++)
            {
                // Reward entries are skipped entirely when no inbox video ad can be shown.
                if (ClientBase.ClaimInboxInfo.ShowInboxInfoList[j].type == RewardWindowType && !RewardAdManager.Instance.CheckCanShowVideoAd(RewardAdManager.RewardAdPlace.rewarded_inbox))
                {
                    continue;
                }
                BuildInboxItem(ClientBase.ClaimInboxInfo.ShowInboxInfoList[j]);
            }
            UpdateSliderState();
            // When offers are present, the offer items dispatch the event after their products
            // load, so loading stays visible until then. Otherwise the dispatch waits for the end
            // of the frame.
            if (!ClientBase.ClaimInboxInfo.IsContainOffer)
            {
                yield return new WaitForEndOfFrame();
                Dispatcher.Dispatch("InboxInitComplete");
            }
        }
        else
        {
            UpdateSliderState();
            yield return new WaitForEndOfFrame();
            Dispatcher.Dispatch("InboxInitComplete");
        }
    }

    /// <summary>
    /// Instantiates the row prefab under the content. Scale and local position are reset because
    /// SetParent keeps the world transform by default.
    /// </summary>
    private void BuildInboxItem(InboxInfo inboxInfo)
    {
        GameObject itemObject = Instantiate(InboxItemView);
        itemObject.transform.SetParent(contentTransform);
        itemObject.transform.localScale = Vector3.one;
        itemObject.transform.localPosition = Vector3.zero;
        itemObject.SetActive(true);

        InboxItemView itemView = itemObject.GetComponent<InboxItemView>();
        if (itemView != null)
        {
            itemView.Init(this, inboxInfo);
            inboxItemViewList.Add(itemView);
        }
    }

    /// <summary>
    /// Called from an item's removal tween before that item is destroyed, so UpdateSliderState
    /// still counts it until the next Update.
    /// </summary>
    public void RemoveInboxItemView(InboxItemView inboxItemView)
    {
        if (inboxItemViewList.Contains(inboxItemView))
        {
            inboxItemViewList.Remove(inboxItemView);
        }
        UpdateSliderState();
    }

    private void UpdateSliderState()
    {
        // The slider shows only when there are more than four rows, and the empty tip only when
        // there are none.
        slider.gameObject.SetActive(contentTransform.childCount > 4);
        emptyTipText.gameObject.SetActive(contentTransform.childCount == 0);
    }

    /// <summary>
    /// Starts the endless linear spin only if the panel is hidden, so repeated calls don't stack
    /// tweens. DOKill clears any earlier rotation, and each loop adds -360° over 2 s.
    /// </summary>
    private void ShowLoading()
    {
        if (!loadingPanel.gameObject.activeSelf)
        {
            loadingPanel.gameObject.SetActive(true);
            loadingIcon.localEulerAngles = Vector3.zero;
            loadingIcon.DOKill();
            loadingIcon.DORotate(new Vector3(0.0f, 0.0f, -360.0f), 2.0f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
        }
    }

    /// <summary>
    /// The rotation tween keeps running here; ShowLoading kills it before restarting.
    /// </summary>
    private void RemoveLoading()
    {
        loadingPanel.gameObject.SetActive(false);
    }

    #endregion

    #region Event Listener

    /// <summary>
    /// Wired to the scroll rect's value change; the vertical position is passed on to the slider.
    /// </summary>
    public void OnScrollViewValueChanged(Vector2 v2)
    {
        SliderValue = v2.y;
    }

    /// <summary>
    /// Wired to the slider; the value is passed on to the scroll rect's vertical position.
    /// </summary>
    public void OnSliderValueChanged(float value)
    {
        SliderValue = value;
    }

    #endregion
}

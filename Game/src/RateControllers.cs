using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// This class to control RateControllers View .
/// </summary>
public class RateControllers : BaseSceneController
{
    /// <summary>
    /// RateControllers instance
    /// </summary>
    public static RateControllers Instance;

    /// <summary>
    /// is show
    /// </summary>
    public static bool IsShow;

    /// <summary>
    /// star image list
    /// </summary>
    [SerializeField] private List<Image> starsImageList;

    /// <summary>
    /// star off Sprite
    /// </summary>
    [SerializeField] private Sprite starOffSprite;

    /// <summary>
    /// star on Sprite
    /// </summary>
    [SerializeField] private Sprite starOnSprite;

    /// <summary>
    /// The star number rated by the user.
    /// </summary>
    public int RateStarNumber { get; private set; }

    /// <summary>
    /// The RatePanel GameObject
    /// </summary>
    public GameObject RatePanel;

    /// <summary>
    /// The FeedBackPanel GameObject
    /// </summary>
    public GameObject FeedBackPanel;

    /// <summary>
    /// Step counter for the idle star animation; taken modulo 6, so it lights 0 to 5 stars in turn.
    /// </summary>
    private int tempIndex;

	protected override void Awake()
	{
		base.Awake ();
		Instance = this;
        IsShow = true;
    }

    protected override void Start()
    {
        base.Start();

        Intial();
    }

    public override void OnView()
    {
        base.OnView();

        RatePanelViewEffect();
    }

    /// <summary>
    /// The effect of the rate panel.
    /// </summary>
    public void RatePanelViewEffect()
    {
        // Kill any running tween before resetting the scale, or an earlier tween would keep
        // driving it and fight the new one.
        RatePanel.transform.DOKill();
        RatePanel.gameObject.SetActive(true);
        RatePanel.transform.localScale = Vector3.zero;
        // SetUpdate(true) runs the pop-in on unscaled time, so it still plays when Time.timeScale
        // is 0.
        RatePanel.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    /// <summary>
    /// The effect of the feedback panel
    /// </summary>
    public void FeedBackPanelViewEffect()
    {
        // The rate panel is hidden first, so whichever branch runs, only one panel is left
        // showing.
        RatePanel.gameObject.SetActive(false);

        //If you don't get the store address,show FeedBackPanel
        try
        {
            string ratePage = ConfigSettingModel.Instance.RateURL.URL;
            if (!string.IsNullOrEmpty(ratePage))
            {
                Application.OpenURL(ratePage);
                OnBackKeyPressed();
            }
            else
            {
                // An empty URL is thrown on purpose, so it takes the same path as a config read
                // that fails and ends in the feedback panel.
                throw new System.Exception("the URL in config is NUll or Empty！");
            }
        }
        catch(System.Exception exception)
        {
            Debug.LogWarning(exception);

            // Feedback panel fallback: it is only shown when the rate URL is missing or reading it
            // throws.
            FeedBackPanel.transform.DOKill();
            FeedBackPanel.gameObject.SetActive(true);
            FeedBackPanel.transform.localScale = Vector3.zero;
            FeedBackPanel.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
        }
    }

    /// <summary>
    /// initial
    /// </summary>
    public void Intial()
    {
        RatePanel.gameObject.SetActive(true);
        FeedBackPanel.gameObject.SetActive(false);

        // -1 means no star is chosen yet; OnSubmitButtonClicked ignores the click while it holds
        // this value.
        RateStarNumber = -1;
        tempIndex = 0;
        // Started by name so OnStarClicked can stop it by name; a coroutine started from an
        // IEnumerator cannot be stopped with the string overload.
        StartCoroutine("DelayShowStarsEffect");
    }

    public void OnDestroy()
    {
        Instance = null;
        IsShow = false;
    }

    /// <summary>
    /// The submit button click event.
    /// </summary>
    public void OnSubmitButtonClicked()
    {
        //if the user not select the star number,do not response.
        if (RateStarNumber == -1)
            return;

        //If the star number rated by the user is 5.
        if(RateStarNumber == 5)
        {
            // Only a 5-star rating goes to the store; 1 to 4 stars go to the feedback flow.
            OnRate();
        }
        else
        {
            FeedBackPanelViewEffect();
        }
    }

    /// <summary>
    /// Start the market and rate.
    /// </summary>
    void OnRate()
    {
        //mark that the user has rated us.
        if (!UserModel.Instance.IsRated)
        {
            // The flag is only set, never cleared here, so one 5-star submit marks the user as
            // rated for good.
            UserModel.Instance.IsRated = true;
        }

        string url = string.Format("market://details?id={0}", "com.example.slots");
        Application.OpenURL(url);
        OnBackKeyPressed();
    }

    /// <summary>
    /// The close button click event.
    /// </summary>
    public void OnCloseButtonClicked()
    {
        OnBackKeyPressed();
        AudioManager.PlayOnShoot("btn", 1.0f);
    }

    /// <summary>
    /// The rate star click event.
    /// </summary>
    /// <param name="starIndex">Star index.</param>
    public void OnStarClicked(int starIndex)
    {
        RateStarNumber = starIndex;
        // Stopping the idle animation here keeps it from overwriting the stars the user picked 0.6
        // s later.
        StopCoroutine("DelayShowStarsEffect");
        UpdateStarsUI();
    }

    IEnumerator DelayShowStarsEffect()
    {
        yield return new WaitForSeconds(0.6f);
        starsImageList.ForEach((go) => { go.sprite = starOffSprite; });
        // Cycles through 0,1,2,3,4,5,0,... lit stars; this assumes starsImageList holds at least 5
        // images.
        int index = tempIndex % 6;
        tempIndex++;
        for (int i = 1; i <= index; i++)
        {
            starsImageList[i - 1].sprite = starOnSprite;
        }

        // Each pass restarts itself, so the loop only ends through StopCoroutine or when the
        // object is destroyed.
        StartCoroutine("DelayShowStarsEffect");
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
    }

    private void UpdateStarsUI()
    {
        // Values outside 1..5, including the initial -1, leave the stars as they are.
        if (RateStarNumber >= 1 && RateStarNumber <= 5)
        {
            starsImageList.ForEach((go) => { go.sprite = starOffSprite; });
            for (int i = 0; i <= RateStarNumber - 1; i++)
            {
                starsImageList[i].sprite = starOnSprite;
            }
        }
    }
}

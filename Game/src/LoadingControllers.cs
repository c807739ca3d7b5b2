/*
 * Runs one persistent loading screen. It shows a progress bar, background art and animated
 * "Loading" text while a login, return home, game entry, machine download or machine change is in
 * progress. For a lost login or a failed Facebook login it shows a prompt instead. Callers set the
 * static LoadingType, sprites, version and flags before the screen is viewed, and OnView picks the
 * branch from them. The bar first moves toward 80%, or follows a bundle download up to 70%, and
 * the "LoginLoadingComplete" and "EnterGameLoadingComplete" events then push it to 100%. After
 * that, ProcessComplete closes the screen after a delay that depends on the mode.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingControllers : BaseSceneController
{
    /// <summary>
    /// Selects what OnView does. The first five values and LoadingChangeMachine run the progress
    /// bar, LoadingFBLoginFailed shows the Facebook prompt, and LoadingLoginLost or any other value
    /// shows the reconnect prompt.
    /// </summary>
    public enum ELoadingType
    {
        LoadingLogin,
        LoadingBackHome,
        LoadingEnterGame,
        LoadingLoginLost,
        LoadingFBLoginFailed,
        LoadingDownloadMachine,
        LoadingChangeMachine
    }

    /// <summary>
    /// Static so callers can set the mode before the screen opens. OnView, the completion handlers,
    /// ProcessComplete and OnBackKeyPressed all read it.
    /// </summary>
    public static ELoadingType LoadingType;
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static LoadingControllers Instance;

    //預設logo是否要顯示
    public static bool isShowMachineIcon = true;

    public GameObject LoadingProcessGo;

    public Sprite LoadingLoginBgSpr;
    public Image LoadingBgIma;
    public Image LoadingBgContentIma;
    public Text LoadingProgressText;

    public Image LoadingSlotImg;
    public GameObject LogoAnimationParent;

    /// <summary>
    /// LoadingTexDelaySet is the number of seconds between text frames, and LoadingTexDelay counts
    /// down toward the next frame in unscaled time.
    /// </summary>
    public float LoadingTexDelaySet;
    public float LoadingTexDelay;
    /// <summary>
    /// Index into loadingTextList, advanced by LoadingTexUpdate.
    /// </summary>
    public int LoadingTexIndex;
    List<string> loadingTextList;
    public Text LoadingText;

    /// <summary>
    /// Process is the fill amount a tween starts from, and ProcessEnd is its target.
    /// </summary>
    public float Process;
    public float ProcessEnd;
    public float ProcessEndTime;
    public RectTransform CommonProcess;
    public Image ProcessIma;

    public RectTransform SlotProcess;
    public Image SlotProcessIma;

    public static bool IsLoading;

    /// <summary>
    /// Supplied by callers for the game-entry, download and change modes. A null background falls
    /// back to the login sprite, and a null slot or content sprite hides that image.
    /// </summary>
    public static Sprite LoadingSpr;
    public static Sprite LoadingContentSpr;
    public static Sprite LoadingSlotSpr;

    /// <summary>
    /// While isDownloadingMachine is true, SlotMachineDownloadTextEffect keeps polling the bundle
    /// named after SlotMachineVersion.
    /// </summary>
    public static bool isDownloadingMachine;
    public static int SlotMachineVersion;


    /// <summary>
    /// Decides, for both prompts, whether the full-screen background stays visible behind them.
    /// </summary>
    public static bool IsLoginLostNeedLoadingBg;
    public GameObject LoginLostGo;
    public RectTransform LoginLostbgRect;

    public GameObject FBLoginFailedView;
    public RectTransform FBLoginFailedRect;


    public LoadingControllers()
    {
        // Seven frames, index 0 to 6, cycled by LoadingTexUpdate.
        loadingTextList = new List<string>()
        {
            "Loading",
            "Loading.",
            "Loading..",
            "Loading...",
            "Loading....",
            "Loading.....",
            "Loading......"
        };
    }
    protected override void Awake()
    {
        base.Awake();
        Instance = this;
        IsForever = true;
        Intial();
    }

    public void Intial()
    {
        // Registered once here and removed in OnDestroy, so this instance receives both events for
        // its whole life. The handlers ignore events while the object is inactive.
        Dispatcher.Register("LoginLoadingComplete", OnLoginComplete);
        Dispatcher.Register("EnterGameLoadingComplete", OnEnterGameComplete);
        LoadingProgressText.text = string.Empty;
        LogoAnimationParent.SetActive(true);

        //因應直立機台縮放
        if (ConfigSceneModel.Ratio < 1.7f)
        {
            // Applied only once, from Awake, so the shrink and the 70-unit downward shifts are not
            // repeated on later views. For example, a Ratio of 1.5 takes this path and 1.78 does
            // not.
            LoadingSlotImg.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            LoadingProgressText.transform.localPosition = LoadingProgressText.transform.localPosition - new Vector3(0f, 70, 0f);
            LoadingText.transform.localPosition = LoadingText.transform.localPosition - new Vector3(0f, 70, 0f);
            CommonProcess.transform.localPosition = CommonProcess.transform.localPosition - new Vector3(0f, 70, 0f);
            SlotProcess.transform.localPosition = SlotProcess.transform.localPosition - new Vector3(0f, 70, 0f);
        }
    }

    public override void OnView()
    {
        base.OnView();
        // Progress modes go to OnLoadingStart and LoadingFBLoginFailed gets its own prompt.
        // LoadingLoginLost and any unlisted value fall through to the reconnect prompt.
        if (LoadingType == ELoadingType.LoadingLogin ||
            LoadingType == ELoadingType.LoadingBackHome ||
            LoadingType == ELoadingType.LoadingEnterGame ||
            LoadingType == ELoadingType.LoadingDownloadMachine ||
            LoadingType == ELoadingType.LoadingChangeMachine)
        {
            OnLoadingStart();
        }
        else if (LoadingType == ELoadingType.LoadingFBLoginFailed)
        {
            OnFBLoginFailedTip();
        }
        else
        {
            OnLoginLostTip();
        }



    }

    public void OnDestroy()
    {
        Dispatcher.Unregister("LoginLoadingComplete", OnLoginComplete);
        Dispatcher.Unregister("EnterGameLoadingComplete", OnEnterGameComplete);
    }

    public void OnLoadingStart()
    {
        LoadingText.text = string.Empty;
        LoadingProgressText.text = string.Empty;

        // Repeats OnView's check, so a direct call while a prompt mode is set changes only the two
        // texts.
        if (LoadingType == ELoadingType.LoadingLogin ||
            LoadingType == ELoadingType.LoadingBackHome ||
            LoadingType == ELoadingType.LoadingEnterGame ||
            LoadingType == ELoadingType.LoadingDownloadMachine ||
            LoadingType == ELoadingType.LoadingChangeMachine
           )
        {
            LoadingBgIma.gameObject.SetActive(true);

            // The machine-related modes show the caller's art together with the slot-style bar.
            if (LoadingType == ELoadingType.LoadingEnterGame ||
                LoadingType == ELoadingType.LoadingDownloadMachine ||
                LoadingType == ELoadingType.LoadingChangeMachine)
            {
                LogoAnimationParent.gameObject.SetActive(false);

                // The login sprite is assigned first so that a missing LoadingSpr still leaves a
                // sprite in place. The colour is reset to white only when LoadingSpr exists, since
                // other paths tint this image black.
                LoadingBgIma.sprite = LoadingLoginBgSpr;
                if (LoadingSpr != null)
                {
                    LoadingBgIma.sprite = LoadingSpr;
                    LoadingBgIma.color = new Vector4(1, 1, 1, 1);
                }

                // SetNativeSize sizes the image to its sprite. The height then comes from the
                // current machine config version: 100 for 21, 24 and 25, 166 for 22, and 40 for
                // any other version or when there is no config.
                if (LoadingSlotSpr != null)
                {
                    LoadingSlotImg.sprite = LoadingSlotSpr;
                    LoadingSlotImg.gameObject.SetActive(true);
                    LoadingSlotImg.SetNativeSize();

                    //羅馬夏日多設置高度
                    if (ClientBase.SlotMachineConfig_N != null && ClientBase.SlotMachineConfig_N.Version == 21)
                    {
                        LoadingSlotImg.transform.localPosition = new Vector3(0f, 100f, 0f);
                    }
                    //黃金假期多設置高度
                    else if (ClientBase.SlotMachineConfig_N != null && ClientBase.SlotMachineConfig_N.Version == 22)
                    {
                        LoadingSlotImg.transform.localPosition = new Vector3(0f, 166f, 0f);
                    }
                    //新萬福門多設置高度
                    else if (ClientBase.SlotMachineConfig_N != null && ClientBase.SlotMachineConfig_N.Version == 24)
                    {
                        LoadingSlotImg.transform.localPosition = new Vector3(0f, 100f, 0f);
                    }
                    //火玲瓏
                    else if (ClientBase.SlotMachineConfig_N != null && ClientBase.SlotMachineConfig_N.Version == 25)
                    {
                        LoadingSlotImg.transform.localPosition = new Vector3(0f, 100f, 0f);
                    }
                    else
                    {
                        LoadingSlotImg.transform.localPosition = new Vector3(0f, 40f, 0f);
                    }
                }
                else
                {
                    LoadingSlotImg.gameObject.SetActive(false);
                }

                if (LoadingContentSpr != null)
                {
                    LoadingBgContentIma.sprite = LoadingContentSpr;
                    LoadingBgContentIma.gameObject.SetActive(true);
                }
                else
                {
                    LoadingBgContentIma.gameObject.SetActive(false);
                }

                CommonProcess.gameObject.SetActive(false);
                SlotProcess.gameObject.SetActive(true);
            }
            else
            {
                // Login and back-home show the logo animation and the common bar over the login
                // background. A null login sprite leaves the image drawn in solid black.
                LogoAnimationParent.gameObject.SetActive(true);

                LoadingBgIma.sprite = LoadingLoginBgSpr;
                if (LoadingBgIma.sprite == null)
                {
                    LoadingBgIma.color = new Vector4(0, 0, 0, 1);
                }

                LoadingBgContentIma.sprite = null;
                LoadingBgContentIma.gameObject.SetActive(false);

                if (LoadingType == ELoadingType.LoadingLogin)
                {
                    FBEventManager.Instance.LogAppEvent("loading_start");
                }

                CommonProcess.gameObject.SetActive(true);
                SlotProcess.gameObject.SetActive(false);
                LoadingSlotImg.gameObject.SetActive(false);
            }

            LoadingProcessGo.gameObject.SetActive(true);
            LoginLostGo.gameObject.SetActive(false);
            FBLoginFailedView.gameObject.SetActive(false);

            // Download mode follows real download progress instead of the fixed tween, and every
            // other mode starts the 0-to-80% tween.
            if (LoadingType == ELoadingType.LoadingDownloadMachine)
            {
                isDownloadingMachine = true;
                StartCoroutine(SlotMachineDownloadTextEffect(SlotMachineVersion));
            }
            else
            {
                ProcessStep1();
            }

            if (LoadingType == ELoadingType.LoadingChangeMachine)
            {
                // Change mode still runs the tween but hides the whole progress group.
                LoadingProcessGo.gameObject.SetActive(false);
            }

            //隱藏logo
            if (!isShowMachineIcon)
            {
                // Replaces the art set above with a black background and the logo animation for
                // this one view. The flag then returns to true, so the next view shows the icon
                // unless a caller clears it again.
                LoadingSlotImg.gameObject.SetActive(false);
                LoadingBgIma.color = new Vector4(0, 0, 0, 1);
                LogoAnimationParent.gameObject.SetActive(true);

                isShowMachineIcon = true;
            }

            MusicManager.Instance.Stop();
        }
    }

    /// <summary>
    /// Starts the bar from empty: the fill is set to 0 and then tweened toward 0.8.
    /// </summary>
    public IEventData ProcessStep1(IEventData EventData = null)
    {
        Process = 0;
        ProcessEnd = 0.8f;
        ProcessIma.fillAmount = Process;
        ProcessStep1Action(ProcessEnd);
        return null;
    }

    /// <summary>
    /// Takes the current fill as the start, so a tween begun mid-way continues from there (for
    /// example from 0.42 after download polling). DOKill stops any earlier tween on the same image
    /// so two tweens never compete. The common bar takes 2 s and writes the percent text, where 0.8
    /// shows "80%". The slot bar takes 1 s. SetUpdate(true) lets both run while the time scale is
    /// 0.
    /// </summary>
    public IEventData ProcessStep1Action(float ProcessEnd)
    {
        Process = ProcessIma.fillAmount;
        ProcessIma.DOKill();
        ProcessIma.DOFillAmount(ProcessEnd, 2f).SetUpdate(true).OnUpdate(() =>
        {
            LoadingProgressText.text = ProcessIma.fillAmount.ToString("0%");
        }
        );

        SlotProcessIma.fillAmount = Process;
        SlotProcessIma.DOKill();
        SlotProcessIma.DOFillAmount(ProcessEnd, 1f).SetUpdate(true);

        return null;
    }

    /// <summary>
    /// Polls every 0.3 s of real time, mapping download progress from 0–1 onto 0–0.7; for example,
    /// 0.5 becomes 0.35 and shows "35%". When the bundle key leaves m_DownloadingWWWs, it tweens to
    /// 0.7 and stops. If the loop instead ends because the flag was cleared or the object was
    /// deactivated, it tweens to 0.9.
    /// </summary>
    public IEnumerator SlotMachineDownloadTextEffect(int machineVersion)
    {
        Process = 0;
        ProcessEnd = 0.8f;
        ProcessIma.fillAmount = Process;
        while (isDownloadingMachine && gameObject.activeSelf)
        {
            // The key is lowercased, so version 7 is looked up as "slotmachine_7".
            if (!AssetBundles.AssetBundleManager.m_DownloadingWWWs.ContainsKey(string.Format("SlotMachine_{0}", machineVersion).ToLower()))
            {
                ProcessStep1Action(0.7f);
                yield break;
            }
            var progress = AssetBundles.AssetBundleManager.m_DownloadingWWWs[string.Format("SlotMachine_{0}", machineVersion).ToLower()].progress;
            ProcessIma.fillAmount = progress * 0.7f;
            LoadingProgressText.text = ProcessIma.fillAmount.ToString("0%");
            yield return new WaitForSecondsRealtime(0.3f);
        }

        ProcessStep1Action(0.9f);

        yield break;
    }

    /// <summary>
    /// In enter-game mode this event is ignored, so only EnterGameLoadingComplete can finish the
    /// bar.
    /// </summary>
    public IEventData OnLoginComplete(IEventData EventData)
    {
        if (!gameObject.activeSelf)
        {
            return null;
        }

        if (LoadingType == ELoadingType.LoadingEnterGame)
        {
            return null;
        }

        ProcessStepEnd();
        return null;
    }

    /// <summary>
    /// Finishes the bar in any mode, as long as the screen is active.
    /// </summary>
    public IEventData OnEnterGameComplete (IEventData EventData)
    {
        if (!gameObject.activeSelf)
        {
            return null;
        }

        ProcessStepEnd();
        return null;
    }
    /// <summary>
    /// Tweens both bars from their current fill to 1 over 1 s, or over 3.5 s when returning home.
    /// DOKill replaces the 80% tween that may still be running. Only the common bar's tween calls
    /// ProcessComplete, so closing waits on that one.
    /// </summary>
    public IEventData ProcessStepEnd(IEventData EventData = null)
    {
        ProcessEnd = 1f;
        ProcessEndTime = 1f;
        if (LoadingType == ELoadingType.LoadingBackHome)
        {
            ProcessEndTime = 3.5f;
        }

        ProcessIma.DOKill();
        ProcessIma.DOFillAmount(ProcessEnd, ProcessEndTime).SetUpdate(true).OnUpdate(() =>
        {
            LoadingProgressText.text = ProcessIma.fillAmount.ToString("0%");
        }
        ).OnComplete(ProcessComplete);

        SlotProcessIma.DOKill();
        SlotProcessIma.DOFillAmount(ProcessEnd, ProcessEndTime).SetUpdate(true);

        return null;
    }

    /// <summary>
    /// The close delay depends on the mode: 0.2 s for login, 0.6 s for back home and 0.1 s for
    /// enter game. Change mode leaves the screen open, and download and prompt modes close at once.
    /// </summary>
    public void ProcessComplete()
    {
        if (LoadingType == ELoadingType.LoadingLogin)
        {
            StartCoroutine(ToClose(0.2f));
            MusicManager.Instance.ChangeMusicDefault();
            FBEventManager.Instance.LogAppEvent("loading_end");
            // Sends the time since app start once, as the splash load duration in whole seconds; a
            // start 12.7 s earlier sends 12. Resetting the time to MinValue stops later logins
            // from sending it again.
            if (DataAnalysisManager.Instance.AppStartTime > DateTime.MinValue)
            {
                var span = DateTime.Now - DataAnalysisManager.Instance.AppStartTime;
                DataAnalysisManager.Instance.SendLogForAnalysis(
                   DataAnalysisManager.COMMAND_TYPE.splash,
                   DataAnalysisManager.POSITION_TYPE.UNKNOWN,
                   loadduration: (long)span.TotalSeconds);
                DataAnalysisManager.Instance.AppStartTime = DateTime.MinValue;
            }
        }
        else if (LoadingType == ELoadingType.LoadingBackHome)
        {
            StartCoroutine(ToClose(0.6f));
            MusicManager.Instance.ChangeMusicDefault();
        }
        else if (LoadingType == ELoadingType.LoadingEnterGame)
        {
            StartCoroutine(ToClose(0.1f));
        }
        else if(LoadingType == ELoadingType.LoadingChangeMachine)
        {
            //不需要再關閉Loading
        }
        else
        {
            IsLoading = false;
            Close();
            LoadingBgIma.sprite = LoadingLoginBgSpr;
        }
    }

    /// <summary>
    /// The wait uses real time, so it still passes while the game is paused. Restoring the login
    /// sprite prepares the background for the next view.
    /// </summary>
    public IEnumerator ToClose(float delayTime = 0)
    {
        yield return new WaitForSecondsRealtime(delayTime);
        IsLoading = false;
        Close();
        LoadingBgIma.sprite = LoadingLoginBgSpr;
        yield break;
    }


    /// <summary>
    /// Runs every frame from Update. It is skipped during login and while IsLoading is false.
    /// </summary>
    public void LoadingTexUpdate()
    {
        if (LoadingType == ELoadingType.LoadingLogin)
        {
            return;
        }

        if (!IsLoading)
        {
            return;
        }

        if (LoadingTexDelay > 0)
        {
            LoadingTexDelay -= Time.unscaledDeltaTime;
            return;
        }
        LoadingTexDelay = LoadingTexDelaySet;

        //字數越來越囉唆...
        LoadingTexIndex = LoadingTexIndex <= 5 ? LoadingTexIndex + 1 : 0;
        // The index climbs from 0 to 6 and then wraps, so 5 becomes 6 and 6 becomes 0, which keeps
        // it inside the seven-entry list.
        LoadingText.text = loadingTextList[LoadingTexIndex];
    }

    /// <summary>
    /// Shows only the reconnect panel, then pops it in from scale 0 to 1 over 0.45 s with
    /// overshoot, in unscaled time.
    /// </summary>
    public void OnLoginLostTip()
    {
        LoadingProcessGo.gameObject.SetActive(false);
        LoginLostGo.gameObject.SetActive(true);
        FBLoginFailedView.gameObject.SetActive(false);

        if (IsLoginLostNeedLoadingBg)
        {
            LoadingBgIma.gameObject.SetActive(true);
            if (LoadingBgIma.sprite == null)
            {
                LoadingBgIma.color = new Vector4(0, 0, 0, 1);
            }
        }
        else
        {
            LoadingBgIma.gameObject.SetActive(false);
        }

        LoginLostbgRect.transform.DOKill();
        LoginLostbgRect.transform.localScale = Vector3.zero;
        LoginLostbgRect.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    /// <summary>
    /// Closes the screen and clears the join-zone response before logging in again. Facebook login
    /// is chosen when a Facebook user id is stored, and guest login otherwise.
    /// </summary>
    public void OnReConnectBtn()
    {
        Close();
        ClientBase.JoinZoneResp_N = null;
        if (String.IsNullOrEmpty(UserModel.Instance.FacebookUserId))
        {
            ClientBase.IsFacebookLogin = false;
        }
        else
        {
            ClientBase.IsFacebookLogin = true;
        }
        LoginManager.Instance.Login(true);
        AudioManager.PlayOnShoot("btn");
    }

    /// <summary>
    /// Shows only the Facebook-failure panel, with the same background rule and pop-in animation as
    /// the reconnect prompt.
    /// </summary>
    public void OnFBLoginFailedTip()
    {
        LoadingProcessGo.gameObject.SetActive(false);
        LoginLostGo.gameObject.SetActive(false);
        FBLoginFailedView.gameObject.SetActive(true);

        if (IsLoginLostNeedLoadingBg)
        {
            LoadingBgIma.gameObject.SetActive(true);
            if (LoadingBgIma.sprite == null)
            {
                LoadingBgIma.color = new Vector4(0, 0, 0, 1);
            }
        }
        else
        {
            LoadingBgIma.gameObject.SetActive(false);
        }

        FBLoginFailedRect.transform.DOKill();
        FBLoginFailedRect.transform.localScale = Vector3.zero;
        FBLoginFailedRect.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    /// <summary>
    /// Works like the reconnect button but always forces a guest login.
    /// </summary>
    public void OnGuestLoginBtn()
    {
        Close();
        ClientBase.JoinZoneResp_N = null;
        ClientBase.IsFacebookLogin = false;
        LoginManager.Instance.Login(false);
        AudioManager.PlayOnShoot("btn");
    }
    /// <summary>
    /// The back key does nothing during login and game entry, retries the login from the login-lost
    /// prompt, and closes the screen in every other mode.
    /// </summary>
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        switch (LoadingType)
        {
            case ELoadingType.LoadingLogin:
            case ELoadingType.LoadingEnterGame:
                break;
            case ELoadingType.LoadingLoginLost:
                OnReConnectBtn();
                break;
            default:
                Close();
                break;
        }
    }




    protected override void Update()
    {
        base.Update();
        // Advances the loading text animation each frame, after the base update.
        LoadingTexUpdate();
    }
}

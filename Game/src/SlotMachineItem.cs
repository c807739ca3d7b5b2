/*
 * Drives one slot-machine tile in the lobby. It builds the tile art from a local Resources prefab
 * or a downloaded asset bundle, then shows a status tag, a banner animation and a jackpot counter,
 * and downloads the full machine bundle before a click may enter the game. Intial starts
 * SlotMachineItemBuild, which launches one loader coroutine and polls until ABSlotMachineItem_N is
 * set, then lays out the tile per machine code. OnDownload runs SlotMachineDownloadServer, whose
 * progress text and bar read AssetBundleManager's in-flight downloads. ClickMachineItem copies
 * this tile's config and data into static ClientBase, GamePlayControllers and LoadingControllers
 * fields before navigating. MachineInfo_N, SlotMachineConfig_N and SlotMachineData_N must be
 * assigned before Intial is called.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using ProtoBuf;
using ProtoMessage;
using System.Collections.Generic;
using System.Text;
using AssetBundles;
using Spine.Unity;


public class SlotMachineItem : MonoBehaviour
{
    /// <summary>
    /// 老虎机图标按钮
    /// </summary>
    public Button SlotMachineBtn;
    /// <summary>
    /// 老虎机图标图片
    /// </summary>
    public Image SlotMachineIcon_N;
    /// <summary>
    /// 老虎机图标动画
    /// </summary>
    public SkeletonGraphic SlotMachineEffect_N;
    /// <summary>
    /// 老虎机的jackpot显示
    /// </summary>
    public NumberStepJackpot JackpotText;

    /// <summary>
    /// Counter used for machine codes 23 and 25 in place of JackpotText; RefreshJackpotForPinkStorm
    /// and RefreshJackpotForMagnet fill it, and SlotMachineItemBuild moves it for those codes.
    /// </summary>
    public NumberStepDiamondJackpot DiamondJackpotText;

    /// <summary>
    /// 老虎机加载文本
    /// </summary>
    public Text DownloadLoadingText;
    /// <summary>
    /// 老虎机下载按钮
    /// </summary>
    public Button DownloadBtn;
    /// <summary>
    /// 老虎机加载模板
    /// </summary>
    public GameObject DownloadingPanel;
    /// <summary>
    /// 进度条里图片
    /// </summary>
    public Image ProgressBar;
    /// <summary>
    /// 进度条文本
    /// </summary>
    public Text ProgressText;
    /// <summary>
    /// 老虎机自己的Loading图片
    /// </summary>
    public Sprite SlotMachineLoadingSpr;
    /// <summary>
    /// 旋风图
    /// </summary>
    public GameObject LoadingPanel;

    /// <summary>
    /// Child that showLoading spins while LoadingPanel is visible.
    /// </summary>
    public GameObject LoadingIcon;

    /// <summary>
    /// 状态图标
    /// </summary>
    public Image ImageStatus;

    /// <summary>
    /// Shown by OnClick instead of entering the machine when the config's MinClientVersion is above
    /// 120.
    /// </summary>
    public MachineUpdateVersionTip MachineUpdateVersionTip_N;

    /// <summary>
    /// Static, so it is shared by every tile and outlives any one of them.
    /// SlotMachineDownloadServer adds MachineInfo_N.code and removes it only on a successful
    /// download. SlotMachineItemBuild calls OnDownload again when the list contains
    /// SlotMachineData_N.Version.
    /// </summary>
    public static List<int> SlotMachineDownloadServerList = new List<int>();

    /// <summary>
    /// 老虎机自己的BundleInfo
    /// </summary>
    [HideInInspector]
    public MachineInfo MachineInfo_N;
    /// <summary>
    /// 当前老虎机的Config
    /// </summary>
    [HideInInspector]
    public SlotMachineConfig SlotMachineConfig_N;
    /// <summary>
    /// 当前老虎机的Data
    /// </summary>
    [HideInInspector]
    public SlotMachineData SlotMachineData_N;

    /// <summary>
    /// Component on the instantiated tile-art prefab. It stays null until
    /// ABSlotMachineItemBuildLocal or SlotMachineItemBuildServer finds a prefab, and
    /// SlotMachineItemBuild polls on it.
    /// </summary>
    public ABSlotMachineItem ABSlotMachineItem_N;

    /// <summary>
    /// Request for the tile-art bundle. Once it is non-null, SlotMachineItemBuildServer will not
    /// start a second load, and SlotMachineDownloadServer does not launch the build.
    /// </summary>
    private AssetBundleLoadAssetOperation slotMachineItemDownloadRequest;
    /// <summary>
    /// Request for the full machine bundle. It is cast to the Full type so IsDone and
    /// m_DownloadingError can be read after it finishes.
    /// </summary>
    private AssetBundleLoadAssetOperationFull slotMachineDownloadRequest;

    /// <summary>
    /// Guard set by OnDownload so repeated clicks start only one download. It is cleared only on
    /// the error path, so after a successful download further OnDownload calls return at once.
    /// </summary>
    private bool IsDownloading;

    public void Awake()
    {

    }

    public void Start()
    {

    }

    /// <summary>
    /// Releases what this tile holds when Unity destroys the object.
    /// </summary>
    public void OnDestroy()
    {
        // RunStatusAnimation restarts itself from every OnComplete, so its tweens must be killed
        // here or the chain would keep targeting the destroyed transform.
        ImageStatus.transform.DOKill();

        SlotMachineEffect_N = null;
        ABSlotMachineItem_N = null;


        if (MachineInfo_N != null)
        {
            // The bundle name is built from the machine code and lowercased, for example code 21
            // gives "slotmachineitem_21".
            string bundleName = string.Format("SlotMachineItem_{0}", MachineInfo_N.code).ToLower();
            AssetBundleManager.UnloadAssetBundle(bundleName);
        }

        // Starts an asynchronous unload of assets that no longer have references; the returned
        // operation is not awaited.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Resets the download UI to idle: panel hidden, bar at 0, text "0.00%", button hidden.
    /// Placeholder tiles and tiles without MachineInfo_N stop after this reset and never build art.
    /// </summary>
    public void Intial()
    {
        DownloadingPanel.gameObject.SetActive(false);

        ProgressBar.fillAmount = 0;

        ProgressText.text = "0.00%";

        DownloadBtn.gameObject.SetActive(false);

        if (name == "SlotMachineComingsoon")
        {
            return;
        }

        if (MachineInfo_N == null)
        {
            return;
        }

        // The status tag stays hidden until SlotMachineItemBuild decides which tag, if any, to
        // show.
        ImageStatus.gameObject.SetActive(false);

        StartCoroutine(SlotMachineItemBuild());
    }

    /// <summary>
    /// Each cycle waits a random 0 to 5 seconds, then plays either a wobble or a pulse. The
    /// OnComplete of the last tween calls this method again, so the tag animates until DOKill runs.
    /// </summary>
    private void RunStatusAnimation()
    {
        float delayTime = Random.Range(0, 5f);

        // Killing the tweens and zeroing the rotation first lets SetLastPlayerMachine restart the
        // loop without two chains overlapping.
        ImageStatus.transform.DOKill();
        ImageStatus.transform.localEulerAngles = Vector3.zero;

        // Random.Range with ints excludes 100, so 50 of the 100 possible values are even and the
        // wobble is picked about half the time.
        if (Random.Range(0, 100) % 2 == 0)
        {
            // Wobble: five 0.1 s rotations on Z to +5, -5, +5, -5 and back to 0 degrees, 0.5 s in
            // all after the delay.
            Sequence action = DOTween.Sequence();
            action.AppendInterval(delayTime);
            action.Append(ImageStatus.transform.DORotate(new Vector3(1, 1, 5), 0.1f).SetEase(Ease.InSine));
            action.Append(ImageStatus.transform.DORotate(new Vector3(1, 1, -5), 0.1f).SetEase(Ease.InOutSine));
            action.Append(ImageStatus.transform.DORotate(new Vector3(1, 1, 5), 0.1f).SetEase(Ease.InOutSine));
            action.Append(ImageStatus.transform.DORotate(new Vector3(1, 1, -5), 0.1f).SetEase(Ease.InOutSine));
            action.Append(ImageStatus.transform.DORotate(new Vector3(1, 1, 0), 0.1f).SetEase(Ease.OutSine).OnComplete(() =>
           {
               RunStatusAnimation();
           }));
        }
        else
        {
            // Pulse: scales to 1.1 in 0.3 s, and two Yoyo loops bring it back to the start, 0.6 s
            // in all after the delay.
            ImageStatus.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.3f).SetLoops(2, LoopType.Yoyo).SetDelay(delayTime).OnComplete(() =>
            {
                RunStatusAnimation();
            });
        }
    }

    /// <summary>
    /// Marks this tile with the machine_status_3 tag and starts its animation. The build uses the
    /// same art for the last joined machine after login.
    /// </summary>
    public void SetLastPlayerMachine()
    {
        if (ImageStatus != null)
        {
            ImageStatus.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/MachineTag", "machine_status_3");

            ImageStatus.SetNativeSize();

            ImageStatus.gameObject.SetActive(true);

            RunStatusAnimation();
        }
    }

    /// <summary>
    /// 老虎机的创建
    /// </summary>
    public IEnumerator SlotMachineItemBuild()
    {
        // The loader coroutine runs in parallel. This method polls every 0.2 s of real time until
        // the loader sets ABSlotMachineItem_N. If no prefab is ever produced, the loop keeps
        // polling and nothing below runs.
        if (SlotMachineData_N.IsLocal)
            StartCoroutine(ABSlotMachineItemBuildLocal());
        else
            StartCoroutine(SlotMachineItemBuildServer());

        while (ABSlotMachineItem_N == null)
        {
            yield return new WaitForSecondsRealtime(0.2f);
        }
        RemoveLoading();

        SlotMachineIcon_N.sprite = ABSlotMachineItem_N.SlotMachineSpr;
        // Full opaque white also undoes the grey tint that OnDownload applies.
        SlotMachineIcon_N.color = new Color(1, 1, 1, 1);

        // A status of 0 or less leaves the tag hidden. Otherwise the sprite name takes the status
        // number, so status 2 loads "machine_status_2". After login, the last joined machine gets
        // status 3 art instead.
        if (MachineInfo_N.status > 0)
        {
            if (LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingLogin && UserModel.Instance.LastJoinedSlotMachineId == MachineInfo_N.code)
            {
                ImageStatus.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/MachineTag", "machine_status_3");
                ImageStatus.SetNativeSize();
                ImageStatus.gameObject.SetActive(true);
                RunStatusAnimation();
            }
            else
            {
                ImageStatus.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/MachineTag", "machine_status_" + MachineInfo_N.status);
                ImageStatus.SetNativeSize();
                ImageStatus.gameObject.SetActive(true);
                RunStatusAnimation();
            }
        }

        // Sets the download button first; the resume check below may hide it again.
        SlotMachineIntial();

        if (SlotMachineDownloadServerList != null && SlotMachineDownloadServerList.Contains(SlotMachineData_N.Version))
        {
            OnDownload();
            DownloadBtn.gameObject.SetActive(false);
        }

        // A banner animation from the bundle replaces the default SkeletonGraphic. The old one is
        // frozen and hidden, and the new instance is parented under the button, drawn last so it
        // is on top, and placed at the position the bundle gives.
        if (ABSlotMachineItem_N.BannerItemAnimation != null)
        {
            SlotMachineEffect_N.freeze = true;
            SlotMachineEffect_N.gameObject.SetActive(false);
            GameObject effectObj = Instantiate(ABSlotMachineItem_N.BannerItemAnimation);
            SlotMachineEffect_N = effectObj.GetComponent<SkeletonGraphic>();
            SlotMachineEffect_N.transform.SetParent(SlotMachineBtn.transform, false);
            SlotMachineEffect_N.transform.localScale = Vector3.one;
            SlotMachineEffect_N.transform.SetAsLastSibling();
            SlotMachineEffect_N.transform.localPosition = ABSlotMachineItem_N.BannerItemAnimationPos;
        }

        // Codes 22 to 25 get their own jackpot refresh and counter position inside RefreshJackpot.
        // Code 21 falls through to its generic path.
        if (MachineInfo_N.code == 21)//vegas reel
        {
            RefreshJackpot();
            if (ABSlotMachineItem_N.BannerItemAnimation != null)
            {
                // The non-looping animation is set while frozen, so it waits for PlayEffect to
                // unfreeze it and switch to a loop.
                SlotMachineEffect_N.gameObject.SetActive(true);
                SlotMachineEffect_N.freeze = true;
                SlotMachineEffect_N.AnimationState.ClearTracks();
                SlotMachineEffect_N.AnimationState.SetAnimation(0, "animation", false);
            }
        }
        else if (MachineInfo_N.code == 22) //vegas reel2
        {
            RefreshJackpot();

            if (ABSlotMachineItem_N.BannerItemAnimation != null)
            {
                SlotMachineEffect_N.gameObject.SetActive(true);
                SlotMachineEffect_N.AnimationState.ClearTracks();
                SlotMachineEffect_N.AnimationState.SetAnimation(0, "animation", true);

                // Clearing the field leaves the loop running while PlayEffect does nothing for
                // this tile.
                SlotMachineEffect_N = null;
            }
            if (JackpotText != null)
            {
                JackpotText.transform.localPosition = new Vector3(-20f, 66f);
            }
        }
        else if (MachineInfo_N.code == 23) //Pink Storm
        {
            RefreshJackpot();

            if (DiamondJackpotText != null)
            {
                DiamondJackpotText.transform.localPosition = new Vector3(28f, 41f);
            }
        }
        else if (MachineInfo_N.code == 24) //Mammoth Bank
        {
            RefreshJackpot();

            if (JackpotText != null)
            {
                JackpotText.transform.localPosition = new Vector3(75f, 84f);
            }
        }
        else if (MachineInfo_N.code == 25) //Magnet Money
        {
            RefreshJackpot();

            if (DiamondJackpotText != null)
            {
                DiamondJackpotText.transform.localPosition = new Vector3(40f, 56f);
            }

            // Unlike code 22, this branch does not check BannerItemAnimation, so the default
            // effect is used when the bundle has none.
            SlotMachineEffect_N.gameObject.SetActive(true);
            SlotMachineEffect_N.AnimationState.ClearTracks();
            SlotMachineEffect_N.AnimationState.SetAnimation(0, "animation", true);

            // As with code 22, PlayEffect does nothing for this tile from here on.
            SlotMachineEffect_N = null;
        }
        else
        {
            // Default tiles stay frozen on a non-looping animation until PlayEffect runs.
            SlotMachineEffect_N.freeze = true;
            SlotMachineEffect_N.AnimationState.ClearTracks();
            SlotMachineEffect_N.AnimationState.SetAnimation(0, "animation", false);
            SlotMachineEffect_N.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Loads the tile art synchronously from Resources; code 21 maps to
    /// "SlotMachines/SlotMachineItem_21". If the prefab is missing, ABSlotMachineItem_N stays null.
    /// </summary>
    protected IEnumerator ABSlotMachineItemBuildLocal()
    {
        GameObject prefab = Resources.Load<GameObject>(string.Format("SlotMachines/SlotMachineItem_{0}", MachineInfo_N.code));
    
        if (prefab != null)
        {
            GameObject e = Instantiate(prefab);

            RectTransform rt = e.GetComponent<RectTransform>();

            rt.transform.SetParent(transform, false);

            rt.localScale = Vector3.one;

            rt.transform.SetAsFirstSibling();//层级放在最下面

            ABSlotMachineItem_N = e.GetComponent<ABSlotMachineItem>();
        }

        yield break;
    }

    /// <summary>
    /// Loads the tile art from its asset bundle. IsForce skips the wait for other downloads and is
    /// passed by SlotMachineDownloadServer.
    /// </summary>
    protected IEnumerator SlotMachineItemBuildServer(bool IsForce = false)
    {
        // Waits frame by frame until the network config has arrived, since the bundle version
        // below comes from SlotMachineConfig_N.
        while (!ClientBase.IsConfigSettingSetFromNet)
        {
            yield return 1;
        }

        // When the stored art version differs from the config, so fresh data must be fetched, this
        // load waits until AssetBundleManager has no downloads in flight, checking every 0.2 s.
        if (!IsForce && SlotMachineData_N.MachineItemDownloadVersion != SlotMachineConfig_N.MachineItemDownloadVersion && AssetBundleManager.m_DownloadingWWWs.Count >= 1)
        {
            while (AssetBundleManager.m_DownloadingWWWs.Count >= 1)
            {
                yield return new WaitForSecondsRealtime(0.2f);
            }
        }

        // A request already started by another caller ends this one, so the art is not loaded
        // twice.
        if (slotMachineItemDownloadRequest != null)
        {
            yield break;
        }
        // The bundle name uses the config Version and the asset name uses the machine code. For
        // example, Version 7 and code 21 give bundle "slotmachineitem_7" and asset
        // "SlotMachineItem_21".
        slotMachineItemDownloadRequest = AssetBundleManager.LoadAssetAsync(string.Format("SlotMachineItem_{0}", SlotMachineConfig_N.Version).ToLower(), SlotMachineConfig_N.MachineItemDownloadVersion, string.Format("SlotMachineItem_{0}", MachineInfo_N.code), typeof(GameObject));

        if (slotMachineItemDownloadRequest == null)
        {
            yield break;
        }

        yield return StartCoroutine(slotMachineItemDownloadRequest);

        GameObject prefab = slotMachineItemDownloadRequest.GetAsset<GameObject>();

        if (prefab != null)
        {
            GameObject e = Instantiate(prefab);

            e.transform.SetParent(transform, false);

            e.transform.localScale = Vector3.one;

            // First sibling, so the art draws behind the button, tags and counters.
            e.transform.SetAsFirstSibling();//层级放在最下面

            ABSlotMachineItem_N = e.GetComponent<ABSlotMachineItem>();

            // Recording the version means a later build finds the versions equal and skips the
            // wait above.
            SlotMachineData_N.MachineItemDownloadVersion = SlotMachineConfig_N.MachineItemDownloadVersion;
            SlotMachineData_N.IsMachineItemDownloadComplete = true;
        }
    }

    public void SetBtnMachineScale(float scale)
    {
        SlotMachineBtn.transform.localScale = Vector3.one * scale;
    }

    public void PlayEffectStart()
    {
        StartCoroutine(PlayEffect());
    }

    /// <summary>
    /// Unfreezes the current effect and loops it. It does nothing when the field is null, as codes
    /// 22 and 25 leave it after building.
    /// </summary>
    public IEnumerator PlayEffect()
    {
        if (SlotMachineEffect_N == null)
        {
            yield break;
        }

        SlotMachineEffect_N.freeze = false;
        SlotMachineEffect_N.AnimationState.ClearTracks();
        SlotMachineEffect_N.AnimationState.SetAnimation(0, "animation", true);
    }

    /// <summary>
    /// The download button shows only for server machines with no config, or whose stored
    /// full-machine version differs from the config. For example, stored 3 and config 4 shows it,
    /// and local machines never do.
    /// </summary>
    public void SlotMachineIntial()
    {
        if (!SlotMachineData_N.IsLocal)
        {
            if (SlotMachineConfig_N == null || SlotMachineData_N.MachineDownloadVersion != SlotMachineConfig_N.MachineDownloadVersion)
            {
                DownloadBtn.gameObject.SetActive(true);
            }
            else
            {
                DownloadBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            DownloadBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Greys the icon to half brightness and hides the button, then hands the rest to
    /// SlotMachineDownloadServer.
    /// </summary>
    public void OnDownload()
    {
        if (IsDownloading)
        {
            return;
        }

        IsDownloading = true;

        DownloadingPanel.gameObject.SetActive(true);

        SlotMachineIcon_N.color = new Vector4(0.5f, 0.5f, 0.5f, 1f);

        DownloadBtn.interactable = false;
        DownloadBtn.gameObject.SetActive(false);

        StartCoroutine(SlotMachineDownloadServer());
    }

    /// <summary>
    /// 老虎机下载
    /// </summary>
    public IEnumerator SlotMachineDownloadServer()
    {
        while (!ClientBase.IsConfigSettingSetFromNet)
        {
            yield return 1;
        }

        // If the tile art was never requested, it starts that load with IsForce so it does not
        // wait behind this download.
        if (slotMachineItemDownloadRequest == null)
        {
            StartCoroutine(SlotMachineItemBuildServer(true));
        }

        yield return new WaitForSecondsRealtime(0.1f);

        if (!SlotMachineDownloadServerList.Contains(MachineInfo_N.code))
        {
            SlotMachineDownloadServerList.Add(MachineInfo_N.code);
        }

        // The bundle name uses the config Version, for example "slotmachine_7", and the same
        // lowercased name is the key for progress and error lookups below.
        slotMachineDownloadRequest = (AssetBundleLoadAssetOperationFull)AssetBundleManager.LoadAssetAsync(string.Format("SlotMachine_{0}", SlotMachineConfig_N.Version).ToLower(), SlotMachineConfig_N.MachineDownloadVersion, string.Format("SlotMachine_{0}", MachineInfo_N.code), typeof(GameObject));

        if (slotMachineDownloadRequest == null)
        {
            yield break;
        }

        // Starts the progress display before waiting, so it can poll while the request runs.
        StartCoroutine(SlotMachineDownloadEffect());

        yield return StartCoroutine(slotMachineDownloadRequest);

        // If the request is not done, it exits with the panel still shown and IsDownloading still
        // set.
        if (!slotMachineDownloadRequest.IsDone())
        {
            yield break;
        }

        // On error it restores the idle UI, re-evaluates the button and clears IsDownloading so
        // the player can retry. It also drops the stored error for this bundle name. The code
        // stays in SlotMachineDownloadServerList.
        if (!string.IsNullOrEmpty(slotMachineDownloadRequest.m_DownloadingError))
        {
            DownloadingPanel.gameObject.SetActive(false);

            ProgressBar.fillAmount = 0;

            ProgressText.text = "0.00%";

            SlotMachineIcon_N.color = Vector4.one;

            DownloadBtn.interactable = true;

            SlotMachineIntial();

            IsDownloading = false;

            AssetBundleManager.m_DownloadingErrors.Remove(string.Format("SlotMachine_{0}", SlotMachineConfig_N.Version).ToLower());
        }
        else
        {
            // Storing the config version makes SlotMachineIntial and ClickMachineItem treat the
            // machine as ready.
            SlotMachineData_N.MachineDownloadVersion = SlotMachineConfig_N.MachineDownloadVersion;
            SlotMachineData_N.IsMachineDownloadComplete = true;

            if (SlotMachineDownloadServerList.Contains(MachineInfo_N.code))
            {
                SlotMachineDownloadServerList.Remove(MachineInfo_N.code);
            }

            yield return new WaitForSecondsRealtime(0.2f);

            DownloadingPanel.gameObject.SetActive(false);

            SlotMachineIcon_N.color = Vector4.one;

            DownloadBtn.gameObject.SetActive(false);

            // If a loading page is waiting for this download, the flag is cleared and OnClick
            // enters the machine at once.
            if (LoadingControllers.isDownloadingMachine)
            {
                LoadingControllers.isDownloadingMachine = false;
                OnClick();
            }
        }
    }

    /// <summary>
    /// Only starts SlotMachineDownloadTextEffect; it finishes in the same frame.
    /// </summary>
    public IEnumerator SlotMachineDownloadEffect()
    {
        Debug.Log("SlotMachineDownloadEffect");
        StartCoroutine(SlotMachineDownloadTextEffect());
        yield break;
    }

    /// <summary>
    /// Runs once a second while the panel is visible and the bundle is still in m_DownloadingWWWs,
    /// and stops as soon as either fails.
    /// </summary>
    public IEnumerator SlotMachineDownloadTextEffect()
    {
        StringBuilder slotMachineDownloadText = new StringBuilder("DOWNLOADING");

        while (DownloadingPanel.gameObject.activeSelf)
        {
            // "DOWNLOADING" has 11 characters. Appending takes it to 12, 13 and 14; the fourth
            // append makes 15, which is over 14, so three dots are removed from index 11. The dots
            // therefore cycle 1, 2, 3, 1, 2, 3.
            slotMachineDownloadText.Append('.');

            if (slotMachineDownloadText.Length > 14)
            {
                slotMachineDownloadText.Remove(11, 3);
            }

            DownloadLoadingText.text = slotMachineDownloadText.ToString();

            if (!AssetBundleManager.m_DownloadingWWWs.ContainsKey(string.Format("SlotMachine_{0}", SlotMachineConfig_N.Version).ToLower()))
            {
                break;
            }

            float progress = AssetBundleManager.m_DownloadingWWWs[string.Format("SlotMachine_{0}", SlotMachineConfig_N.Version).ToLower()].progress;

            // The previous fill tween is killed so one-second tweens don't compete. The bar then
            // eases to the new progress over 1 s, and the text follows each frame; a fill of
            // 0.4567 prints "45.67%".
            ProgressBar.DOKill();
            ProgressBar.DOFillAmount(progress, 1f).OnUpdate(() =>
            {
                ProgressText.text = ProgressBar.fillAmount.ToString("0.00%");
            });

            yield return new WaitForSecondsRealtime(1.0f);
        }
    }

    /// <summary>
    /// Placeholder tiles and an offline device stop here. A MinClientVersion above 120 shows the
    /// update tip instead of entering.
    /// </summary>
    public void OnClick()
    {
        if (name == "SlotMachineComingsoon")
        {
            return;
        }

        if (false == ClientGameSlot.Instance.checkInternetIsOpen()) return;

        if (SlotMachineConfig_N.MinClientVersion > 120)//需要强更
        {
            MachineUpdateVersionTip_N.OnShowView();
        }
        else
        {
            ClickMachineItem();
        }
    }

    public void ClickMachineItem()
    {
        // A click on a tile that still needs its download starts that download. The version check
        // below then returns, so the same click does not enter the machine.
        if (DownloadBtn.gameObject.activeSelf)
        {
            if (DownloadBtn.interactable)
            {
                OnDownload();
            }
        }

        DataAnalysisManager.Instance.SendLogForAnalysis(DataAnalysisManager.COMMAND_TYPE.slot_icon_click, DataAnalysisManager.POSITION_TYPE.UNKNOWN, SlotMachineData_N.Version);

        if (!SlotMachineData_N.IsLocal && (SlotMachineData_N.MachineDownloadVersion != SlotMachineConfig_N.MachineDownloadVersion))
        {
            return;
        }

        // Clicks are ignored while an enter-game load is already running.
        if (LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingEnterGame && LoadingControllers.IsLoading)
        {
            return;
        }


        // Sets the start flag, lets GameStartIntial reset gameplay state, then records the room id
        // from MachineInfo_N.id.
        GamePlayControllers.IsGameStart = true;
        GamePlayControllers.GameStartIntial();

        GamePlayControllers.IsGameStart = true;
        GamePlayControllers.GameRommId = MachineInfo_N.id;

        GamePlayControllers.IsFirstMachine = MachineInfo_N.code == 1;

        // The gameplay scene reads the selected machine through these static fields.
        ClientBase.SlotMachineConfig_N = SlotMachineConfig_N;

        ClientBase.SlotMachineData_N = SlotMachineData_N;

        GamePlayControllers.IsSlotMachineInLocal = SlotMachineData_N.IsLocal;


        // A test id overwrites this tile's MachineInfo_N.code, which also changes the bundle names
        // below and any later use by this tile.
        if (MainController.Instance.TestMachineId > 0)
        {
            MachineInfo_N.code = MainController.Instance.TestMachineId;
        }

        // Code 21 gives bundle "slotmachine_21" and asset "SlotMachine_21"; the version comes from
        // the config.
        GamePlayControllers.SlotMachineBundleName = string.Format("SlotMachine_{0}", MachineInfo_N.code).ToLower();

        GamePlayControllers.SlotMachineBundleVersion = SlotMachineConfig_N.MachineDownloadVersion;

        GamePlayControllers.SlotMachineAssetName = string.Format("SlotMachine_{0}", MachineInfo_N.code);

        // If a download loading page set up by OnEnterDownloadLoadingPage is already showing, it
        // is reused. Otherwise loading switches to enter-game mode with this tile's sprites, and
        // Loading opens before GamePlay.
        if (!(LoadingControllers.LoadingType == LoadingControllers.ELoadingType.LoadingDownloadMachine && LoadingControllers.IsLoading))
        {
            LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingEnterGame;
            LoadingControllers.IsLoading = true;
            LoadingControllers.LoadingSpr = null;
            LoadingControllers.LoadingContentSpr = null;
            LoadingControllers.LoadingSlotSpr = null;
            if (SlotMachineLoadingSpr != null)
            {
                LoadingControllers.LoadingSpr = SlotMachineLoadingSpr;
            }
            if (ABSlotMachineItem_N != null && ABSlotMachineItem_N.SlotMachineLoadingSpr != null)
            {
                LoadingControllers.LoadingSlotSpr = ABSlotMachineItem_N.SlotMachineLoadingSpr;
            }
            MainController.Instance.NavigateTo("Loading");
        }

        MainController.Instance.NavigateTo("GamePlay");



        Dispatcher.Dispatch("ClickMachineItem");
    }

    /// <summary>
    /// Event handler that opens the loading page in download mode for this machine. The cast throws
    /// InvalidCastException for any other event type, and the cast data is not used. It returns
    /// null.
    /// </summary>
    public IEventData OnEnterDownloadLoadingPage(IEventData EventData)
    {
        SlotEnterMachineEventData data = (SlotEnterMachineEventData)EventData;

        LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingDownloadMachine;
        LoadingControllers.IsLoading = true;

        LoadingControllers.LoadingSpr = null;
        LoadingControllers.LoadingContentSpr = null;
        LoadingControllers.LoadingSlotSpr = null;

        // Stores this tile's machine code in LoadingControllers.SlotMachineVersion.
        LoadingControllers.SlotMachineVersion = MachineInfo_N.code;

        if (SlotMachineLoadingSpr != null)
        {
            LoadingControllers.LoadingSpr = SlotMachineLoadingSpr;
        }
        if (ABSlotMachineItem_N != null && ABSlotMachineItem_N.SlotMachineLoadingSpr != null)
        {
            LoadingControllers.LoadingSlotSpr = ABSlotMachineItem_N.SlotMachineLoadingSpr;
        }

        MainController.Instance.NavigateTo("Loading");

        return null;
    }

    /// <summary>
    /// Does nothing if the panel is already showing. Otherwise it resets the icon and adds -360
    /// degrees every 2 s at linear speed, looping without end (-1), which is one clockwise turn per
    /// 2 s.
    /// </summary>
    public void showLoading()
    {
        if (!LoadingPanel.gameObject.activeSelf)
        {
            LoadingPanel.gameObject.SetActive(true);
            LoadingIcon.transform.localEulerAngles = Vector3.zero;
            LoadingIcon.transform.DOKill();
            LoadingIcon.transform.DORotate(new Vector3(0, 0, -360), 2f, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
        }
    }

    private void RemoveLoading()
    {
        LoadingPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Codes 22 to 25 go to their own refresh methods. Every other code reads key 1 of its current
    /// jackpot values from SlotJackpotManager. The JackpotText null check comes first for all
    /// codes, including 23 and 25, which draw on DiamondJackpotText.
    /// </summary>
    public void RefreshJackpot()
    {
        if (JackpotText != null && MachineInfo_N != null)
        {
            if (MachineInfo_N.code == 22)
            {
                RefreshJackpotForVegasReel();
                return;
            }
            else if (MachineInfo_N.code == 23)
            {
                RefreshJackpotForPinkStorm();
                return;
            }
            else if (MachineInfo_N.code == 24)
            {
                RefreshJackpotForMammoth();
                return;
            }
            else if (MachineInfo_N.code == 25)
            {
                RefreshJackpotForMagnet();
                return;
            }

            Dictionary<int, SlotJackpotManager.JackpotCurrentInfo> JackpotInfoDictionary = SlotJackpotManager.Instance.GetJackpotCurrentValueList(MachineInfo_N.code);

            if (JackpotInfoDictionary.ContainsKey(1))
            {
                JackpotText.gameObject.SetActive(true);
                JackpotText.SetTextColor(Color.red);

                SlotJackpotManager.JackpotCurrentInfo JackpotInfo = JackpotInfoDictionary[1];

                // A positive current value starts the counter there and moves it toward tarValue
                // at the given speed. Otherwise it shows a still 1000. A missing key 1 leaves the
                // counter as it was.
                if (JackpotInfo.curValue > 0)
                {
                    JackpotText.SetJackpotMulti(SlotJackpotManager.Instance.GetJackpotMult(MachineInfo_N.code, 1, 1000000));
                    JackpotText.SetNumberText(JackpotInfo.curValue);
                    JackpotText.SetTarNumber(JackpotInfo.tarValue);
                    JackpotText.SetSpeed(JackpotInfo.speed);
                }
                else
                {
                    JackpotText.SetJackpotMulti(SlotJackpotManager.Instance.GetJackpotMult(MachineInfo_N.code, 1, 1000000));
                    JackpotText.SetNumberText(1000);
                }
            }
        }
    }

    /// <summary>
    /// Reads key 5 of the dictionary from GetWickJackpotCurrentInfoDictionary and uses a multiplier
    /// of 100. With no positive current value it shows a still 300000.
    /// </summary>
    public void RefreshJackpotForVegasReel()
    {
        if (JackpotText != null && MachineInfo_N != null)
        {
            Dictionary<int, SlotJackpotManager.JackpotCurrentInfo> JackpotInfoDictionary = SlotJackpotManager.Instance.GetWickJackpotCurrentInfoDictionary();

            if (JackpotInfoDictionary.ContainsKey(5))
            {
                JackpotText.gameObject.SetActive(true);
                JackpotText.SetTextColor(Color.red);

                SlotJackpotManager.JackpotCurrentInfo JackpotInfo = JackpotInfoDictionary[5];

                if (JackpotInfo.curValue > 0)
                {
                    JackpotText.SetJackpotMulti(100);
                    JackpotText.SetSpeed(JackpotInfo.speed);
                    JackpotText.SetNumberText(JackpotInfo.curValue);
                    JackpotText.SetTarNumber(JackpotInfo.tarValue);
                }
                else
                {
                    JackpotText.SetJackpotMulti(100);
                    JackpotText.SetNumberText(300000L);
                }
            }
        }
    }

    /// <summary>
    /// Reads key 4 of the Mammoth dictionary and uses a multiplier of 5000. With no positive
    /// current value it shows a still 300000.
    /// </summary>
    public void RefreshJackpotForMammoth()
    {
        if (JackpotText != null && MachineInfo_N != null)
        {
            Dictionary<int, SlotJackpotManager.JackpotCurrentInfo> JackpotInfoDictionary = SlotJackpotManager.Instance.GetMammothJackpotCurrentInfoDictionary();

            if (JackpotInfoDictionary.ContainsKey(4))
            {
                JackpotText.gameObject.SetActive(true);
                JackpotText.SetTextColor(Color.red);

                SlotJackpotManager.JackpotCurrentInfo JackpotInfo = JackpotInfoDictionary[4];

                if (JackpotInfo.curValue > 0)
                {
                    JackpotText.SetJackpotMulti(5000);
                    JackpotText.SetSpeed(JackpotInfo.speed);
                    JackpotText.SetNumberText(JackpotInfo.curValue);
                    JackpotText.SetTarNumber(JackpotInfo.tarValue);
                }
                else
                {
                    JackpotText.SetJackpotMulti(5000);
                    JackpotText.SetNumberText(300000L);
                }
            }
        }
    }

    /// <summary>
    /// Reads key 4 of the diamond dictionary. A current value of zero or more, zero included, loads
    /// the initial, current and target values and the speed, and only then does ShowNumberText draw
    /// them. A negative value leaves the counter unchanged.
    /// </summary>
    public void RefreshJackpotForPinkStorm()
    {
        if (DiamondJackpotText != null && MachineInfo_N != null)
        {
            Dictionary<int, SlotJackpotManager.DiamondJackpotCurrentInfo> JackpotInfoDictionary = SlotJackpotManager.Instance.GetDiamondJackpotCurrentInfoDictionary();

            if (JackpotInfoDictionary.ContainsKey(4))
            {
                DiamondJackpotText.gameObject.SetActive(true);
                DiamondJackpotText.SetTextColor(Color.red);

                SlotJackpotManager.DiamondJackpotCurrentInfo JackpotInfo = JackpotInfoDictionary[4];

                if (JackpotInfo.curJackpotValue >= 0)
                {
                    DiamondJackpotText.SetJackpotMulti(5000f);
                    DiamondJackpotText.SetInitNumber(JackpotInfo.initValue);
                    DiamondJackpotText.SetCurJackpotNumber(JackpotInfo.curJackpotValue);
                    DiamondJackpotText.SetTarJackpotNumber(JackpotInfo.tarJackpotValue);
                    DiamondJackpotText.SetSpeed(JackpotInfo.speed);
                    DiamondJackpotText.ShowNumberText();
                }
            }
        }
    }

    /// <summary>
    /// Same steps as RefreshJackpotForPinkStorm, but reads key 2 of the dictionary that
    /// GetMagnetJackpotCurrentInfoDictionary returns.
    /// </summary>
    public void RefreshJackpotForMagnet()
    {
        if (DiamondJackpotText != null && MachineInfo_N != null)
        {
            Dictionary<int, SlotJackpotManager.DiamondJackpotCurrentInfo> JackpotInfoDictionary = SlotJackpotManager.Instance.GetMagnetJackpotCurrentInfoDictionary();

            if (JackpotInfoDictionary.ContainsKey(2))
            {
                DiamondJackpotText.gameObject.SetActive(true);
                DiamondJackpotText.SetTextColor(Color.red);

                SlotJackpotManager.DiamondJackpotCurrentInfo JackpotInfo = JackpotInfoDictionary[2];

                if (JackpotInfo.curJackpotValue >= 0)
                {
                    DiamondJackpotText.SetJackpotMulti(5000f);
                    DiamondJackpotText.SetInitNumber(JackpotInfo.initValue);
                    DiamondJackpotText.SetCurJackpotNumber(JackpotInfo.curJackpotValue);
                    DiamondJackpotText.SetTarJackpotNumber(JackpotInfo.tarJackpotValue);
                    DiamondJackpotText.SetSpeed(JackpotInfo.speed);
                    DiamondJackpotText.ShowNumberText();
                }
            }
        }
    }
}

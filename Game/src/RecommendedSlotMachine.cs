/*
 * Popup that recommends a slot machine by id. Show reads the machine's config for the title and
 * pops the background in. It takes the machine image from the server's guide URL, or, when that
 * URL is empty, from a prefab that the SlotMachineItemBuildServer coroutine loads from an asset
 * bundle. ChangeMachine switches to the recommended id, and Hide closes the popup and dispatches
 * "LevelUpEffectEnd".
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using AssetBundles;

public class RecommendedSlotMachine : MonoBehaviour
{
    public Image ImgMask;

    public Image ImgBg;
    public Image ImgMachine;

    public Text TitleText;

    /// <summary>
    /// Set once the bundle load starts. The coroutine stops early while it is non-null, so each
    /// component loads at most one item.
    /// </summary>
    private AssetBundleLoadAssetOperation slotMachineItemDownloadRequest;

    private SlotMachineConfig SlotMachineConfig_N;

    /// <summary>
    /// Default id until Show sets it.
    /// </summary>
    int RecommendedMachineId = 1;

    public void Awake()
    {

    }

    public void Start()
    {
    }

    public void Show(int machineId)
    {
        RecommendedMachineId = machineId;

        SlotMachineConfig_N = ConfigSettingModel.SlotMachineConfigGet(RecommendedMachineId);

        if (SlotMachineConfig_N != null)
        {
            // With no config, the title keeps its previous text.
            TitleText.text = SlotMachineConfig_N.Name.ToUpper() + " IS READY!";
        }

        // The object is activated first because a coroutine cannot be started on an inactive
        // GameObject.
        this.gameObject.SetActive(true);

        // Starts at zero scale and grows to full size over 0.3 seconds, with an OutBack ease that
        // overshoots slightly before settling.
        ImgBg.transform.localScale = Vector2.zero;

        ImgBg.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack);

        if (ClientBase.JoinZoneResp_N.guide_machine_url != string.Empty)
        {
            WebImageManager.Instance.SetAsyncImage(ClientBase.JoinZoneResp_N.guide_machine_url, ImgMachine, true);
        }
        else
        {
            StartCoroutine(SlotMachineItemBuildServer());
        }
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);

        Dispatcher.Dispatch("LevelUpEffectEnd");
    }

    public void ChangeMachine()
    {
        MainController.Instance.ChangeMachine(RecommendedMachineId);
    }

    public void OnDestroy()
    {
    }

    protected IEnumerator SlotMachineItemBuildServer()
    {
        // Waits a frame at a time until the config settings have come from the network.
        while (!ClientBase.IsConfigSettingSetFromNet)
        {
            yield return 1;
        }

        if (SlotMachineConfig_N == null)
        {
            yield break;
        }

        if (slotMachineItemDownloadRequest != null)
        {
            yield break;
        }

        // The bundle name is SlotMachineItem_ plus the config version in lower case; the asset
        // inside it is named by machine id.
        slotMachineItemDownloadRequest = AssetBundleManager.LoadAssetAsync(
            string.Format("SlotMachineItem_{0}", SlotMachineConfig_N.Version).ToLower(),
            SlotMachineConfig_N.MachineItemDownloadVersion,
            string.Format("SlotMachineItem_{0}", RecommendedMachineId),
            typeof(GameObject));

        if (slotMachineItemDownloadRequest == null)
        {
            yield break;
        }

        // Yields until the bundle operation finishes.
        yield return StartCoroutine(slotMachineItemDownloadRequest);

        GameObject prefab = slotMachineItemDownloadRequest.GetAsset<GameObject>();

        if (prefab != null)
        {
            // The instance is made only to read the sprite from its ABSlotMachineItem component.
            GameObject tempGameObject = (GameObject)Instantiate(prefab);

            ABSlotMachineItem tempHelper = tempGameObject.GetComponent<ABSlotMachineItem>();

            ImgMachine.sprite = tempHelper.SlotMachineSpr;

            // White color shows the sprite untinted.
            ImgMachine.color = Color.white;
        }

    }
}

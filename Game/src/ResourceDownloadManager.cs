using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Event add-ons (activity pages) fetched on demand: DownloadResource loads the add-on's prefab,
/// and GetDownloadGameObject returns it once loaded (null before). The prefabs live under
/// Resources "Activity/&lt;ResourceType&gt;".
/// </summary>
public class ResourceDownloadManager : MonoBehaviour
{
    public static ResourceDownloadManager Instance;

    public enum ResourceType
    {
        WordPuzzle,
        FestivalSale,
        ChristmasChallenge,
        QuestChallenge,
        WinnerChallenge,
    }

    private const string ResourcePath = "Activity/";

    private readonly Dictionary<ResourceType, GameObject> downloaded = new Dictionary<ResourceType, GameObject>();

    private void Awake()
    {
        Instance = this;
    }

    public GameObject GetDownloadGameObject(ResourceType type)
    {
        GameObject prefab;
        downloaded.TryGetValue(type, out prefab);
        return prefab;
    }

    /// <summary>
    /// Run as a coroutine; ends once the prefab is loaded, or at once if it already was. A missing
    /// add-on is logged and stays not downloaded.
    /// </summary>
    public IEnumerator DownloadResource(ResourceType type)
    {
        if (GetDownloadGameObject(type) != null)
        {
            yield break;
        }

        // The fetch takes at least a frame, as a download would.
        yield return null;

        GameObject prefab = Resources.Load<GameObject>(ResourcePath + type);
        if (prefab == null)
        {
            Debug.LogWarning("ResourceDownloadManager: no resource " + ResourcePath + type);
            yield break;
        }
        downloaded[type] = prefab;
    }
}

using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// Facebook app events (marketing statistics), sent through the Facebook SDK only while the
/// server has turned them on (JoinZoneResp.FB_event_open sets isFBEventOpen).
/// </summary>
public class FBEventManager : MonoBehaviour
{
    public static FBEventManager Instance;

    public bool isFBEventOpen = false;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// valueToSum is an amount Facebook adds up over the events of this name.
    /// </summary>
    public void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
    {
        if (!isFBEventOpen)
        {
            return;
        }

        FB.LogAppEvent(logEvent, valueToSum, parameters);
    }
}

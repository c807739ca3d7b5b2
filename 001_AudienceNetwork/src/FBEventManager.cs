using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Facebook app events (marketing statistics). They are logged only while the server has turned
/// them on (JoinZoneResp.FB_event_open sets isFBEventOpen). The Facebook SDK here has no event
/// logging, so each event is written to the log.
/// </summary>
public class FBEventManager : MonoBehaviour
{
    public static FBEventManager Instance;

    public bool isFBEventOpen = false;

    private void Awake()
    {
        Instance = this;
    }

    public void LogAppEvent(string logEvent, Dictionary<string, object> parameters)
    {
        LogAppEvent(logEvent, null, parameters);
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

        string text = "FBEvent: " + logEvent;
        if (valueToSum.HasValue)
        {
            text += " value=" + valueToSum.Value;
        }
        if (parameters != null)
        {
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                text += " " + parameter.Key + "=" + parameter.Value;
            }
        }
        Debug.Log(text);
    }
}

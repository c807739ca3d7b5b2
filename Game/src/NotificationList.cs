/*
 * Wraps NotificationData entries that appear as repeated XML child elements.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class NotificationList
{
    [XmlElement("NotificationData")]
    public List<NotificationData> NotificationData;
}

/*
 * Collects DailyPushContent entries that appear as repeated XML child elements, with no wrapper
 * element.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class DailyPushConfigList
{
    [XmlElement("DailyPushContent")]
    public List<DailyPushContent> DailyPushContent;
}

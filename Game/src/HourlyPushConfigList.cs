/*
 * Collects HourlyPushContent entries that appear as repeated XML child elements, with no wrapper
 * element.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class HourlyPushConfigList
{
    [XmlElement("HourlyPushContent")]
    public List<HourlyPushContent> HourlyPushContent;
}

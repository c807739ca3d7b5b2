/*
 * Wraps ImageSetting entries that appear as repeated XML child elements, with no wrapper element.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class ImageSettingList
{
    [XmlElement("ImageSetting")]
    public List<ImageSetting> ImageSetting;
}

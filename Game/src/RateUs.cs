/*
 * Two one-attribute XML records: RateURL holds a URL string and DevicesList holds a Device string.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class RateURL
{
    [XmlAttribute]
    public string URL;
}

[System.Serializable]
public class DevicesList
{
    [XmlAttribute]
    public string Device;
}

/*
 * A nested XML model. SlotTestSetting holds one SpinTestDataList element, which holds repeated
 * SpinTestData elements. Each SpinTestData has an integer Id attribute and repeated Feature
 * children carrying Name and Text attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using ProtoBuf;

[System.Serializable]
public class SlotTestSetting
{
    [XmlElement("SpinTestDataList")]
    public SpinTestDataList SpinTestDataList;
}

[System.Serializable]
public class SpinTestDataList
{
    [XmlElement("SpinTestData")]
    public List<SpinTestData> SpinTestData;

}

[System.Serializable]
public class SpinTestData
{
    [XmlAttribute]
    public int Id;

    [XmlElement("Feature")]
    public List<Feature> Feature;
}

[System.Serializable]
public class Feature
{
    [XmlAttribute]
    public string Text;

    [XmlAttribute]
    public string Name;
}

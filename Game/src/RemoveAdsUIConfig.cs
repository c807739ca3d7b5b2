/*
 * Defines an XML list of RemoveAdsUIConfig entries, written as repeated child elements, and the
 * entry itself, whose fields all come from same-named attributes. Positions and colours stay raw
 * strings and the font is an int, so interpreting them is left to the code that uses these
 * records.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class RemoveAdsUIConfigList
{
    [XmlElement("RemoveAdsUIConfig")]
    public List<RemoveAdsUIConfig> RemoveAdsUIConfig;
}

[System.Serializable]
public class RemoveAdsUIConfig
{
    [XmlAttribute]
    public string Image;

    [XmlAttribute]
    public string BgPos;

    [XmlAttribute]
    public float ChipsScale;

    [XmlAttribute]
    public string ChipsPos;

    [XmlAttribute]
    public int OldChipsFont;

    [XmlAttribute]
    public string OldChipsColor;

    [XmlAttribute]
    public string OldChipsPos;

    [XmlAttribute]
    public string BuyBtnPos;

    [XmlAttribute]
    public string CloseBtnPos;
}

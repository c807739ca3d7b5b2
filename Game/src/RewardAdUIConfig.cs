/*
 * A single XML-attribute record with an image name, fonts, colours and positions for two texts, a
 * watch button and two close buttons. Its positions and colours remain unparsed strings.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class RewardAdUIConfig
{
    [XmlAttribute]
    public string Image;

    [XmlAttribute]
    public int TextFont;

    [XmlAttribute]
    public string TextColor;

    [XmlAttribute]
    public string TextPos;

    [XmlAttribute]
    public int NextSpinTextFont;

    [XmlAttribute]
    public string NextSpinTextColor;

    [XmlAttribute]
    public string NextSpinTextPos;

    [XmlAttribute]
    public string WatchBtnPos;

    [XmlAttribute]
    public string CloseBtn1Pos;

    [XmlAttribute]
    public string CloseBtn2Pos;
}

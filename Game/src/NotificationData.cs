/*
 * One XML-mapped notification record. Scalar settings come from attributes, while ImageList and
 * TextList come from nested child elements holding repeated ImageSetting and TextSetting entries.
 * StartTime and EndTime stay raw strings with no parsing here. An absent attribute leaves an int
 * at 0, a bool false and a string null.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class NotificationData
{
    [XmlAttribute]
    public int MinVersion;

    [XmlAttribute]
    public int MaxVersion;

    [XmlAttribute]
    public int Type;

    [XmlAttribute]
    public bool NoClose;

    [XmlAttribute]
    public bool HideBg;

    [XmlAttribute]
    public int ShowCount;

    [XmlAttribute]
    public string StartTime;

    [XmlAttribute]
    public string EndTime;

    [XmlAttribute]
    public int Width;

    [XmlAttribute]
    public int Height;

    [XmlAttribute]
    public string BtnText;

    [XmlAttribute]
    public int BtnTextFontSize;

    [XmlAttribute]
    public int BtnPosY;

	[XmlAttribute]
	public bool HasLater;

    [XmlAttribute]
    public int MachineId;

    [XmlElement("ImageList")]
    public ImageSettingList ImageList;

    [XmlElement("TextList")]
    public TextSettingList TextList;

}

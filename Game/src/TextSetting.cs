/*
 * Maps one text entry from XML attributes: the text string, a scale, an X/Y position, an integer
 * font size, and alpha, red, green and blue channels held as separate floats.
 */
using UnityEngine;
using System.Xml.Serialization;
using ProtoBuf;

[System.Serializable]
[ProtoContract]
public class TextSetting
{
    [XmlAttribute]
    public string Text;

    [XmlAttribute]
    public float Scale;

    [XmlAttribute]
    public float PositionX;

    [XmlAttribute]
    public float PositionY;

    [XmlAttribute]
    public int FontSize;

    [XmlAttribute]
    public float ColorA;

    [XmlAttribute]
    public float ColorR;

    [XmlAttribute]
    public float ColorG;

    [XmlAttribute]
    public float ColorB;
}

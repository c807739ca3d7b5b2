/*
 * Maps one image entry from XML attributes: a name string, a scale, an X/Y position, and alpha,
 * red, green and blue channels held as separate floats.
 */
using UnityEngine;
using System.Xml.Serialization;
using ProtoBuf;

[System.Serializable]
[ProtoContract]
public class ImageSetting
{
    [XmlAttribute]
    public string Image;

    [XmlAttribute]
    public float Scale;

    [XmlAttribute]
    public float PositionX;

    [XmlAttribute]
    public float PositionY;
    
    [XmlAttribute]
    public float ColorA;

    [XmlAttribute]
    public float ColorR;

    [XmlAttribute]
    public float ColorG;

    [XmlAttribute]
    public float ColorB;
}

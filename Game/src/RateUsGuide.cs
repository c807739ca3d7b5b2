/*
 * Holds two integer XML attributes, MinMultiplierWin and MinuteSpace, with no logic.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class RateUsGuide
{
    [XmlAttribute]
    public int MinMultiplierWin;

    [XmlAttribute]
    public int MinuteSpace;
}

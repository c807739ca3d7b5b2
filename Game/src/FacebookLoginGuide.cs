/*
 * Holds two integer XML attributes, MinLevel and LevelSpace, with no logic.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class FacebookLoginGuide
{
    [XmlAttribute]
    public int MinLevel;

    [XmlAttribute]
    public int LevelSpace;
}

/*
 * Holds one push text string taken from the Text XML attribute.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DailyPushContent
{
    [XmlAttribute]
    public string Text;
}

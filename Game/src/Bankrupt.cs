/*
 * Holds one integer, MinChip, read from an XML attribute of that name.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class Bankrupt
{
    [XmlAttribute]
    public int MinChip;
}

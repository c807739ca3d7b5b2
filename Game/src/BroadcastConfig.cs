/*
 * Holds one integer, IsShowInSlot, read from an XML attribute of that name.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class BroadcastConfig
{
    [XmlAttribute]
    public int IsShowInSlot;
}

/*
 * Holds a single EUMember string read from an XML attribute, not a collection.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class EUMemberList
{
    [XmlAttribute]
    public string EUMember;
}

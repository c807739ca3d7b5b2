/*
 * Holds a single DownloadVersion integer read from an XML attribute.
 */
using UnityEngine;
using System.Xml.Serialization;

public class ChristmasChallengeActivity
{
    [XmlAttribute]
    public int DownloadVersion;
}

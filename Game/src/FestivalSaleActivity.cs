/*
 * Holds a single DownloadVersion integer read from an XML attribute.
 */
using UnityEngine;
using System.Xml.Serialization;

public class FestivalSaleActivity
{
    [XmlAttribute]
    public int DownloadVersion;
}

/*
 * Holds a single DownloadVersion integer read from an XML attribute.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class WordPuzzleActivity
{
    [XmlAttribute]
    public int DownloadVersion;
}

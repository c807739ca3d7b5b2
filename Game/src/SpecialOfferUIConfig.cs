/*
 * Defines an XML list of SpecialOfferUIConfig entries, written as repeated child elements, and the
 * entry record. Its image, background, chips, price, buy button, close button and sale settings
 * all come from same-named attributes. Positions and colours stay raw strings, the chip scale is a
 * float and the price font is an int.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class SpecialOfferUIConfigList
{
    [XmlElement("SpecialOfferUIConfig")]
    public List<SpecialOfferUIConfig> SpecialOfferUIConfig;
}

[System.Serializable]
public class SpecialOfferUIConfig
{
    [XmlAttribute]
    public string Image;

    [XmlAttribute]
    public string BgPos;

    [XmlAttribute]
    public float ChipsScale;

    [XmlAttribute]
    public string ChipsPos;

    [XmlAttribute]
    public int PriceFont;

    [XmlAttribute]
    public string PriceColor;

    [XmlAttribute]
    public string PricePos;

    [XmlAttribute]
    public string BuyBtnPos;

    [XmlAttribute]
    public string CloseBtnPos;

    [XmlAttribute]
    public string SalePos;
}

/*
 * Defines two XML-mapped classes. The first is a list whose MachineSaleUIConfig items appear as
 * repeated child elements with no wrapping element. The second is the per-entry record, and each
 * of its fields is read from an XML attribute of the same name. Positions and colours stay raw
 * strings, scales are floats and fonts are ints, so any parsing of them happens where these
 * records are used.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class MachineSaleUIConfigList
{
    [XmlElement("MachineSaleUIConfig")]
    public List<MachineSaleUIConfig> MachineSaleUIConfig;
}

[System.Serializable]
public class MachineSaleUIConfig
{
    [XmlAttribute]
    public int MachineId;

    [XmlAttribute]
    public string Image;

    [XmlAttribute]
    public string BgPos;

    [XmlAttribute]
    public float ChipsScale;

    [XmlAttribute]
    public string ChipsPos;

    /// <summary>
    /// The second and third chip pairs repeat the ChipsScale/ChipsPos pattern. An absent attribute
    /// leaves a float at 0 and a string at null.
    /// </summary>
    [XmlAttribute]
    public float ChipsScale2;

    [XmlAttribute]
    public string ChipsPos2;

    [XmlAttribute]
    public float ChipsScale3;

    [XmlAttribute]
    public string ChipsPos3;

    [XmlAttribute]
    public int WasFont;

    [XmlAttribute]
    public string WasColor;

    [XmlAttribute]
    public string WasOutlineColor;

    [XmlAttribute]
    public string WasPos;

    [XmlAttribute]
    public int OldChipsFont;

    [XmlAttribute]
    public string OldChipsColor;

    [XmlAttribute]
    public string OldChipsPos;

    [XmlAttribute]
    public int OldPriceFont;

    [XmlAttribute]
    public string OldPriceColor;

    [XmlAttribute]
    public string OldPricePos;

    [XmlAttribute]
    public int PriceFont;

    [XmlAttribute]
    public string PriceColor;

    [XmlAttribute]
    public string PriceOutlineColor;

    [XmlAttribute]
    public string PricePos;

    [XmlAttribute]
    public string PricePos2;

    [XmlAttribute]
    public int SaleType;

    [XmlAttribute]
    public string SalePos;

    [XmlAttribute]
    public float SaleScale;

    [XmlAttribute]
    public string BuyBtnPos;

    [XmlAttribute]
    public string BuyBtnText;

    [XmlAttribute]
    public int BuyTextFont;

    [XmlAttribute]
    public string BuyBtnSize;

    [XmlAttribute]
    public string CloseBtnPos;
}

/*
 * Declares plain data types that XmlSerializer fills from XML: a bundle version record,
 * slot-machine entries with their version thresholds, lottery prize rows, login pick-sale images
 * and layout positions, and a reward-ad UI list. Scalar fields marked [XmlAttribute] are read from
 * attributes on their element. List fields marked [XmlElement] take each repeated child element
 * named like the field as one entry, with no wrapping collection element. The types carry no
 * logic.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

//bundle.version
[System.Serializable]
public class BundleManifest // base info that the application owned
{
    [XmlAttribute]
    public int Version; // version record
}

//SlotmachineConfig
[System.Serializable]
public class SlotMachinesConfig  // base info that the application owned
{
    [XmlAttribute]
    public int ManifestVersion; // version record
    /// <summary>
    /// With [XmlElement] and no name, every SlotMachineConfig child directly under the root becomes
    /// one item, in document order.
    /// </summary>
    [XmlElement]
    public List<SlotMachineConfig> SlotMachineConfig;
}

[System.Serializable]
public class SlotMachineConfig // SlotMachineConfig info
{
    [XmlAttribute]
    public int Version; // version record
    [XmlAttribute]
    public int MachineItemDownloadVersion; // version record
    [XmlAttribute]
    public int MachineDownloadVersion; // version record
    [XmlAttribute]
    public int MinClientVersion; // version record
    [XmlAttribute]
    public int MinVisibleVersion;  // Min visible version
    [XmlAttribute]
    public string Name;  // machine name
}

//LotteryPrizeTable
[System.Serializable]
public class LotteryPrizeTableList
{
    [XmlAttribute]
    public string PuzzleReward;
    [XmlElement]
    public List<LotteryPrizeTable> LotteryPrizeTable;
}

[System.Serializable]
public class LotteryPrizeTable
{
    /// <summary>
    /// Every field here is a string, so XmlSerializer takes any text as given and no numeric check
    /// happens while reading.
    /// </summary>
    [XmlAttribute]
    public string Type;
    [XmlAttribute]
    public string Chips;
    [XmlAttribute]
    public string BronzeTicket;
    [XmlAttribute]
    public string SilverTicket;
    [XmlAttribute]
    public string GoldTicket;
    [XmlAttribute]
    public string Hourlybonus;
    [XmlAttribute]
    public string Puzzle;
}

//LoginPickSale
[System.Serializable]
public class LoginPickSaleUIConfigList
{
    [XmlElement]
    public List<LoginPickSaleUIConfig> LoginPickSaleUIConfig;
}

[System.Serializable]
public class LoginPickSaleUIConfig
{
    [XmlAttribute]
    public string Image;
    [XmlAttribute]
    public string Type;
    [XmlAttribute]
    public string PriceOrder;
}

[System.Serializable]
public class LoginPickSaleUIPosConfigList
{
    [XmlElement]
    public List<LoginPickSaleUIPosConfig> LoginPickSaleUIPosConfig;
}

[System.Serializable]
public class LoginPickSaleUIPosConfig
{
    /// <summary>
    /// Positions are kept as raw strings; nothing here turns them into coordinates.
    /// </summary>
    [XmlAttribute]
    public string Type;
    [XmlAttribute]
    public string CloseButtonPos;
    [XmlAttribute]
    public string Price1Pos;
    [XmlAttribute]
    public string Chip1Pos;
    [XmlAttribute]
    public string ClaimButton1Pos;
    [XmlAttribute]
    public string Price2Pos;
    [XmlAttribute]
    public string Chip2Pos;
    [XmlAttribute]
    public string ClaimButton2Pos;
    [XmlAttribute]
    public string Price3Pos;
    [XmlAttribute]
    public string Chip3Pos;
    [XmlAttribute]
    public string ClaimButton3Pos;
}


//RewardAdUIConfigList
[System.Serializable]
public class RewardAdUIConfigList
{
    [XmlElement]
    public List<RewardAdUIConfig> RewardAdUIConfig;
}

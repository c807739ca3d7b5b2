/*
 * Holds every settings section read from one XML document with XmlSerializer, mapping each public
 * field to a child element of the same name.
 */
using System.Xml.Serialization;

/// <summary>
/// The implicit parameterless constructor and the public fields are what XmlSerializer needs. The
/// Serializable attribute affects only other serializers.
/// </summary>
[System.Serializable]
public class ConfigSetting
{
    /// <summary>
    /// An XmlElement attribute with no name uses the field name as the tag, so renaming any field
    /// changes the XML tag it reads and writes. A section missing from the XML leaves its field at
    /// its default value.
    /// </summary>
    [XmlElement]
    public BundleManifest BundleManifest;
    [XmlElement]
    public SlotMachinesConfig SlotMachinesConfig;
    [XmlElement]
    public FacebookLoginGuide FacebookLoginGuide;
    [XmlElement]
    public RateUsGuide RateUsGuide;
    [XmlElement]
    public Bankrupt Bankrupt;
    [XmlElement]
    public NotificationList NotificationList;
    [XmlElement]
    public BroadcastConfig BroadcastConfig;
    [XmlElement]
    public WordPuzzleActivity WordPuzzleActivity;
    [XmlElement]
    public ChristmasChallengeActivity ChristmasChallengeActivity;
    [XmlElement]
    public WinnerChallengeActivity WinnerChallengeActivity;
    [XmlElement]
    public LotteryPrizeTableList LotteryPrizeTableList;
    [XmlElement]
    public RewardAdUIConfigList RewardAdUIConfigList;
    /// <summary>
    /// This field reuses the ChristmasChallengeActivity type under a different tag, so both
    /// sections have the same shape.
    /// </summary>
    [XmlElement]
    public ChristmasChallengeActivity QuestChallengeActivity;
    [XmlElement]
    public FestivalSaleActivity FestivalSaleActivity;
    [XmlElement]
    public MachineSaleUIConfigList MachineSaleUIConfigList;
    [XmlElement]
    public RemoveAdsUIConfigList RemoveAdsUIConfigList;
    [XmlElement]
    public SpecialOfferUIConfigList SpecialOfferUIConfigList;
    [XmlElement]
    public LoginPickSaleUIConfigList LoginPickSaleUIConfigList;
    [XmlElement]
    public LoginPickSaleUIPosConfigList LoginPickSaleUIPosConfigList;
    [XmlElement]
    public RateURL RateURL;
    [XmlElement]
    public DevicesList DevicesList;
    [XmlElement]
    public HourlyPushConfigList HourlyPushConfigList;
    [XmlElement]
    public DailyPushConfigList DailyPushConfigList;
    [XmlElement]
    public LocalPushConfigList LocalPushConfigList;
    [XmlElement]
    public EUMemberList EUMemberList;
}

/*
 * Holds the player's saved profile and a simulated five-minute tournament, with the data classes
 * marked for XML serialization. UserModel is a lazily built singleton: Instance first asks
 * MainController storage for the "__UserModel" entry, falls back to a new object filled by Intial,
 * and Save writes the shared instance back, flushing storage only on request.
 * TournamentLevelData.update advances passTime and passes the elapsed seconds to each
 * TournamentUserData, whose UpdatePoint turns elapsed time into random point rolls. Past 300
 * seconds it grants a final burst and calls ClientGameSlot.Instance.EndTournament, and isOver
 * keeps that from repeating.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
[Serializable]
public class TournamentLevelData
{
    [XmlElement]
    public int TournamentLevel;
    [XmlElement]
    public bool isOver;

    [XmlElement]
    public bool isRequestEnd;

    [XmlElement]
    public float passTime;

    [XmlElement]
    public long finalwinpool;

    [XmlElement]
    public long mywinpool;

    [XmlElement]
    public float overTime;

    public TournamentUsersData TournamentUsers;  

    /// <summary>
    /// XmlSerializer calls this parameterless constructor before filling fields, and the list is
    /// created here so update can loop over it without a null check.
    /// </summary>
    public TournamentLevelData()
    {
        TournamentLevel = 0;
        TournamentUsers =  new TournamentUsersData();
        TournamentUsers.TournamentUserData = new List<TournamentUserData>();
        isOver  = false;
        isRequestEnd = false;
        passTime = 0f;
        finalwinpool = 0;

        mywinpool = 0;

        overTime = 0;
    }

    /// <summary>
    /// The argument is in seconds, and the same value goes to each user's UpdatePoint.
    /// </summary>
    public void update(float detlaTime)
    {
        if (passTime <= 300)
        {
            // Clamps the step so passTime stops at 301: at 299.5 with a step of 2, the step
            // becomes 1.5 and every user is credited only 1.5 seconds.
            if (passTime + detlaTime >301)
                detlaTime = 301 - passTime;
            
            passTime += detlaTime;
            for(int i = 0 ; i<TournamentUsers.TournamentUserData.Count;i++)
            {
                TournamentUsers.TournamentUserData[i].UpdatePoint(detlaTime);
            }
        }
        // Once past 300, the first three users in list order with userType of 3 or less each get
        // UpdatePoint(100), which is 100 extra seconds of rolls, not 100 points; index counts only
        // qualifying users.
        if (passTime > 300 && !isOver)
        {
            int index = 0;
            for (int i = 0; i < TournamentUsers.TournamentUserData.Count; i++)
            {
                
                if (TournamentUsers.TournamentUserData[i].userType <= 3)
                {
                    TournamentUsers.TournamentUserData[i].UpdatePoint(100);
                    index++;
                }
                if (index >= 3)
                    break;
            }
            // isOver is set before EndTournament is called, so this block runs once per instance
            // even while update keeps being called.
            isOver = true;
            ClientGameSlot.Instance.EndTournament(TournamentLevel);
        }

        // overTime counts seconds only while both isOver and isRequestEnd are true; until then it
        // stays at 0.
        if (isOver && isRequestEnd)
        {
            overTime += detlaTime;

        }
    }

    /// <summary>
    /// The shown pool grows with whole seconds elapsed plus 3% of mywinpool, then gets level-based
    /// jitter: finalwinpool 30000, passTime 150.7 and mywinpool 1000 give 30000*150/300 + 30 =
    /// 15030.
    /// </summary>
    public long  GetWinPool()
    {
         long winp = (long)(finalwinpool * Math.Floor(passTime) / 300 + Math.Floor(mywinpool * 0.03f));

        switch (TournamentLevel)
        {
            // The integer Random.Range excludes its upper bound, so the jitter is ±3, ±33 or ±333
            // for levels 1 to 3; other levels get none.
            case 1:
                winp += UnityEngine.Random.Range(-3, 4);
                break;
            case 2:
                winp += UnityEngine.Random.Range(-33, 34);
                break;
            case 3:
                winp += UnityEngine.Random.Range(-333, 334);
                break;
            default:
                
                break;
        }

        return winp;
    }

    
}

[Serializable]
public class TournamentUsersData
{
    [XmlElement]
    public List<TournamentUserData> TournamentUserData;

    /// <summary>
    /// Orders users by point, highest first. List.Sort is not stable, so users with equal points
    /// may swap places.
    /// </summary>
    public void SortTournamentUsers()
    {
        TournamentUserData.Sort(delegate (TournamentUserData x, TournamentUserData y)
        {
            return y.point.CompareTo(x.point);

        });
    }
}

[Serializable]
public class  TournamentUserData{
    /// <summary>
    /// point is the score others see, while hidepoint collects every roll; point only catches up to
    /// hidepoint on a successful roll.
    /// </summary>
    [XmlAttribute]
    public long  point;
    [XmlAttribute]
    public float time;
    [XmlAttribute]
    public int  userType;
    public int typeCount;
    [XmlAttribute]
    public long lastpoint;
    [XmlAttribute]
    public int createIndex;

    [XmlAttribute]
    public string headUrl;
    [XmlAttribute]
    public int pointUpdateTime;
    public int probability;
    [XmlAttribute]
    public int successpoint;
    [XmlAttribute]
    public int faildpoint;
    [XmlAttribute]
    public long hidepoint;

    /// <summary>
    /// Keeps headUrl non-null for attribute serialization; other fields take their type defaults.
    /// </summary>
    public TournamentUserData()
    {
        headUrl = string.Empty;
    }
    /// <summary>
    /// Bot template as TournamentModel lists it. updateTimeMs is in milliseconds; UpdatePoint is fed
    /// seconds, so it is stored as whole seconds.
    /// </summary>
    public TournamentUserData(int userType, int typeCount, int updateTimeMs, int successpoint, int faildpoint, int probability, long lastpoint = 0) : this()
    {
        this.userType = userType;
        this.typeCount = typeCount;
        // Integer division: 2500 ms becomes 2 seconds, and anything under 1000 ms becomes 0, which
        // turns UpdatePoint into a no-op.
        this.pointUpdateTime = updateTimeMs / 1000;
        this.successpoint = successpoint;
        this.faildpoint = faildpoint;
        this.probability = probability;
        this.lastpoint = lastpoint;
    }
    /// <summary>
    /// Accumulates time and makes one roll for each full pointUpdateTime period passed: with a
    /// period of 3, time 2 and a step of 5, time reaches 7, two rolls happen (7 to 4, 4 to 1) and 1
    /// carries over.
    /// </summary>
    public void UpdatePoint(float deltaTime)
    {
        if (pointUpdateTime > 0)
        {
            time += deltaTime;
            // The comparison is strict, so time exactly equal to the period waits for the next
            // step before rolling.
            while (time > pointUpdateTime)
            {
                time -= pointUpdateTime;
                // Random.Range(0, 100) yields 0 to 99, so probability is a percentage: 30 succeeds
                // on 30 of the 100 values.
                if (UnityEngine.Random.Range(0, 100) < probability)
                {
                    hidepoint += successpoint;
                    point = hidepoint;
                }
                else
                {
                    // A failed roll changes only hidepoint, so its faildpoint shows up in point at
                    // the next success.
                    hidepoint += faildpoint;
                }
            }
            // A positive lastpoint caps the visible score. Reaching it sets pointUpdateTime to 0,
            // which stops every later update; lastpoint 0 means no cap.
            if (lastpoint > 0 && point > lastpoint)
            {
                point = lastpoint;
                pointUpdateTime = 0;
            }
        }

    }

    /// <summary>
    /// Copies the scoring state field by field; headUrl keeps the constructor's empty string.
    /// </summary>
    internal TournamentUserData clone()
    {
        return new TournamentUserData()
        {
            point = this.point,
            time = this.time,
            userType = this.userType,
            typeCount = this.typeCount,
            faildpoint = this.faildpoint,
            hidepoint = this.hidepoint,
            lastpoint = this.lastpoint,
            pointUpdateTime = this.pointUpdateTime,
            probability = this.probability,
            successpoint = this.successpoint,
            createIndex = this.createIndex
        };
    }
}


[Serializable]
public class TournamentPlayerIconConfig
{
    [XmlElement]
    public List<string> PlayerHeadIcon;
}

public class TournamentPlayerManager
{
    private static TournamentPlayerIconConfig instance;
    /// <summary>
    /// Loads the icon list from the "Data/PlayerHeadIconConfig" text resource on first access. If
    /// that yields null, an empty config is kept whose PlayerHeadIcon list is null.
    /// </summary>
    public static TournamentPlayerIconConfig Instance
    {
        get
        {

            if (instance == null)
            {
            
                instance = (TournamentPlayerIconConfig)SerializerHelper.Deserialize(typeof(TournamentPlayerIconConfig), Resources.Load<TextAsset>("Data/PlayerHeadIconConfig").text);
            }
            if (instance == null)
            {
                instance = new TournamentPlayerIconConfig();

            }

            return instance;
        }
    }
}

/// <summary>
/// The saved player profile; its public fields make up what is stored under "__UserModel".
/// </summary>
[Serializable]
    public class UserModel
    {
        public enum LoginType
        {
            Guest = 0,
            Facebook = 1,
        }
        private static UserModel instance;

    [XmlElement]
    public string UserID;

    [XmlElement]
    public int LocalVersionNumber;

    [XmlElement]
	public string DeviceID;

    [XmlElement]
    public string FacebookUserId;

    [XmlElement]
    public string FacebookLoginedUserId;

    [XmlElement]
    public string FacebookEmail;

    [XmlElement]
    public string FacebookName;

    [XmlElement]
    public string FacebookAvaterUrl;

    [XmlElement]
    public int Level;

    [XmlElement]
	public int Chip;

    [XmlElement]
    public string InstallReferrer;

    [XmlElement]
    public int LaunchCount;

    [XmlElement]
    public int SpinnedCount;

    [XmlElement]
	public bool NeedNewUserGuideHourlyBonus;

    [XmlElement]
    public bool NeedNewUserGuideDailyBonus;

    [XmlElement]
    public bool IsRated;

    [XmlElement]
    public bool IsRatePop;

    [XmlElement]
    public string RatePopTime;

    [XmlElement]
    public long FacebookLoginGuidePopLevel;

    [XmlElement]
    public int StoreCloseCount;

    [XmlElement]
    public int HourlyBonusCollectCount;

    [XmlElement]
    public string EmailBonusShowDate;

    [XmlElement]
    public int EmailBonusShowCount;

    [XmlElement]
    public int EmailBonusShowAllCount;

    [XmlElement]
    public string FirstBuyShowDate;

    [XmlElement]
    public long FirstBuyEndTime;

    [XmlElement]
    public int FirstBuyShowCount;

    [XmlElement]
    public bool IsShowRegisterNotification;

    [XmlElement]
    public long BecomeActiveTime;

    [XmlElement]
    public bool IsShowSettings;

    [XmlElement]
    public string FullCourtPromotionShowDate;

    [XmlElement]
    public int FullCourtPromotionShowCount;

    [XmlElement]
    public bool IsShowWordPuzzleGuide;

    [XmlElement]
    public string UpdateNotificationShowDate;

    [XmlElement]
    public int UpdateNotificationShowCount;

    [XmlElement]
    public int BackToHallFromMachCount;

    [XmlElement]
    public int InboxAdListIndex;

    [XmlElement]
    public bool IsShowLotteryGuide;

    [XmlElement]
    public int TestDeviceIdPlus;

    [XmlElement]
    public int LastJoinedSlotMachineId;

    [XmlElement]
	public SlotMachinesData SlotMachinesData;

	[XmlElement]
	public int LastBetValue;

    public bool SkipLocalBet;

    [XmlElement]
    public bool IsBankrupt;

    [XmlElement]
    public bool IsMusic;

    [XmlElement]
    public bool IsSound;

    [XmlElement]
    public bool IsTurbo;
    [XmlElement]
    public string Language;

    [XmlElement]
    public string Country;

    [XmlElement]
    public bool TimeZoneFixed;

    [XmlElement]
    public long BaseUtcOffset;

    [XmlElement]
    public int RestoreItemId;

    [XmlElement]
    public int RestorePromotionType;

    [XmlElement]
    public DateTime LastVideoAdPlayTime;

    [XmlElement]
    public int InterstitialAdLeftCount;

    [XmlElement]
    public int VideoAdLeftCount;

    [XmlElement]
    public DateTime AdLeftCountDate;

    [XmlElement]
    public int AddWinningAdCount;

    [XmlElement]
    public string AddWinningAdShowDate;

    [XmlElement]
    public int FestivalSaleShowCount;

    [XmlElement]
    public int SpecialOfferShowCount;

    [XmlElement]
    public int HappyHourForNoPayShowCount;

    [XmlElement]
    public int HappyHourForPayedShowCount;

    [XmlElement]
    public int RemoveAdsShowCount;

    [XmlElement]
    public int LastShowPushHourlyIndex;

    [XmlElement]
    public int LastShowPushDailyIndex;

    [XmlElement]
    public int LastShowPushLocalIndex;

    [XmlElement]
    public DateTime LastLoginTimeSpan;
     
    /// <summary>
    /// Each construction, including one done while reading stored data, replaces the shared
    /// instance.
    /// </summary>
    public UserModel()
    {
        instance = this;
    }

    /// <summary>
    /// Intial runs only on the fallback path, so a profile loaded from storage keeps its stored
    /// values.
    /// </summary>
    public static UserModel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = MainController.Instance.Storage.Get<UserModel>("__UserModel");
            }

            if (instance == null)
            {
                instance = new UserModel();
                instance.Intial();
            }

            return instance;
        }
    }

    /// <summary>
    /// Sets first-run defaults: Level 1, zero chips, music and sound on, and a device ID and
    /// country code taken from the running device.
    /// </summary>
    public void Intial()
    {
        UserID = string.Empty;
        TestDeviceIdPlus = 0;
        DeviceID = SystemInfo.deviceUniqueIdentifier;
        FacebookUserId = string.Empty;
        FacebookLoginedUserId = string.Empty;
        FacebookName = string.Empty;
        FacebookAvaterUrl = string.Empty;
        Level = 1;
        Chip = 0;
        InstallReferrer = string.Empty;
        // The new-user guide state is set through InitNewUserGuideData, which is public, so the
        // same defaults can be reapplied later without resetting the rest.
        InitNewUserGuideData();
        RatePopTime = string.Empty;

        FacebookLoginGuidePopLevel = 0;

        StoreCloseCount = 0;
        HourlyBonusCollectCount = 0;
        EmailBonusShowDate = string.Empty;
        EmailBonusShowCount = 0;
        EmailBonusShowAllCount = 0;
        FirstBuyShowDate = string.Empty;
        FirstBuyShowCount = 0;
        FirstBuyEndTime = 0;
        LastJoinedSlotMachineId = 0;
        IsShowRegisterNotification = false;
        BecomeActiveTime = 0;
        IsShowSettings = false;
        FullCourtPromotionShowDate = string.Empty;
        FullCourtPromotionShowCount = 0;
        IsShowWordPuzzleGuide = false;
        UpdateNotificationShowDate = string.Empty;
        UpdateNotificationShowCount = 0;
        BackToHallFromMachCount = 0;
        InboxAdListIndex = 0;
        IsShowLotteryGuide = false;
        RestoreItemId = 0;
        RestorePromotionType = 0;

        // Both the wrapper and its list are created so SlotMachineDataGet can iterate and add
        // entries at once.
        SlotMachinesData = new SlotMachinesData();
        SlotMachinesData.SlotMachineData = new List<SlotMachineData>();

        LastBetValue = 0;

        IsBankrupt = false;

        IsMusic = true;

        IsSound = true;

        IsTurbo = false;
        Country = UIExtension.ToCountryCode(Application.systemLanguage);
        TimeZoneFixed = false;
        BaseUtcOffset = 0;

        // DateTime.MinValue marks "never" for the ad timestamps, so any real time compares as
        // later.
        LastVideoAdPlayTime = DateTime.MinValue;
        InterstitialAdLeftCount = 0;
        VideoAdLeftCount = 0;
        AdLeftCountDate = DateTime.MinValue;

        AddWinningAdCount = 0;
        AddWinningAdShowDate = string.Empty;

        FestivalSaleShowCount = 0;

        SpecialOfferShowCount = 0;

        HappyHourForNoPayShowCount = 0;

        HappyHourForPayedShowCount = 0;

        RemoveAdsShowCount = 0;
    }

    public void InitNewUserGuideData()
    {
        LaunchCount = 0;
        SpinnedCount = 0;
        NeedNewUserGuideHourlyBonus = true;
        NeedNewUserGuideDailyBonus = true;
        IsRated = false;
        BackToHallFromMachCount = 0;
    }

    /// <summary>
    /// Stores the shared Instance, not necessarily this object, under "__UserModel"; the durable
    /// write happens only when IsStorageSave is true or StorageSave is called.
    /// </summary>
    public void Save(bool IsStorageSave = false)
    {
        MainController.Instance.Storage.Set("__UserModel", Instance);
        if (IsStorageSave == true)
        {
            MainController.Instance.Storage.Save();
        }
    }

    public void StorageSave()
    {
        MainController.Instance.Storage.Save();
    }

    /// <summary>
    /// Returns the first entry whose Version matches, creating and adding one if none does; name is
    /// used only for a new entry. The list changes in memory, so a Save is needed for it to last.
    /// </summary>
    public SlotMachineData SlotMachineDataGet(int version, string name)
	{
        
        SlotMachineData SlotMachineData = null;
        for (int i = 0; i < SlotMachinesData.SlotMachineData.Count; i++)
        {
            if (SlotMachinesData.SlotMachineData[i].Version == version)
            {
                SlotMachineData = SlotMachinesData.SlotMachineData[i];
                if (SlotMachineData.Version == 1 || SlotMachineData.Version == 25)
                {
                    SlotMachineData.IsLocal = true;
                }
                else
                {
                    SlotMachineData.IsLocal = false;
                }
                break;
            }
        }
        if (SlotMachineData == null)
        {
            SlotMachineData tempData = new SlotMachineData();
            tempData.Version = version;
            tempData.Name = name;
            tempData.IsLocal = false;
            tempData.MachineItemDownloadVersion = 0;
            tempData.IsMachineItemDownloadComplete = false;
            tempData.MachineDownloadVersion = 0;
            tempData.IsMachineDownloadComplete = false;
            // -1 marks that no bet index has been saved yet for this machine.
            tempData.LastBetindex = -1;
            SlotMachinesData.SlotMachineData.Add(tempData);
            SlotMachineData = tempData;
        }
        // IsLocal is recomputed on every call, true only for versions 1 and 25, so a stored value
        // never overrides it.
        if (SlotMachineData.Version == 1 || SlotMachineData.Version == 25)
        {
            SlotMachineData.IsLocal = true;
        }
        else
        {
            SlotMachineData.IsLocal = false;
        }

        return SlotMachineData;
    }

    /// <summary>
    /// Recomputes Country from the current system language, the same mapping Intial uses.
    /// </summary>
    public void CountryRefresh()
    {
        Country = UIExtension.ToCountryCode(Application.systemLanguage);
    }
}

    [Serializable]
    public class SlotMachinesData
    {
        /// <summary>
        /// The explicit name writes each entry directly as a SlotMachineData element.
        /// </summary>
        [XmlElement("SlotMachineData")]
        public List<SlotMachineData> SlotMachineData;
    }

    /// <summary>
    /// One machine's download progress and last bet index, stored as XML attributes; Version is the
    /// key that SlotMachineDataGet looks entries up by.
    /// </summary>
    [Serializable]
    public class SlotMachineData
    {
	    [XmlAttribute]
        public int Version;

        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public bool IsLocal;

        [XmlAttribute]
        public int MachineItemDownloadVersion;

        [XmlAttribute]
        public bool IsMachineItemDownloadComplete;

        [XmlAttribute]
        public int MachineDownloadVersion;

        [XmlAttribute]
        public bool IsMachineDownloadComplete;

        [XmlAttribute]
        public int LastBetindex;
	}

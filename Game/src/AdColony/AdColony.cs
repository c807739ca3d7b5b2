/*
 * Declares enumerations for ad orientation, zone kind, purchase engagement placement and
 * demographic metadata. None of the members has an explicit number, so each takes its position
 * from zero; AdColonyOrientationAll is 2, and reordering members changes any value stored or
 * passed as an integer.
 */
namespace AdColony
{
    public enum AdOrientationType
        {
            AdColonyOrientationPortrait,
            AdColonyOrientationLandscape,
            AdColonyOrientationAll
        }

    public enum AdZoneType
        {
            AdColonyZoneTypeInterstitial,
            AdColonyZoneTypeBanner,
            AdColonyZoneTypeNative
        }

    public enum AdsIAPEngagementType
        {
            AdColonyIAPEngagementEndCard,
            AdColonyIAPEngagementOverlay
        }
    
    public enum AdMetadataGenderType
    {
        Unknown,
        Male,
        Female
    }
    
    public enum AdMetadataMaritalStatusType
    {
        Unknown,
        Single,
        Married
    }
    
    public enum AdMetadataEducationLevelType
    {
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    }
}

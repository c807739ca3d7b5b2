/*
 * Declares banner placement and size enumerations, explicitly numbered from 0, and callback
 * delegates: the public ones take nothing or an error string, and the internal ones add an integer
 * uniqueId.
 */
namespace AudienceNetwork
{
    public enum AdPosition {
     
        CUSTOM = 0,
     
        TOP = 1,
     
        BOTTOM = 2,
    }

    public enum AdSize {
     
        BANNER_HEIGHT_50 = 0,
        
        BANNER_HEIGHT_90 = 1,
        
        RECTANGLE_HEIGHT_250 = 2,
    }
    
    public delegate void FBAdViewBridgeCallback();

    public delegate void FBAdViewBridgeErrorCallback(string error);

    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}

using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Config scene model.
/// </summary>
public class ConfigSceneModel
{
    /// <summary>
    /// The resolution offset.
    /// </summary>
    public const float ResolutionOffset = 88f;
    /// <summary>
    /// The reference resolution X.
    /// </summary>
    public const float ReferenceResolutionX = 720f;
    /// <summary>
    /// The reference resolution Y.
    /// </summary>
    public const float ReferenceResolutionY = 1280f;
    /// <summary>
    /// The pad ratio limit.
    /// </summary>
    public const float PadRatioLimit = 1.7f;

    /// <summary>
    /// The loading.
    /// </summary>
    public const string Loading = "Loading";
    /// <summary>
    /// The home.
    /// </summary>
    public const string Home = "Home";
    /// <summary>
    /// The quit native ad.
    /// </summary>
    public const string QuitNativeAd = "QuitNativeAd";
    /// <summary>
    /// The rate.
    /// </summary>
    public const string Rate = "Rate";
    /// <summary>
    /// The profile.
    /// </summary>
    public const string Profile = "Profile";
    /// <summary>
    /// The store.
    /// </summary>
    public const string Store = "Store";
    /// <summary>
    /// The guide.
    /// </summary>
    public const string Guide = "Guide";
    /// <summary>
    /// The game play.
    /// </summary>
    public const string GamePlay = "GamePlay";
    /// <summary>
    /// The email bonus.
    /// </summary>
    public const string EmailBonus = "EmailBonus";
    /// <summary>
    /// The promote.
    /// </summary>
    public const string Promote = "Promote";
    /// <summary>
    /// The view ad.
    /// </summary>
    public const string RewardAd = "RewardAd";
    /// <summary>
    /// The scene browser.
    /// </summary>
    public const string SceneBrowser = "SceneBrowser";

    /// <summary>
    /// the slot scale value.
    /// </summary>
    public static float SlotScaleValue
    {
        // Steps on height/width: above 1.7 gives 1.0, above 1.55 gives 0.9, else 0.8; e.g. 16:9
        // (1.78) gives 1.0.
        get
        {
            float ratio = Ratio;

            //If the ratio bigger then a limit value like iPad.
            if (ratio > PadRatioLimit)
            {
                return 1.0f;
            }

            //for some tall screen devices like iphoneX
            if (ratio > 1.55f)
            {
                return 0.9f;
            }
            return 0.8f;
        }
    }

    /// <summary>
    /// Gets a value indicating whether this instance is contain notch.
    /// </summary>
    public static bool IsContainNotch
    {
        get
        {
            // Only screens taller than 2:1 can count as notched; e.g. 2436x1125 (2.17) goes on to
            // the device-name check.
            if(Ratio<=2.0f)
                return false;

            List<string> NotchList;
            try
            {
                // Comma-separated names from config; if the config is missing, the catch uses the
                // built-in list.
                NotchList = ConfigSettingModel.Instance.DevicesList.Device.Trim().Split(',').ToList();
            }
            catch (Exception)
            {
                NotchList = new List<string>() { "oppo", "vivo" };
            }
            
            for (int index = 0; index < NotchList.Count; index++)
            {
                string tempValue = NotchList[index].ToLower();
                // Case-insensitive substring match, so an empty entry (e.g. from a trailing comma)
                // matches every device.
                if (SystemInfo.deviceModel.ToLower().Contains(tempValue))
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Gets the ratio height/width.
    /// </summary>
    public static float Ratio
    {
        get
        {
            // Height over width, so a portrait 1280x720 screen gives about 1.78.
            float ratio = Convert.ToSingle(Screen.height) / Screen.width;
            return ratio;
        }
    }

    /// <summary>
    /// Gets the rectify ratio.
    /// </summary>
    public static float RectifyRatio
    {
        get
        {
            // Height/width divided by 16/9 and capped at 1, e.g. 1536x2048 gives 0.75 and
            // 1080x2340 gives 1.
            float rectifyRatio = Convert.ToSingle(Screen.height) / Screen.width / (16.0f / 9.0f);
            if (Math.Abs(rectifyRatio - 1.0f) < 1e-06)
            {
                return 1;
            }
            else if (rectifyRatio < 1)
            {
                return rectifyRatio;
            }
            else
            {
                return 1.0f;
            }
        }
    }
}

/*
 * Downloads ConfigSetting.xml once at start-up, unless the client uses local config, and hands the
 * deserialized result to ConfigSettingModel.SetFromNet. The URL is ServerUrl followed by
 * GameConfig/, the platform name, /tag, ConfigTag and /ConfigSetting.xml. Awake stores the most
 * recently awakened component in the static Instance.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections;
using AssetBundles;

public class NetConfigSettingManager : MonoBehaviour
{
    public static NetConfigSettingManager Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {

        if (!ClientBase.IsConfigSettingLocal)
        {
            StartCoroutine(LoadNetConfigSetting(IdsModel.ServerUrl + "GameConfig/" + Utility.GetPlatformName() + "/" + "tag" + IdsModel.ConfigTag + "/ConfigSetting.xml"));
        }
    }

    IEnumerator LoadNetConfigSetting(string path)
    {
        WWW bundle = new WWW(path);
        yield return bundle;

        // On a download error, null text or a deserialization exception, SetFromNet is never
        // reached, so ConfigSettingModel keeps whatever instance it had.
        if (bundle.error == null)
        {
            if (bundle.text != null)
            {
                try
                {
                    ConfigSetting setting = (ConfigSetting)SerializerHelper.Deserialize(typeof(ConfigSetting), bundle.text);
                    
                    ConfigSettingModel.SetFromNet(setting);
                }
                catch (Exception e)
                {
                    e.Message.ToString();
                }
            }

        }

        // Disposed after the checks, whether or not the config was applied.
        bundle.Dispose();
    }

}

/*
 * Holds the process-wide ConfigSetting. Instance lazily creates a default one, SetFromNet swaps in
 * a downloaded copy, and SlotMachineConfigGet searches its slot machine list by Version. Callers
 * that cached the old reference keep it after SetFromNet replaces the instance.
 */
using System;

public class ConfigSettingModel
{
    public const string ConfigSettingVersionTest = "Test";

    #region Parameters
    static ConfigSetting instance;
    #endregion

    #region Interface
    public static ConfigSetting Instance
    {
		get
		{
			if (instance == null)
			{
				instance = instance = new ConfigSetting();
                // With local config, the flag that SetFromNet sets is raised here too, on first
                // access.
                if(ClientBase.IsConfigSettingLocal) {
                    ClientBase.IsConfigSettingSetFromNet = true;
                }
                
			}
			return instance;
		}
    }

    public static void SetFromNet(ConfigSetting netinstance) {
        // A null download is ignored, so the current instance and the flag stay as they were.
        if (netinstance != null) {
            instance = netinstance;
            ClientBase.IsConfigSettingSetFromNet = true;
        }
    }
    
    public static SlotMachineConfig SlotMachineConfigGet(int version) {
        SlotMachineConfig re = null;
        if (Instance == null || 
            Instance.SlotMachinesConfig == null ||
            Instance.SlotMachinesConfig.SlotMachineConfig == null)
            return re;

        // Returns the first entry whose Version matches, or null when none does or the list is
        // absent.
        for (int i = 0; i < Instance.SlotMachinesConfig.SlotMachineConfig.Count; ++i) {
            if (Instance.SlotMachinesConfig.SlotMachineConfig[i].Version ==
                version) {
                re = Instance.SlotMachinesConfig.SlotMachineConfig[i];
                break;
            }
        }
        
        return re;
    }
    #endregion
}

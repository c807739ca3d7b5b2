// The host's part of the start: what the Unity player and the boot scene (not in the code) would hold.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GameServer;
using Sfs2X;
using UnityEngine;

namespace Player
{
    /// <summary>Builds the boot scene, registers the scenes and prefabs the code loads by name, links the server stand-in.</summary>
    public static class Boot
    {
        public static SlotServer Server;
        public static GameObject Main;

        /// <summary>Scene name → its controller, as the scene files would hold them.</summary>
        static readonly Type[][] Scenes =
        {
            new[] { typeof(HomeControllers) }, new[] { typeof(LoadingControllers) }, new[] { typeof(GamePlayControllers) },
            new[] { typeof(StoreControllers) }, new[] { typeof(PromoteController) }, new[] { typeof(RewardAdController) },
            new[] { typeof(RateControllers) },
        };

        static readonly string[] SceneNames = { "Home", "Loading", "GamePlay", "Store", "Promote", "RewardAd", "Rate" };

        /// <summary>The managers that the boot scene holds on one object kept across scene loads.</summary>
        static readonly Type[] Managers =
        {
            typeof(MainController), typeof(ClientGameSlot), typeof(LoginManager), typeof(NetConfigSettingManager),
            typeof(RewardAdManager), typeof(TimeManager), typeof(WebImageManager), typeof(SlotJackpotManager),
            typeof(NotificationManager), typeof(AppsFlyerManager), typeof(CatchException), typeof(AudioManager),
            typeof(MusicManager), typeof(FBEventManager), typeof(DataAnalysisManager), typeof(ResourceDownloadManager),
            typeof(HomeWorkFlowManager),
        };

        /// <summary>The folder holding Slots.sln, found upwards from the working folder or the program.</summary>
        public static string FindRoot()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Slots.sln"))) return d.FullName;
            throw new DirectoryNotFoundException("Slots.sln not found above " + Directory.GetCurrentDirectory());
        }

        /// <summary>Sets the stand-ins' settings (environment first), registers what the code loads, builds the boot scene.</summary>
        public static void Start(string root)
        {
            Host.Reset();
            string game = Path.Combine(root, "001_AudienceNetwork");
            Host.CdnRoot = Environment.GetEnvironmentVariable("UNITY_CDN_DIR") ?? Path.Combine(game, "Cdn");
            Host.ResourcesRoot = Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(game, "Resources");
            string serverData = Path.Combine(root, "stubs", "GameServer", "Data");
            Server = new SlotServer(serverData);
            SmartFox.ServerLink = Server;

            for (int i = 0; i < SceneNames.Length; i++)
            {
                string name = SceneNames[i];
                Type controller = Scenes[i][0];
                Host.RegisterScene(name, () => new GameObject(name).AddComponent(controller));
            }
            RegisterPrefabs(XDocument.Load(Path.Combine(serverData, "machines.xml")));

            Host.RegisterScene("Boot", () =>
            {
                Main = new GameObject("Main");
                foreach (var type in Managers) Main.AddComponent(type);
            });
            UnityEngine.SceneManagement.SceneManager.LoadScene("Boot");
        }

        static void RegisterPrefabs(XDocument machines)
        {
            foreach (var machine in machines.Root.Elements("Machine"))
            {
                string code = (string)machine.Attribute("code");
                Type controller = typeof(MainController).Assembly.GetType((string)machine.Attribute("controller"));
                Host.RegisterPrefab("SlotMachines/SlotMachine_" + code, go =>
                {
                    go.name = "SlotMachine_" + code;
                    go.AddComponent<RectTransform>();
                    go.AddComponent<ABSlotData>().SlotData = Resources.Load<TextAsset>("SlotData/SlotData_" + code);
                    go.AddComponent<ABSlotSprite>();
                    go.AddComponent<ABSlotSound>();
                    go.AddComponent<ABSlotSymbolPrefab>();
                    go.AddComponent<ABSlotEffectPrefab>();
                    go.AddComponent(controller);
                });
                Host.RegisterPrefab("SlotMachines/SlotMachineItem_" + code, go =>
                {
                    go.name = "SlotMachineItem_" + code;
                    go.AddComponent<RectTransform>();
                    go.AddComponent<ABSlotMachineItem>();
                });
            }
            Host.RegisterPrefab("OneShotPrefabs/WelcomeBonus", go => go.AddComponent<WelcomeBonus>());
            Host.RegisterPrefab("OneShotPrefabs/TryToFacebookLogin", go => go.AddComponent<TryToFBLoginView>());
            Host.RegisterPrefab("OneShotPrefabs/FacebookLoginBonus", go => go.AddComponent<FBLoginBonusView>());
        }
    }
}

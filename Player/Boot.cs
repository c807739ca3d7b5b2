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
            Host.DataPath = Environment.GetEnvironmentVariable("UNITY_DATA_DIR") ?? Path.Combine(root, "Player", "data");
            Host.ResourcesRoot = Environment.GetEnvironmentVariable("UNITY_RESOURCES_DIR") ?? Path.Combine(game, "Resources");
            string serverData = Path.Combine(root, "stubs", "GameServer", "Data");
            Server = new SlotServer(serverData);
            SmartFox.ServerLink = Server;

            // What each scene file holds: its root named after the scene with its controller (popups open over the
            // others), the objects no field points to, and the views kept hidden until the game opens them.
            Scene<HomeControllers>("Home", false, root =>
            {
                Child<TopBar>(root, true);
                Child<SlotMachineItemManager>(root, true).ItemGo = Resources.Load<GameObject>("Home/SlotMachineItem");
                Child<RedeemView>(Child<SettingsView>(root, false).gameObject, false);
                Child<TournamentAdView>(root, false);
                Child<UpdateNotificationView>(root, false);
                Child<WelcomeBackBonusView>(root, false);
                Child<ReceiveAddRewardView>(root, false);
                Child<SlotsTournamentWinner>(root, false);
            });
            Scene<LoadingControllers>("Loading", true, null);
            Scene<GamePlayControllers>("GamePlay", false, root => Child<TopBar>(root, true));
            Scene<StoreControllers>("Store", true, null);
            Scene<PromoteController>("Promote", true, null);
            Scene<RewardAdController>("RewardAd", true, null);
            Scene<RateControllers>("Rate", true, null);
            Host.EmptyFields.Add("SlotMachineItem.ABSlotMachineItem_N");
            RegisterPrefabs(XDocument.Load(Path.Combine(serverData, "machines.xml")));

            Host.RegisterScene("Boot", () =>
            {
                Main = new GameObject("Main");
                foreach (var type in Managers) Main.AddComponent(type);
            });
            UnityEngine.SceneManagement.SceneManager.LoadScene("Boot");
        }

        static void Scene<T>(string name, bool popup, Action<GameObject> content) where T : BaseSceneController
        {
            Host.RegisterScene(name, () =>
            {
                var root = new GameObject(name);
                root.AddComponent<T>().IsPopup = popup;
                if (content != null) content(root);
            });
        }

        static T Child<T>(GameObject parent, bool active) where T : Component
        {
            var go = new GameObject(typeof(T).Name);
            go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go.AddComponent<T>();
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
                    var banner = new GameObject("BannerItemAnimation");
                    banner.transform.SetParent(go.transform, false);
                    banner.AddComponent<Spine.Unity.SkeletonGraphic>();
                    go.AddComponent<ABSlotMachineItem>().BannerItemAnimation = banner;
                });
            }
            Host.RegisterPrefab("Home/SlotMachineItem", go => go.AddComponent<SlotMachineItem>());
            Host.RegisterPrefab("OneShotPrefabs/WelcomeBonus", go => go.AddComponent<WelcomeBonus>());
            Host.RegisterPrefab("OneShotPrefabs/TryToFacebookLogin", go => go.AddComponent<TryToFBLoginView>());
            Host.RegisterPrefab("OneShotPrefabs/FacebookLoginBonus", go => go.AddComponent<FBLoginBonusView>());
        }
    }
}

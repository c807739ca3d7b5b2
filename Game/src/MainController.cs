/*
 * Keeps one persistent controller that fixes the render resolution, saves user data on pause and
 * teardown, and manages additively loaded scenes. NavigateTo either loads a scene additively,
 * after which OnNavigated registers the arriving controller, or reactivates one already
 * registered. Both paths unload every non-forever scene unless the target is a popup, then push
 * the target onto curScenes, which Close pops to return to the previous scene. Escape is passed to
 * the current scene's controller. IAPIntial turns the server's store item list into MarketProduct
 * records, indexes them several ways for lookup, and hands them to IAPManager.
 */
using DG.Tweening;
using ProtoMessage;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityUtilities;

/// <summary>
/// 遊戲核心部分
/// </summary>
public class MainController : MonoBehaviour
{
    /// <summary>
    /// Assigned in the constructor rather than in Awake, so it refers to the most recently
    /// constructed controller; the static DataSave reaches Storage through it.
    /// </summary>
    public static MainController Instance { get; private set; }

    public Storage Storage;

    /// <summary>
    /// Back stack of open scene controllers, oldest first. A popup is pushed on top, a non-popup
    /// navigation clears the stack before pushing, and Close falls back to its last element.
    /// </summary>
    private List<BaseSceneController> curScenes;
    private string currentSceneName;
    public BaseSceneController CurrentScene;

    public Camera MainCamera; //Main Camera

    //FPS Report
    public GameObject FPSView;
    public GameObject ReportView;

    //Scene Browser Open
    public GameObject SceneBrowserView; //欄位開啟上層視窗

    #region Design Content Scale

    /// <summary>
    /// 設計用縮放寬度 0 = 初始設定值
    /// </summary>
    private int scaleWidth = 0;
    /// <summary>
    /// 設計用縮放高度 0 = 初始設定值
    /// </summary>
    private int scaleHeight = 0;
    /// <summary>
    /// Used when the design width is not smaller than the screen width; the resolution is then
    /// scaled so its width becomes 70 percent of the design width.
    /// </summary>
    private const float minDesignScale = 0.7f;

    #endregion Design Content Scale

    #region Market

    /// <summary>
    /// IAPIntial returns early while this is true, and sets it only after the store list is known
    /// to exist.
    /// </summary>
    public bool IsIAPIntial = false;

    public MarketProduct[] IAPProducts;

    /// <summary>
    /// Lookup by server item id. IAPIntial fills it with Dictionary.Add, so a repeated id throws
    /// and stops initialization partway.
    /// </summary>
    public Dictionary<int, MarketProduct> AllMarketProductIdDictionary;
    public Dictionary<string, MarketProduct> AllMarketProductIapDictionary;
    /// <summary>
    /// Holds only SUPER_WHEEL items, keyed by price; two such items with the same price make
    /// Dictionary.Add throw.
    /// </summary>
    public Dictionary<double, MarketProduct> RePurchaseMarketProductDictionary;

    /// <summary>
    /// Groups products by show type cast to ITEM_TYPE, each list in store order;
    /// GetMarketProduct(price, type) and GetMarketProductList read it.
    /// </summary>
    public Dictionary<ITEM_TYPE, List<MarketProduct>> AllMarketProductTypeDictionary;

    #endregion Marker

    [Header("Test")]
    public int TestMachineId = 0;

    public MainController()
    {
        Instance = this;
    }

    private void Awake()
    {
        Application.runInBackground = true;
        // Keeps this object out of the scenes that NavigateTo and Close unload, so unloading them
        // never destroys it.
        DontDestroyOnLoad(gameObject);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Storage = new Storage("__data");
        curScenes = new List<BaseSceneController>();
        currentSceneName = String.Empty;

        Dispatcher.Register("LoginLoading", OnLogin);
    }

    /// <summary>
    /// Maps a scene name to its controller while that scene stays loaded. NavigateTo checks
    /// membership to choose between loading and reactivating, and forever scenes stay in it after
    /// Close.
    /// </summary>
    private readonly Dictionary<string, BaseSceneController> loadedScene = new Dictionary<string, BaseSceneController>();

    // Use this for initialization
    private void Start()
    {
        SetDesignContentScale();

        //顯示FPS與報告
        ReportView.gameObject.SetActive(false);
        SceneBrowserView.gameObject.SetActive(false);
        FPSView.gameObject.SetActive(false);
        UserModel.Instance.LaunchCount++; //記錄啟動次數

        // The login flag follows whether a user id was stored earlier, and it is set before Login
        // runs at the end of Start.
        if (string.IsNullOrEmpty(UserModel.Instance.FacebookUserId))
        {
            ClientBase.IsFacebookLogin = false;
        }
        else
        {
            ClientBase.IsFacebookLogin = true;
        }
        DataAnalysisManager.Instance.AppStartTime = DateTime.Now;

        LoginManager.Instance.Login();
    }

    /// <summary>
    /// 設置設計用縮放讓遊戲最高解析度固定，降低不同機型效能落差問題
    /// </summary>
    public void SetDesignContentScale()
    {
        #region Design Content Scale

        //僅第一次計算

        if (scaleWidth == 0 && scaleHeight == 0)
        {
            // This block runs only once, because both fields stay 0 until a size is chosen. A
            // 1080x2400 display has ratio 0.45, narrower than 720/1280 = 0.5625, so the design
            // becomes 720x1600; 720/1080 is below 1, so 720x1600 is used.
            int screenWidth = Screen.currentResolution.width;
            int screenHeight = Screen.currentResolution.height;

            int designWidth = 720;
            int designHeight = 1280;

            float designScale = (float)designWidth / (float)designHeight;
            float screenScale = (float)screenWidth / (float)screenHeight;

            // The design box is stretched to the screen's aspect ratio. A wider screen keeps the
            // height at 1280 and widens it, and a narrower screen keeps the width at 720 and
            // heightens it.
            if (designScale < screenScale)
            {
                designWidth = Mathf.FloorToInt(designHeight * screenScale);
            }
            else if (designScale > screenScale)
            {
                designHeight = Mathf.FloorToInt(designWidth / screenScale);
            }

            float realScaleWidth = (float)designWidth / (float)screenWidth;
            if (realScaleWidth < 1.0f)
            {
                scaleWidth = designWidth;
                scaleHeight = designHeight;
            }
            else
            {
                // Otherwise the width is tried at 70 percent of the design width. A 640x1136
                // screen gives design 721x1280 and 721*0.7/640 = 0.789, so 504x895 is set. A
                // 480x800 screen gives 768*0.7/480 = 1.12, so both fields stay 0, no resolution is
                // applied, and the next call computes again.
                float newScaleWidth = (float)designWidth * minDesignScale / (float)screenWidth;
                if (newScaleWidth < 1.0f)
                {
                    scaleWidth = Mathf.FloorToInt(screenWidth * newScaleWidth);
                    scaleHeight = Mathf.FloorToInt(screenHeight * newScaleWidth);
                }
            }
        }


        if (scaleWidth > 0 && scaleHeight > 0)
        {
            //若是設定數字不能整除會導致遊戲畫面切換時偏移，畫面會看起來Render模糊

            if (scaleWidth % 2 != 0)
            {
                // Only the width is made even, so 721 becomes 720. The adjusted value is stored,
                // so later calls reuse it and only reapply the size.
                scaleWidth -= 1;
            }
            Debug.LogWarning("SetResolution:  scaleWidth: " + scaleWidth + " ; scaleWidth: " + scaleHeight + "; ### Scale: " + (float)((float)scaleWidth / (float)Screen.width));
            Screen.SetResolution(scaleWidth, scaleHeight, true);
        }
        #endregion Design Content Scale
    }

    #region Unity Auto Event

    private void OnApplicationPause(bool pauseStatus)
    {
        // Unity passes true when the app goes to the background, so data is saved then. On return,
        // the resume time is stored as ticks and saved at once.
        if (pauseStatus)
        {
            DataSave();
        }
        else
        {
            // The resolution is reapplied on resume.
            SetDesignContentScale();

            UserModel.Instance.BecomeActiveTime = DateTime.Now.Ticks;
            UserModel.Instance.Save();
        }
    }

    /// <summary>
    /// Application退出遊戲時觸發
    /// 
    /// 只有IOS有效果
    /// </summary>
    private void OnApplicationExit()
    {
        DataSave();
    }

    public void OnDestroy()
    {
        ClientGameSlot.Instance.Unconnection();

        Dispatcher.Unregister("LoginLoading", OnLogin);

        DataSave();

    }

    /// <summary>
    /// 保存資料
    /// </summary>
    public static void DataSave()
    {
        // Saves user, tournament and storage data in that order. An exception from any of them
        // skips the later saves and is discarded.
        try
        {
            //將修改後資料進行保存
            UserModel.Instance.Save();
            TournamentModel.Instance.Save();
            Instance.Storage.Save();
        }
        catch (Exception exception)
        {
            exception.Message.ToString();
        }
    }

    #endregion Unity Auto Event

    #region Navigate

    /// <summary>
    /// 頁面導航，進行場景管理。
    /// 當頁面的IsForever為True時，不刪除場景內容。
    /// </summary>
    /// <param name="sceneName">場景名稱</param>
    public void NavigateTo(string sceneName)
    {
        //如果場景沒有被進入，則透過場景切換進入
        if (!loadedScene.ContainsKey(sceneName))
        {
            // Only the additive load starts here; curScenes, loadedScene and OnView are handled
            // when OnNavigated receives the new controller.
            SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
            //OnNavigated會在場景進入時被觸發
        }
        else
        {
            //清除堆疊中的場景
            //如果加入的場景為Popup，直接前往即可，避免關閉當前場景
            if (!loadedScene[sceneName].IsPopup)
            {
                // Every non-forever scene in the stack, other than the target by name, is
                // deactivated and unloaded. Forever scenes stay loaded, but curScenes is cleared,
                // so they leave the back stack until they are shown again.
                for (int i = 0; i < curScenes.Count; i++)
                {
                    var scene = curScenes[i];
                    if (scene.name != sceneName && !scene.IsForever)
                    {
                        //關閉場景
                        scene.gameObject.SetActive(false);

                        //關閉場景後重置Camera，以免還是Root而影響之後的坐標計算
                        scene.SetCamera(false);

                        //非常態性的場景，關閉即卸載
                        loadedScene.Remove(scene.name);
                        SceneManager.UnloadScene(scene.name);
                    }
                }
                curScenes.Clear();
                Resources.UnloadUnusedAssets();
                GC.Collect();
            }

            // Removing before adding moves an already stacked scene to the top instead of listing
            // it twice.
            if (curScenes.Contains(loadedScene[sceneName]))
                curScenes.Remove(loadedScene[sceneName]);

            curScenes.Add(loadedScene[sceneName]);
            currentSceneName = sceneName;
            CurrentScene = loadedScene[sceneName];
            loadedScene[sceneName].transform.SetAsLastSibling();
            loadedScene[sceneName].gameObject.SetActive(true);
            loadedScene[sceneName].OnView();
        }

        //使用方法切換場景時，重置Input的讀取狀態，避免Button的click發生連續點擊現象。
        Input.ResetInputAxes();
    }

    /// <summary>
    /// 頁面導航成功後，進行場景管理。
    /// 當頁面的IsForever為True時，不刪除場景內容。
    /// </summary>
    /// <param name="sceneName">場景名稱</param>
    public void OnNavigated(string sceneName, BaseSceneController loadedScene)
    {
        //清除堆疊中的場景
        //如果加入的場景為Popup，直接前往即可，避免關閉當前場景
        if (!loadedScene.IsPopup)
        {
            for (int i = 0; i < curScenes.Count; i++)
            {
                var scene = curScenes[i];
                if (scene.name != sceneName && !scene.IsForever)
                {
                    //關閉場景
                    scene.gameObject.SetActive(false);

                    //關閉場景後重置Camera，以免還是Root而影響之後的坐標計算
                    scene.SetCamera(false);

                    //非常態性的場景，關閉即卸載
                    this.loadedScene.Remove(scene.name);
                    SceneManager.UnloadScene(scene.name);
                }
            }
            Resources.UnloadUnusedAssets();
            GC.Collect();
            curScenes.Clear();
        }

        // The parameter hides the field of the same name, so this. selects the dictionary. The
        // indexer adds or replaces the entry, which lets a later NavigateTo to this name
        // reactivate the scene instead of loading it again; unlike NavigateTo, this path calls
        // neither SetActive nor SetAsLastSibling.
        this.loadedScene[sceneName] = loadedScene;

        if (curScenes.Contains(loadedScene))
            curScenes.Remove(loadedScene);

        curScenes.Add(loadedScene);
        currentSceneName = sceneName;
        CurrentScene = loadedScene;

        loadedScene.OnView();

        //使用方法切換場景時，重置Input的讀取狀態，避免Button的click發生連續點擊現象。
        Input.ResetInputAxes();
    }

    /// <summary>
    /// 關閉當前場景，並回到上一個開啟的場景
    /// </summary>
    /// <param name="loadedScene">場景</param>
    public void Close(BaseSceneController loadedScene)
    {
        loadedScene.gameObject.SetActive(false);

        //關閉場景後重置Camera，以免還是Root而影響之後的坐標計算
        loadedScene.SetCamera(false);

        // The scene always leaves the back stack; only a non-forever one is also unregistered and
        // unloaded asynchronously.
        curScenes.Remove(loadedScene);

        //常態顯示的場景不移除且不能讓loadedScene Contains此場景
        if (!loadedScene.IsForever)
        {
            this.loadedScene.Remove(loadedScene.name);
            SceneManager.UnloadSceneAsync(loadedScene.name);
            Resources.UnloadUnusedAssets();
        }

        //切換回到前一個場景
        if (curScenes.Count > 0)
        {
            // The new current scene is the last one left in curScenes; when none is left,
            // CurrentScene and currentSceneName keep pointing at the closed scene.
            currentSceneName = curScenes[curScenes.Count - 1].name;
            CurrentScene = curScenes[curScenes.Count - 1];
        }

        //使用方法切換場景時，重置Input的讀取狀態，避免Button的click發生連續點擊現象。
        Input.ResetInputAxes();
    }
    #endregion Navigate

    #region [Method] MacnineChange

    /// <summary>
    /// 更換機台，也就是載入並進入某機台
    /// </summary>
    /// <param name="machineId"></param>
    public void ChangeMachine(int machineId)
    {
        StartCoroutine(ChangeMachineAction(machineId));
    }

    /// <summary>
    /// Leaves the current room, then navigates to Home and then to Loading. It polls every half
    /// second until Home's slot item manager exists, is initialized and has started, then
    /// dispatches the download event for machineId and ends.
    /// </summary>
    private IEnumerator ChangeMachineAction(int machineId)
    {
        //離開目前機台Ex: BonusDay

        ClientGameSlot.Instance.RoomExit_LastJoined();

        //故意回到Home目的是要把機台場景砍掉重新下載
        Instance.NavigateTo("Home");
        LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingChangeMachine;
        LoadingControllers.LoadingSlotSpr = null;
        LoadingControllers.IsLoading = true;
        LoadingControllers.isShowMachineIcon = false;
        Instance.NavigateTo("Loading");//場景內一定要設置LoadingControllers的ImgMachine
        //如果等待Homge沒有變化先開始進入
        while (!HomeControllers.Instance || (!HomeControllers.Instance.SlotMachineItemManager_N || !HomeControllers.Instance.SlotMachineItemManager_N.IsIntial || !HomeControllers.Instance.SlotMachineItemManager_N.IsStart))
        {
            // WaitForSeconds uses scaled time, so after SetGameSpeed(0) this wait does not
            // advance.
            yield return new WaitForSeconds(0.5f);
        }

        //開始更換機台

        //通過LoadManager進入機台

        //若改成強制點擊下方機台icon進入，則需要讓Tab的Loading開啟，讓畫面是Loading的圓圈在跑

        SlotEnterMachineEventData eventdata = new SlotEnterMachineEventData();
        eventdata.machineId = machineId;

        {
            Dispatcher.Dispatch("DownLoadMachineInLoading", eventdata);
            yield break;
        }

    }
    #endregion

    /// <summary>
    /// 使用成功登入事件
    /// </summary>
    public IEventData OnLogin(IEventData EventData)
    {
        // A non-null argument is cast directly, so data of another type throws
        // InvalidCastException. Null data or IsToGame false selects login loading, while IsToGame
        // true leaves LoadingControllers as it was; every case then navigates to Loading.
        LoginLoadingEventData _LoginLoadingEventData = null;
        if (EventData != null)
        {
            _LoginLoadingEventData = (LoginLoadingEventData)EventData;
        }
        if (_LoginLoadingEventData != null && _LoginLoadingEventData.IsToGame == true)
        {
        }
        else
        {
            LoadingControllers.LoadingType = LoadingControllers.ELoadingType.LoadingLogin;
            LoadingControllers.IsLoading = true;
        }
        NavigateTo("Loading");
        return null;
    }


    /// <summary>
    /// 進入遊戲啟動IAP
    /// </summary>
    public void IAPIntial()
    {
        if (IsIAPIntial)
        {
            return;
        }

        // If the store list has not arrived, the flag stays false so a later call can retry.
        if (ClientBase.StoreItemsResp_N == null)
        {
            return;
        }
        Debug.Log(string.Format("MainController: IAPIntial"));
        IsIAPIntial = true;

        IAPProducts = new MarketProduct[ClientBase.StoreItemsResp_N.items.Count];

        RePurchaseMarketProductDictionary = new Dictionary<double, MarketProduct>();

        AllMarketProductIdDictionary = new Dictionary<int, MarketProduct>();
        AllMarketProductIapDictionary = new Dictionary<string, MarketProduct>();
        AllMarketProductTypeDictionary = new Dictionary<ITEM_TYPE, List<MarketProduct>>();

        //找出列表中Price最低值
        double MinPrice = 1000.0f;
        // Tracks the cheapest enabled product. Because MinPrice starts at 1000, products priced
        // 1000 or more never qualify; if none qualifies, MinAmount stays 0 and no ExtraPercent is
        // computed.
        double MinAmount = 0.0f;
        for (int i = 0; i < ClientBase.StoreItemsResp_N.items.Count; i++)
        {
            IAPProducts[i] = new MarketProduct();
            IAPProducts[i].Index = i;
            IAPProducts[i].Id = ClientBase.StoreItemsResp_N.items[i].id;
            IAPProducts[i].GooglePlayProductId = ClientBase.StoreItemsResp_N.items[i].iap_id;
            IAPProducts[i].IosStoreProductId = ClientBase.StoreItemsResp_N.items[i].iap_id;
            IAPProducts[i].WindowsStoreProductId = ClientBase.StoreItemsResp_N.items[i].iap_id;
            IAPProducts[i].Type = ProductType.Consumable;
            IAPProducts[i].Description = ClientBase.StoreItemsResp_N.items[i].desc;
            IAPProducts[i].Amount = ClientBase.StoreItemsResp_N.items[i].amount;
            IAPProducts[i].Promotion = ClientBase.StoreItemsResp_N.items[i].promotion;
            IAPProducts[i].Price = ClientBase.StoreItemsResp_N.items[i].price;
            IAPProducts[i].Discount = ClientBase.StoreItemsResp_N.items[i].discount;
            IAPProducts[i].TagType = ClientBase.StoreItemsResp_N.items[i].tag_type;
            IAPProducts[i].IsEnabled = ClientBase.StoreItemsResp_N.items[i].is_enabled;
            IAPProducts[i].ShowType = ClientBase.StoreItemsResp_N.items[i].show_type;
            IAPProducts[i].originalPrice = ClientBase.StoreItemsResp_N.items[i].original_price;
            IAPProducts[i].originalAmount = ClientBase.StoreItemsResp_N.items[i].original_amount;
            AllMarketProductIdDictionary.Add(IAPProducts[i].Id, IAPProducts[i]);
            AllMarketProductIapDictionary.Add(IAPProducts[i].GooglePlayProductId, IAPProducts[i]);

            if (!AllMarketProductTypeDictionary.ContainsKey((ITEM_TYPE)IAPProducts[i].ShowType))
            {
                List<MarketProduct> NewMarketProductList = new List<MarketProduct>();
                AllMarketProductTypeDictionary.Add((ITEM_TYPE)IAPProducts[i].ShowType, NewMarketProductList);
            }
            AllMarketProductTypeDictionary[(ITEM_TYPE)IAPProducts[i].ShowType].Add(IAPProducts[i]);

            if (IAPProducts[i].ShowType == (int)ITEM_TYPE.SUPER_WHEEL)
            {
                RePurchaseMarketProductDictionary.Add(IAPProducts[i].Price, IAPProducts[i]);
            }

            if (IAPProducts[i].IsEnabled && IAPProducts[i].Price < MinPrice)
            {
                MinPrice = IAPProducts[i].Price;
                MinAmount = IAPProducts[i].Amount;
            }
        }

        if (MinAmount > 0)
        {
            //計算ExtraPercent  Amount / Math.Ceiling(Price) / (客戶商品Amount / Math.Ceiling(Price)) - 1
            for (int i = 0; i < IAPProducts.Length; i++)
            {
                if (IAPProducts[i].IsEnabled)
                {
                    // Extra value relative to the cheapest product, per whole price unit. With a
                    // cheapest product of 1000 at 0.99, an item of 6000 at 4.99 gives 6000/5 /
                    // (1000/1) - 1 = 0.2; disabled products keep their default.
                    IAPProducts[i].ExtraPercent = IAPProducts[i].Amount / Math.Ceiling(IAPProducts[i].Price) / (MinAmount / Math.Ceiling(MinPrice)) - 1;
                }
            }
        }

        IAPManager.Initialize(
            new IAPSettings
            {
                //Debug mode
                SandboxEnabled = false,
                GooglePublicKey = @"YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY",
                // Use this to populate your consumables and non-consumables
                Products = IAPProducts,
            }
        );

        IAPManager.Instance.OnPurchaseFailed += Instance_OnPurchaseFailed;
        IAPManager.Instance.OnProcessPurchase += Instance_OnProcessPurchase;
        IAPManager.Instance.OnPurchasingDisabled += Instance_OnPurchasingDisabled;

    }



    public MarketProduct GetMarketProduct(double price, ITEM_TYPE type)
    {
        MarketProduct marketProduct = null;
        // Returns null before products exist or when the type has no group; otherwise it returns
        // the first product of that type whose price is within 0.000001 of the requested one.
        if (IAPProducts == null || IAPProducts.Length == 0)
        {
            return marketProduct;
        }

        List<MarketProduct> products;
        if (!AllMarketProductTypeDictionary.TryGetValue(type, out products))
        {
            return marketProduct;
        }
        foreach (var item in products)
        {
            if (Math.Abs(item.Price - price) < 0.000001)
            {
                marketProduct = item;
                break;
            }
        }
        return marketProduct;
    }

    public List<MarketProduct> GetMarketProductList(ITEM_TYPE type)
    {
        // Returns the stored list itself, not a copy, or null when nothing is grouped or the type
        // is absent.
        List<MarketProduct> products = null;
        if (AllMarketProductTypeDictionary == null || AllMarketProductTypeDictionary.Count == 0)
        {
            return products;
        }

        if (AllMarketProductTypeDictionary.ContainsKey(type))
        {
            products = AllMarketProductTypeDictionary[type];
        }
        return products;
    }

    public MarketProduct GetMarketProduct(int id)
    {
        MarketProduct marketProduct = null;
        if (IAPProducts == null || IAPProducts.Length == 0)
        {
            return marketProduct;
        }

        for (int i = 0; i < IAPProducts.Length; i++)
        {
            if (IAPProducts[i].Id == id)
            {
                marketProduct = IAPProducts[i];
                break;
            }
        }
        return marketProduct;
    }

    private void Instance_OnPurchasingDisabled()
    {
        Debug.Log(string.Format("MainController: OnPurchaseDisabled"));
    }

    private void Instance_OnProcessPurchase(PurchaseEventArgs e)
    {

    }

    /// <summary>
    /// Clears the restore item and promotion type, saves, then broadcasts PurchaseFailed, which
    /// PromoteController handles by hiding its waiting panel.
    /// </summary>
    private void Instance_OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log(string.Format("MainController: OnPurchaseFailed(Product {0}, PurchaseFailureReason {1})", product, reason));
        UserModel.Instance.RestoreItemId = 0;

        //儲存購買類型，促銷狀況
        UserModel.Instance.RestorePromotionType = 0;

        UserModel.Instance.Save();

        Dispatcher.Dispatch("PurchaseFailed");
    }

    /// <summary>
    /// 設置遊戲速度
    /// </summary>
    public void SetGameSpeed(float GameSpeed)
    {
        // Sets the Unity time scale and DOTween's own time scale together so tweens keep pace with
        // scaled time; a value of 0 pauses both.
        Time.timeScale = GameSpeed;
        DOTween.timeScale = GameSpeed;
    }

    private void Update()
    {
        // Escape is the Android back button. Nothing happens when currentSceneName has no loaded
        // controller, as at start-up when it is empty.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BaseSceneController scene;
            if (loadedScene.TryGetValue(currentSceneName, out scene))
            {
                scene.OnBackKeyPressed();
            }
        }
    }

    public enum LobbyStatus
    {
        Home,
        Loading,
    }

    /// <summary>
    /// Store items' integer show_type values are cast to these members, so each number is what a
    /// show type is matched against.
    /// </summary>
    public enum ITEM_TYPE
    {
        NONE,
        STORE = 1,
        SPECIAL_OFFER = 2,//優惠方案
        SELECTED_OFFER = 3,
        SUPER_SALE = 4,//Super Sale
        LEVEL_UP_BOOSTER = 5,
        SUPER_WHEEL = 6,
        MEGA_OFFER = 7,
        BOTTOM_OUT_OFFER = 8,
        BACK_HALL_NO_PAY = 9,
        BACK_HALL_PAYED = 10,
        REMOVE_ADS = 11,
        FESTIVAL_SALE = 12,
        FORTUNE_BOOSTER = 13,
        INBOX_OFFER = 14,
        BANKRUPTCY_SALE2 = 15,

    }
}

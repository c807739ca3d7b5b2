/*
 * Runs the repurchase offer: the product and price are shown, a buy starts a store purchase, and a
 * successful purchase spins a prize wheel while the server is asked for the result. The wheel
 * keeps turning in linear laps until the PlayRebuyResp event marks the result as received. It then
 * decelerates onto the segment the server chose and reveals the multiplier and winnings. The chips
 * update from the server is held until the spin completes plus 4.5 s, then handed to the store
 * flow or dispatched directly. Handlers are registered in onShowView and removed in OnDisable, so
 * they only fire while the view is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ProtoMessage;
using UnityEngine;
using UnityEngine.UI;

public class RePurchaseView : MonoBehaviour
{
    private MarketProduct CurMarketProduct;
    private long creditNumber;
    private double price;

    [SerializeField]
    private Text priceText1;

    [SerializeField]
    private Text priceText2;

    [SerializeField]
    private Text creditText;

    [SerializeField]
    private Text qText1;

    [SerializeField]
    private Transform resultTransform;

    [SerializeField]
    private Text resultText;

    [Space(10)]
    [SerializeField]
    private Button closeButton;

    [SerializeField]
    private Button buyButton;

    [SerializeField]
    private Button fullAreaButton;

    [SerializeField]
    private Transform wheelPanel;

    [SerializeField]
    private List<Text> wheelPanelTextList;

    /// <summary>
    /// Set by OnPlayReBuyData. At the end of each lap, WheelRotateComplete reads it to choose
    /// between another lap and decelerating.
    /// </summary>
    private bool isReceiveReBuyData;
    /// <summary>
    /// Set when the wheel has fully stopped; DelayHandleUpdateUserRePurchaseChips waits on it.
    /// </summary>
    private bool isSpinComplete;

    private PlayRebuyResp playRebuyResp;
    private GetRebuyConfigResp getRebuyConfigResp;


    [SerializeField]
    private CoinCollectEffect coinCollectEffect;

    /// <summary>
    /// Offset past the segment centre that WheelPrepareToStop rotates back out. WheelRotateComplete
    /// sets it to 0, which makes that recovery empty.
    /// </summary>
    private float StopRotationRandom;

    #region Static Settings

    [Space(10)]
    private readonly float StartSpinSpeed = 360.0f;

    /// <summary>
    /// All speeds are degrees per second: 360 for the first spin, 105 for deceleration, 540 for
    /// waiting laps and 10 for recovery.
    /// </summary>
    private readonly float StopSpinSpeed = 360.0f / 360 * 105;

    private readonly float WaitResultSpinSpeed = 360.0f / 360 * 540;

    private readonly float RecoverSpinSpeed = 360.0f / 360 * 10;

    #endregion

    #region Init && Ctor

    public void SetProductData(MarketProduct marketProduct, long creditNumber, double price){
        this.CurMarketProduct = marketProduct;
        this.creditNumber = creditNumber;
        this.price = price;
        priceText1.text = "$" + price.ToString();
        priceText2.text = "$" + price.ToString();
        creditText.text = creditNumber.NormalNumberString(7);
    }

    private void OnDisable(){
        Dispatcher.Unregister("PlayRebuyResp", this.OnPlayReBuyData);
        Dispatcher.Unregister("PurchaseSuccess", OnPurchaseSucess);
        Dispatcher.Unregister("PurchaseFailed", OnPurchaseFailed);
        Dispatcher.Unregister("Svr_UpdateUserRePurchaseChips", OnUpdateUserRePurchaseChips);
    }

    public void onShowView()
    {
        Dispatcher.Register("PlayRebuyResp", this.OnPlayReBuyData);
        Dispatcher.Register("PurchaseSuccess", OnPurchaseSucess);
        Dispatcher.Register("PurchaseFailed", OnPurchaseFailed);
        Dispatcher.Register("Svr_UpdateUserRePurchaseChips", OnUpdateUserRePurchaseChips);

        gameObject.SetActive(true);
        buyButton.gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
        this.Init();
    }

    // Init
    private void Init(){

        this.qText1.text = "?";
        this.resultTransform.gameObject.SetActive(true);
        this.resultText.gameObject.SetActive(false);

        this.isReceiveReBuyData = false;
        this.isSpinComplete = false;

        this.buyButton.interactable = true;
        this.fullAreaButton.interactable = true;

        // 146.25 is 6.5 segments of 22.5 degrees, so the wheel starts on a segment centre.
        this.wheelPanel.transform.localEulerAngles = new Vector3(0,0,146.25f);

        if (ClientBase.GetRebuyConfigResp != null){ // 获得Server传递过来的Regular Purchase 转盘配置
            getRebuyConfigResp = ClientBase.GetRebuyConfigResp;
        }

        // Positions are 1-based wheel slots, so slot p writes wheelPanelTextList[p - 1]. The text
        // list count bounds the loop, so positions and multiples need at least that many entries.
        for (int i = 0; i < wheelPanelTextList.Count; i++){ // 动态设置 转盘数值
            wheelPanelTextList[getRebuyConfigResp.positions[i]-1].text = "X" + getRebuyConfigResp.multiples[i]; 
            // A multiple of 10, compared with a tolerance because it is a double, gets a larger
            // font and a fixed offset.
            if (Math.Abs(getRebuyConfigResp.multiples[i] - 10.0) < 0.000001)
            {
                wheelPanelTextList[getRebuyConfigResp.positions[i] - 1].fontSize = 40;
                wheelPanelTextList[getRebuyConfigResp.positions[i]-1].GetComponent<RectTransform>().anchoredPosition = new Vector2(1.1f,162f);
            }

        }
    }

    private void Update()
    {
       
    }

    #endregion

    #region Event Register

    public IEventData OnPlayReBuyData(IEventData EventData) // 在接受到PlayReBuyData的时候;
    {
        // The flag is set even if ClientBase.PlayRebuyResp is null, and WheelRotateComplete reads
        // the response again when it decelerates.
        this.isReceiveReBuyData = true;
        if (ClientBase.PlayRebuyResp != null){ // 获取Server传输的PlayRebuyResp的值
            playRebuyResp = ClientBase.PlayRebuyResp;
        }
        return null;
    }

    public IEventData OnPurchaseSucess(IEventData EventData) // 在购买成功的时候，跳转到轮盘界面
    {   
        PlayReBuy();
        return null;
    }

    public IEventData OnPurchaseFailed(IEventData EventData) // 在购买失败的时候
    {
        this.buyButton.interactable = true;
        this.fullAreaButton.interactable = true;
        return null;
    }


    // 结账游戏("付费成功开始转动")
    private void PlayReBuy(){
        if (!isReceiveReBuyData){ // 如果Server端没有返回PlayReBuyData, 转动
            ClientGameSlot.Instance.PlayRebuy(this.creditNumber); // PlayReBuy 用得到的StoreID直接获取跟购买真实金币数目获取Rebuy的奖励
            // Three turns: the wheel rotates to z = -1080 in 1080 / 360 = 3 s, easing in, then
            // checks for the result.
            var turns = 3;
            this.wheelPanel.transform.DOKill();
            this.wheelPanel.transform.DORotate(new Vector3(0 , 0, -360 * turns), (360 * turns) / StartSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.InSine).OnComplete(WheelRotateComplete);
        }
    }

    public IEventData OnUpdateUserRePurchaseChips(IEventData EventData) // 通过Server端返回的跑出来的RePurchase的Chip值，合并事件，充值用户金额
    {
        // Returns at once; the chips event is applied later by the coroutine.
        StartCoroutine(DelayHandleUpdateUserRePurchaseChips(EventData));
        return null;
    }

    private IEnumerator DelayHandleUpdateUserRePurchaseChips(IEventData EventData){
        // Waits for the wheel to stop, then 4.5 s of real time that ignores the time scale.
        yield return new WaitUntil(() => (isSpinComplete == true));
        yield return new WaitForSecondsRealtime(4.5f);
        StoreControllers.Instance.OnBackKeyPressed();
        gameObject.SetActive(false);

        // With a purchase record present, the chips update is attached to it and the store opens
        // in PurchaseSuccess mode. Otherwise it is dispatched on its own as Svr_ChipsUpdate.
        if (ClientBase.Svr_StoreBuySucessEventData_N != null) { // 将FinalCoin的值放入到StoreBuyEventData中，之后再StoreBuy中，做统一处理
           ClientBase.Svr_StoreBuySucessEventData_N.Svr_ChipsUpdateEventData_N = (Svr_ChipsUpdateEventData)EventData;
           StoreControllers.ViewType = "PurchaseSuccess";
           MainController.Instance.NavigateTo("Store"); // 切换界面
        } else {
           Dispatcher.Dispatch("Svr_ChipsUpdate", (Svr_ChipsUpdateEventData)EventData);
        }
    }

    #endregion

    #region Button

    public void OnBuyButtonClicked()
    {
        if (!ClientGameSlot.Instance.checkInternetIsOpen())
        {
            return;
        }

        // Both buttons stay disabled until PurchaseFailed re-enables them, and meanwhile
        // OnCloseButtonClicked does nothing.
        this.buyButton.interactable = false;
        this.fullAreaButton.interactable = false;

        if (ClientBase.OrderReq == null)
            ClientBase.OrderReq = new OrderReq();
        ClientBase.OrderReq.item_id = this.CurMarketProduct.Id;
        UserModel.Instance.CountryRefresh();
        ClientBase.OrderReq.region = UserModel.Instance.Country;
        ClientBase.OrderReq.buy_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        UnityUtilities.IAPManager.Instance.Purchase(this.CurMarketProduct.Id.ToString(), string.Empty);
        Dispatcher.Dispatch("PurchaseStart");

        if (ClientBase.Svr_StoreBuySucessEventData_N == null)
            ClientBase.Svr_StoreBuySucessEventData_N = new Svr_StoreBuySucessEventData();
        ClientBase.Svr_StoreBuySucessEventData_N.IsRestore = false;
        AudioManager.PlayOnShoot("btn", 1);

    }

    public void OnCloseButtonClicked()
    {
        // A disabled buy button means a purchase is under way, so closing is ignored.
        if (!this.buyButton.interactable) return;

        StoreControllers.Instance.StoreView.gameObject.SetActive(false);
        gameObject.SetActive(false);

        StoreControllers.ViewType = "RePurchaseQuit";
        // The quit view receives the same credit number and price and shows the credits multiplied
        // by ten.
        StoreControllers.Instance.RePurchaseQuitView_N.SetNumberText(creditNumber, price);
        MainController.Instance.NavigateTo("Store");

    }

    #endregion

    #region Rotation

    private void WheelRotateComplete() // 转动完成后执行操作
    {
        if (isReceiveReBuyData == true) // 如果Server端生成了isReceiveReBuyData数据
        {
            Debug.LogWarning("isReceiveReBuyData, And Start to Decelerate ! ! !");
            this.wheelPanel.transform.DOKill();

            #region 缓停 
            StopRotationRandom = 0;
            playRebuyResp = ClientBase.PlayRebuyResp; // 获取Server传输的PlayRebuyResp的值
            // With 16 segments of 22.5 degrees, 11.25 centres the stop in the chosen one. For
            // example, position 3 gives 2 × 22.5 + 11.25 = 56.25, so the wheel turns to z =
            // -663.75 over (720 - 56.25) / 105 ≈ 6.3 s.
            var Value = (playRebuyResp.position - 1) * 22.5f + StopRotationRandom + 11.25f; // 11.25 is the half of the 22.5

            wheelPanel.transform.DORotate(new Vector3(0 , 0, -720 + Value), (720f - Value) / StopSpinSpeed, RotateMode.FastBeyond360)
            .SetEase(Ease.OutExpo).OnComplete(WheelPrepareToStop);
            #endregion

        }
        else // 如果Server端还没有返回服务端信息,直接变成线性(就是设定变成转动无限圈)
        {
            this.wheelPanel.transform.DOKill();
            // Without a result, the wheel turns to z = -720 over 720 / 540 ≈ 1.33 s and calls this
            // method again, looping until the flag is set.
            wheelPanel.transform.DORotate(new Vector3(0 , 0, -720), 720f / WaitResultSpinSpeed, RotateMode.FastBeyond360).SetEase(Ease.Linear).OnComplete(WheelRotateComplete);
        }
    }

    // 停止操作的缓停前准备操作
    private void WheelPrepareToStop()
    {
        this.wheelPanel.transform.DOKill();
        // Rotates by -StopRotationRandom relative to the current angle at 10 degrees per second.
        // With the offset at 0 the tween has zero length and duration.
        wheelPanel.transform.DORotate(new Vector3(0,0, -StopRotationRandom), StopRotationRandom / RecoverSpinSpeed, RotateMode.LocalAxisAdd).SetEase(Ease.InExpo).OnComplete(WheelSpinningStop);
    }

    // 停止操作
    private void WheelSpinningStop()
    {
        // Set first so the waiting chips coroutine can start its 4.5 s delay.
        this.isSpinComplete = true;

        this.buyButton.gameObject.SetActive(false);
        this.closeButton.gameObject.SetActive(false);
        Debug.LogWarning("mul = " + playRebuyResp.mul + " ; position = " + playRebuyResp.position + " ; win = " + playRebuyResp.win);
        StartCoroutine(DelayShowTextEffect());
    }

    private IEnumerator DelayShowTextEffect(){

        // Uses scaled time: after 1 s the multiplier appears, and 0.8 s later the result text
        // replaces the mark. The winnings then count up from 0 over 1.5 s.
        yield return new WaitForSeconds(1.0f);
        this.qText1.text = playRebuyResp.mul.ToString();

        yield return new WaitForSeconds(0.8f);
        this.resultTransform.gameObject.SetActive(false);
        this.resultText.gameObject.SetActive(true);

        DOTween.To(() => 0L, (long x) => { resultText.text = (x).NormalNumberString(9); }, playRebuyResp.win, 1.5f);


    }

    #endregion
}

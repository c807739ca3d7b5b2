/*
 * Fills a promotion panel whose layout comes from a per-machine config. LoadBackground looks up
 * the MachineSaleUIConfig for ClientBase.LastJoinMachineId, and RefreshView writes the chosen
 * product's amount, price, original values and rounded bonus percent into the texts. When a config
 * is found, RefreshView also places and styles the background, buttons, chips, old values, price
 * and sale badges from comma-separated config strings. A random show type decides whether the old
 * price, the old chip amount or a sale badge is shown. Products are chosen as in the other
 * promotion views: a saved rotation for happy hour packs and a bet-based threshold otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 这是推荐界面中的推荐活动的界面显示
/// </summary>
public class MegaOfferView : PromoteBaseView
{
    /// <summary>
    /// The declared order gives OLD_PRICE 0, OLD_CREDITS 1 and SALE_ICON 2, the same numbers
    /// RefreshView compares showType with.
    /// </summary>
    public enum MegaOfferShowType
    {
        OLD_PRICE,
        OLD_CREDITS,
        SALE_ICON
    }

    public Button CloseBtn;
    public Button BuyBtn;
    public Text WasText;
    public Text OldText;
    public Text BuyBtnText;
    public Text OldPrice;
    /// <summary>
    /// Three sale badge variants; the config's SaleType chooses which one appears when the show
    /// type is 2.
    /// </summary>
    public Image SaleIcon1;
    public Text SaleText1;
    public Image SaleIcon2;
    public Text SaleText2;
    public Image SaleIcon3;
    public Text SaleText3;

    /// <summary>
    /// Set only when a config matches the last joined machine; otherwise the previous value stays,
    /// and it is null until the first match.
    /// </summary>
    private MachineSaleUIConfig UIConfig;

    /// <summary>
    /// 按照当前的条件刷新当前界面
    /// </summary>
    public override void RefreshView()
    {
        // Runs first so UIConfig reflects the current machine before any layout is applied.
        LoadBackground();

        var item = GetItem();
        if (item != null)
        {
            ChipsText.text = ((long)item.Amount).NormalNumberString();
            PriceText.text = "FOR ONLY $" + item.Price.ToString("N2");
            item_id = item.Id;
            iap_id = item.GooglePlayProductId;

            OldText.text = item.originalAmount.NormalNumberString();
            OldPrice.text = "$" + item.originalPrice.ToString("N2");
            // Bonus percent over the original amount, rounded to the nearest multiple of 5 (a raw
            // 23 becomes 25), shared by all three badges.
            double sale = ((item.Amount - item.originalAmount) / item.originalAmount) * 100f;
            sale = Math.Round(sale / 5f) * 5f;
            SaleText1.text = "+" + sale.ToString("N0") + "%";
            SaleText2.text = "+" + sale.ToString("N0") + "%";
            SaleText3.text = "+" + sale.ToString("N0") + "%";

            // Without a config only the texts change; positions, sizes, colours and visibility
            // keep whatever they were last set to.
            if (UIConfig != null)
            {
                // Gives 0, 1 or 2, following the enum order: 0 shows the old price, 1 the old chip
                // amount and 2 a sale badge.
                int showType = UnityEngine.Random.Range(0, 3);

                // Positions are "x,y" strings of integers, so "120,-45" puts the background at
                // (120, -45, 0); any other number of parts leaves it unchanged.
                string[] bgPos = UIConfig.BgPos.Split(',');
                if (bgPos.Length == 2)
                {
                    ImageBg.transform.localPosition = new Vector3(int.Parse(bgPos[0]), int.Parse(bgPos[1]));
                }
                string[] closePos = UIConfig.CloseBtnPos.Split(',');
                if (closePos.Length == 2)
                {
                    CloseBtn.transform.localPosition = new Vector3(int.Parse(closePos[0]), int.Parse(closePos[1]));
                }
                string[] buyBtnPos = UIConfig.BuyBtnPos.Split(',');
                if (buyBtnPos.Length == 2)
                {
                    BuyBtn.transform.localPosition = new Vector3(int.Parse(buyBtnPos[0]), int.Parse(buyBtnPos[1]));
                }
                // Font size and label text are applied exactly as the config gives them.
                int buyBtnTextFont = UIConfig.BuyTextFont;
                BuyBtnText.fontSize = buyBtnTextFont;
                string buyText = UIConfig.BuyBtnText;
                BuyBtnText.text = buyText;
                string[] buyBtnSize = UIConfig.BuyBtnSize.Split(',');
                if (buyBtnSize.Length == 2)
                {
                    // Button size uses the same two-integer format, written to sizeDelta as width
                    // and height.
                    BuyBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(int.Parse(buyBtnSize[0]), int.Parse(buyBtnSize[1]));
                }

                // Chip position and scale start with the set for show type 2, and types 1 and 0
                // switch to their own sets. The scale is applied even when the position string
                // does not split into two parts.
                string[] chipsPos = UIConfig.ChipsPos3.Split(',');
                float chipsScale = UIConfig.ChipsScale3;
                if (showType==1)
                {
                    chipsPos = UIConfig.ChipsPos2.Split(',');
                    chipsScale = UIConfig.ChipsScale2;
                }else if (showType == 0)
                {
                    chipsPos = UIConfig.ChipsPos.Split(',');
                    chipsScale = UIConfig.ChipsScale;
                }
                if (chipsPos.Length == 2)
                {
                    ChipsText.transform.localPosition = new Vector3(int.Parse(chipsPos[0]), int.Parse(chipsPos[1]));
                }
                ChipsText.transform.localScale = Vector3.one * chipsScale;

                // Colours are "r,g,b" strings with values from 0 to 255, divided into Unity's 0 to
                // 1 range with full alpha: "255,128,0" gives (1, about 0.502, 0, 1).
                string[] wasColor = UIConfig.WasColor.Split(',');
                if (wasColor.Length == 3)
                {
                    WasText.color = new Color(float.Parse(wasColor[0]) / 255.0f, float.Parse(wasColor[1]) / 255.0f, float.Parse(wasColor[2]) / 255.0f, 1);
                }
                string[] wasOutlineColor = UIConfig.WasOutlineColor.Split(',');
                if (wasOutlineColor.Length == 3)
                {
                    // The outline component is optional; without one, the outline colour is
                    // skipped.
                    Outline outline = WasText.GetComponent<Outline>();
                    if (outline != null)
                    {
                        outline.effectColor = new Color(float.Parse(wasOutlineColor[0]) / 255.0f, float.Parse(wasOutlineColor[1]) / 255.0f, float.Parse(wasOutlineColor[2]) / 255.0f, 1);
                    }
                }
                int wasFont = UIConfig.WasFont;
                WasText.fontSize = wasFont;
                string[] wasPos = UIConfig.WasPos.Split(',');
                if (wasPos.Length == 2)
                {
                    WasText.transform.localPosition = new Vector3(int.Parse(wasPos[0]), int.Parse(wasPos[1]));
                }

                string[] oldPriceColor = UIConfig.OldPriceColor.Split(',');
                if (oldPriceColor.Length == 3)
                {
                    OldPrice.color = new Color(float.Parse(oldPriceColor[0]) / 255.0f, float.Parse(oldPriceColor[1]) / 255.0f, float.Parse(oldPriceColor[2]) / 255.0f, 1);
                }
                int oldPriceFont = UIConfig.OldPriceFont;
                OldPrice.fontSize = oldPriceFont;
                string[] oldPricePos = UIConfig.OldPricePos.Split(',');
                if (oldPricePos.Length == 2)
                {
                    OldPrice.transform.localPosition = new Vector3(int.Parse(oldPricePos[0]), int.Parse(oldPricePos[1]));
                }

                // The "was" label and the old price appear only for show type 0.
                if (showType==0)
                {
                    WasText.gameObject.SetActive(true);
                    OldPrice.gameObject.SetActive(true);
                }
                else
                {
                    WasText.gameObject.SetActive(false);
                    OldPrice.gameObject.SetActive(false);
                }

                string[] oldChipsColor = UIConfig.OldChipsColor.Split(',');
                if (oldChipsColor.Length == 3)
                {
                    OldText.color = new Color(float.Parse(oldChipsColor[0]) / 255.0f, float.Parse(oldChipsColor[1]) / 255.0f, float.Parse(oldChipsColor[2]) / 255.0f, 1);
                }
                int oldChipsFont = UIConfig.OldChipsFont;
                OldText.fontSize = oldChipsFont;
                string[] oldChipsPos = UIConfig.OldChipsPos.Split(',');
                if (oldChipsPos.Length == 2)
                {
                    OldText.transform.localPosition = new Vector3(int.Parse(oldChipsPos[0]), int.Parse(oldChipsPos[1]));
                }

                // The old chip amount appears only for show type 1.
                if (showType == 1)
                {
                    OldText.gameObject.SetActive(true);
                }else 
                {
                    OldText.gameObject.SetActive(false);
                }

                string[] priceColor = UIConfig.PriceColor.Split(',');
                if (priceColor.Length == 3)
                {
                    PriceText.color = new Color(float.Parse(priceColor[0]) / 255.0f, float.Parse(priceColor[1]) / 255.0f, float.Parse(priceColor[2]) / 255.0f, 1);
                }
                int priceFont = UIConfig.PriceFont;
                PriceText.fontSize = priceFont;
                string[] priceColorPos = UIConfig.PricePos.Split(',');
                // Show types 1 and 2 place the price at PricePos2.
                if (showType != 0)
                {
                    priceColorPos = UIConfig.PricePos2.Split(',');
                }
                if (priceColorPos.Length == 2)
                {
                    PriceText.transform.localPosition = new Vector3(int.Parse(priceColorPos[0]), int.Parse(priceColorPos[1]));
                }
                string[] priceOutlineColor = UIConfig.PriceOutlineColor.Split(',');
                if (priceOutlineColor.Length == 3)
                {
                    Outline btnOutline = PriceText.GetComponent<Outline>();
                    if (btnOutline != null)
                    {
                        btnOutline.effectColor = new Color(float.Parse(priceOutlineColor[0]) / 255.0f, float.Parse(priceOutlineColor[1]) / 255.0f, float.Parse(priceOutlineColor[2]) / 255.0f, 1);
                        // Compares the raw config strings: when the outline and text colours are
                        // written identically, the outline offset drops to zero. Otherwise it is
                        // 1.5 right and 1.5 down.
                        if (UIConfig.PriceOutlineColor==UIConfig.PriceColor)
                        {
                            btnOutline.effectDistance = new Vector2(0, 0);
                        }else
                        {
                            btnOutline.effectDistance = new Vector2(1.5f, -1.5f);
                        }
                    }
                }

                // All badges are hidden first, so show types 0 and 1 end with none and type 2
                // shows at most the chosen one.
                SaleIcon1.gameObject.SetActive(false); 
                SaleIcon2.gameObject.SetActive(false); 
                SaleIcon3.gameObject.SetActive(false);
                if (showType==2)
                {
                    string[] salePos = UIConfig.SalePos.Split(',');
                    if (salePos.Length == 2)
                    {
                        float saleScale = UIConfig.SaleScale;
                        int saleType = UIConfig.SaleType;
                        // SaleType 1 and 2 choose the first two badges; any other value, including
                        // 0, uses the third.
                        if (saleType == 1)
                        {
                            SaleIcon1.transform.localPosition = new Vector3(int.Parse(salePos[0]), int.Parse(salePos[1]));
                            SaleIcon1.gameObject.SetActive(true);
                            SaleIcon1.transform.localScale = Vector3.one * saleScale;
                        }
                        else if (saleType == 2)
                        {
                            SaleIcon2.transform.localPosition = new Vector3(int.Parse(salePos[0]), int.Parse(salePos[1]));
                            SaleIcon2.gameObject.SetActive(true);
                            SaleIcon2.transform.localScale = Vector3.one * saleScale;
                        }else
                        {
                            SaleIcon3.transform.localPosition = new Vector3(int.Parse(salePos[0]), int.Parse(salePos[1]));
                            SaleIcon3.gameObject.SetActive(true);
                            SaleIcon3.transform.localScale = Vector3.one * saleScale;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear search for the first config whose MachineId equals the last joined machine; with no
    /// match, UIConfig is left as it was.
    /// </summary>
    public override void LoadBackground()
    {
        var machineUIConfigList = ConfigSettingModel.Instance.MachineSaleUIConfigList.MachineSaleUIConfig;
        for (int i =0; i<machineUIConfigList.Count; i++)
        {
            if (machineUIConfigList[i].MachineId==ClientBase.LastJoinMachineId)
            {
                UIConfig = machineUIConfigList[i];
                break;
            }
        }   
    }

    /// <summary>
    /// Chooses the product to show from the price-sorted list for ViewType, returning null when
    /// that list is empty.
    /// </summary>
    private MarketProduct GetItem()
    {
        MarketProduct tempMarketProduct = null;
        var itemList = GetItemList();
        // Sorts the shared dictionary list in place, cheapest first.
        itemList.Sort((MarketProduct p1, MarketProduct p2) => p1.Price.CompareTo(p2.Price));
        if (itemList != null && itemList.Count > 0)
        {
            if (ViewType == PromoteController.PROMOTE_VIEW_TYPE.HAPPY_HOUR_PACK)
            {
                if (ClientBase.GetUserProfileResp_N != null && ClientBase.GetUserProfileResp_N.pay_times <= 0)
                {
                    // A negative counter is reset because C# % keeps the sign and would otherwise
                    // give a negative index.
                    if (UserModel.Instance.HappyHourForNoPayShowCount < 0)
                    {
                        UserModel.Instance.HappyHourForNoPayShowCount = 0;
                    }
                    // Rotates through the no-pay list: with the counter at 4 and three products,
                    // index 1 is shown and the counter is saved as 5.
                    int showIndex = UserModel.Instance.HappyHourForNoPayShowCount % itemList.Count;
                    tempMarketProduct = itemList[showIndex];
                    UserModel.Instance.HappyHourForNoPayShowCount++;
                    UserModel.Instance.Save();
                }
                else
                {
                    if (UserModel.Instance.HappyHourForPayedShowCount < 0)
                    {
                        UserModel.Instance.HappyHourForPayedShowCount = 0;
                    }
                    // A positive no-pay counter means no-pay offers were shown earlier. The paid
                    // rotation restarts at the first paid product priced above the last no-pay
                    // product shown, and the counter is cleared so this happens once. Example:
                    // no-pay prices 0.99, 1.99 with counter 3 point at 0.99; paid prices 0.99,
                    // 2.99, 4.99 then start at index 1.
                    if (UserModel.Instance.HappyHourForNoPayShowCount > 0)
                    {
                        var noPayList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.BACK_HALL_NO_PAY];
                        MarketProduct noPayItem = noPayList[(UserModel.Instance.HappyHourForNoPayShowCount - 1) % noPayList.Count];
                        for (int i = 0; i < itemList.Count; i++)
                        {
                            if (noPayItem.Price < itemList[i].Price)
                            {
                                UserModel.Instance.HappyHourForPayedShowCount = i;
                                break;
                            }
                        }
                        UserModel.Instance.HappyHourForNoPayShowCount = 0;
                    }
                    // The same rotation runs over the paid list, starting at the index chosen
                    // above when that step applied.
                    int showIndex = UserModel.Instance.HappyHourForPayedShowCount % itemList.Count;
                    tempMarketProduct = itemList[showIndex];
                    UserModel.Instance.HappyHourForPayedShowCount++;
                    UserModel.Instance.Save(false);
                }
            }
            else
            {
                // Takes the cheapest product whose amount exceeds 200 spins at the current bet,
                // falling back to the most expensive. Example: a bet of 5,000 needs more than
                // 1,000,000; with no bet data the bet is 0, so any positive amount qualifies.
                int currentBet = 0;
                if (SlotMachineController.Instance.BetEventDataN != null)
                {
                    currentBet = SlotMachineController.Instance.BetEventDataN.Bet;
                }
                int spinCount = 200;
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].Amount > spinCount * currentBet)
                    {
                        tempMarketProduct = itemList[i];
                        break;
                    }
                }
                if (tempMarketProduct == null)
                {
                    tempMarketProduct = itemList[itemList.Count - 1];
                }
            }
        }
        return tempMarketProduct;
    }

    /// <summary>
    /// Maps ViewType to a product list from MainController; other view types return null.
    /// </summary>
    private List<MarketProduct> GetItemList()
    {
        List<MarketProduct> itemList = null;
        switch (ViewType)
        {
            case PromoteController.PROMOTE_VIEW_TYPE.MEGA_OFFER:
                itemList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.MEGA_OFFER];
                break;
            case PromoteController.PROMOTE_VIEW_TYPE.LEVEL_UP_BOOSTER:
                itemList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.LEVEL_UP_BOOSTER];
                break;
            case PromoteController.PROMOTE_VIEW_TYPE.HAPPY_HOUR_PACK:
                // Users with at least one payment get the paid list; a missing profile counts as
                // no payment.
                if (ClientBase.GetUserProfileResp_N != null && ClientBase.GetUserProfileResp_N.pay_times > 0)
                {
                    itemList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.BACK_HALL_PAYED];
                }
                else
                {
                    itemList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.BACK_HALL_NO_PAY];
                }

                break;
            default:
                break;
        }
        return itemList;
    }

    /// <summary>
    /// 界面关闭动画结束之后要执行的一些操作，比如升级大礼是升级大礼的关闭特殊操作
    /// </summary>
    public override void AfterCloseView()
    {
        // Closing a level-up booster also starts its cooldown and signals the end of the level-up
        // effect. Every type then dispatches CommonPromotionClose before the base handler runs.
        if (ViewType == PromoteController.PROMOTE_VIEW_TYPE.LEVEL_UP_BOOSTER)
        {
            RewardAdManager.Instance.StartLevelupBoostCooldownTime();
            Dispatcher.Dispatch("LevelUpEffectEnd");
        }
        Dispatcher.Dispatch("CommonPromotionClose");
        base.AfterCloseView();
    }
}

/*
 * Fills a promotion panel built on PromoteBaseView: one of several layouts is shown at random, and
 * every layout gets the amount, price, original values and rounded bonus percent of a product
 * chosen for the current ViewType. HAPPY_HOUR_PACK rotates through a list using show counters
 * saved in UserModel, which differ for paying and non-paying users. Other types take the cheapest
 * product worth more than 200 spins at the current bet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 机台推荐界面中的推广活动的显示
/// </summary>
public class MachineSaleView : PromoteBaseView
{
    /// <summary>
    /// Alternative layouts; RefreshView activates one at random and hides the rest.
    /// </summary>
    public List<GameObject> TypePanelList;
    public Text OldPrice;
    [Header("Sale Type 2")]
    public Text OldChipsText;
    public Text ChipsText2;
    public Text PriceText2;
    [Header("Sale Type 3")]
    public Text ChipsText3;
    public Text PriceText3;
    public Text SaleText;

    /// <summary>
    /// 按照当前的条件刷新机台推荐界面中的推广活动的显示
    /// </summary>
    public override void RefreshView()
    {
        int showIndex = UnityEngine.Random.Range(0, TypePanelList.Count);
        for (int i = 0; i < TypePanelList.Count; i++)
        {
            TypePanelList[i].SetActive(i == showIndex);
        }
        var item = GetItem();
        if (item != null)
        {
            // Every layout's texts get the same values, so whichever panel is active shows the
            // chosen product.
            ChipsText.text = ((long)item.Amount).NormalNumberString();
            ChipsText2.text = ((long)item.Amount).NormalNumberString();
            ChipsText3.text = ((long)item.Amount).NormalNumberString();
            PriceText.text = "FOR ONLY $" + item.Price.ToString("N2");
            PriceText2.text = "FOR ONLY $" + item.Price.ToString("N2");
            PriceText3.text = "FOR ONLY $" + item.Price.ToString("N2");
            item_id = item.Id;
            iap_id = item.GooglePlayProductId;

            OldChipsText.text = item.originalAmount.NormalNumberString();
            OldPrice.text = "$" + item.originalPrice.ToString("N2");
            // Bonus percent of the current amount over the original, rounded to the nearest
            // multiple of 5: a raw 23 becomes 25 and 27 also becomes 25. Math.Round rounds halves
            // to even, so 22.5 becomes 20.
            double sale = ((item.Amount - item.originalAmount) / item.originalAmount) * 100f;
            sale = Math.Round(sale / 5f) * 5f;
            SaleText.text = "+" + sale.ToString("N0") + "%";
        }
    }

    private MarketProduct GetItem()
    {
        MarketProduct tempMarketProduct = null;
        var itemList = GetItemList();
        // Sorting is skipped for a view type with no list, which then returns null.
        itemList?.Sort((MarketProduct p1, MarketProduct p2) => p1.Price.CompareTo(p2.Price));
        if (itemList != null && itemList.Count > 0)
        {
            if (ViewType == PromoteController.PROMOTE_VIEW_TYPE.HAPPY_HOUR_PACK)
            {
                if (ClientBase.GetUserProfileResp_N != null && ClientBase.GetUserProfileResp_N.pay_times <= 0)
                {
                    // A negative counter is reset because C# % keeps the sign of its left operand,
                    // which would give a negative index.
                    if (UserModel.Instance.HappyHourForNoPayShowCount < 0)
                    {
                        UserModel.Instance.HappyHourForNoPayShowCount = 0;
                    }
                    // Rotates across shows: with the counter at 7 and three products, index 1 is
                    // shown and the counter is saved as 8.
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
                    // rotation then restarts at the first paid product priced above the last
                    // no-pay product shown, and the counter is cleared so this runs once. Example:
                    // no-pay prices 0.99, 1.99 with counter 3 give price 0.99; paid prices 0.99,
                    // 2.99, 4.99 then start at index 1. If no paid product is pricier, the paid
                    // counter is kept.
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
                    int showIndex = UserModel.Instance.HappyHourForPayedShowCount % itemList.Count;
                    tempMarketProduct = itemList[showIndex];
                    UserModel.Instance.HappyHourForPayedShowCount++;
                    UserModel.Instance.Save();
                }
            }
            else
            {
                // Picks the cheapest product whose amount exceeds 200 spins at the current bet,
                // falling back to the most expensive. Example: a bet of 5,000 sets a threshold of
                // 1,000,000. With no bet data the bet is 0, so the first product with any positive
                // amount wins.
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
    /// Maps ViewType to a product list from MainController; view types not listed here return null.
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
                if (ClientBase.GetUserProfileResp_N != null &&  ClientBase.GetUserProfileResp_N.pay_times > 0)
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

/*
 * Shows a special offer: LoadBackground first picks a random layout config and sets the background
 * sprite, then RefreshView picks a product, fills the chips, price and bonus texts, and places the
 * elements from that config. RefreshView reads the UIConfig field that LoadBackground sets, so the
 * background must load before the config is read. A persisted show counter moves the offer on to
 * the next product each time it is shown. AfterCloseView sends the close events when the view is
 * dismissed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class SpecialOfferView : PromoteBaseView
{
    public Button CloseBtn;
    public Button BuyBtn;
    public Text SaleText;
    public List<Sprite> ImageSpriteList;

    private SpecialOfferUIConfig UIConfig;

    /// <summary>
    /// Same rotation as the remove-ads view: cheapest first, indexed by a persisted counter taken
    /// modulo the list size.
    /// </summary>
    public override void RefreshView()
    {
        LoadBackground();
        List<MarketProduct> marketProductList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.SPECIAL_OFFER];
        if (marketProductList == null || marketProductList.Count == 0) {
            return;
        }
        // List.Sort reorders the dictionary's own list in place, so other readers of it also see
        // it sorted by price.
        marketProductList.Sort((p1,p2) => {
            return p1.Price.CompareTo(p2.Price);
        });
        // C# % keeps the sign of the left operand, so without this reset a counter of -1 with 3
        // products would give index -1.
        if (UserModel.Instance.SpecialOfferShowCount < 0) {
            UserModel.Instance.SpecialOfferShowCount = 0;
        }
        // With 3 products and a counter of 4, the index is 4 % 3 = 1, which is the second-cheapest
        // product.
        int index = UserModel.Instance.SpecialOfferShowCount % marketProductList.Count;
        MarketProduct product = marketProductList[index];
        if (product != null) {
            ChipsText.text = ((long)product.Amount).NormalNumberString(7);
            PriceText.text = string.Format("FOR ONLY ${0:N2}", product.Price);
            item_id = product.Id;
            iap_id = product.GooglePlayProductId;

            if (product.originalAmount > 0)
            {
                // Bonus percent rounded to the nearest 5; Amount 13000 over originalAmount 10000
                // gives 30 → "+30%".
                var percent = Math.Round((product.Amount - product.originalAmount) / product.originalAmount * 100 / 5) * 5;
                SaleText.text = string.Format("+{0:N0}%", percent);
            }
            else
            {
                // Without an original amount no percent can be derived, so the sale label is
                // cleared.
                SaleText.text = string.Empty;
            }

            if (UIConfig != null) {
                // Each position is an "x,y" string. Any other number of parts leaves that element
                // where it is.
                string[] BgPosArray = UIConfig.BgPos.Split(',');
                if (BgPosArray.Length == 2) {
                    ImageBg.transform.localPosition =new Vector3(float.Parse(BgPosArray[0]),float.Parse(BgPosArray[1]));
                }
                string[] CloseBtnPosArray = UIConfig.CloseBtnPos.Split(',');
                if (CloseBtnPosArray.Length == 2) {
                    CloseBtn.transform.localPosition = new Vector3(float.Parse(CloseBtnPosArray[0]),float.Parse(CloseBtnPosArray[1]));
                }

                string[] BuyBtnPosArray = UIConfig.BuyBtnPos.Split(',');
                if (BuyBtnPosArray.Length == 2) {
                    BuyBtn.transform.localPosition = new Vector3(float.Parse(BuyBtnPosArray[0]),float.Parse(BuyBtnPosArray[1]));
                }

                string[] ChipsPosArray = UIConfig.ChipsPos.Split(',');
                if (ChipsPosArray.Length == 2) {
                    ChipsText.transform.localPosition = new Vector3(float.Parse(ChipsPosArray[0]),float.Parse(ChipsPosArray[1]));
                }
                float ScaleValue = UIConfig.ChipsScale;
                // One config value scales the chips text equally on all three axes.
                ChipsText.transform.localScale = Vector3.one * ScaleValue;

                // Price color is "r,g,b" in 0–255, scaled to 0–1.
                string[] ColorArray = UIConfig.PriceColor.Split(',');
                if (ColorArray.Length == 3) {
                    PriceText.color = new Color(float.Parse(ColorArray[0])/255,float.Parse(ColorArray[1])/255,float.Parse(ColorArray[2])/255,1);
                }
                int Fontsize = UIConfig.PriceFont;
                PriceText.fontSize = Fontsize;

                string[] PricePosArray = UIConfig.PricePos.Split(',');
                if (PricePosArray.Length == 2) {
                    PriceText.transform.localPosition = new Vector3(float.Parse(PricePosArray[0]),float.Parse(PricePosArray[1]));
                }

                string[] SalePosArray = UIConfig.SalePos.Split(',');
                if (SalePosArray.Length == 2) {
                    SaleText.transform.localPosition = new Vector3(float.Parse(SalePosArray[0]),float.Parse(SalePosArray[1]));
                }

            }
        }

        // The counter advances only after a product list was found, so the early return does not
        // use up a turn. Save persists it, so the order continues across sessions.
        UserModel.Instance.SpecialOfferShowCount += 1;
        UserModel.Instance.Save(false);
    }

    public override void LoadBackground()
    {
        ImageBg.GetComponent<Image>().sprite = null;
        List<SpecialOfferUIConfig> list = ConfigSettingModel.Instance.SpecialOfferUIConfigList.SpecialOfferUIConfig;
        // The int overload of Random.Range excludes the upper bound, so each config in the list is
        // equally likely.
        int index = UnityEngine.Random.Range(0, list.Count);
        UIConfig = list[index];
        // Needs all three sprites; an Image name not listed leaves the sprite null.
        if (ImageSpriteList.Count >= 3) {
            if (UIConfig.Image == "special_offer_bg_1") {
                ImageBg.GetComponent<Image>().sprite = ImageSpriteList[0];
            } else if (UIConfig.Image == "special_offer_bg_2") {
                ImageBg.GetComponent<Image>().sprite = ImageSpriteList[1];
            } else if (UIConfig.Image == "special_offer_bg_3") {
                ImageBg.GetComponent<Image>().sprite = ImageSpriteList[2];
            }
            // The colour is reset to opaque white so the sprite shows untinted. SetNativeSize then
            // sizes the image to the chosen sprite.
            ImageBg.GetComponent<Image>().color = Vector4.one;
            ImageBg.GetComponent<Image>().SetNativeSize();
        }
    }

    public override void AfterCloseView()
    {
        // CommonPromotionClose is sent only when this view was opened as the special offer.
        // FirstBuyPromotionClose is sent on every close.
        if (ViewType == PromoteController.PROMOTE_VIEW_TYPE.SPECIAL_OFFER)
        {
            Dispatcher.Dispatch("CommonPromotionClose");
        }

        Dispatcher.Dispatch("FirstBuyPromotionClose");
    }
}

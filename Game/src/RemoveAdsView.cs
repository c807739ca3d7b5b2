/*
 * Remove-ads popup built on PromoteBaseView. Every refresh first picks a random layout config and
 * background. When products exist, it chooses one REMOVE_ADS product by cycling through them in
 * price order with a saved show counter. It shows that product's chips and price, sets the ids the
 * base buy button uses, and shows the store product at the same price as the old amount. It then
 * places and styles the texts and buttons from the chosen config.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class RemoveAdsView : PromoteBaseView
{
    public Button CloseBtn;
    public Button BuyBtn;
    public Text OldText;
    public List<Sprite> ImageSpriteList;

    private RemoveAdsUIConfig UIConfig;

    public override void RefreshView()
    {
        LoadBackground();
        ImageBg.GetComponent<Image>().SetNativeSize();
        List<MarketProduct> marketProductList = MainController.Instance.AllMarketProductTypeDictionary[MainController.ITEM_TYPE.REMOVE_ADS];
        if (marketProductList == null || marketProductList.Count == 0) {
            return;
        }
        // Sorts the dictionary's list in place by ascending price, so index 0 is the cheapest
        // product.
        marketProductList.Sort((p1,p2) => {
            return p1.Price.CompareTo(p2.Price);
        });
        if (UserModel.Instance.RemoveAdsShowCount < 0) {
            UserModel.Instance.RemoveAdsShowCount = 0;
        }
        // Each showing advances to the next product. For example, with 3 products and a count of
        // 4, the index is 1, the second cheapest.
        int index = UserModel.Instance.RemoveAdsShowCount % marketProductList.Count;
        MarketProduct product = marketProductList[index];
        if (product != null) {
            ChipsText.text = ((long)product.Amount).NormalNumberString(7);
            PriceText.text = "$" + product.Price.ToString("N2");
            item_id = product.Id;
            iap_id = product.GooglePlayProductId;

            double listPrice = 0;
            // The old amount comes from the store product at the same price. If none exists, a
            // price that formats as 19.99 uses 70000, and any other price uses 0.
            MarketProduct shopProduct = MainController.Instance.GetMarketProduct(product.Price, MainController.ITEM_TYPE.STORE);
            if (shopProduct != null)
            {
                listPrice = shopProduct.Amount;
            }
            else if (product.Price.ToString("N2") == "19.99")
            {
                listPrice = 70000;
            }
            OldText.text = ((long)listPrice).NormalNumberString(7);
            if (UIConfig != null) {
                // Positions are "x,y" strings; any other number of parts leaves that element where
                // it is.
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
                    ChipsText.transform.localPosition = new Vector3(int.Parse(ChipsPosArray[0]),int.Parse(ChipsPosArray[1]));
                }
                float ScaleValue = UIConfig.ChipsScale;
                ChipsText.transform.localScale = Vector3.one * ScaleValue;

                string[] ColorArray = UIConfig.OldChipsColor.Split(',');
                if (ColorArray.Length == 3) {
                    // Colour channels are given as 0–255 and scaled to 0–1, with alpha fixed at 1.
                    OldText.color = new Color(float.Parse(ColorArray[0])/255,float.Parse(ColorArray[1])/255,float.Parse(ColorArray[2])/255,1);
                }
                int Fontsize = UIConfig.OldChipsFont;
                OldText.fontSize = Fontsize;

                string[] OldChipsPosArray = UIConfig.OldChipsPos.Split(',');
                if (OldChipsPosArray.Length == 2) {
                    OldText.transform.localPosition = new Vector3(int.Parse(OldChipsPosArray[0]),int.Parse(OldChipsPosArray[1]));
                }

            }
        }

        // Reached only when the product list is non-empty, and the incremented count is saved
        // through UserModel.
        UserModel.Instance.RemoveAdsShowCount += 1;
        UserModel.Instance.Save(false);
    }

    public override void LoadBackground()
    {
        // Cleared first so that an image name matching neither background leaves no sprite.
        ImageBg.GetComponent<Image>().sprite = null;
        List<RemoveAdsUIConfig> list = ConfigSettingModel.Instance.RemoveAdsUIConfigList.RemoveAdsUIConfig;
        // Integer Random.Range excludes the upper bound, so the index covers every config in the
        // list.
        int index = UnityEngine.Random.Range(0, list.Count);
        UIConfig = list[index];
        // With fewer than two sprites the config is still chosen, but the sprite stays null.
        if (ImageSpriteList.Count >= 2) {
            Sprite sprite = null;
            if (UIConfig.Image == "remove_ads_bg_1") {
               sprite = ImageSpriteList[0];
            } else if (UIConfig.Image == "remove_ads_bg_2") {
               sprite = ImageSpriteList[1];
            }
            ImageBg.GetComponent<Image>().sprite = sprite;
            ImageBg.GetComponent<Image>().color = Vector4.one;
            ImageBg.GetComponent<Image>().SetNativeSize();
        }
    }
}

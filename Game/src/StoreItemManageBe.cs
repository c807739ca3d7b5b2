/*
 * Fills the store's cards once in-app purchase data is ready and plays an entrance animation.
 * Start runs a coroutine that requests the store items if needed and polls until MainController
 * reports IAP ready. It then hands each enabled product to the next card in storeItemBeList, in
 * order. ShowStoreItemEffect rescales each card from zero and refreshes its promotion display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StoreItemManageBe : MonoBehaviour
{
    public ScrollRect ScrollRect;
    public RectTransform ContentRectTransform;
    private Vector2 curPosotion;

    [SerializeField]
    private List<StoreItemBe> storeItemBeList = new List<StoreItemBe>();

    void Start()
    {
        StartCoroutine(StoreDataIntial());
    }

    IEnumerator StoreDataIntial()
    {
        if (!MainController.Instance.IsIAPIntial)
        {
            ClientGameSlot.Instance.Store_Items();
        }
        while (!MainController.Instance.IsIAPIntial)
        {
            // Realtime wait, so polling goes on even when the time scale is zero.
            yield return new WaitForSecondsRealtime(0.1f);
        }
        StoreIntial();
    }

    private void StoreIntial()
    {
        try
        {
            var idx = 0;
            for (int i = 0; i < MainController.Instance.IAPProducts.Length; i++)
            {
                MarketProduct productT = MainController.Instance.IAPProducts[i];
                if (productT.IsEnabled == false)
                {
                    continue;
                }

                // Enabled products map onto cards in list order, and a disabled product uses no
                // card.
                StoreItemBe storeItem = storeItemBeList[idx];
                if (storeItem)
                {
                    storeItem.Intial(productT);
                    idx += 1;
                }
            }
        }
        catch (Exception e)
        {
            // Any exception, such as an enabled product with no card left at idx, ends the loop.
            // Cards filled before it keep their data.
            string messageTtttt = e.Message.ToString();
        }
    }

    public void ShowStoreItemEffect()
    {
        for (int i = 0; i < storeItemBeList.Count; i++)
        {
            StoreItemBe storeItem = storeItemBeList[i];
            if (storeItem)
            {
                RectTransform end = storeItem.transform.GetComponent<RectTransform>();
                end.transform.localScale = Vector3.zero;
                // Drops any earlier tween on this card, so a repeated call starts over from scale
                // zero.
                end.DOKill();
                // Card i starts 0.1 s × i later; for example, the third card waits 0.2 s, then
                // grows to full size in 0.2 s with an overshoot. SetUpdate(true) runs the tween on
                // unscaled time.
                end.DOScale(1, 0.2f).SetEase(Ease.OutBack).SetDelay(0.1f * i).SetUpdate(true);

                storeItem.RefreshItems(null);
            }
        }
    }
}

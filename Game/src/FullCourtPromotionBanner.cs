/*
 * Banner that loads its image from the full court promotion's pic_url with "_banner.png" appended,
 * and skips the load when no promotion info exists. When tapped, it opens the Store with promotion
 * as the entrance.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullCourtPromotionBanner : MonoBehaviour
{
    public Image ImageBg;

    private string BgWebUrl = string.Empty;

    private void Start()
    {
    }

    public void OnDestroy()
    {
    }

    public void onShowFullCourtPromotion()
    {
        StoreControllers.ViewType = "Store";
        StoreControllers.Entrance = DataAnalysisManager.POSITION_TYPE.promotion;
        MainController.Instance.NavigateTo("Store");
    }

    public void loadBackground()
    {
        ProtoMessage.PromotionInfo fullCourtPromotionInfo = PromoteController.Instance.GetFullCourtPromotionInfo();
        if (fullCourtPromotionInfo != null)
        {
            BgWebUrl = fullCourtPromotionInfo.pic_url + "_banner.png";
            WebImageManager.Instance.SetAsyncImage(BgWebUrl, ImageBg);
        }
    }
}

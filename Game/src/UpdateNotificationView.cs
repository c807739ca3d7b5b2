/*
 * Shows a configurable notice popup. onShowView does nothing without data; otherwise it rebuilds
 * the content and plays the open animation. BuildContent destroys the clones from the last show,
 * clones the ImageItem and TextItem templates once per configured entry beside them, and applies
 * the panel, button and close settings. OnOkClick acts on the notice type and then closes. Closing
 * only animates out and deactivates, leaving the clones in place until the next show.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Notice built from one ConfigSetting NotificationData entry: panel size, images and texts come
/// from the config. The button updates the app (type 1) or downloads the new version of the
/// machine (type 2); other types only close.
/// </summary>
public class UpdateNotificationView : MonoBehaviour
{
    private const int AppUpdateType = 1;
    private const int MachineUpdateType = 2;

    public Image MaskLayer;
    public RectTransform ImageBg;
    public Image ImageItem;
    public Text TextItem;
    public Button BtnOk;
    public Text BtnOkText;
    public Button BtnLater;
    public Button BtnClose;

    /// <summary>
    /// This must be assigned before onShowView; OnOkClick reads it too and does not check it for
    /// null.
    /// </summary>
    public NotificationData data;

    /// <summary>
    /// Holds the clones made by BuildContent so they can be destroyed on the next build; the
    /// templates themselves are never added.
    /// </summary>
    private List<GameObject> contentList = new List<GameObject>();

    public void onShowView()
    {
        if (data == null)
        {
            return;
        }
        gameObject.SetActive(true);
        BuildContent();

        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.DOKill();
        ImageBg.localScale = Vector3.zero;
        ImageBg.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    private void BuildContent()
    {
        for (int i = 0; i < contentList.Count; i++)
        {
            Destroy(contentList[i]);
        }
        contentList.Clear();

        // The size changes only when both values are positive; otherwise the panel keeps its
        // previous size.
        if (data.Width > 0 && data.Height > 0)
        {
            ImageBg.sizeDelta = new Vector2(data.Width, data.Height);
        }
        // HideBg leaves only the configured images on screen.
        ImageBg.GetComponent<Image>().color = new Color(1, 1, 1, data.HideBg ? 0 : 1);

        if (data.ImageList != null && data.ImageList.ImageSetting != null)
        {
            foreach (ImageSetting setting in data.ImageList.ImageSetting)
            {
                Image image = Instantiate(ImageItem);
                // worldPositionStays false keeps the clone's local layout under the shared parent
                // before its position is overwritten from the config.
                image.transform.SetParent(ImageItem.transform.parent, false);
                image.transform.localPosition = new Vector3(setting.PositionX, setting.PositionY, 0);
                // A scale of zero or less falls back to 1.
                image.transform.localScale = Vector3.one * (setting.Scale > 0 ? setting.Scale : 1);
                // Transparent until the picture arrives; the image manager fades it in.
                image.color = new Color(setting.ColorR, setting.ColorG, setting.ColorB, 0);
                image.gameObject.SetActive(true);
                WebImageManager.Instance.SetAsyncImage(setting.Image, image, true);
                contentList.Add(image.gameObject);
            }
        }
        if (data.TextList != null && data.TextList.TextSetting != null)
        {
            foreach (TextSetting setting in data.TextList.TextSetting)
            {
                Text text = Instantiate(TextItem);
                text.transform.SetParent(TextItem.transform.parent, false);
                text.transform.localPosition = new Vector3(setting.PositionX, setting.PositionY, 0);
                text.transform.localScale = Vector3.one * (setting.Scale > 0 ? setting.Scale : 1);
                text.text = setting.Text;
                if (setting.FontSize > 0)
                {
                    text.fontSize = setting.FontSize;
                }
                // Unlike images, text alpha comes from the config, so a ColorA of 0 leaves the
                // text invisible.
                text.color = new Color(setting.ColorR, setting.ColorG, setting.ColorB, setting.ColorA);
                text.gameObject.SetActive(true);
                contentList.Add(text.gameObject);
            }
        }

        // An empty label or a font size of 0 keeps whatever the button showed before, which may be
        // a value left over from an earlier notice.
        if (!string.IsNullOrEmpty(data.BtnText))
        {
            BtnOkText.text = data.BtnText;
        }
        if (data.BtnTextFontSize > 0)
        {
            BtnOkText.fontSize = data.BtnTextFontSize;
        }
        // BtnPosY is always applied, so an unset value of 0 moves the button to local y 0.
        BtnOk.transform.localPosition = new Vector3(BtnOk.transform.localPosition.x, data.BtnPosY, BtnOk.transform.localPosition.z);
        BtnLater.gameObject.SetActive(data.HasLater);
        BtnClose.gameObject.SetActive(!data.NoClose);
    }

    public void OnOkClick()
    {
        if (data.Type == AppUpdateType)
        {
            Application.OpenURL(string.Format("market://details?id={0}", "com.example.slots"));
        }
        else if (data.Type == MachineUpdateType)
        {
            SlotEnterMachineEventData slotEnterMachine = new SlotEnterMachineEventData();
            slotEnterMachine.machineId = data.MachineId;
            Dispatcher.Dispatch("DownLoadMachineInLoading", slotEnterMachine);
        }
        OnCloseView();
    }

    public void OnCloseView()
    {
        AudioManager.PlayOnShoot("btn");
        MaskLayer.DOFade(0f, 0.4f);
        ImageBg.DOScale(0f, 0.4f).SetEase(Ease.InBack).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }
}

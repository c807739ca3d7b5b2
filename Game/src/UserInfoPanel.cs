using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Head icon and name of a player. A numeric avatar is one of the 12 built-in icons, anything else
/// is a web image; the local player signed in with Facebook shows the Facebook picture.
/// </summary>
public class UserInfoPanel : MonoBehaviour
{
    public Image HeadIcon;
    public Text NameText;

    private string headUrl;

    public void RefreshUserInfo(string avatarUrl, string userName, string userId)
    {
        if (NameText != null)
        {
            NameText.text = userName;
        }

        string avatar = avatarUrl;
        if (userId == UserModel.Instance.UserID && ClientBase.IsFacebookLogin)
        {
            avatar = UserModel.Instance.FacebookAvaterUrl;
        }
        // An empty avatar keeps the default icon 10.
        if (string.IsNullOrEmpty(avatar))
        {
            avatar = "10";
        }
        // Only a changed avatar is reloaded, so repeated refreshes start no new downloads.
        if (HeadIcon == null || headUrl == avatar)
        {
            return;
        }
        headUrl = avatar;

        int index;
        if (Int32.TryParse(avatar, out index))
        {
            HeadIcon.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/ProfileIcon", "profileIcon_" + Mathf.Clamp(index, 1, 12).ToString());
            HeadIcon.color = new Color(1, 1, 1, 1);
        }
        else
        {
            // Hidden until the picture arrives; the image manager fades it in.
            HeadIcon.color = new Color(1, 1, 1, 0);
            WebImageManager.Instance.SetAsyncWebImage(avatar, HeadIcon, false);
        }
    }
}

/*
 * Draws one leaderboard row: rank, avatar and a point or win value. The row switches between the
 * player's own style and other users' style. ChangeValueToWin sets whether the row is in result
 * mode, and that mode decides which rank texts RefreshUserInfo shows. The avatar is reloaded only
 * when its source or owner changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SlotsTournamentPlayerItem : MonoBehaviour
{
    public Image HeadIcon;
    public Image MyHeadIcon;
    public Text Rank;
    public Text ValueName;
    public Text Value;
    public Image Line;
    public int RankFontSize = 40;
    public Text WinToRank;
    public Text YouText;
    public Sprite BgSprite;
    public Sprite BgSprite_me;
    public Sprite LineSprite;
    public Sprite LineSprite_me;

    /// <summary>
    /// Result mode, set by ChangeValueToWin. When true, the rank is always shown and the WinToRank
    /// and YouText texts are hidden.
    /// </summary>
    protected bool isShowWin = true;
    protected string HeadUrl = string.Empty;
    /// <summary>
    /// Kept with HeadUrl because the same avatar string can belong to either the player or another
    /// user, and those use different images.
    /// </summary>
    private bool headUrlIsMine = false;
    public int ValueMaxSize = 8;
    // Use this for initialization
    public  void Awake()
    {

    }

    // Use this for initialization
    public  void Start() {
        

    }


    public void OnDestroy()
    {
        
    }

    public void Show()
    {

    }

    public void ChangeValueToWin(bool isWin)
    {
        isShowWin = isWin;

        if(isWin)
        {
            ValueName.text = "WIN";
        }
        else
        {
            ValueName.text = "POINT";
        }
    }

    public void RefreshUserInfo(string avatarUrl, string userId, int rank, long point)
    {
        string testAvatar = avatarUrl;
        if (userId == UserModel.Instance.UserID)
        {
            // The player's own avatar comes from Facebook when logged in that way. Otherwise a
            // numeric avatar is clamped to 1 to 12, with "10" as the fallback. Example: "15"
            // becomes "12".
            if(ClientBase.IsFacebookLogin)
            {
                testAvatar = UserModel.Instance.FacebookAvaterUrl;
            }
            else
            {
                testAvatar = "10";
                if(!string.IsNullOrEmpty(ClientBase.JoinZoneResp_N.user_info.avatar))
                {
                    int tempIdx = 0;
                    if (Int32.TryParse(ClientBase.JoinZoneResp_N.user_info.avatar, out tempIdx))
                    {
                        testAvatar = Mathf.Clamp(tempIdx, 1, 12).ToString();
                    }
                }
            }
            
            GetComponent<Image>().sprite = BgSprite_me;
            Line.sprite = LineSprite_me;
            // The player's row shows the rank only with points above 0; at 0 it shows the
            // WinToRank and YouText texts instead.
            this.Rank.gameObject.SetActive(point > 0);
            WinToRank.gameObject.SetActive(point == 0);
            YouText.gameObject.SetActive(point == 0);
            this.Rank.color = new Color(255f/255f, 248f/255f, 0);

            MyHeadIcon.gameObject.SetActive(true);
            HeadIcon.gameObject.SetActive(false);
        }
        else
        {
            GetComponent<Image>().sprite = BgSprite;
            Line.sprite = LineSprite;
            YouText.gameObject.SetActive(false);

            if (rank == 1)
            {
                this.Rank.color = new Color(255f/255f, 248f/255f, 0);
            }
            else
            {
                this.Rank.color = new Color(233f / 255f, 141 / 255f, 40f / 255f);
            }
            WinToRank.gameObject.SetActive(false);
            YouText.gameObject.SetActive(false);
            this.Rank.gameObject.SetActive(true);

            MyHeadIcon.gameObject.SetActive(false);
            HeadIcon.gameObject.SetActive(true);
        }

        // In result mode the rank is shown even for a 0 value, overriding the choices above.
        if (isShowWin)
        {
            WinToRank.gameObject.SetActive(false);
            YouText.gameObject.SetActive(false);
            this.Rank.gameObject.SetActive(true);
        }

        if (rank > 3)
        {
            // Ranks 4 and up use a font 4 points smaller, so 40 becomes 36.
            this.Rank.fontSize = RankFontSize - 4;
        }
        else
        {
            this.Rank.fontSize = RankFontSize;
        }

        int temp = 10;
        bool tempbool = true;
        // A numeric string picks an atlas icon and anything else is loaded as a web image. An
        // empty string skips parsing and falls back to icon 10.
        if (testAvatar != string.Empty)
            tempbool = Int32.TryParse(testAvatar, out temp);

        if (HeadUrl != testAvatar || headUrlIsMine != (userId == UserModel.Instance.UserID))
        {
            HeadUrl = testAvatar;
            headUrlIsMine = userId == UserModel.Instance.UserID;
            if (userId == UserModel.Instance.UserID)
            {
                // The image is made transparent first; only the atlas path sets it opaque here.
                MyHeadIcon.color = new Color(1, 1, 1, 0);
                if (tempbool)
                {
                    int tempIdx1 = Mathf.Clamp(temp, 1, 12);
                    MyHeadIcon.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/ProfileIcon", "profileIcon_" + tempIdx1.ToString());
                    MyHeadIcon.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    WebImageManager.Instance.SetAsyncWebImage(testAvatar, MyHeadIcon, false);
                }
            }
            else
            {
                HeadIcon.color = new Color(1, 1, 1, 0);
                if (tempbool)
                {
                    int tempIdx1 = Mathf.Clamp(temp, 1, 12);
                    HeadIcon.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/ProfileIcon", "profileIcon_" + tempIdx1.ToString());
                    HeadIcon.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    WebImageManager.Instance.SetAsyncWebImage(testAvatar, HeadIcon, false);
                }
            }
        }

        Rank.text = rank.ToString();
        Value.text = UIExtension.NormalNumberString(point, ValueMaxSize);
    }

    // Update is called once per frame
    public void Update()
    {
        
    }
}

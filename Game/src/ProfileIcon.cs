/*
 * Avatar picker that builds a 4-by-3 grid of twelve buttons from the HeadIcon template the first
 * time it is shown and reuses them afterwards, only clearing their SelectFrame children. A click
 * is matched to its button by the EventSystem's selected object name, which highlights it, records
 * a zero-based SelectIndex and previews the sprite in the top bar. OK sends the one-based avatar
 * number to the server when something was picked. Close restores the top bar sprite from the
 * stored server profile.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ProfileIcon : MonoBehaviour
{
    public Button HeadIcon;
    public GameObject HeadIconBg;
    public Image TopBarHeadIcon;

    private List<Button> headIconList;

    private const float IconWidth = 170;
    private const int TotalCount = 12;
    private const int TotalLine = 3;
    private const int TotalColumn = 4;
    private const string IconButtonName = "HeadIcon_";

    private int SelectIndex;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void Intial()
    {
        // Each show starts with nothing chosen; -1 makes onClickOK send nothing until a button is
        // clicked.
        SelectIndex = -1;

        if (this.headIconList == null)
        {
            this.headIconList = new List<Button>();
            for (int i = 0; i < TotalCount; i++)
            {
                Button newHeadIcon = Instantiate(this.HeadIcon);
                newHeadIcon.transform.SetParent(HeadIconBg.transform, false);
                // i / TotalColumn is already integer division, so rows run 1 to 3 and columns 1 to
                // 4.
                int lineIndex = Mathf.CeilToInt((int)(i / TotalColumn)) + 1;
                int columnIndex = (i % TotalColumn) + 1; ;
                // Example: i = 0 gives row 1, column 1 at (-255, 170); i = 5 gives row 2, column 2
                // at (-85, 0); i = 11 gives row 3, column 4 at (255, -170).
                newHeadIcon.transform.localPosition = new Vector3((columnIndex - TotalColumn + 1) * IconWidth + 85, (TotalLine - 1 - lineIndex) * IconWidth, 0);
                // The name ends with the one-based index, matching the sprite loaded next, and is
                // what onSelectItem compares against.
                newHeadIcon.name = IconButtonName + (i + 1).ToString();
                newHeadIcon.GetComponent<Image>().sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/ProfileIcon", "profileIcon_" + (i + 1).ToString());

                newHeadIcon.onClick.AddListener(onSelectItem);
                this.headIconList.Insert(i, newHeadIcon);
            }
        }
        else
        {
            //Restore
            for (int i = 0; i < TotalCount; i++)
            {
                // Later shows only hide every SelectFrame child; the buttons and their listeners
                // are kept.
                for (int j = 0; j < this.headIconList[i].transform.childCount; j++)
                {
                    if (this.headIconList[i].transform.GetChild(j).transform.name == "SelectFrame")
                    {
                        this.headIconList[i].transform.GetChild(j).transform.gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }
    }

    public void onShowView()
    {
        this.Intial();
        this.gameObject.SetActive(true);
    }

    public void onSelectItem()
    {
        // Identifies the clicked button by the name of the EventSystem's selected object, so it
        // depends on the names set in Intial and needs Intial to have built the list.
        string SelectItem = EventSystem.current.currentSelectedGameObject.name;
        for (int i = 0; i < TotalCount; i++)
        {
            for (int j = 0; j < this.headIconList[i].transform.childCount; j++)
            {
                if (this.headIconList[i].transform.GetChild(j).transform.name == "SelectFrame")
                {
                    Transform HeadSelectFrame = this.headIconList[i].transform.GetChild(j).transform;
                    if (this.headIconList[i].name == SelectItem)
                    {
                        SelectIndex = i;
                        HeadSelectFrame.gameObject.SetActive(true);
                        // Previews the choice in the top bar before it is confirmed; onClose puts
                        // back the stored avatar.
                        this.TopBarHeadIcon.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/ProfileIcon", "profileIcon_" + (SelectIndex + 1).ToString());
                    }
                    else
                    {
                        HeadSelectFrame.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void onClickOK()
    {
        if (SelectIndex >= 0)
        {
            // The name sent is Guest plus the user id; the avatar is the one-based index as a
            // string.
            string UName = string.Format("Guest{0}", UserModel.Instance.UserID);
            string Avatar = (SelectIndex + 1).ToString();
            ClientGameSlot.Instance.UInfo_Edit(UName, Avatar, string.Empty);
        }
        this.gameObject.SetActive(false);
    }

    public void onClose()
    {
        // Falls back to 10 when there is no profile or avatar, or when the avatar text isn't a
        // number; a number is clamped to 1..12, so 15 shows 12 and 0 shows 1.
        int AvatarIndex = 10;
        if (ClientBase.JoinZoneResp_N != null && !string.IsNullOrEmpty(ClientBase.JoinZoneResp_N.user_info.avatar))
        {
            int Avatar = 0;
            bool IsInt = int.TryParse(ClientBase.JoinZoneResp_N.user_info.avatar, out Avatar);
            if (IsInt == true)
            {
                AvatarIndex = Mathf.Clamp(Avatar, 1, TotalCount);
            }
            AvatarIndex = Mathf.Clamp(AvatarIndex, 1, TotalCount);
        }

        this.TopBarHeadIcon.sprite = PPTextureManage.getInstance().LoadAtlasSprite("Textures/Home/ProfileIcon", "profileIcon_" + AvatarIndex.ToString());

        this.gameObject.SetActive(false);
    }
}

/*
 * Holds the scene's background image, reached through a static Instance that Awake sets and
 * OnDestroy clears. SetBg swaps the sprite and sets the color to white so it shows untinted.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotBgController : MonoBehaviour
{
    public static SlotBgController Instance;

    public Image BgPic;

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {

    }

    public void Intial()
    {

    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void SetBg(Sprite bgSprite)
    {
        BgPic.sprite = bgSprite;
        BgPic.color = Color.white;
    }
}

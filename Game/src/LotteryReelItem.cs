/*
 * Exposes one lottery reel cell's icon Image and value Text as fields set in the editor.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LotteryReelItem : MonoBehaviour
{
    public Image Icon;
    public Text ValueText;

    // Use this for initialization
    void Start()
    {

    }

    private void Update()
    {
    }
}

/*
 * Represents one gift box in the Christmas mini-game. It holds its multiplier MultValue, its Spine
 * animation, and IsOpened, which the panel checks so a box is opened only once per round.
 * ShowShining loops AnimationName plus "_2", ShowOpen plays AnimationName once and marks the box
 * opened, and ShowGray hides the animation and dims the label. ShowShining and ShowGray both clear
 * IsOpened.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class SlotsMiniGame_ChristmasBox : MonoBehaviour
{
    public SkeletonGraphic BoxAnimationItem;
    public int AnimationType;
    public int MultValue;
    public Text MultText;
    protected string AnimationName;
    public Vector3 FinalPos;
    public bool IsOpened;

    private void Start()
    {
        // FinalPos is taken from the editor-placed position in Start. Start must run before the
        // panel first moves the box to its start point, or the tween target would be wrong.
        AnimationName = GetAnimationName();
        FinalPos = transform.localPosition;
    }

    public void OnDestroy()
    {
        BoxAnimationItem = null;
    }

    public void ShowShining()
    {
        // The label is optional. Unity's bool conversion is false when it is unassigned or
        // destroyed.
        if(MultText)
        {
            MultText.color = Color.white;
            Outline[] outline = MultText.GetComponents<Outline>();
            foreach (Outline Outlineitem in outline)
            {
                Outlineitem.effectColor = new Color(0, 0, 0, 1);
            }
        }
        IsOpened = false;
        BoxAnimationItem.gameObject.SetActive(true);
        BoxAnimationItem.AnimationState.ClearTracks();
        BoxAnimationItem.Skeleton.SetToSetupPose();
        BoxAnimationItem.AnimationState.SetAnimation(0, AnimationName + "_2", true);
    }

    public void ShowOpen()
    {
        if (MultText)
        {
            MultText.color = Color.white;
            Outline[] outline = MultText.GetComponents<Outline>();
            foreach (Outline Outlineitem in outline)
            {
                Outlineitem.effectColor = new Color(0, 0, 0, 1);
            }
        }
        IsOpened = true;
        BoxAnimationItem.gameObject.SetActive(true);
        BoxAnimationItem.AnimationState.ClearTracks();
        BoxAnimationItem.Skeleton.SetToSetupPose();
        BoxAnimationItem.AnimationState.SetAnimation(0, AnimationName, false);
    }

    public void ShowGray()
    {
        IsOpened = false;
        BoxAnimationItem.AnimationState.ClearTracks();
        BoxAnimationItem.gameObject.SetActive(false);
        if (MultText)
        {
            // The grey state uses dark text, RGB (51, 33, 39), with a mid-grey outline, where
            // shining and open use white text with a black outline.
            MultText.color = new Color(51 / 255f, 33 / 255f, 39 / 255f);
            Outline[] outline = MultText.GetComponents<Outline>();
            foreach (Outline Outlineitem in outline)
            {
                Outlineitem.effectColor = new Color(0.6f, 0.6f, 0.6f, 1f);
            }
        }
    }

    protected string GetAnimationName()
    {
        // AnimationType values 1 to 5 each map to an animation name; any other value returns
        // string.Empty.
        switch (AnimationType)
        {
            case 1:
                return "x_2";
            case 2:
                return "lihe_1";
            case 3:
                return "lihe_2";
            case 4:
                return "lihe_3";
            case 5:
                return "lihe_4";
        }
        return string.Empty;
    }
}

/*
 * Drives one wild symbol's Spine effect during free spins. ShowItemEffect picks a clip from the
 * multiplier, activates the object and jumps the clip forward to a static pose. RunWinEffect
 * replays that clip from the start with a sound, and StopWinEffect returns it to the static pose.
 * Init hides the object, and RunWinEffect does nothing while it is hidden, so ShowItemEffect must
 * come first.
 */
using UnityEngine;
using Spine.Unity;

public class BuffaloFreeSpinWildItem : MonoBehaviour
{

    public SkeletonGraphic WildEffect;
    public AudioClip WildSoundEffect;


    private bool CanShowAnimation = false;
    private string CurAnimationName = string.Empty;

    void Start()
    {

    }

    public void Init()
    {
        CanShowAnimation = false;
        gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        WildEffect = null;
    }

    /// <summary>
    /// Show wild effects after initialization.
    /// </summary>
    public void ShowItemEffect(int multiple)
    {
        CanShowAnimation = true;
        // Multipliers 1, 2 and 3 map to "animation", "animation2" and "animation3"; any other
        // value, such as 0 or 5, falls back to "animation".
        switch (multiple)
        {
            case 1:
                CurAnimationName = "animation";
                break;
            case 2:
                CurAnimationName = "animation2";
                break;
            case 3:
                CurAnimationName = "animation3";
                break;
            default:
                CurAnimationName = "animation";
                break;

        }

        gameObject.SetActive(true);
        if (CurAnimationName != string.Empty)
        {
            if (WildEffect.AnimationState != null)
            {
                WildEffect.Skeleton.SetToSetupPose();
                WildEffect.AnimationState.SetAnimation(0, CurAnimationName, false);
                // Advancing the non-looping clip by 10 seconds shows the pose it has that far in
                // instead of playing it; RunWinEffect skips this step so the clip plays visibly.
                WildEffect.Update(10);
            }
        }
    }

    /// <summary>
    /// Wild effects start after win.
    /// </summary>
    public void RunWinEffect()
    {
        if (gameObject.activeSelf && WildEffect.AnimationState != null)
        {
            if (CurAnimationName != string.Empty)
            {
                WildEffect.Skeleton.SetToSetupPose();
                WildEffect.AnimationState.SetAnimation(0, CurAnimationName, false);

                AudioManager.PlayOnShoot(WildSoundEffect, 1.0f);
            }
        }

    }

    /// <summary>
    /// Wild effects stop after win.
    /// </summary>
    public void StopWinEffect()
    {
        // Checks the skeleton's own object, not the item's, then clears and sets the clip again
        // with the same 10-second jump, returning to the pose ShowItemEffect left.
        if (WildEffect.gameObject.activeSelf)
        {
            if (WildEffect.AnimationState != null)
            {
                // AnimationState.SetEmptyAnimation will let animation stay in last frame
                WildEffect.AnimationState.ClearTracks();

                if (WildEffect.AnimationState != null)
                {
                    if (CurAnimationName != string.Empty)
                    {
                        WildEffect.Skeleton.SetToSetupPose();
                        WildEffect.AnimationState.SetAnimation(0, CurAnimationName, false);
                        WildEffect.Update(10);
                    }
                }
            }
        }
    }
}

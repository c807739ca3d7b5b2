/*
 * Drives a wild symbol made of two Spine skeletons, a wolf and a multiplier number. ShowItem picks
 * the number clip from the multiplier and sets both skeletons on track 0, jumped forward to a
 * static pose. RunItemEffect plays both on track 1 with a sound. Because a track-1 entry finishing
 * on the wolf calls RunItemEffect again, the effect and sound repeat until StopItemEffect clears
 * the tracks and restores the static poses. Start subscribes the completion handlers, so both
 * skeletons need an AnimationState by then.
 */
using UnityEngine;
using Spine.Unity;

public class FreeSpinWildItem_Wolf : MonoBehaviour
{

    public SkeletonGraphic WolfEffect;
    public SkeletonGraphic NumberEffect;
    public AudioClip WildAu;
    private string CurAnimationName = string.Empty;

    void Start()
    {
        WolfEffect.AnimationState.Complete += OnWildAnimationComplete;
        NumberEffect.AnimationState.Complete += OnNumberAnimationComplete;
    }

    public void OnDestroy()
    {
        WolfEffect = null;
        NumberEffect = null;
    }

    /// <summary>
    /// 顯示Wild
    /// </summary>
    public void ShowItem(int multiple)
    {
        // Multipliers 2, 4, 6, 8 and 10 map to "animation2", "animation3", "animation4",
        // "animation5" and "animation7"; any other value, such as 3 or 12, gets "animation6".
        switch (multiple)
        {
            case 2:
                CurAnimationName = "animation2";
                break;
            case 4:
                CurAnimationName = "animation3";
                break;
            case 6:
                CurAnimationName = "animation4";
                break;
            case 8:
                CurAnimationName = "animation5";
                break;
            case 10:
                CurAnimationName = "animation7";
                break;
            default:
                CurAnimationName = "animation6";
                break;
        }

        if (WolfEffect.AnimationState != null)
        {
            WolfEffect.Skeleton.SetToSetupPose();
            WolfEffect.AnimationState.SetAnimation(0, "animation", false);
            // The 10-second advance shows the non-looping clip at that point instead of playing
            // it.
            WolfEffect.Update(10);
        }
        if (CurAnimationName != string.Empty)
        {
            if (NumberEffect.AnimationState != null)
            {
                NumberEffect.Skeleton.SetToSetupPose();
                NumberEffect.AnimationState.SetAnimation(0, CurAnimationName, false);
                NumberEffect.Update(10);
            }
        }
    }

    /// <summary>
    /// 執行Wild
    /// </summary>
    public void RunItemEffect()
    {
        AudioManager.PlayOnShoot(WildAu, 1.0f);
        if (WolfEffect.AnimationState != null)
        {
            WolfEffect.Skeleton.SetToSetupPose();
            // Track 1 plays over the track-0 pose; its completion triggers
            // OnWildAnimationComplete, which starts this method again.
            WolfEffect.AnimationState.SetAnimation(1, "animation", false);
        }
        if (CurAnimationName != string.Empty)
        {
            if (NumberEffect.AnimationState != null)
            {
                NumberEffect.Skeleton.SetToSetupPose();
                NumberEffect.AnimationState.SetAnimation(1, CurAnimationName, false);
            }
        }
    }

    public void OnWildAnimationComplete(Spine.TrackEntry entry)
    {
        // Track-0 completions, such as the one from ShowItem's jumped clip, are ignored, so only
        // RunItemEffect's track-1 entries keep the cycle going.
        if (entry.TrackIndex == 1)
        {
            RunItemEffect();
        }
    }

    public void OnNumberAnimationComplete(Spine.TrackEntry entry)
    {

    }

    /// <summary>
    /// 停止Wild
    /// </summary>
    public void StopItemEffect()
    {
        if (NumberEffect.gameObject.activeSelf)
        {
            if (NumberEffect.AnimationState != null)
            {
                // AnimationState.SetEmptyAnimation will let animation stay in last frame
                NumberEffect.AnimationState.ClearTracks();
                // Clearing the wolf's tracks drops its track-1 entry, which ends the repeat cycle,
                // before both skeletons are put back on track 0 the same way ShowItem does.
                if (WolfEffect.AnimationState != null)
                {
                    WolfEffect.AnimationState.ClearTracks();
                    WolfEffect.Skeleton.SetToSetupPose();
                    WolfEffect.AnimationState.SetAnimation(0, "animation", false);
                    WolfEffect.Update(10);
                }
                if (NumberEffect.AnimationState != null)
                {
                    if (CurAnimationName != string.Empty)
                    {
                        NumberEffect.Skeleton.SetToSetupPose();
                        NumberEffect.AnimationState.SetAnimation(0, CurAnimationName, false);
                        NumberEffect.Update(10);
                    }
                }
            }
        }
    }
}

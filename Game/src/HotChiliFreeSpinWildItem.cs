using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// Hot chili wild: the Spine effect stays hidden until a win, then loops "wild_2" until it is
/// stopped.
/// </summary>
public class HotChiliFreeSpinWildItem : MonoBehaviour
{
    public Image WildImage;
    public SkeletonGraphic WildEffect;

    private bool CanShowAnimation = false;

    void Start()
    {

    }

    public void Init()
    {
        CanShowAnimation = false;
        WildEffect.gameObject.SetActive(false);
    }

    public void OnDestroy()
    {
        WildEffect = null;
    }

    /// <summary>
    /// Show wild effects after initialization.
    /// </summary>
    public void ShowItemEffect()
    {
        CanShowAnimation = true;
        WildEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Wild effects start after win.
    /// </summary>
    public void RunWinEffect()
    {
        // RunWinEffect does nothing until ShowItemEffect has armed the item, and Init disarms it
        // again.
        if (CanShowAnimation)
        {
            WildEffect.gameObject.SetActive(true);

            if (WildEffect.AnimationState != null)
            {
                // Clears the tracks before starting the looping animation, so a repeated win
                // restarts it from the beginning.
                WildEffect.AnimationState.ClearTracks();
                WildEffect.AnimationState.SetAnimation(0, "wild_2", true);
            }
        }
    }

    /// <summary>
    /// Wild effects stop after win.
    /// </summary>
    public void StopWinEffect()
    {
        if (WildEffect.gameObject.activeSelf)
        {
            if (WildEffect.AnimationState != null)
            {
                // AnimationState.SetEmptyAnimation will let animation stay in last frame
                WildEffect.AnimationState.ClearTracks();
                WildEffect.gameObject.SetActive(false);
            }
        }
    }
}

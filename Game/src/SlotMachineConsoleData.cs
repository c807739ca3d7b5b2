/*
 * Inspector tuning values for reel speed and for audio and effect delays in a slot machine. Range
 * attributes only bound the inspector sliders. The two HideInInspector fields don't appear there
 * at all, so their headers and ranges never show.
 */
using UnityEngine;

public class SlotMachineConsoleData : MonoBehaviour
{
    [HideInInspector]
    [Range(1000, 3300)]
    public float ReelSpeedYSet_Turbo = 3300;

    [Header("JackReel滚动速度的缩放比例")]
    [HideInInspector]
    [Range(0, 1)]
    public float ReelSpeedYFastScaleSet = 1;

    [Header("第6列停轴音效延迟")]
    [Range(0, 5)]
    public float JackPotReelAudioDelay = 2f;

    [Header("Ring与FreeSpinBgm间隔")]
    [Range(0, 4)]
    public float BgFreeSpinAuDelay = 3f;

    [Header("FireWall与Ring间隔")]
    [Range(0, 3)]
    public float FireWallDelay = 0.5f;
}

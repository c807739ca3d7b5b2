/*
 * Keeps a symbol gray outside line wins: SetIsGray stores a flag that RewardLineEffectRefresh and
 * RewardEffectClear apply after their base calls, so the base color changes do not undo it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SymbolController_PinkStorm : SymbolController_SyvolinEffect
{
    [Header("SymbolController_PinkStorm")]
    bool isGray = false;
    public override void Intial(SymbolData inSymbolData, SymbolData inSymbolStickyData = null, SpinEventData inSpinEventData = null)
    {
        base.Intial(inSymbolData, inSymbolStickyData, inSpinEventData);
    }

    public void SetIsGray(bool value)
    {
        isGray = value;
    }

    public override void RewardLineEffectRefresh(int arg=1)
    {
        base.RewardLineEffectRefresh(arg);
        // Only non-winning symbols are tinted; a winning symbol keeps the color the base refresh
        // gave it.
        if (IsLineRewardEffect == false && isGray == true)
        {
            SymbolIcon.color = GrayColor;
        }
    }

    public override void RewardEffectClear(bool IsStickyIgnore = false)
    {
        base.RewardEffectClear(IsStickyIgnore);
        if (isGray == true)
        {
            SymbolIcon.color = GrayColor;
        }
    }
}

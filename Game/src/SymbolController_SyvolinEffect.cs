/*
 * Adds DOTween handling to symbol wins: a winning symbol without its own effect fades its icon to
 * transparent and back, every 0.33 seconds, without end, and leaving the win state or clearing
 * effects kills the icon's tweens so the fade stops.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SymbolController_SyvolinEffect : SymbolController
{
    public override void RewardLineEffectRefresh(int arg=1)
    {
        // Tweens are killed before the base refresh runs, so the base sees an icon free of the
        // fade.
        if (IsLineRewardEffect == false)
        {
            SymbolIcon.DOKill();
        }

        base.RewardLineEffectRefresh(arg);
    }

    protected override void ShowNoEffectSymbolWinAnimation()
    {
        base.SymbolIcon.DOKill();
        // Any earlier tween is killed first so repeated calls do not stack fades; loop count -1
        // means the yoyo repeats until killed.
        base.SymbolIcon.DOFade(0, 0.33333f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

    public override void RewardEffectClear(bool IsStickyIgnore = false)
    {
        SymbolIcon.DOKill();
        base.RewardEffectClear(IsStickyIgnore);
    }
}

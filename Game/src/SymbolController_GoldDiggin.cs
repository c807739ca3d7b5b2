/*
 * Drives the extra visuals of a reel symbol whose id is 10 or at least 12: a coin panel with chip
 * value text and jackpot image, a per-symbol effect taken from the shared effect prefab registry,
 * size-dependent item animations and a separate scatter animation. Intial resets or rescales the
 * coin panel from the container scale and rebuilds the item effect when the id changes to another
 * id of 12 or more. PlaySpecialItemAnimation creates instances of prefabs held by the slot machine
 * controller the first time it needs them and parents them to this symbol, while RewardEffectClear
 * destroys all of them and reapplies the gray tint. The isGray flag, set from outside through
 * SetIsGray, decides whether the icon is tinted gray outside a line win, and icon hiding goes
 * through SetSymbolIconAlpha.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SymbolController_GoldDiggin : SymbolController_SyvolinEffect
{
    [Header("SymbolController_GoldDiggin")]
    public Text ChipValueText;
    public Image ChipJackpotImg;
    /// <summary>
    /// Instance made from the controller's big prefab when the container scale x is above 0.7;
    /// destroyed and nulled in RewardEffectClear.
    /// </summary>
    GameObject SpecialItemAnimationBig;
    GameObject SpecialItemAnimationSmall;
    /// <summary>
    /// Non-null while an item effect is shown; its presence makes RewardLineEffectRefresh keep the
    /// icon hidden and lets Intial rebuild the effect when the id changes.
    /// </summary>
    public SymbolEffectController SymbolSpecialItemEffect;
    /// <summary>
    /// Scatter animation instance parented to Container; destroyed when the symbol is initialized
    /// with any id other than 10 and on RewardEffectClear.
    /// </summary>
    GameObject ScatterItemAnimation;

    public GameObject CoinPanel;
    /// <summary>
    /// Set only through SetIsGray and applied after the base refresh and clear calls, so the gray
    /// is laid over whatever color the base leaves.
    /// </summary>
    bool isGray = false;
    public override void Intial(SymbolData inSymbolData, SymbolData inSymbolStickyData = null, SpinEventData inSpinEventData = null)
    {
        // Compares the data shown so far with the incoming data, so it is read before base.Intial
        // runs; e.g. previous id 13 and new id 14 gives true, previous 13 and new 5 gives false,
        // and a first call with no current data gives false.
        bool ChangeFlag = false;
        if (CurSymbolData != null && CurSymbolData.Id != inSymbolData.Id && inSymbolData.Id >= 12)
        {
            ChangeFlag = true;
        }

        // Any id other than 10 drops an existing scatter animation, so a reused symbol does not
        // carry it into its new id.
        if (inSymbolData.Id != 10)
        {
            CloseScatterAnimation();
        }

        base.Intial(inSymbolData, inSymbolStickyData, inSpinEventData);

        // Ids below 12 show no chip: jackpot image hidden, text cleared, full-size panel. Ids of
        // 12 or more keep their chip contents and only size the panel: a container scale x of 0.8
        // gives scale 1, while 0.7 or less gives 0.875.
        if (inSymbolData.Id < 12)
        {
            ChipJackpotImg.gameObject.SetActive(false);
            ChipValueText.text = string.Empty;
            CoinPanel.transform.localScale = Vector3.one;
        }
        else if(Container.transform.localScale.x > 0.7f)
        {
            CoinPanel.transform.localScale = Vector3.one;
        }
        else
        { 
            CoinPanel.transform.localScale = new Vector3(0.875f, 0.875f, 1f);
        }

        // The effect is rebuilt only if one already exists; AddSymbolSpecialItemEffect then picks
        // the prefab from the new CurSymbolData.Effect.
        if (ChangeFlag)
        {
            if (SymbolSpecialItemEffect != null)
            {
                Destroy(SymbolSpecialItemEffect.gameObject);
                SymbolSpecialItemEffect = null;
                AddSymbolSpecialItemEffect();
            }
        }
    }

    public override void SetSymbolGray()
    {
        base.SetSymbolGray();
        // Gray tinting is extended to the chip value and jackpot image so the whole coin reads as
        // inactive.
        ChipValueText.color = GrayColor;
        ChipJackpotImg.color = GrayColor;
    }

    public override void CleanSymbolGray()
    {
        base.CleanSymbolGray();
        // Restores the chip value and jackpot image alongside the base icon reset.
        ChipValueText.color = NormalColor;
        ChipJackpotImg.color = NormalColor;
    }

    public void SetIsGray(bool value)
    {
        isGray = value;
    }

    public override void RewardLineEffectRefresh(int arg=1)
    {
        base.RewardLineEffectRefresh(arg);

        // A gray, non-winning symbol keeps its gray icon; otherwise, while an item effect exists,
        // the icon stays hidden (alpha 0) so the effect stands in for it.
        if (IsLineRewardEffect == false && isGray == true)
        {
            SymbolIcon.color = GrayColor;
        }
        else
        {
            if (SymbolSpecialItemEffect != null)
            {
                SetSymbolIconAlpha(0);
                return;
            }
        }
    }

    public override void RewardEffectClear(bool IsStickyIgnore = false)
    {
        // Instantiated animations and the item effect are destroyed before the base clear, and the
        // gray tint is reapplied afterwards so a gray symbol stays gray.
        if(SpecialItemAnimationBig!= null)
        {
            Destroy(SpecialItemAnimationBig);
            SpecialItemAnimationBig = null;
        }
        if (SpecialItemAnimationSmall != null)
        {
            Destroy(SpecialItemAnimationSmall);
            SpecialItemAnimationSmall = null;
        }
        if (SymbolSpecialItemEffect != null)
        {
            Destroy(SymbolSpecialItemEffect.gameObject);
            SymbolSpecialItemEffect = null;
        }

        base.RewardEffectClear(IsStickyIgnore);

        if (isGray == true)
        {
            SymbolIcon.color = GrayColor;
        }

        CloseScatterAnimation();
    }

    public override void SpecialGetEffectStart(bool EffectGetKeep = false)
    {
        base.SpecialGetEffectStart(EffectGetKeep);
    }

    public void PlaySpecialItemAnimation()
    {
        // Acts only on id 10 or ids of 12 and up. Id 10 returns early while its scatter animation
        // is active; otherwise it only gets the item effect. Ids of 12 or more pick the big or
        // small animation by container scale x above 0.7, create it once, and reactivate it on
        // later calls.
        if (CurSymbolData.Id == 10 || CurSymbolData.Id >= 12)
        {
            if (CurSymbolData.Id == 10)
            {
                if (ScatterItemAnimation != null && ScatterItemAnimation.activeSelf == true)
                {
                    return;
                }
            }
            else
            {        
                if (Container.transform.localScale.x > 0.7f)
                { 
                    if (SpecialItemAnimationBig == null)
                    {
                        // The prefab comes from the slot machine singleton cast to the GoldDiggin
                        // controller; the instance is parented without keeping world position and
                        // set last so it draws above the symbol's other children.
                        GameObject prefab = ((SlotMachineController_GoldDiggin)SlotMachineController.Instance).SpecialItemAnimationBig;
                        if (prefab != null)
                        {
                            SpecialItemAnimationBig = Instantiate(prefab);
                            SpecialItemAnimationBig.transform.SetParent(transform, false);
                            SpecialItemAnimationBig.transform.SetAsLastSibling();
                        }
                    }
                    SpecialItemAnimationBig.SetActive(true);
                }
                else
                {
                    if (SpecialItemAnimationSmall == null)
                    {
                        GameObject prefab = ((SlotMachineController_GoldDiggin)SlotMachineController.Instance).SpecialItemAnimationSmall;
                        if (prefab != null)
                        {
                            SpecialItemAnimationSmall = Instantiate(prefab);
                            SpecialItemAnimationSmall.transform.SetParent(transform, false);
                            SpecialItemAnimationSmall.transform.SetAsLastSibling();
                        }
                    }

                    SpecialItemAnimationSmall.SetActive(true);
                }
            }

            if (SymbolSpecialItemEffect == null)
            {
                AddSymbolSpecialItemEffect();
            }
        }
    }

    
    /// <summary>
    /// Looks up the prefab named by CurSymbolData.Effect; when none is found nothing changes and
    /// the icon stays visible. Otherwise the effect sits at the container origin with unit scale
    /// and no rotation, plays index 0, and the icon is hidden through alpha 0.
    /// </summary>
    private void AddSymbolSpecialItemEffect()
    {
        GameObject effect_L = null;
        effect_L = ABSlotEffectPrefab.Instance.GetSymbolEffect(CurSymbolData.Effect);
        if (effect_L != null)
        {
            GameObject obj = Instantiate(effect_L) as GameObject;
            obj.transform.SetParent(Container.transform, false);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = Vector3.zero;
            SymbolSpecialItemEffect = obj.GetComponent<SymbolEffectController>();
            SymbolSpecialItemEffect.Play(0);
            // Chip text and jackpot image are moved last among their own siblings, keeping them
            // drawn above the new effect when they share its parent.
            ChipValueText.transform.SetAsLastSibling();
            ChipJackpotImg.transform.SetAsLastSibling();

            SetSymbolIconAlpha(0);
        }
    }

    public void PlayScatterAnimation()
    {
        // The icon is hidden first; the field briefly holds the controller's prefab and is then
        // replaced by the instance parented to Container.
        SymbolIcon.gameObject.SetActive(false);
        if (ScatterItemAnimation == null)
        {
            ScatterItemAnimation = ((SlotMachineController_GoldDiggin)SlotMachineController.Instance).ScatterItemAnimation;
            if (ScatterItemAnimation != null)
            {
                ScatterItemAnimation = Instantiate(ScatterItemAnimation);
                ScatterItemAnimation.transform.SetParent(Container.transform, false);
                ScatterItemAnimation.transform.SetAsLastSibling();
            }
        }

        ScatterItemAnimation.SetActive(true);
    }

    void CloseScatterAnimation()
    {
        // Destroyed and nulled so the next PlayScatterAnimation builds a fresh instance.
        if (ScatterItemAnimation != null)
        {
            Destroy(ScatterItemAnimation);
            ScatterItemAnimation = null;
        }
    }

    public override void SetSymbolIconAlpha(float alpha)
    {
        // The icon object stays active only for alpha above 0: 0 deactivates it, 0.5 keeps it
        // active at half alpha.
        SymbolIcon.gameObject.SetActive(alpha > 0);
        base.SetSymbolIconAlpha(alpha);
    }
}

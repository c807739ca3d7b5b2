/*
 * Adds a scatter-get effect to a symbol: when SpecialGetEffect runs for a type 2 symbol with id
 * 12, it creates an instance of ScaterGetPrefab1 in Container and plays it, waits for its
 * EffectTime, then either removes it and restores the icon or freezes it. The other overrides pass
 * straight to the base class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SymbolController_Mammoth : SymbolController_SyvolinEffect
{
    public GameObject ScaterGetPrefab1;
    public GameObject ScaterGetPrefab2;

    [HideInInspector]
    public int wildMult = 1;

    /// <summary>
    /// Drops the prefab references when the symbol object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        ScaterGetPrefab1 = null;
        ScaterGetPrefab2 = null;
    }

    //初始化數值
    public override void Intial(SymbolData inSymbolData, SymbolData inSymbolStickyData = null, SpinEventData inSpinEventData = null)
    {
        base.Intial(inSymbolData, inSymbolStickyData, inSpinEventData); 
    }

    public override void RewardLineEffectRefresh(int arg=1)
    {
        base.RewardLineEffectRefresh(arg);
    }

    public override void RewardEffectClear(bool IsStickyIgnore = false)
    {
       
        base.RewardEffectClear(IsStickyIgnore);
    }

 


    /// <summary>
    /// Type 2 sets SymbolEffectName to "Effect2" whatever the id, but only id 12 creates an effect;
    /// type 0 and other types do nothing here. The wait and cleanup below run whenever
    /// SymbolScaterGetEffect is set.
    /// </summary>
    public override IEnumerator SpecialGetEffect(bool EffectGetKeep)
    {
        if (CurSymbolData.Type == 0)
        {

        }
        else if (CurSymbolData.Type == 2)
        {
            GameObject effect_L = null;
            SymbolEffectName = "Effect2";
            if (CurSymbolData.Id == 12)
            {
                effect_L = ScaterGetPrefab1;
                if (effect_L != null)
                {
                    GameObject obj = Instantiate(effect_L) as GameObject;
                    obj.transform.SetParent(Container.transform, false);
                    obj.transform.SetAsLastSibling();
                    // The instance is placed last in Container so it draws over the icon, and is
                    // stored so the wait below and later clears can reach it.
                    SymbolScaterGetEffect = obj.GetComponent<SymbolEffectController>();
                    SymbolScaterGetEffect.gameObject.SetActive(true);
                    SymbolScaterGetEffect.Play(0);
                   
                }
            }
        }

        if (SymbolScaterGetEffect != null)
        {
            yield return new WaitForSeconds(SymbolScaterGetEffect.EffectTime);

            // Checked again after the wait because the effect may have been cleared while the
            // coroutine was suspended.
            if (SymbolScaterGetEffect != null)
            {
                // Without keep, the effect is destroyed and the icon shown again at normal color;
                // with keep, the effect stays frozen in place of the icon.
                if (EffectGetKeep == false)
                {
                    SymbolScaterGetEffect.gameObject.SetActive(false);
                    Destroy(SymbolScaterGetEffect.gameObject);
                    SymbolScaterGetEffect = null;
                    SymbolIcon.gameObject.SetActive(true);
                    SymbolIcon.color = NormalColor;
                }
                else
                {
                    SymbolScaterGetEffect.Freeze();
                }
            }
        }
    }

   
  
}

/*
 * Shows a reel symbol with an optional flame overlay (ids 6, 8, 10, 12, 14) or a jackpot sprite
 * (ids 17 and up), and runs its win and get effects. RewardLineEffectRefresh replaces the base
 * behaviour: on a line win it builds or replays a symbol effect, lights a shared frame effect and
 * reorders the symbol among its siblings by type; otherwise it stops those effects and restores
 * the icon. SpecialGetEffect creates wild-get or scatter-get effects from ABSlotEffectPrefab,
 * waits for each EffectTime, then removes them and shows the icon or freezes them. Gray tinting is
 * applied directly to the icon, overlays and snow icon without calling the base.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SymbolController_ReelVegas : SymbolController_SyvolinEffect
{
    [Header("SymbolController_ReelVegas")]
	[SerializeField]
    private Image flameImage;
    [SerializeField]
    private List<Sprite> jackpotSpriteList;
    [SerializeField]
    private Image jackpotContentImage;
    public override void Intial(SymbolData inSymbolData, SymbolData inSymbolStickyData = null, SpinEventData inSpinEventData = null)
    {
        // Both overlays are hidden before base.Intial so a reused symbol loses its previous
        // overlay; the branches below then turn on at most one of them.
        flameImage.gameObject.SetActive(false);
        jackpotContentImage.gameObject.SetActive(false);
        base.Intial(inSymbolData, inSymbolStickyData, inSpinEventData);
        int id = inSymbolData.Id;
        if (id == 6 || id == 8 || id == 10 || id == 12 || id == 14)
        {
            flameImage.gameObject.SetActive(true);
        }
        else if (id >= 17)
        {
            jackpotContentImage.sprite = jackpotSpriteList[id - 17];
            jackpotContentImage.gameObject.SetActive(true);
        }
        else
        {
            flameImage.gameObject.SetActive(false);
            jackpotContentImage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does not call the base; the gray goes onto the icon, both overlays and, when present, the
    /// Image on the snow icon.
    /// </summary>
    public override void SetSymbolGray()
    {
        SymbolIcon.color = GrayColor;
        flameImage.color = GrayColor;
        jackpotContentImage.color = GrayColor;
        if (SnowIcon != null)
        {
            SnowIcon.GetComponent<Image>().color = GrayColor;
        }
    }

    /// <summary>
    /// Mirrors SetSymbolGray by resetting the same four targets to the normal color.
    /// </summary>
    public override void CleanSymbolGray()
    {
       
        SymbolIcon.color = NormalColor;
        flameImage.color = NormalColor;
        jackpotContentImage.color = NormalColor;
        if (SnowIcon != null)
        {
            SnowIcon.GetComponent<Image>().color = NormalColor;
        }
    }

	/// <summary>
	/// The icon is hidden only when a prefab is found for effectName; the new instance then takes
	/// over the SymbolEffect reference at the container origin.
	/// </summary>
	public override void PlayEffect (string effectName)
	{
		{
			GameObject effect_L = null;
			effect_L = ABSlotEffectPrefab.Instance.GetSymbolEffect (effectName);
			if (effect_L != null) {
				SymbolIcon.gameObject.SetActive (false);

				GameObject obj = Instantiate (effect_L) as GameObject;
				obj.transform.SetParent (Container.transform, false);
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				obj.transform.localEulerAngles = Vector3.zero;
				SymbolEffect = obj.GetComponent<SymbolEffectController> ();
				SymbolEffect.Play (0);
			}
		}
	}


	public override void SpecialGetEffectStart (bool EffectGetKeep = false)
	{
		// Starts this class's own SpecialGetEffect coroutine instead of running the base
		// behaviour.
		StartCoroutine (SpecialGetEffect (EffectGetKeep));
	}

	public IEnumerator SpecialGetEffect (bool EffectGetKeep)
	{
	    // Types 1 and 12 get the wild-get effect and type 2 the scatter-get effect; type 0 and any
	    // other type create nothing. The prefab is the shared one from the registry, and the
	    // data's effect name only sets SymbolEffectName and gates creation.
	    if (CurSymbolData.Type == 0)
	    {

	    }
        else if (CurSymbolData.Type == 1||CurSymbolData.Type == 12)
        {
            GameObject effect_L = null;
            if (string.IsNullOrEmpty(CurSymbolData.EffectWildGet) == false)
            {
                SymbolEffectName = CurSymbolData.EffectWildGet;
                effect_L = ABSlotEffectPrefab.Instance.WildGetPrefab;
                if (effect_L != null)
                {
                    GameObject obj = Instantiate(effect_L) as GameObject;
                    obj.transform.SetParent(Container.transform, false);
                    obj.transform.SetAsLastSibling();
                    SymbolWildGetEffect = obj.GetComponent<SymbolEffectController>();
                    SymbolWildGetEffect.gameObject.SetActive(true);
                    SymbolWildGetEffect.Play(0);
                }
            }
        }
	    else if (CurSymbolData.Type == 2)
	    {
            GameObject effect_L = null;
            if (string.IsNullOrEmpty(CurSymbolData.EffectScaterGet) == false)
            {
                SymbolEffectName = CurSymbolData.EffectScaterGet;
                effect_L = ABSlotEffectPrefab.Instance.ScaterGetPrefab;
                if (effect_L != null)
                {
                    GameObject obj = Instantiate(effect_L) as GameObject;
                    obj.transform.SetParent(Container.transform, false);
                    obj.transform.SetAsLastSibling();
                    SymbolScaterGetEffect = obj.GetComponent<SymbolEffectController>();
                    SymbolScaterGetEffect.gameObject.SetActive(true);
                    SymbolScaterGetEffect.Play(0);
                }
            }

            // Created whenever the registry has this prefab, even if EffectScaterGet is empty; it
            // is parented to Container's parent, so it sits beside the symbol's container rather
            // than inside it.
            if (ABSlotEffectPrefab.Instance.ScaterGetExtraPrefab != null)
	        {
                GameObject obj = Instantiate(ABSlotEffectPrefab.Instance.ScaterGetExtraPrefab) as GameObject;
                obj.transform.SetParent(Container.transform.parent, false);
                obj.transform.SetAsLastSibling();
	            SymbolScaterGetEffectExtra = obj.GetComponent<SymbolEffectExtraController>();
	            SymbolScaterGetEffectExtra.gameObject.SetActive(true);
                SymbolScaterGetEffectExtra.Play();
            }
	    }

		// The two waits run one after the other: if both effect fields are set, the scatter
		// handling starts only after the wild effect's EffectTime has passed.
		if (SymbolWildGetEffect != null){
			yield return new WaitForSeconds (SymbolWildGetEffect.EffectTime);

			// Checked again because the effect may have been cleared during the wait; without keep
			// it is destroyed and the icon restored, with keep it is frozen.
			if (SymbolWildGetEffect != null) {
				if (EffectGetKeep == false) {
					SymbolWildGetEffect.gameObject.SetActive (false);
                    Destroy(SymbolWildGetEffect.gameObject);
                    SymbolWildGetEffect = null;
					SymbolIcon.gameObject.SetActive (true);
                    SymbolIcon.color = NormalColor;
                } else {
					SymbolWildGetEffect.Freeze ();
				}
			}
		}

        if (SymbolScaterGetEffect != null)
        {
            yield return new WaitForSeconds(SymbolScaterGetEffect.EffectTime);

            // Same re-check after the wait as for the wild effect, applied to the scatter-get
            // effect.
            if (SymbolScaterGetEffect != null)
            {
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

   //播放連線效果
	public override void RewardLineEffectRefresh(int arg=1)
	{
        
        // Win branch. Scale x and y are reset to 1; the two-argument constructor leaves z at 0.
        if (IsLineRewardEffect == true) {
			this.transform.localScale = new Vector3 (1f, 1f);

			// A sticky symbol only plays its sticky effect, hiding the icon; a non-sticky symbol
			// without an effect name gets the base fade animation, except id 16, which is left
			// still.
			if (IsSticky == true) {
				if (SymbolStickyEffect != null) {
					SymbolIcon.gameObject.SetActive (false);
					SymbolStickyEffect.Play (0);
				}
			} else {
				if (string.IsNullOrEmpty(CurSymbolData.Effect)) {
					CleanSymbolGray ();

                    if (CurSymbolData.Id != 16)
                    {
                        ShowNoEffectSymbolWinAnimation();
                    }
				} else {
					CleanSymbolGray ();
					// The first win builds the effect and later wins replay the stored one. Ids 6,
					// 8, 10, 12 and 14 keep the icon visible, while id 16 hides it; other ids with
					// an effect name get no effect.
					if (SymbolEffect == null) {
						GameObject effect_L = null;
                        
						switch(CurSymbolData.Id)
						{
                            case 6:
                            case 8:
                            case 10:
                            case 12:
                            case 14:
								effect_L = ABSlotEffectPrefab.Instance.GetSymbolEffect(CurSymbolData.Effect);
								if (effect_L != null) {
									GameObject obj = Instantiate(effect_L) as GameObject;
									obj.transform.SetParent(Container.transform, false);
									// Placed second among Container's children instead of last, so
									// whatever follows it in Container still draws above it.
									obj.transform.SetSiblingIndex(1);
									obj.transform.localPosition = Vector3.zero;
									obj.transform.localScale = Vector3.one;
									obj.transform.localEulerAngles = Vector3.zero;
									SymbolEffect = obj.GetComponent<SymbolEffectController>();
									SymbolEffect.Play(0);
								}
							break;
                            case 16:
                                effect_L = ABSlotEffectPrefab.Instance.GetSymbolEffect(CurSymbolData.Effect);
								if (effect_L != null) 
								{
									SymbolIcon.gameObject.SetActive (false);

									GameObject obj = Instantiate(effect_L) as GameObject;
									obj.transform.SetParent(Container.transform, false);
									obj.transform.localPosition = Vector3.zero;
									obj.transform.localScale = Vector3.one;
									obj.transform.localEulerAngles = Vector3.zero;
									SymbolEffect = obj.GetComponent<SymbolEffectController>();
									SymbolEffect.Play(0);
								}
							break;
						}

						
					} else {
					    // Types 1 and 12 replay with arg as the effect index; every other type
					    // replays index 0.
					    if (CurSymbolData.Type == 1 || CurSymbolData.Type==12)
					    {
					        SymbolEffect.Play(arg);
                        }
					    else
					    {
					        SymbolEffect.Play(0);
					    }
					}
				}
			}

            //點亮圖框
            if (ABSlotEffectPrefab.Instance.SymbolRewardFrameEffect != null)
            {
                // The frame is created once per symbol and then only reactivated; the non-win
                // branch hides it again.
                if (SymbolFrameEffect == null)
                {
                    GameObject obj = ABSlotEffectPrefab.Instance.SymbolRewardFrameEffect;

                    if (obj != null)
                    {
                        SymbolFrameEffect = Instantiate(obj) as GameObject;
                        SymbolFrameEffect.transform.SetParent(Container.transform, false);
                        SymbolFrameEffect.transform.localPosition = Vector3.zero;
                        SymbolFrameEffect.gameObject.SetActive(true);
                    }
                }
                else
                {
                    SymbolFrameEffect.gameObject.SetActive(true);
                }
            }
            

            

            // Reorders the symbol within its parent by type. With 15 children and ScaterCount 2, a
            // type 0 symbol moves to index 12, leaving two slots above it; type 2 leaves WildCount
            // slots above, while types 1 and 12 go last.
            if (CurSymbolData.Type == 0)
            {
                transform.SetSiblingIndex(transform.parent.childCount - 1 - SlotMachineController.Instance.ScaterCount);
            }
            else if (CurSymbolData.Type == 2)
            {
                transform.SetSiblingIndex(transform.parent.childCount - 1 - SlotMachineController.Instance.WildCount);
            }
            else if (CurSymbolData.Type == 1||CurSymbolData.Type == 12)
            {
                gameObject.transform.SetAsLastSibling();
            }

            // After the reorder the active chip icon is moved last among its own siblings.
            if (ChipIcon != null && ChipIcon.activeSelf == true)
            {
                ChipIcon.transform.SetAsLastSibling();
            }
		} else {
            // Non-win branch: icon tweens are killed and its scale and color reset; the sticky,
            // symbol and frame effects are stopped or hidden rather than destroyed, so the next
            // win replays them.
            SymbolIcon.gameObject.SetActive(true);
            SymbolIcon.DOKill();
            SymbolIcon.transform.DOKill();
            SymbolIcon.transform.localScale = Vector3.one;
            CleanSymbolGray();

			if (IsSticky == true && SymbolStickyEffect != null) {
				SymbolStickyEffect.Stop ();
			}

            if(SymbolEffect!=null)
                SymbolEffect.Stop();

			if (SymbolFrameEffect != null) {
				SymbolFrameEffect.gameObject.SetActive (false);
			}
		}
	}
}

/*
 * Drives the visuals of one slot symbol. Intial picks a sprite from the symbol data and spin
 * state, sizes and places the icon, and sets sibling order. The get, sticky and line-win methods
 * then spawn or reuse effect objects under Container and hide the icon while those effects play.
 * Effect references are kept in public fields so later calls can replay, freeze, stop or destroy
 * them, and RewardEffectClear tears them down. RewardEffectClear stops this component's coroutines
 * unless sticky effects are kept, and the coroutines re-check their effect fields after each wait.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SymbolController : MonoBehaviour
{
    /// <summary>
    /// Read by the layout and effect methods for Type, effect names, size and position, so Intial
    /// must run before them.
    /// </summary>
    public SymbolData CurSymbolData;
    public SymbolData CurSymbolStickyData;
    public SpinEventData CurSpinEventData;
    /// <summary>
    /// When true, the reset paths leave SymbolIcon as it is, and RewardEffectClear keeps
    /// SymbolStickyEffect (stopped or frozen) instead of destroying it.
    /// </summary>
    public bool IsSticky = false;
    public bool IsRewardEffect = false;
    /// <summary>
    /// Chooses the branch of RewardLineEffectRefresh: true plays the win effect, false restores the
    /// plain icon; Intial clears it.
    /// </summary>
    public bool IsLineRewardEffect = false;

    /// <summary>
    /// Parent for the wild, scatter, sticky, line and frame effect instances; the scatter extra
    /// effect and the chip icon go under its parent instead.
    /// </summary>
    public GameObject Container = null;
    public string SymbolSpriteName;
    public Image SymbolIcon = null;
    public RectTransform SymbolIconRect = null;

    public SymbolEffectController SymbolWildGetEffect = null;
    public SymbolEffectController SymbolScaterGetEffect = null;
    public SymbolEffectExtraController SymbolScaterGetEffectExtra = null;
    public string SymbolEffectName;

    public SymbolEffectController SymbolStickyEffect = null;
    public SymbolEffectController SymbolEffect = null;
    public GameObject SymbolFrameEffect = null;
    public GameObject SnowIcon = null;
    /// <summary>
    /// Created on first use by AddWinnerChallengeChip and reused afterwards;
    /// RewardLineEffectRefresh keeps it last among its siblings while it is active.
    /// </summary>
    protected GameObject ChipIcon = null;

    public Color NormalColor = new Color(1, 1, 1, 1);
    /// <summary>
    /// Applied by SetSymbolGray; CleanSymbolGray and the reset paths put NormalColor back.
    /// </summary>
    public Color GrayColor = new Color(0.3f, 0.3f, 0.3f, 1);

    public void Awake()
    {

    }
    public void Start()
    {

    }
    /// <summary>
    /// Binds new data to a symbol that may be reused, so both reward flags are cleared before the
    /// visuals are rebuilt.
    /// </summary>
    public virtual void Intial(SymbolData inSymbolData, SymbolData inSymbolStickyData = null, SpinEventData inSpinEventData = null)
    {
        CurSymbolData = inSymbolData;
        CurSymbolStickyData = inSymbolStickyData;
        CurSpinEventData = inSpinEventData;
        IsRewardEffect = false;
        IsLineRewardEffect = false;

        try
        {
            // The sprite key is the symbol Id, plus a suffix for wild types during a free spin
            // with a positive InFreeSpinType and EffectChangeFreeSpin set: Id 7 gives "7_1" for
            // the wild reel type and "7_2" for the octopus type, and "7" in every other case.
            SymbolSpriteName = CurSymbolData.Id.ToString();
            if ((CurSpinEventData != null) && CurSpinEventData.IsFreeSpinning && (CurSpinEventData.InFreeSpinType > 0))
            {
                if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_WILD || CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_FORCE_WILD)
                {
                    if (CurSymbolData.EffectChangeFreeSpin)
                    {
                        if (CurSpinEventData.InFreeSpinType == SlotSymbol.IN_FREE_SPIN_REEL_TYPE_WILD)
                        {
                            SymbolSpriteName += "_1";
                        }
                        else if (CurSpinEventData.InFreeSpinType == SlotSymbol.IN_FREE_SPIN_REEL_TYPE_OCTOPUS)
                        {
                            SymbolSpriteName += "_2";
                        }
                    }
                }
            }
            SymbolIcon.sprite = ABSlotSprite.Instance.GetSymbolSprite(SymbolSpriteName);
            // Resetting the color drops any gray tint or alpha left over from the symbol's
            // previous use.
            SymbolIcon.color = NormalColor;

            // Runs after the color reset so the requested alpha is not overwritten; the RGB part
            // is forced to white.
            if (inSpinEventData != null && inSpinEventData.IsIntialAlpha) 
            {
                this.SetSymbolIconAlpha(inSpinEventData.IntialAlpha);
            }

            // A zero or negative width or height means the sprite's native size is used; otherwise
            // the data's size is applied to the rect.
            if (CurSymbolData.Width <= 0 || CurSymbolData.Height <= 0)
            {
                SymbolIcon.SetNativeSize();
            }
            else
            {
                if (SymbolIconRect != null)
                {
                    SymbolIconRect.sizeDelta = new Vector2(CurSymbolData.Width, CurSymbolData.Height);
                }
            }
            // Position comes from the data when X or Y is positive; when both are zero or below,
            // the icon is placed at the origin.
            if (CurSymbolData.X <= 0 && CurSymbolData.Y <= 0)
            {
                SymbolIconRect.anchoredPosition = new Vector2(0, 0);
            }
            else
            {
                if (SymbolIconRect != null)
                {
                    SymbolIconRect.anchoredPosition = new Vector2(CurSymbolData.X, CurSymbolData.Y);
                }
            }
            // A reused symbol starts without the snow icon, and AddSnowIcon shows it again.
            RemoveSnowIcon();
        }
        catch (System.Exception ex)
        {
            ex.Message.ToString();
        }
        // This ordering runs even when the try block threw, because its exception is caught and
        // dropped. Wild and scatter symbols move to the last sibling so they draw over base
        // symbols that share the parent.
        if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_BASE)
        {
        }
        else if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_WILD)
        {
            transform.SetAsLastSibling();
        }
        else if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_SCATER)
        {
            transform.SetAsLastSibling();
        }
    }
    public virtual void SetSymbolIconAlpha(float alpha)
    {
        SymbolIcon.color = new Color(1, 1, 1, alpha);
    }
    /// <summary>
    /// The coroutine belongs to this component, so StopAllCoroutines in RewardEffectClear ends it.
    /// </summary>
    public virtual void SpecialGetEffectStart(bool EffectGetKeep = false)
    {
        StartCoroutine(this.SpecialGetEffect(EffectGetKeep));
    }
    /// <summary>
    /// With EffectGetKeep false, each spawned get effect is destroyed after its EffectTime and the
    /// icon is restored; with true, the effect freezes on its current pose and stays in place.
    /// </summary>
    public virtual IEnumerator SpecialGetEffect(bool EffectGetKeep)
    {
        if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_BASE)
        {
        }
        else if ((CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_WILD) || (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_FORCE_WILD))
        {
            // The name only decides whether an effect is spawned and is recorded in
            // SymbolEffectName; the instance always comes from the shared WildGetPrefab.
            if (string.IsNullOrEmpty(CurSymbolData.EffectWildGet))
            {
            }
            else
            {
                GameObject tempEffect = null;
                SymbolEffectName = CurSymbolData.EffectWildGet;

                tempEffect = ABSlotEffectPrefab.Instance.WildGetPrefab;

                if (tempEffect != null)
                {
                    GameObject go = (GameObject)Instantiate(tempEffect);
                    go.transform.SetParent(Container.transform, false);
                    go.transform.SetAsLastSibling();
                    SymbolWildGetEffect = go.GetComponent<SymbolEffectController>();
                    SymbolWildGetEffect.gameObject.SetActive(true);
                    SymbolWildGetEffect.Play(0);
                }
            }
        }
        else if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_SCATER)
        {
            // A scatter without a named effect gets a short pulse instead: it scales to 1.2 over
            // 0.1 s, then a second tween delayed by 0.1 s brings it back to 1.0 over 0.1 s, so the
            // second tween starts as the first ends.
            if (string.IsNullOrEmpty(CurSymbolData.EffectScaterGet))
            {
                this.transform.DOScale(1.2f,0.1f);
                this.transform.DOScale(1.0f, 0.1f).SetDelay(0.1f);
            }
            else
            {
                GameObject tempEffect = null;
                SymbolEffectName = CurSymbolData.EffectScaterGet;

                tempEffect = ABSlotEffectPrefab.Instance.ScaterGetPrefab;

                if (tempEffect != null)
                {
                    GameObject go = (GameObject)Instantiate(tempEffect);
                    go.transform.SetParent(this.Container.transform, false);
                    go.transform.SetAsLastSibling();
                    SymbolScaterGetEffect = go.GetComponent<SymbolEffectController>();
                    SymbolScaterGetEffect.gameObject.SetActive(true);
                    SymbolScaterGetEffect.Play(0);
                }
            }
            // Spawned whenever the prefab exists, named scatter effect or not, under Container's
            // parent. It destroys itself after its own EffectTime, and RewardEffectClear destroys
            // it if it is still present.
            if (ABSlotEffectPrefab.Instance.ScaterGetExtraPrefab != null)
            {
                GameObject go = (GameObject)Instantiate(ABSlotEffectPrefab.Instance.ScaterGetExtraPrefab);
                go.transform.SetParent(this.Container.transform.parent, false);
                go.transform.SetAsLastSibling();
                this.SymbolScaterGetEffectExtra = go.GetComponent<SymbolEffectExtraController>();
                this.SymbolScaterGetEffectExtra.gameObject.SetActive(true);
                this.SymbolScaterGetEffectExtra.Play();
            }
        }
        // The waits run one after another, so a symbol holding both effects waits the wild time
        // and then the scatter time. Each field is checked again after its wait because
        // SpecialGetEffectReset, or RewardEffectClear with IsStickyIgnore, may already have
        // destroyed and nulled it.
        if (SymbolWildGetEffect != null)
        {
            yield return new WaitForSeconds(SymbolWildGetEffect.EffectTime);
            if (SymbolWildGetEffect != null)
            {
                if (!EffectGetKeep)
                {
                    SymbolWildGetEffect.gameObject.SetActive(false);
                    Destroy(SymbolWildGetEffect.gameObject);
                    SymbolWildGetEffect = null;
                    SymbolIcon.gameObject.SetActive(true);
                    SymbolIcon.color = NormalColor;
                }
                else
                {
                    SymbolWildGetEffect.Freeze();
                }
            }
        }
        if (SymbolScaterGetEffect != null)
        {
            yield return new WaitForSeconds(SymbolScaterGetEffect.EffectTime);
            if (SymbolScaterGetEffect != null)
            {
                if (!EffectGetKeep)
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
    /// <summary>
    /// Destroys any get effects at once but leaves the coroutine running, which is why
    /// SpecialGetEffect re-checks its fields. The icon is re-enabled only when IsSticky is false.
    /// </summary>
    public virtual void SpecialGetEffectReset()
    {
        if (SymbolWildGetEffect != null)
        {
            SymbolWildGetEffect.gameObject.SetActive(false);
            Destroy(SymbolWildGetEffect.gameObject);
            SymbolWildGetEffect = null;
            if (!IsSticky)
            {
                SymbolIcon.gameObject.SetActive(true);
                SymbolIcon.color = NormalColor;
            }
        }
        if (SymbolScaterGetEffect != null)
        {
            SymbolScaterGetEffect.gameObject.SetActive(false);
            Destroy(SymbolScaterGetEffect.gameObject);
            SymbolScaterGetEffect = null;
            if (!IsSticky)
            {
                SymbolIcon.gameObject.SetActive(true);
                SymbolIcon.color = NormalColor;
            }
        }
    }

    /// <summary>
    /// Flies the symbol to the bottom bar's win container while shrinking it to 0.2 over
    /// effectTime, then destroys it; without a BottomBar the object is destroyed at once.
    /// SetUpdate(false) keeps both tweens on scaled time.
    /// </summary>
    public void GiftGetEffectStart(float effectTime)
    {
        if (BottomBar.Instance == null)
        {
            Destroy(this.gameObject);
            return;
        }
        transform.DOMove(BottomBar.Instance.WinContainer.transform.position, effectTime).SetUpdate(false).OnComplete(OnGiftGetEffectComplete);
        transform.DOScale(0.2f, effectTime).SetUpdate(false);
    }

    public void OnGiftGetEffectComplete()
    {
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Hides the icon so a sticky effect shows in its place; StickyReset re-enables it only for
    /// non-sticky symbols.
    /// </summary>
    public void StickySet()
    {
        SymbolIcon.gameObject.SetActive(false);
    }
    public void StickyReset()
    {
        if (!IsSticky)
        {
            SymbolIcon.gameObject.SetActive(true);
            SymbolIcon.color = NormalColor;
        }
    }
    public void StickyEffectStart(string EffectName, int EffectPlayIndex, float EffectTime, bool IsFreeze = false)
    {
        StartCoroutine(this.StickyEffect(EffectName, EffectPlayIndex, EffectTime, IsFreeze));
    }
    IEnumerator StickyEffect(string EffectName, int EffectPlayIndex, float EffectTime, bool IsFreeze = false)
    {
        GameObject effectSymbolGo = null;
        // The name gains "_Sticky" when IsSticky and then the free-spin suffix, so "Name" on a
        // sticky symbol during the wild reel type becomes "Name_Sticky_1". Suffixes are added only
        // when CurSpinEventData is set.
        SymbolEffectName = EffectName;
        if (CurSpinEventData != null)
        {
            if (IsSticky)
            {
                SymbolEffectName += "_Sticky";
            }
            if (CurSymbolData.EffectChangeFreeSpin)
            {
                if (CurSpinEventData.InFreeSpinType == SlotSymbol.IN_FREE_SPIN_REEL_TYPE_WILD)
                {
                    SymbolEffectName += "_1";
                }
                else if (CurSpinEventData.InFreeSpinType == SlotSymbol.IN_FREE_SPIN_REEL_TYPE_OCTOPUS)
                {
                    SymbolEffectName += "_2";
                }
            }
        }
        // The name is used to look up a prefab only when no sticky effect exists; later calls
        // replay the existing instance after moving it back to the top of Container.
        if (SymbolStickyEffect == null)
        {
            effectSymbolGo = ABSlotEffectPrefab.Instance.GetWildEffect(SymbolEffectName);
            if (effectSymbolGo != null)
            {
                GameObject go = (GameObject)Instantiate(effectSymbolGo);
                go.transform.SetParent(Container.transform, false);
                go.transform.SetAsLastSibling();
                SymbolStickyEffect = go.GetComponent<SymbolEffectController>();
                if (!SymbolStickyEffect.gameObject.activeSelf)
                {
                    SymbolStickyEffect.gameObject.SetActive(true);
                }
                SymbolStickyEffect.Play(EffectPlayIndex);
            }
        }
        else 
        {
            SymbolStickyEffect.transform.SetAsLastSibling();
            if (!SymbolStickyEffect.gameObject.activeSelf)
            {
                SymbolStickyEffect.gameObject.SetActive(true);
            }
            SymbolStickyEffect.Play(EffectPlayIndex);
        }

        // After EffectTime the effect either freezes in place (IsFreeze) or is stopped and hidden
        // while the icon shows again.
        if (SymbolStickyEffect != null)
        {
            yield return new WaitForSeconds(EffectTime);
            if (IsFreeze)
            {
                SymbolStickyEffect.Freeze();
            }
            else
            {
                SymbolIcon.gameObject.SetActive(true);
                SymbolIcon.color = NormalColor;
                SymbolStickyEffect.Stop();
            }
        }
    }

    /// <summary>
    /// The base version plays nothing; PlayMultiTimeEffect below likewise returns 0.
    /// </summary>
    public virtual void PlayEffect(string effectName)
    {

    }

    public virtual float PlayMultiTimeEffect(string effectName, float interval, int times)
    {
        return 0;
    }

    /// <summary>
    /// IsStickyIgnore true keeps a sticky symbol's icon state, freezes its sticky effect and leaves
    /// running coroutines alone. False restores the icon and gray, stops the sticky effect (sticky
    /// symbols) or destroys it (others), and stops all coroutines, including pending get and sticky
    /// timers. Get, extra, line and frame effects are destroyed in both cases.
    /// </summary>
    public virtual void RewardEffectClear(bool IsStickyIgnore = false)
    {
        if (IsSticky && IsStickyIgnore)
        {

        }
        else
        {
            SymbolIcon.gameObject.SetActive(true);
            CleanSymbolGray();
        }

        // Kills the endless pulse from ShowNoEffectSymbolWinAnimation and resets the scale it left
        // on the icon.
        SymbolIcon.transform.DOKill();
        SymbolIcon.transform.localScale = Vector3.one;

        if (SymbolWildGetEffect != null)
        {
            Destroy(SymbolWildGetEffect.gameObject);
            SymbolWildGetEffect = null;
        }
        if (SymbolScaterGetEffect != null)
        {
            Destroy(SymbolScaterGetEffect.gameObject);
            SymbolScaterGetEffect = null;
        }
        if (SymbolScaterGetEffectExtra != null)
        {
            Destroy(SymbolScaterGetEffectExtra.gameObject);
            SymbolScaterGetEffectExtra = null;
        }

        if (IsSticky)
        {
            if (IsStickyIgnore)
            {
                SymbolStickyEffect.Freeze();
            }
            else if (IsSticky && (SymbolStickyEffect != null))
            {
                SymbolStickyEffect.Stop();
            }
        }
        else
        {
            if (SymbolStickyEffect != null)
            {
                Destroy(SymbolStickyEffect.gameObject);
                SymbolStickyEffect = null;
            }
        }
        if (SymbolEffect != null)
        {
            Destroy(SymbolEffect.gameObject);
            SymbolEffect = null;
        }
        if (SymbolFrameEffect != null)
        {
            Destroy(SymbolFrameEffect);
            SymbolFrameEffect = null;
        }
        if (!IsStickyIgnore)
        {
            StopAllCoroutines();
        }
    }
    public void RewardEffectRefresh()
    {
    }
    /// <summary>
    /// With IsLineRewardEffect set, shows the win: sticky symbols replay their sticky effect,
    /// others play their named effect or the icon pulse, and then the frame effect and sibling
    /// order are applied. Otherwise the plain icon is restored and the effects are stopped or
    /// hidden but kept, so a later refresh can replay them.
    /// </summary>
    public virtual void RewardLineEffectRefresh(int arg = 1)
    {
        if (IsLineRewardEffect)
        {
            // Clears scale left on the symbol itself, such as the scatter get pulse.
            transform.localScale = new Vector3(1.0f, 1.0f);

            if (IsSticky)
            {
                if (SymbolStickyEffect != null)
                {
                    SymbolIcon.gameObject.SetActive(false);
                    SymbolStickyEffect.Play(0);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(CurSymbolData.Effect))
                {
                    CleanSymbolGray();
                    ShowNoEffectSymbolWinAnimation();
                }
                else
                {
                    SymbolIcon.gameObject.SetActive(false);
                    CleanSymbolGray();
                    // The effect is created once and replayed on later refreshes. Only wild types
                    // pass arg, which SymbolEffectController.Play maps to name list 1, 2 or 3;
                    // other types play index 0, which selects list 1.
                    if (SymbolEffect == null)
                    {
                        GameObject tempEffect = null;
                        tempEffect = ABSlotEffectPrefab.Instance.GetSymbolEffect(CurSymbolData.Effect);

                        if (tempEffect != null)
                        {
                            GameObject go = (GameObject)Instantiate(tempEffect);
                            go.transform.SetParent(this.Container.transform, false);
                            // Position, scale and rotation are reset so the effect sits over the
                            // symbol whatever the prefab stored.
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Vector3.one;
                            go.transform.localEulerAngles = Vector3.zero;
                            this.SymbolEffect = go.GetComponent<SymbolEffectController>();
                            if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_WILD || CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_FORCE_WILD)
                            {
                                SymbolEffect.Play(arg);
                            }
                            else
                            {
                                SymbolEffect.Play(0);
                            }
                        }
                    }
                    else
                    {
                        if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_WILD || CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_FORCE_WILD)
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

            // The frame prefab is optional. Its instance is created once and then only shown
            // again; the non-reward branch hides it.
            if (ABSlotEffectPrefab.Instance.SymbolRewardFrameEffect != null)
            {
                if (SymbolFrameEffect == null)
                {
                    GameObject tempEffect;
                    tempEffect = ABSlotEffectPrefab.Instance.SymbolRewardFrameEffect;

                    if (tempEffect != null)
                    {
                        this.SymbolFrameEffect = (GameObject)Instantiate(tempEffect);
                        this.SymbolFrameEffect.transform.SetParent(this.Container.transform, false);
                        this.SymbolFrameEffect.transform.localPosition = Vector3.zero;
                        this.SymbolFrameEffect.gameObject.SetActive(true);
                    }
                }
                else
                {
                    this.SymbolFrameEffect.gameObject.SetActive(true);
                }
            }
            // Base symbols go below the last ScaterCount siblings, scatters below the last
            // WildCount, and wilds on top. With 15 children and ScaterCount 2, a base symbol lands
            // at index 12, leaving indices 13 and 14 above it.
            if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_BASE)
            {
                transform.SetSiblingIndex(transform.parent.childCount - 1 - SlotMachineController.Instance.ScaterCount);
            }
            else if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_SCATER)
            {
                transform.SetSiblingIndex(transform.parent.childCount - 1 - SlotMachineController.Instance.WildCount);
            }
            else if (CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_WILD || CurSymbolData.Type == SlotSymbol.SYMBOL_ID_TYPE_FORCE_WILD)
            {
                transform.SetAsLastSibling();
            }
            // Puts the chip icon last among its siblings again after the reordering above.
            if (ChipIcon != null)
            {
                if (ChipIcon.activeSelf)
                {
                    ChipIcon.transform.SetAsLastSibling();
                }
            }
        }
        else
        {
            SymbolIcon.gameObject.SetActive(true);
            // Both the Image tweens and the transform tweens are killed so no pulse keeps running
            // on the restored icon.
            SymbolIcon.DOKill();
            SymbolIcon.transform.DOKill();
            SymbolIcon.transform.localScale = Vector3.one;
            CleanSymbolGray();

            if (IsSticky)
            {
                if (SymbolStickyEffect != null)
                {
                    SymbolStickyEffect.Stop();
                }
            }
           
            if (SymbolEffect != null)
            {
                SymbolEffect.Stop();
            }
            if (SymbolFrameEffect != null)
            {
                SymbolFrameEffect.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Loops forever (-1) between the current scale and ScaleAnimationValue, one second each way,
    /// until DOKill is called on the icon transform.
    /// </summary>
    protected virtual void ShowNoEffectSymbolWinAnimation()
    {
        if (ABSlotEffectPrefab.Instance.HasScaleAnimation)
        {
            SymbolIcon.transform.DOKill();
            SymbolIcon.transform.DOScale(ABSlotEffectPrefab.Instance.ScaleAnimationValue, 1.0f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        }
    }
    /// <summary>
    /// Because GrayColor has alpha 1, graying also replaces any alpha set by SetSymbolIconAlpha.
    /// </summary>
    public virtual void SetSymbolGray()
    {
        SymbolIcon.color = GrayColor;
        if (SnowIcon != null)
        {
            SnowIcon.GetComponent<Image>().color = GrayColor;
        }
    }
    public virtual void CleanSymbolGray()
    {
        SymbolIcon.color = NormalColor;
        if (SnowIcon != null)
        {
            SnowIcon.GetComponent<Image>().color = NormalColor;
        }
    }

    public void AddSnowIcon()
    {
        // Shown only for a non-negative Type when a snow icon is assigned; its color is reset so a
        // previously grayed snow icon looks normal.
        if (CurSymbolData.Type >= 0 && SnowIcon != null)
        {
            this.SnowIcon.gameObject.SetActive(true);
            this.SnowIcon.GetComponent<Image>().color = NormalColor;
        }
    }
    public void RemoveSnowIcon()
    {
        if (SnowIcon != null)
        {
            SnowIcon.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Grows the snow icon to 1.4 and back, 0.3 s each way, as two yoyo loops.
    /// </summary>
    public void SnowIconAnimation()
    {
        if (SnowIcon != null)
        {
            this.SnowIcon.transform.DOScale(1.40f, 0.3f).SetLoops(2, LoopType.Yoyo);
        }
    }
    /// <summary>
    /// The chip is instantiated only once and then shown again; the Type check applies to showing
    /// it, not to creating it.
    /// </summary>
    public void AddWinnerChallengeChip()
    {
        if (ChipIcon == null)
        {
            ChipIcon = (GameObject)Instantiate(GamePlayControllers.Instance.WinnerChallengeChipIcon);
            ChipIcon.transform.SetParent(this.Container.transform.parent, false);
            ChipIcon.transform.SetAsLastSibling();
        }
        if (CurSymbolData.Type >= 0 && ChipIcon != null)
        {
            this.ChipIcon.gameObject.SetActive(true);
            this.ChipIcon.transform.SetAsLastSibling();
        }

    }
    /// <summary>
    /// Returns true only when the chip exists, is active and has a positive x scale, and it has
    /// just been hidden; in every other case nothing changes and false is returned.
    /// </summary>
    public bool RemoveWinnerChallengeChip()
    {
        if (ChipIcon != null)
        {
            if (ChipIcon.activeSelf)
            {
                if (ChipIcon.transform.localScale.x > 0)
                {
                    ChipIcon.gameObject.SetActive(false);
                    return true;
                }
            }
        }
        return false;
    }
}

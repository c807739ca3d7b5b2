/*
 * Plays the bonus intro. It fades in the mask, plays the "animation" clip once and starts the
 * bonus music. After 5 s in total it fades out over 0.4 s and deactivates itself. OnShowView runs
 * only when started as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;

public class SlotsMiniGame_Christmas_Enter : MonoBehaviour
{
    public Image MaskLayer;
    public SkeletonGraphic ImageBg;

    void Start()
    {
    }

    public void OnDestroy()
    {
        ImageBg = null;

    }

    public IEnumerator OnShowView()
    {
        gameObject.SetActive(true);
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.AnimationState.ClearTracks();
        ImageBg.AnimationState.SetAnimation(0, "animation", false);
        Dispatcher.Dispatch("PlayBonusGameBgm");
        yield return new WaitForSeconds(1.5f);

        yield return new WaitForSeconds(3.5f);

        StartCoroutine(OnCloseView());
    }

    public IEnumerator OnCloseView()
    {

        MaskLayer.DOFade(0f, 0.4f);
        // The wait matches the 0.4 s fade, so the object is disabled only after the mask is fully
        // transparent.
        yield return new WaitForSeconds(0.4f);
        gameObject.SetActive(false);

    }

}

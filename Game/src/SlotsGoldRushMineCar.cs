/*
 * Controls one mine cart's two Spine skeletons and its two multiplier labels. Mult holds the value
 * the labels show. StartMove displays the current value and by default doubles Mult, and
 * MoveCompleted shows the new value 0.5 s later, so the label changes only after the cart arrives.
 * PlayWinning and StopWinning toggle isWin, start or kill the DOTween tweens on the labels, and
 * return the cart to its resting pose.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class SlotsGoldRushMineCar : MonoBehaviour
{
    public SkeletonGraphic Car;
    public SkeletonGraphic Particle;
    public Text MultText;
    public Text MultText2;
    protected bool isWin;
    /// <summary>
    /// Rich-text format. For example, a Mult of 4 displays as "x" followed by a 4 at font size 40.
    /// </summary>
    protected string TextFormat = "x<size=40>{0}</size>";

    protected int Mult = 2;

    public void Awake()
    {

    }
    public void Start()
    {

    }
    public void OnDestroy()
    {
        Car = null;
        Particle = null;
    }

    public void SetMultText(int mult)
    {
        Mult = mult;
        MultText.text = string.Format(TextFormat, Mult);
        MultText2.text = string.Format(TextFormat, Mult);
    }

    /// <summary>
    /// Starting at Mult 2, the labels show x2, Mult becomes 4, and x4 appears 0.5 s after
    /// MoveCompleted is called with addMult true.
    /// </summary>
    public void StartMove(bool doubleMult = true)
    {
        Car.AnimationState.SetAnimation(0, "animation", true);
        Particle.AnimationState.SetAnimation(0, "animation", true);
        SetMultText(Mult);
        if (doubleMult)
        {
            Mult *= 2;
        }
    }
    /// <summary>
    /// While the cart is winning, its animations are left alone and only the label refresh is
    /// scheduled. With addMult false, the particle's finishing animation is advanced 100 s so it
    /// rests on its last frame at once.
    /// </summary>
    public void MoveCompleted(bool addMult = true)
    {
        if (isWin)
        {
            if (addMult)
            {
                StartCoroutine(RefreshMultText());
            }
            return;
        }
        Car.AnimationState.SetAnimation(0, "animation2", false);
        if (addMult)
        {
            Particle.AnimationState.SetAnimation(0, "animation2", false);
            StartCoroutine(RefreshMultText());
        }
        else
        {
            Particle.AnimationState.SetAnimation(0, "animation2", false);
            Particle.AnimationState.Update(100);
        }
    }

    IEnumerator RefreshMultText()
    {
        yield return new WaitForSeconds(0.5f);
        SetMultText(Mult);
    }

    /// <summary>
    /// Repeated calls while already winning do nothing. MultText pulses forever (loop count -1,
    /// yoyo). MultText2 grows to scale 2 in 0.4 s and then moves to y = row * 105 - 345, so row 2
    /// ends at y -135.
    /// </summary>
    public void PlayWinning(int row)
    {
        if (!isWin)
        {
            isWin = true;

            SetMultText(Mult);

            Car.AnimationState.SetAnimation(0, "animation3", true);

            Particle.AnimationState.ClearTracks();
            Particle.Skeleton.SetToSetupPose();

            MultText.transform.DOScale(1.2f, 0.66f)
                .SetEase(Ease.Flash).SetLoops(-1, LoopType.Yoyo);

            MultText2.transform.DOScale(2, 0.4f)
                .SetEase(Ease.Flash);
            MultText2.transform.DOLocalMoveY(row * 105 - 345, 0.6f)
                .SetDelay(0.4f).SetEase(Ease.InBack);
        }
    }

    /// <summary>
    /// Kills the label tweens and resets the labels' scale, and MultText2's position to (0, -12,
    /// 0). Both skeletons are set to "animation2" and advanced 100 s so they rest on its final
    /// frame.
    /// </summary>
    public void StopWinning()
    {
        if (isWin)
        {
            isWin = false;

            Car.AnimationState.SetAnimation(0, "animation2", false);
            Car.AnimationState.Update(100);

            Particle.AnimationState.ClearTracks();
            Particle.Skeleton.SetToSetupPose();
            Particle.AnimationState.SetAnimation(0, "animation2", false);
            Particle.AnimationState.Update(100);

            MultText.transform.DOKill();
            MultText.transform.localScale = Vector3.one;
            MultText2.transform.DOKill();
            MultText2.transform.localScale = Vector3.one;
            MultText2.transform.localPosition = new Vector3(0, -12, 0);
        }
    }

    public void Update()
    {

    }
}

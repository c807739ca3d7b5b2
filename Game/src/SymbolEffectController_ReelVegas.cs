/*
 * Plays animations on every entry of the inherited EffectList: one looped name for all, a looped
 * per-entry name list chosen by index, or a one-shot list repeated a set number of times with a
 * gap. PlayMultiTimes hands the pass count to DelayPlayMultiTimes through the times field, and
 * each pass starts the next as a new coroutine.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class SymbolEffectController_ReelVegas : SymbolEffectController
{
    public string EffectName;
    /// <summary>
    /// Passes still to play; DelayPlayMultiTimes counts it down to 0.
    /// </summary>
    private int times;


    /// <summary>
    /// Always uses EffectNameList1 whatever inEffectNameIndex is. The returned duration is the
    /// first entry's animation length plus the interval, per pass: a 1 s animation with interval
    /// 0.5 and times 3 returns 4.5.
    /// </summary>
    public override float PlayMultiTimes(float interval, int times, int inEffectNameIndex = 0)
    {
        EffectNameList_N = EffectNameList1;

        gameObject.SetActive(true);
        this.times = times;
        // StartCoroutine runs the first pass up to its first yield, so the track read on the next
        // line is the animation that pass just set.
        StartCoroutine(DelayPlayMultiTimes(interval));
        return (EffectList[0].AnimationState.GetCurrent(0).Animation.Duration + interval) * times;
    }


    IEnumerator DelayPlayMultiTimes(float interval)
    {

        // Each call plays one pass and starts the next: times 3 gives passes at 3→2, 2→1 and 1→0,
        // and the fourth call ends the chain.
        if (times <= 0)
        {
            times = 0;
            yield return null;
        }
        else
        {
            times--;
            for (int i = 0; i < EffectList.Count; i++)
            {
                // An empty name hides that effect, so EffectNameList_N needs an entry for each
                // EffectList index.
                if (string.IsNullOrEmpty(EffectNameList_N[i]))
                {
                    EffectList[i].gameObject.SetActive(false);
                    continue;
                }
                if (!EffectList[i].gameObject.activeSelf)
                {
                    EffectList[i].gameObject.SetActive(true);
                }
                EffectList[i].freeze = false;
                // Clearing the tracks first restarts the animation from its beginning on track 0.
                EffectList[i].AnimationState.ClearTracks();
                EffectList[i].AnimationState.SetAnimation(0, EffectNameList_N[i], false);
            }
            // Every effect waits on the first effect's duration plus the interval before the next
            // pass begins.
            yield return new WaitForSeconds(EffectList[0].AnimationState.GetCurrent(0).Animation.Duration + interval);
            StartCoroutine(DelayPlayMultiTimes(interval));
        }
    }


    public override void Play(string aniName)
    {
        EffectName = aniName;
        
        gameObject.SetActive(true);
        // Unlike the indexed Play, this loops the one given name on every effect and hides none.
        for (int i = 0; i < EffectList.Count; i++)
        {
            if (!EffectList[i].gameObject.activeSelf)
            {
                EffectList[i].gameObject.SetActive(true);
            }
            EffectList[i].freeze = false;
            EffectList[i].AnimationState.ClearTracks();
            EffectList[i].AnimationState.SetAnimation(0, aniName, true);
        }
    }

    public override void Play(int inEffectNameIndex = 0)
    {
        EffectNameIndex = inEffectNameIndex;
        // Indices 1 to 3 choose their list; any other value, 0 included, falls back to
        // EffectNameList1.
        if (inEffectNameIndex == 1)
        {
            EffectNameList_N = EffectNameList1;
        }
        else if (inEffectNameIndex == 2)
        {
            EffectNameList_N = EffectNameList2;
        }
        else if (inEffectNameIndex == 3)
        {
            EffectNameList_N = EffectNameList3;
        }
        else
        {
            EffectNameList_N = EffectNameList1;
        }

        gameObject.SetActive(true);
        for (int i = 0; i < EffectList.Count; i++)
        {
            if (string.IsNullOrEmpty(EffectNameList_N[i]))
            {
                EffectList[i].gameObject.SetActive(false);
                continue;
            }
            if (!EffectList[i].gameObject.activeSelf)
            {
                EffectList[i].gameObject.SetActive(true);
            }
            EffectList[i].freeze = false;
            EffectList[i].AnimationState.ClearTracks();
            EffectList[i].AnimationState.SetAnimation(0, EffectNameList_N[i], true);
        }
    }

    public override void Stop()
    {
        base.Stop();
    }
}

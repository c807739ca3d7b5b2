/*
 * Plays a set of Spine SkeletonGraphic animations as one effect. Play picks one of three name
 * lists by index and starts each skeleton's looping animation from the matching name; Stop clears
 * and hides them, and Freeze holds their pose. Update forwards to EffectUpdate, which calls Update
 * on each skeleton every frame.
 */
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class SymbolEffectController : MonoBehaviour
{
    public float EffectTime = 0.0f;
    public int EffectNameIndex = 0;
    public List<string> EffectNameList_N;
    public List<string> EffectNameList1;
    public List<string> EffectNameList2;
    public List<string> EffectNameList3;
    public List<SkeletonGraphic> EffectList;
    public void Awake()
    {

    }
    public void Start()
    {

    }
    public void Intial()
    {

    }
    public virtual float PlayMultiTimes(float interval, int times, int inEffectNameIndex = 0)
    {
        return 0;
    }
    
    public virtual void Play(string aniName)
    {

    }
    /// <summary>
    /// Indexes 2 and 3 pick lists 2 and 3; 1, 0 and any other value pick list 1. EffectNameList_N
    /// is read in step with EffectList, so entry i names the animation for skeleton i, and an empty
    /// entry hides that skeleton.
    /// </summary>
    public virtual void Play(int inEffectNameIndex = 0)
    {
        this.EffectNameIndex = inEffectNameIndex;
        if (inEffectNameIndex == 1)
        {
            this.EffectNameList_N = this.EffectNameList1;
        }
        else if (inEffectNameIndex == 2)
        {
            this.EffectNameList_N = this.EffectNameList2;
        }
        else if (inEffectNameIndex == 3)
        {
            this.EffectNameList_N = this.EffectNameList3;
        }
        else
        {
            this.EffectNameList_N = this.EffectNameList1;
        }
        gameObject.SetActive(true);
        for (int i = 0; i < this.EffectList.Count; i++)
        {
            if (string.IsNullOrEmpty(this.EffectNameList_N[i]))
            {
                EffectList[i].gameObject.SetActive(false);
            }
            else
            {
                if (!EffectList[i].gameObject.activeSelf)
                {
                    EffectList[i].gameObject.SetActive(true);
                }
                // Unfreezing and clearing tracks first makes a replay start from the beginning
                // after Stop or Freeze.
                this.EffectList[i].freeze = false;
                this.EffectList[i].AnimationState.ClearTracks();
                this.EffectList[i].AnimationState.SetAnimation(0, EffectNameList_N[i], true);
            }
        }
    }
    /// <summary>
    /// Leaves the skeletons frozen with no tracks, so the next Play must unfreeze them.
    /// </summary>
    public virtual void Stop()
    {
        if (this.EffectList == null || this.EffectList.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < this.EffectList.Count; i++)
        {
            this.EffectList[i].AnimationState.ClearTracks();
            this.EffectList[i].freeze = true;
        }
        gameObject.SetActive(false);
    }
    public void Freeze()
    {
        if (this.EffectList == null || this.EffectList.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < this.EffectList.Count; i++)
        {
            this.EffectList[i].freeze = true;
        }
    }
    public void EffectUpdate()
    {
        for (int i =0; i < this.EffectList.Count; i++)
        {
            this.EffectList[i].Update();
        }
    }
    public void Update()
    {
        this.EffectUpdate();
    }
}

/*
 * Plays Spine animations for a symbol effect: Play chooses a name list by index and, for each
 * EffectList entry, loops the named animation or hides the entry when its name is empty. When
 * MultiText is assigned, it also shows a multiplier taken from the first sticky_list entry of the
 * latest spin response (or "x1"), scales it in after a delay, and queues a one-shot-then-loop
 * sequence on Effect1 and Effect2. EffectAudio is played through AudioManager when assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;

public class SymbolEffectController_Lucky88 : SymbolEffectController
{
    public Text MultiText;
    public SkeletonGraphic Effect1;
    public SkeletonGraphic Effect2;
    public AudioClip EffectAudio;

    public void OnDestroy()
    {
        Effect1 = null;
        Effect2 = null;
    }

    public override void Play(int inEffectNameIndex = 0)
    {
        EffectNameIndex = inEffectNameIndex;
        // Indexes 1, 2 and 3 pick their own name lists; any other index, including the default 0,
        // falls back to list 1.
        if (inEffectNameIndex==1)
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
        // Names are read by EffectList position, so the chosen list needs at least as many entries
        // as EffectList. A non-empty name unfreezes the skeleton and loops that animation on track
        // 0.
        for (int i = 0; i < EffectList.Count; i++)
        {
            if (string.IsNullOrEmpty(EffectNameList_N[i]) == true)
            {
                EffectList[i].gameObject.SetActive(false);
            }
            else
            {
                if (EffectList[i].gameObject.activeSelf == false)
                {
                    EffectList[i].gameObject.SetActive(true);
                }
                EffectList[i].freeze = false;
                EffectList[i].AnimationState.ClearTracks();
                EffectList[i].AnimationState.SetAnimation(0, EffectNameList_N[i], true);
            }
        }


		if(MultiText)
		{
            // Killing earlier tweens first lets a repeated Play restart the scale-in: 0 to 1 over
            // 0.3 seconds after a 0.9 second delay.
            MultiText.transform.DOKill();
			MultiText.transform.localScale = Vector3.zero;
            MultiText.gameObject.SetActive(true);
			MultiText.transform.DOScale(1f, 0.3f).SetDelay(0.9f);
            // With sticky_list [3] the text reads "x3"; a missing or empty list shows "x1".
            if (ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list != null && ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list.Count > 0)
                MultiText.text = "x" + ClientBase.Svr_SpinEventData_N.SpinResp_N.sticky_list[0];
            else MultiText.text = "x1";

            // Each skeleton plays its first animation once, then AddAnimation with delay 0 queues
            // the second to loop right after it.
            Effect1.AnimationState.ClearTracks();
            Effect1.AnimationState.SetAnimation(0,"animation2" , false);
			Effect1.AnimationState.AddAnimation(0,"animation4" , true, 0);

            Effect2.AnimationState.ClearTracks();
            Effect2.AnimationState.SetAnimation(0,"animation" , false);
			Effect2.AnimationState.AddAnimation(0,"animation3" , true, 0);
		}

		if(EffectAudio)
			AudioManager.PlayOnShoot(EffectAudio, 1f);

    }
}

/*
 * Switches a task marker between a bright, Spine-animated panel and a dark panel, and decides
 * whether the bright animation plays or stays frozen.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class QuestChallengeTaskItem : MonoBehaviour 
{
	public GameObject BrightPanel;
	public GameObject DarkPanel;
	public int TaskId;
	public List<string> AnimationList = new List<string>{"qiu", "qiu2", "qiu3"};

	private void Start()
	{
	}

	public void SetEnabled(bool isEnabled)
	{
		BrightPanel.SetActive(isEnabled);
		DarkPanel.SetActive(!isEnabled);
	}

	public void ShowActiveEffect()
	{
		SetEnabled(true);
		// Resets timeScale to 1 in case ShowNormalEffect froze it. The second animation then plays
		// once and the third is queued to loop on the same track.
		BrightPanel.GetComponent <SkeletonGraphic>().timeScale = 1.0f;
		if (BrightPanel.GetComponent <SkeletonGraphic>().AnimationState != null)
		{
			BrightPanel.GetComponent <SkeletonGraphic>().AnimationState.ClearTracks();
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, AnimationList[1], false);
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.AddAnimation(0, AnimationList[2], true, 0);
		}
	}

	public void ShowNormalEffect()
	{
		SetEnabled(true);
		// Tracks are left untouched if the skeleton has no AnimationState yet.
		if (BrightPanel.GetComponent <SkeletonGraphic>().AnimationState != null)
		{
			BrightPanel.GetComponent <SkeletonGraphic>().AnimationState.ClearTracks();
			BrightPanel.GetComponent <SkeletonGraphic>().AnimationState.SetAnimation(0, AnimationList[2], true);
		}
		// A timeScale of 0 holds the looping animation still.
		BrightPanel.GetComponent <SkeletonGraphic>().timeScale = 0f;
	}

}

/*
 * One marker on the challenge task track that switches between a bright Spine panel and a dark
 * one, and either plays or freezes the bright animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class ChristmasChallengeTaskItem : MonoBehaviour
{
	public GameObject BrightPanel;
    public GameObject DarkPanel;
	public int TaskId;
	/// <summary>
	/// Indexes 1 and 2 are used, so a list set in the inspector needs at least three names.
	/// </summary>
	public List<string> AnimationList = new List<string>()
	{
		"qiu", "qiu2", "qiu3",	
	};
	// Use this for initialization
	void Start()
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
		BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 1f;
		if (BrightPanel.GetComponent<SkeletonGraphic>().AnimationState != null)
		{
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, AnimationList[1], false);
			// The second name plays once at normal speed, then the third loops.
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.AddAnimation(0, AnimationList[2], true, 0f);
		}
	}
	
	public void ShowNormalEffect()
	{
		SetEnabled(true);
		if (BrightPanel.GetComponent<SkeletonGraphic>().AnimationState != null)
		{
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.ClearTracks();
			BrightPanel.GetComponent<SkeletonGraphic>().AnimationState.SetAnimation(0, AnimationList[2], true);
		}
		// Setting timeScale to 0 right after starting the loop holds it still at its start instead
		// of playing it.
		BrightPanel.GetComponent<SkeletonGraphic>().timeScale = 0f;
	}
}

/*
 * A route piece that is either empty or full and ignores the per-step list.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QuestChallengeRouteRoundItem : QuestChallengeRouteItem 
{
	public QuestChallengeRouteRoundItem () 
	{
	}

	private void Start()
	{
	}

	public override void GoToNextItem(int index, bool animation = true)
	{
		if (index >= 0)
		{
			FillRouteAnimation(1, animation);
		}
		else
		{
			FillRouteAnimation(0f, false);
		}
		// Unlike the base class, the index is stored unclamped.
		NowIndex = index;
	}

	public override void FillRouteAnimation(float percent, bool animation)
	{
		if (RouteImg == null)
		{
			RouteImg = this.GetComponent <Image>();
		}
		if (RouteImg)
		{
			if (animation)
			{
				// A full route maps to fillAmount 0.47, so percent 1 gives 0.47 and 0 gives empty.
				RouteImg.DOFillAmount(percent * 0.47f, 0.7f);
			}
			else
			{
				RouteImg.fillAmount = percent * 0.47f;
			}
		}
	}

}

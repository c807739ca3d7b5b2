/*
 * Fills a route image to a fraction chosen per step from ItemPercentList, either tweened or set at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QuestChallengeRouteItem : MonoBehaviour
{
	protected Image RouteImg;
	public List<float> ItemPercentList;
	protected int NowIndex = -1;

	void Start () 
	{
	}

	/// <summary>
	/// A negative index empties the route, an empty list means full, and an index past the end is
	/// clamped. For example, list {0.2, 0.5, 1} with index 5 fills to 1 and stores NowIndex 2.
	/// </summary>
	public virtual void GoToNextItem(int index, bool animation = true)
	{
		if (index < 0)
		{
			FillRouteAnimation(0f, false);
		}
		else
		{
			if (ItemPercentList.Count == 0)
			{
				FillRouteAnimation((index >= 0)?1:0, animation);
			}
			else
			{
				if (index >= ItemPercentList.Count)
				{
					index = ItemPercentList.Count - 1;
				}
				FillRouteAnimation(ItemPercentList[index], animation);
			}	
		}	
		NowIndex = index;
	}

	public virtual void FillRouteAnimation(float percent, bool animation)
	{
		// The Image is fetched once and cached; without one, nothing is filled.
		if (RouteImg == null)
		{
			RouteImg = this.GetComponent <Image>();
		}
		if (RouteImg)
		{
			if (animation)
			{
				RouteImg.DOFillAmount(percent, 0.7f);
			}
			else
			{
				RouteImg.fillAmount = percent;
			}
		}
	}

}

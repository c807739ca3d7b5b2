/*
 * Payload holding two flags: whether a video is available and whether it was viewed.
 */
using UnityEngine;

public class BonusVideoEventData : IEventData {
	public bool IsVideoAvailable;
	public bool IsVideoViewed;
}

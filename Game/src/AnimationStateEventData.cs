/*
 * Payload for animator state events: the animator, its state info and its layer index.
 */
using UnityEngine;

public class AnimationStateEventData : IEventData {
	public Animator Animator;
	public AnimatorStateInfo AnimatorStateInfo;
	public int LayerIndex;
}

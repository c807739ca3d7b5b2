/*
 * Turns animator state enter and exit callbacks into the global "AnimationStateEnter" and
 * "AnimationStateExit" events, packing the animator, state info and layer index into a new payload
 * on each call.
 */
using UnityEngine;

public class AnimatorStateListener : StateMachineBehaviour {
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		base.OnStateEnter(animator, stateInfo, layerIndex);
		// Every handler registered for this name runs before OnStateEnter returns, and any data it
		// returns is ignored.
		Dispatcher.Dispatch("AnimationStateEnter", new AnimationStateEventData (){ Animator = animator, AnimatorStateInfo = stateInfo, LayerIndex = layerIndex });
	}
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		base.OnStateExit(animator, stateInfo, layerIndex);
		Dispatcher.Dispatch("AnimationStateExit", new AnimationStateEventData (){ Animator = animator, AnimatorStateInfo = stateInfo, LayerIndex = layerIndex });
	}
}

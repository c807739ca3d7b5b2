// Stand-in for the Spine runtime's Unity part (namespace Spine.Unity) written for this project, not the vendor's code.
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>A skeleton drawn in the UI; its AnimationState advances with the frame loop unless frozen.</summary>
    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        public bool freeze;
        public float timeScale = 1f;

        AnimationState state;
        Skeleton skeleton;
        SkeletonGraphic owner; // a copy made by Instantiate gets its own state

        public AnimationState AnimationState { get { Own(); return state; } }
        public Skeleton Skeleton { get { Own(); return skeleton; } }

        void Own()
        {
            if (owner == this) return;
            owner = this;
            state = new AnimationState();
            skeleton = new Skeleton();
        }

        public virtual void Update()
        {
            if (freeze) return;
            Update(Time.deltaTime);
        }

        public virtual void Update(float deltaTime)
        {
            AnimationState.Update(deltaTime * timeScale);
        }
    }
}

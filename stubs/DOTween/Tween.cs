// Stand-in for DOTween (namespace DG.Tweening) written for this project, not the vendor's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    public enum Ease
    {
        Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InCubic, InQuint, OutQuint,
        InExpo, OutExpo, InCirc, OutCirc, InBack, OutBack, InOutBack, Flash
    }

    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }

    public enum PathType { Linear }

    public enum PathMode { Full3D }

    /// <summary>Something that plays over time on the frame loop: a Tweener or a Sequence.</summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration, delay;
        internal int loops = 1;              // -1: forever
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled;              // SetUpdate(true): runs on unscaled time
        internal TweenCallback onStart, onUpdate, onStepComplete, onComplete;
        internal bool active = true;         // false once killed or finished
        internal bool sequenced;             // owned by a Sequence, which drives it
        internal float at;                   // start time inside its Sequence
        internal float total;                // time since start (delay included)
        int done;                            // loops completed
        bool started;

        protected Tween(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            TweenRunner.Add(this);
        }

        internal abstract void Startup();

        /// <summary>Shows the state at time (0..duration) of the given loop.</summary>
        internal abstract void Apply(float time, int loop);

        /// <summary>Moves to the given time since start, firing the callbacks of every point passed.</summary>
        internal void Goto(float to)
        {
            total = to;
            if (!active || to < delay || (loops >= 0 && done >= loops)) return;
            if (!started)
            {
                started = true;
                Startup();
                Call(onStart);
            }
            float t = to - delay;
            while (active)
            {
                if (t < (done + 1) * duration)
                {
                    Apply(t - done * duration, done);
                    Call(onUpdate);
                    return;
                }
                Apply(duration, done);
                done++;
                if (loops >= 0 && done >= loops)
                {
                    Call(onUpdate);
                    Call(onStepComplete);
                    if (!sequenced) active = false;
                    Call(onComplete);
                    return;
                }
                Call(onStepComplete);
                if (duration <= 0) return;
            }
        }

        /// <summary>Back to the start (a Sequence restarting its loop): start values are kept.</summary>
        internal void Rewind()
        {
            total = 0;
            done = 0;
            if (started) Apply(0, 0);
        }

        internal void Complete()
        {
            if (loops >= 0) Goto(float.PositiveInfinity);
        }

        static void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogWarning("DOTween callback error: " + e); }
        }
    }

    /// <summary>Drives one value from its start (read when the tween starts) to an end value.</summary>
    public class Tweener : Tween
    {
        readonly Func<Action<float>> setup;  // reads the start value, returns the setter taking the eased 0..1 progress
        Action<float> set;

        internal Tweener(object target, float duration, Func<Action<float>> setup) : base(target, duration)
        {
            this.setup = setup;
        }

        internal override void Startup()
        {
            set = setup();
        }

        internal override void Apply(float time, int loop)
        {
            float t = duration > 0 ? time / duration : 1f;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            set(Curve(ease, t));
        }

        const float Back = 1.70158f;

        internal static float Curve(Ease ease, float t)
        {
            const float halfPi = (float)(Math.PI / 2);
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * halfPi);
                case Ease.OutSine: return (float)Math.Sin(t * halfPi);
                case Ease.InOutSine: return (1f - (float)Math.Cos(t * Math.PI)) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.InCubic: return t * t * t;
                case Ease.InQuint: return (float)Math.Pow(t, 5);
                case Ease.OutQuint: return 1f - (float)Math.Pow(1f - t, 5);
                case Ease.InExpo: return t <= 0 ? 0f : (float)Math.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return t >= 1 ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InCirc: return 1f - (float)Math.Sqrt(Math.Max(0f, 1f - t * t));
                case Ease.OutCirc: return (float)Math.Sqrt(Math.Max(0f, 1f - (t - 1f) * (t - 1f)));
                case Ease.InBack: return t * t * ((Back + 1f) * t - Back);
                case Ease.OutBack: { float u = t - 1f; return 1f + u * u * ((Back + 1f) * u + Back); }
                case Ease.InOutBack:
                {
                    const float b = Back * 1.525f;
                    if (t < 0.5f) return 2f * t * t * ((b + 1f) * 2f * t - b);
                    float u = 2f * t - 2f;
                    return (u * u * ((b + 1f) * u + b) + 2f) / 2f;
                }
                default: return t; // Linear, Flash
            }
        }
    }

    /// <summary>Plays tweens and callbacks placed on its own time line.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<Tween> items = new List<Tween>(); // ordered by start time
        internal float lastAt;
        int shownLoop;

        internal Sequence() : base(null, 0f)
        {
            ease = Ease.Linear;
        }

        internal void Add(float at, Tween tween)
        {
            TweenRunner.Remove(tween);
            tween.sequenced = true;
            tween.at = lastAt = at;
            if (tween.loops < 0) tween.loops = 1;
            duration = Math.Max(duration, at + tween.delay + tween.duration * tween.loops);
            int i = items.Count;
            while (i > 0 && items[i - 1].at > at) i--;
            items.Insert(i, tween);
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float time, int loop)
        {
            if (loop != shownLoop)
            {
                shownLoop = loop;
                for (int i = items.Count - 1; i >= 0; i--) items[i].Rewind();
            }
            bool end = time >= duration; // every part finishes with the loop, whatever the float rounding
            for (int i = 0; i < items.Count && active; i++)
                if (time >= items[i].at) items[i].Goto(end ? float.PositiveInfinity : time - items[i].at);
        }
    }

    /// <summary>The hidden behaviour that advances every running tween each frame.</summary>
    internal sealed class TweenRunner : MonoBehaviour
    {
        static TweenRunner instance;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                tweens.Clear(); // left over from an engine reset
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenRunner>();
            }
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        /// <summary>Kills the running tweens whose target is the given object; returns how many.</summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.active || tween.target == null || !tween.target.Equals(target)) continue;
                tween.Kill(complete);
                count++;
            }
            return count;
        }

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.active) continue;
                var obj = tween.target as UnityEngine.Object;
                if (tween.target is UnityEngine.Object && obj == null)
                {
                    tween.active = false; // its target was destroyed
                    continue;
                }
                float dt = (tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime) * DOTween.timeScale;
                try { tween.Goto(tween.total + dt); }
                catch (Exception e)
                {
                    Debug.LogWarning("DOTween: a tween's target or setup failed, the tween is killed: " + e);
                    tween.active = false;
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }
}

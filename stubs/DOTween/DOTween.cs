// Stand-in for DOTween (namespace DG.Tweening) written for this project, not the vendor's code.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public static class DOTween
    {
        /// <summary>Multiplies the time step of every tween.</summary>
        public static float timeScale = 1f;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                int from = getter();
                return p => setter((int)Math.Round(from + ((double)endValue - from) * p));
            });
        }

        public static Tweener To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                long from = getter();
                return p => setter((long)Math.Round(from + ((double)endValue - from) * p));
            });
        }

        /// <summary>Kills the tweens whose target is the given object; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenRunner.Kill(targetOrId, complete);
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete, first sets its end values and fires OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.sequenced) return;
            if (complete) t.Complete();
            t.active = false;
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// These setters throw on a null tween and still change a killed one, where DOTween leaves
        /// the tween unchanged when it is null or no longer active.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        /// <summary>
        /// Only 0 is turned into 1 here, where DOTween also turns any count below -1 into -1
        /// (infinite loops).
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        /// <summary>Places the tween at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t) { return s.Insert(s.duration, t); }

        /// <summary>Places the tween where the last added tween starts.</summary>
        public static Sequence Join(this Sequence s, Tween t) { return s.Insert(s.lastAt, t); }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s.active && t != null && t.active && !t.sequenced && t != s) s.Add(atPosition, t);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s.active) s.duration += interval;
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (!s.active) return s;
            var call = new Tweener(null, 0f, () => p => { });
            call.onComplete = callback;
            return s.Insert(s.duration, call);
        }
    }
}

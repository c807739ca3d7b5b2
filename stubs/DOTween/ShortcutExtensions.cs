// Stand-in for DOTween (namespace DG.Tweening) written for this project, not the vendor's code.
using System;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>Tweens of Transform values, set through the engine's properties.</summary>
    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.position;
                return p => target.position = Snap(Lerp(from, endValue, p), snapping);
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return p => target.localPosition = Snap(Lerp(from, endValue, p), snapping);
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localPosition.x;
                return p => { Vector3 v = target.localPosition; v.x = Snap(Lerp(from, endValue, p), snapping); target.localPosition = v; };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localPosition.y;
                return p => { Vector3 v = target.localPosition; v.y = Snap(Lerp(from, endValue, p), snapping); target.localPosition = v; };
            });
        }

        /// <summary>Moves along the waypoints (from the current local position) in straight lines.</summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            return new Tweener(target, duration, () =>
            {
                var line = new PathOptions(target.localPosition, path);
                return p => target.localPosition = line.At(p);
            });
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.eulerAngles, change = Turn(from, endValue, mode);
                return p => target.eulerAngles = Along(from, change, p);
            });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localEulerAngles, change = Turn(from, endValue, mode);
                return p => target.localEulerAngles = Along(from, change, p);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return p => target.localScale = Lerp(from, endValue, p);
            });
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localScale.x;
                return p => { Vector3 v = target.localScale; v.x = Lerp(from, endValue, p); target.localScale = v; };
            });
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.localScale.y;
                return p => { Vector3 v = target.localScale; v.y = Lerp(from, endValue, p); target.localScale = v; };
            });
        }

        /// <summary>Shakes the local position back and forth along strength, dying out, and ends where it started.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // randomness is ignored, so the shake always runs along the strength vector, where
            // DOTween picks a random direction for each shake.
            float shakes = Math.Max(1f, vibrato * duration);
            return new Tweener(target, duration, () =>
            {
                Vector3 from = target.localPosition;
                return p =>
                {
                    float k = p >= 1 ? 0f : (float)Math.Sin(p * shakes * Math.PI) * (fadeOut ? 1f - p : 1f);
                    target.localPosition = Snap(Along(from, strength, k), snapping);
                };
            });
        }

        /// <summary>The change of Euler angles that a rotation mode makes from start to end.</summary>
        static Vector3 Turn(Vector3 from, Vector3 end, RotateMode mode)
        {
            // LocalAxisAdd adds end to the Euler angles here instead of turning about the local
            // axes. WorldAxisAdd falls through like FastBeyond360 and turns to end, where DOTween
            // would turn by end about the world axes.
            if (mode == RotateMode.LocalAxisAdd) return end;
            Vector3 change = new Vector3(end.x - from.x, end.y - from.y, end.z - from.z);
            // Fast takes the shortest way on each Euler axis on its own. DOTween's Fast mode
            // instead turns the shortest way between the two rotations as a whole.
            if (mode == RotateMode.Fast) change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
            return change;
        }

        static float Shortest(float angle)
        {
            angle %= 360f;
            return angle > 180f ? angle - 360f : angle < -180f ? angle + 360f : angle;
        }

        internal static float Lerp(float a, float b, float p)
        {
            return a + (b - a) * p;
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float p)
        {
            return new Vector3(Lerp(a.x, b.x, p), Lerp(a.y, b.y, p), Lerp(a.z, b.z, p));
        }

        static Vector3 Along(Vector3 a, Vector3 change, float p)
        {
            return new Vector3(a.x + change.x * p, a.y + change.y * p, a.z + change.z * p);
        }

        static float Snap(float v, bool snapping)
        {
            return snapping ? (float)Math.Round(v) : v;
        }

        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v;
        }
    }

    /// <summary>Tweens of UI values (RectTransform, Graphic, Image, CanvasGroup).</summary>
    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.anchoredPosition.x;
                return p =>
                {
                    Vector2 v = target.anchoredPosition;
                    float x = ShortcutExtensions.Lerp(from, endValue, p);
                    target.anchoredPosition = new Vector2(snapping ? (float)Math.Round(x) : x, v.y);
                };
            });
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.anchoredPosition.y;
                return p =>
                {
                    Vector2 v = target.anchoredPosition;
                    float y = ShortcutExtensions.Lerp(from, endValue, p);
                    target.anchoredPosition = new Vector2(v.x, snapping ? (float)Math.Round(y) : y);
                };
            });
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Color from = target.color;
                return p => target.color = new Color(ShortcutExtensions.Lerp(from.r, endValue.r, p), ShortcutExtensions.Lerp(from.g, endValue.g, p),
                    ShortcutExtensions.Lerp(from.b, endValue.b, p), ShortcutExtensions.Lerp(from.a, endValue.a, p));
            });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.color.a;
                return p => { Color c = target.color; c.a = ShortcutExtensions.Lerp(from, endValue, p); target.color = c; };
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.alpha;
                return p => target.alpha = ShortcutExtensions.Lerp(from, endValue, p);
            });
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float from = target.fillAmount;
                return p => target.fillAmount = ShortcutExtensions.Lerp(from, endValue, p);
            });
        }
    }
}

// Stand-in for DOTween (namespace DG.Tweening.Plugins.Options) written for this project, not the vendor's code.
using System;
using UnityEngine;

namespace DG.Tweening.Plugins.Options
{
    /// <summary>A linear path through waypoints, walked at constant speed.</summary>
    internal sealed class PathOptions
    {
        readonly Vector3[] points;
        readonly float[] lengths; // length of the path up to each point

        internal PathOptions(Vector3 start, Vector3[] waypoints)
        {
            points = new Vector3[waypoints.Length + 1];
            points[0] = start;
            Array.Copy(waypoints, 0, points, 1, waypoints.Length);
            lengths = new float[points.Length];
            for (int i = 1; i < points.Length; i++)
            {
                Vector3 a = points[i - 1], b = points[i];
                lengths[i] = lengths[i - 1] + (float)Math.Sqrt((b.x - a.x) * (b.x - a.x) + (b.y - a.y) * (b.y - a.y) + (b.z - a.z) * (b.z - a.z));
            }
        }

        /// <summary>The point at fraction p (0..1) of the path's length.</summary>
        internal Vector3 At(float p)
        {
            int last = points.Length - 1;
            float d = p * lengths[last];
            if (last == 0 || p >= 1) return points[last];
            int i = 1;
            while (i < last && lengths[i] < d) i++;
            float span = lengths[i] - lengths[i - 1];
            return ShortcutExtensions.Lerp(points[i - 1], points[i], span > 0 ? (d - lengths[i - 1]) / span : 1f);
        }
    }
}

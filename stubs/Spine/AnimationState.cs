// Stand-in for the Spine runtime (namespace Spine) written for this project, not the vendor's code.
using System.Collections.Generic;

namespace Spine
{
    /// <summary>One animation playing (or queued) on a track.</summary>
    public class TrackEntry
    {
        /// <summary>Every animation lasts this many seconds: the stand-in has no skeleton data.</summary>
        internal const float Length = 1f;

        public int TrackIndex { get; internal set; }
        public Animation Animation { get; } = new Animation();
        internal string name;
        internal bool loop;
        internal float time;    // seconds played
        internal float delay;   // for a queued entry: seconds of the previous entry after which it starts
        internal TrackEntry next;
    }

    /// <summary>An animation of the skeleton; each lasts TrackEntry.Length seconds here.</summary>
    public class Animation
    {
        public float Duration { get { return TrackEntry.Length; } }
    }

    /// <summary>Plays animations on tracks over time; Complete fires each time an animation reaches its end.</summary>
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;
        public float TimeScale = 1f;

        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (tracks.Count <= trackIndex) tracks.Add(null);
            var entry = new TrackEntry { TrackIndex = trackIndex, name = animationName, loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last = trackIndex < tracks.Count ? tracks[trackIndex] : null;
            if (last == null)
            {
                var first = SetAnimation(trackIndex, animationName, loop);
                first.time = -delay;
                return first;
            }
            while (last.next != null) last = last.next;
            var entry = new TrackEntry { TrackIndex = trackIndex, name = animationName, loop = loop, delay = delay > 0 ? delay : TrackEntry.Length };
            last.next = entry;
            return entry;
        }

        /// <summary>The entry playing on the track, or null.</summary>
        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        public void ClearTracks()
        {
            tracks.Clear();
        }

        /// <summary>Advances every track by delta (times TimeScale), firing Complete and moving on to queued entries.</summary>
        public void Update(float delta)
        {
            delta *= TimeScale;
            if (delta <= 0) return;
            for (int i = 0; i < tracks.Count; i++)
            {
                float left = delta;
                TrackEntry entry;
                while (left > 0 && i < tracks.Count && (entry = tracks[i]) != null)
                {
                    float before = System.Math.Max(0f, entry.time);
                    float step = left;
                    if (entry.next != null && entry.time + step > entry.next.delay) step = System.Math.Max(0f, entry.next.delay - entry.time);
                    entry.time += step;
                    left -= step;
                    int completions = entry.time < 0 ? 0 : entry.loop
                        ? (int)(entry.time / TrackEntry.Length) - (int)(before / TrackEntry.Length)
                        : (before < TrackEntry.Length && entry.time >= TrackEntry.Length ? 1 : 0);
                    for (int c = 0; c < completions && i < tracks.Count && tracks[i] == entry; c++)
                        if (Complete != null) Complete(entry);
                    if (i >= tracks.Count || tracks[i] != entry || entry.next == null || entry.time < entry.next.delay) break;
                    tracks[i] = entry.next;
                }
            }
        }
    }

    /// <summary>The bones and slots of a skeleton. The stand-in keeps no pose, so there is nothing to reset.</summary>
    public class Skeleton
    {
        public void SetToSetupPose()
        {
        }
    }
}

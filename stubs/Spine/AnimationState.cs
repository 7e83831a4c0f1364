// Stand-in for the Spine animation runtime: AnimationState with tracks of TrackEntry; a set animation plays with the frames and reports its completion and end.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public float Duration { get; set; }
    }

    public class TrackEntry
    {
        internal bool completedOnce;

        public int TrackIndex { get; internal set; }
        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1f;
        public float AnimationEnd { get; set; }
        public bool IsComplete => TrackTime >= AnimationEnd;

        public event AnimationState.TrackEntryDelegate Start;
        public event AnimationState.TrackEntryDelegate Complete;
        public event AnimationState.TrackEntryDelegate End;

        internal void OnStart() { Start?.Invoke(this); }
        internal void OnComplete() { Complete?.Invoke(this); }
        internal void OnEnd() { End?.Invoke(this); }

        public override string ToString() => Animation == null ? "<none>" : Animation.Name;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate Complete;
        public event TrackEntryDelegate End;

        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public float TimeScale { get; set; } = 1f;

        // The skeleton data is not here, so an animation set by name lasts 0 seconds and completes
        // at the next update, unless the caller sets the entry's AnimationEnd.
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            return SetAnimation(trackIndex, new Animation(animationName, 0f), loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            ClearTrack(trackIndex);
            while (tracks.Count <= trackIndex) tracks.Add(null);
            TrackEntry entry = new TrackEntry { TrackIndex = trackIndex, Animation = animation, Loop = loop, AnimationEnd = animation.Duration };
            tracks[trackIndex] = entry;
            entry.OnStart();
            Start?.Invoke(entry);
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) => trackIndex < tracks.Count ? tracks[trackIndex] : null;

        public void ClearTrack(int trackIndex)
        {
            TrackEntry old = GetCurrent(trackIndex);
            if (old == null) return;
            tracks[trackIndex] = null;
            old.OnEnd();
            End?.Invoke(old);
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
        }

        // Advances every track; Complete fires each time a track reaches the end of its animation
        // (each loop for a looping one). A finished non-looping track holds its last pose until it
        // is replaced or cleared, which fires End.
        public void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks[i];
                if (entry == null) continue;
                float before = entry.TrackTime;
                entry.TrackTime += delta * entry.TimeScale;
                float end = entry.AnimationEnd;
                bool complete;
                if (end <= 0f)
                    complete = !entry.completedOnce;
                else if (entry.Loop)
                    complete = (int)(entry.TrackTime / end) > (int)(before / end);
                else
                    complete = before < end && entry.TrackTime >= end;
                if (!complete) continue;
                entry.completedOnce = true;
                entry.OnComplete();
                Complete?.Invoke(entry);
            }
        }
    }
}

// Stand-in for the Spine runtime: an AnimationState that keeps the animation set on each track, a
// Skeleton, and the SkeletonAnimation component that makes both in its Awake. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string name;
        public bool loop;
    }

    public class Event { }

    public class Skeleton
    {
        public void SetToSetupPose() { }
    }

    public class AnimationState
    {
        Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) =>
            tracks[trackIndex] = new TrackEntry { name = animationName, loop = loop };

        public TrackEntry GetCurrent(int trackIndex) => tracks.GetValueOrDefault(trackIndex);
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state;
        public Skeleton skeleton;

        void Awake()
        {
            state = new Spine.AnimationState();
            skeleton = new Skeleton();
        }
    }

    public class SpineAnimation : Attribute { }

    public class SpineEvent : Attribute { }
}

// Stand-in for the Spine runtime (Spine, Spine.Unity): skeleton data holds skin names and named
// animations with their durations; the state keeps time on one clip a track. Nothing is posed or drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine {
    public class Skin {
        public readonly string name;

        public Skin(string name) {
            this.name = name;
        }
    }

    public class Animation {
        public readonly string name;
        public readonly float duration;

        public Animation(string name, float duration) {
            this.name = name;
            this.duration = duration;
        }
    }

    public class SkeletonData {
        public readonly List<Skin> skins = new List<Skin>();
        public readonly List<Animation> animations = new List<Animation>();
    }

    public class Skeleton {
        readonly SkeletonData data;

        public bool flipX;

        public Skeleton(SkeletonData data) {
            this.data = data;
        }

        public Skin skin { get; private set; }

        public void SetSkin(string skinName) {
            skin = data.skins.Find(s => s.name == skinName);

            if (skin == null) {
                throw new ArgumentException("Skin not found: " + skinName, "skinName");
            }
        }

        /// <summary>
        /// There are no slots to reset.
        /// </summary>
        public void SetSlotsToSetupPose() { }
    }

    public class TrackEntry {
        public Animation Animation;
        public bool Loop;
        public float TrackTime;
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class AnimationState {
        readonly SkeletonData data;
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public float TimeScale = 1f;

        public event TrackEntryDelegate Complete;

        public AnimationState(SkeletonData data) {
            this.data = data;
        }

        public TrackEntry GetCurrent(int trackIndex) {
            TrackEntry entry;
            return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) {
            var animation = data.animations.Find(a => a.name == animationName);

            if (animation == null) {
                throw new ArgumentException("Animation not found: " + animationName, "animationName");
            }

            // Replaces the track's entry outright, with no mixing and no events for the entry it
            // replaces. Spine's SetAnimation interrupts the current entry and raises an interrupt
            // event for it.
            return tracks[trackIndex] = new TrackEntry { Animation = animation, Loop = loop };
        }

        /// <summary>
        /// Complete is raised each time a looping entry passes its duration, once for any other.
        /// </summary>
        public void Update(float delta) {
            foreach (var entry in new List<TrackEntry>(tracks.Values)) {
                var before = entry.TrackTime;
                var duration = entry.Animation.duration;
                entry.TrackTime += delta * TimeScale;

                if ((int)(entry.TrackTime / duration) > (int)(before / duration) && (entry.Loop || before < duration)) {
                    Complete?.Invoke(entry);
                }
            }
        }
    }

    public class ExposedList<T> { }
    public class Event { }
    public class AtlasPage { }
    public class RegionAttachment { }
    public class MeshAttachment { }
    public class BoundingBoxAttachment { }
    public class PathAttachment { }
    public class PointAttachment { }
    public class ClippingAttachment { }
}

namespace Spine.Unity {
    public class SkeletonDataAsset {
        readonly SkeletonData data = new SkeletonData();

        public SkeletonDataAsset(IEnumerable<string> skins, IDictionary<string, float> animations) {
            foreach (var skin in skins) {
                data.skins.Add(new Skin(skin));
            }

            foreach (var animation in animations) {
                data.animations.Add(new Animation(animation.Key, animation.Value));
            }
        }

        /// <summary>
        /// Returns the data built in the constructor and ignores quiet. Spine's version reads the
        /// asset's skeleton file and caches the result.
        /// </summary>
        public SkeletonData GetSkeletonData(bool quiet) {
            return data;
        }
    }

    /// <summary>
    /// Makes its skeleton, with the first skin that the scene names, and its state on Awake; each
    /// Update advances the state by Time.deltaTime times TimeScale.
    /// </summary>
    public class SkeletonAnimation : MonoBehaviour {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;

        public Skeleton skeleton;
        public AnimationState state;

        public SkeletonDataAsset SkeletonDataAsset { get { return skeletonDataAsset; } }

        public string AnimationName {
            get {
                var entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.name;
            }
        }

        void Awake() {
            var data = skeletonDataAsset.GetSkeletonData(false);
            skeleton = new Skeleton(data);
            skeleton.SetSkin(initialSkinName);
            state = new AnimationState(data);
        }

        void Update() {
            // Only advances time. Spine's SkeletonAnimation.Update also applies the state to the
            // skeleton, so here no bone or slot follows the animation.
            state.Update(Time.deltaTime);
        }
    }
}

// Stand-in for Unity's camera, renderers and legacy animation (UnityEngine). Nothing is drawn: a
// renderer holds its bounds and sprite, an animation only keeps the time of the clip it plays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Sprite : Object { }

    public class Renderer : Component {
        public Bounds bounds;
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    /// <summary>
    /// A fixed screen of 720 by 1280 pixels, 100 pixels a unit, centred on the camera.
    /// </summary>
    public class Camera : Component {
        public static Camera main { get { return Engine.Active<Camera>().FirstOrDefault(); } }

        public Vector3 ScreenToWorldPoint(Vector3 position) {
            return transform.position + new Vector3((position.x - 360) / 100f, (position.y - 640) / 100f, position.z);
        }
    }

    public class AnimationClip : Object {
        public float length = 1f;
    }

    public class AnimationState {
        public string name;
        public float speed = 1f;
        public float time;
        public float length;
        public bool enabled;
    }

    /// <summary>
    /// Play runs a clip from its time at its speed until it passes either end, then stops it and
    /// rewinds it. lastPlayed, not Unity's, tells the host which clip was played last.
    /// </summary>
    public class Animation : Component {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState lastPlayed { get; private set; }

        public AnimationState this[string name] {
            get {
                AnimationState state;
                return states.TryGetValue(name, out state) ? state : null;
            }
        }

        public void AddClip(AnimationClip clip, string newName) {
            states[newName] = new AnimationState { name = newName, length = clip.length };
        }

        public bool Play(string animation) {
            if (this[animation] == null) {
                return false;
            }

            foreach (var state in states.Values) {
                state.enabled = false;
            }

            lastPlayed = this[animation];
            lastPlayed.enabled = true;
            return true;
        }

        void Update() {
            foreach (var state in states.Values) {
                if (state.enabled) {
                    state.time += state.speed * Time.deltaTime;

                    if (state.time < 0 || state.time > state.length) {
                        state.enabled = false;
                        state.time = 0;
                    }
                }
            }
        }
    }
}

// Stand-in for Unity's 2D physics (UnityEngine): bodies fall and are pushed out of solid boxes,
// contacts send their messages, rays hit boxes. Not Unity's physics engine: axis-aligned boxes only.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public bool isKinematic;
    }

    public abstract class Collider2D : Component {
        public bool isTrigger;

        internal abstract Vector2 Extents { get; }

        internal Vector2 Min { get { return (Vector2)transform.position - Extents; } }
        internal Vector2 Max { get { return (Vector2)transform.position + Extents; } }
    }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// Ignores the collider offset and the transform's scale, both of which size and place
        /// Unity's BoxCollider2D.
        /// </summary>
        internal override Vector2 Extents { get { return size * .5f; } }
    }

    public class Collision2D {
        public GameObject gameObject { get; private set; }

        internal Collision2D(GameObject other) {
            gameObject = other;
        }
    }

    public struct RaycastHit2D {
        public Transform transform;
    }

    public static class Physics2D {
        const float Gravity = -9.81f;

        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// Moves each active, non-kinematic body, pushes it out of the solid boxes it overlaps and
        /// sends OnCollisionEnter2D or OnTriggerEnter2D to both sides when a contact starts.
        /// </summary>
        internal static void Simulate(float step) {
            var colliders = Engine.Active<Collider2D>();

            foreach (var body in Engine.Active<Rigidbody2D>()) {
                if (body.isKinematic || !body.gameObject.activeInHierarchy) {
                    continue;
                }

                body.velocity.y += Gravity * step;
                body.transform.position += (Vector3)(body.velocity * step);
                var own = body.GetComponent<Collider2D>();

                if (own == null) {
                    continue;
                }

                foreach (var other in colliders) {
                    if (other.gameObject == body.gameObject || !other.gameObject.activeInHierarchy) {
                        continue;
                    }

                    var dx = Math.Min(own.Max.x, other.Max.x) - Math.Max(own.Min.x, other.Min.x);
                    var dy = Math.Min(own.Max.y, other.Max.y) - Math.Max(own.Min.y, other.Min.y);

                    if (dx < 0 || dy < 0 || dx == 0 && dy == 0) {
                        contacts.Remove((own, other));
                        continue;
                    }

                    var trigger = own.isTrigger || other.isTrigger;

                    if (!trigger && dx < dy) {
                        body.transform.position += new Vector3(own.Min.x < other.Min.x ? -dx : dx, 0, 0);
                        body.velocity.x = 0;
                    }
                    else if (!trigger) {
                        body.transform.position += new Vector3(0, own.Min.y < other.Min.y ? -dy : dy, 0);
                        body.velocity.y = 0;
                    }

                    // Only the start of a contact is sent. Unity also sends OnCollisionStay2D and
                    // OnCollisionExit2D, and their trigger counterparts.
                    if (contacts.Add((own, other))) {
                        Touch(own, other, trigger);
                        Touch(other, own, trigger);
                    }
                }
            }
        }

        static void Touch(Collider2D self, Collider2D other, bool trigger) {
            foreach (var component in self.gameObject.Components) {
                if (trigger) {
                    Engine.Call(component, "OnTriggerEnter2D", other);
                }
                else {
                    Engine.Call(component, "OnCollisionEnter2D", new Collision2D(other.gameObject));
                }
            }
        }

        /// <summary>
        /// Every active box that the segment from origin, distance long, crosses or starts in.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance) {
            var hits = new List<RaycastHit2D>();
            var length = Vector2.Distance(direction, Vector2.zero);

            foreach (var box in Engine.Active<Collider2D>()) {
                float near = 0, far = distance;

                if (Crosses(origin.x, direction.x / length, box.Min.x, box.Max.x, ref near, ref far)
                    && Crosses(origin.y, direction.y / length, box.Min.y, box.Max.y, ref near, ref far)) {
                    hits.Add(new RaycastHit2D { transform = box.transform });
                }
            }

            // Hits come in scene order and carry only a transform. Unity's RaycastAll sorts them
            // by distance and fills in point, normal, distance and collider.
            return hits.ToArray();
        }

        static bool Crosses(float origin, float direction, float min, float max, ref float near, ref float far) {
            if (direction == 0) {
                return origin >= min && origin <= max;
            }

            var a = (min - origin) / direction;
            var b = (max - origin) / direction;
            near = Math.Max(near, Math.Min(a, b));
            far = Math.Min(far, Math.Max(a, b));
            return near <= far;
        }
    }
}

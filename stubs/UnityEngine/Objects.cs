// Stand-in for Unity's engine (UnityEngine): objects, components, the hierarchy and the frame loop
// that Unity runs. Not Unity itself: only what the game's scripts and the example call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) {
            // Only a null reference is false here. Unity's operator also gives false for a
            // destroyed object.
            return !ReferenceEquals(o, null);
        }

        /// <summary>
        /// The first component of that type on an active object.
        /// </summary>
        public static Object FindObjectOfType(System.Type type) {
            return Engine.Active<Component>().FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// Copies a GameObject with its children and components, named as Unity names clones.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            // Only a GameObject can be copied here: for a component original the cast gives null
            // and Clone throws. Unity would copy the component's GameObject and return the copied
            // component.
            var copy = (original as GameObject).Clone();
            copy.name += "(Clone)";
            return copy as T;
        }
    }

    public class GameObject : Object {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal IEnumerable<Component> Components { get { return components; } }

        /// <summary>
        /// Unity also sends OnEnable or OnDisable when the state changes. Here activation only runs
        /// Awake for components not yet woken.
        /// </summary>
        public void SetActive(bool value) {
            active = value;

            if (activeInHierarchy) {
                Engine.Wake(this);
            }
        }

        /// <summary>
        /// Awake waits for the next Frame or SetActive, whereas Unity runs it inside AddComponent
        /// when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInParent<T>() {
            return transform.GetComponentInParent<T>();
        }

        internal GameObject Clone() {
            var copy = new GameObject(name) { active = active };
            copy.transform.localPosition = transform.position;
            copy.transform.localScale = transform.localScale;

            foreach (var component in components.Where(c => !(c is Transform))) {
                copy.components.Add(component.CopyTo(copy));
            }

            foreach (var child in transform.children) {
                var childCopy = child.gameObject.Clone();
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.Attach(copy.transform);
            }

            return copy;
        }
    }

    public class Component : Object {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() {
            return Engine.Tree(gameObject).Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<T>()).ToArray();
        }

        public T GetComponentInParent<T>() {
            for (var t = transform; t != null; t = t.parent) {
                var component = t.GetComponent<T>();

                if (component != null) {
                    return component;
                }
            }

            return default(T);
        }

        internal Component CopyTo(GameObject owner) {
            // This is a shallow copy: fields that point at other objects in the original still
            // point there. Unity's Instantiate redirects references within the copied hierarchy to
            // the copies.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component { }

    /// <summary>
    /// Position only, with no rotation: the world position is the parent's plus localPosition.
    /// </summary>
    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get; private set; }

        public Vector3 position {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Keeps the world position, as Unity's SetParent does by default.
        /// </summary>
        public void SetParent(Transform newParent) {
            var world = position;
            Attach(newParent);
            position = world;
        }

        internal void Attach(Transform newParent) {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    /// <summary>
    /// Not Unity's API: the host's loop. Frame runs one frame, of 0.02 s unless told, as Unity orders
    /// it: the fixed steps of 0.02 s that its time has reached, then Update. Clear empties the scene.
    /// </summary>
    public static class Engine {
        public const float Step = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static float fixedTime;

        public static void Frame(float delta = Step) {
            Time.deltaTime = delta;

            foreach (var o in objects.ToList()) {
                if (o.activeInHierarchy) {
                    Wake(o);
                }
            }

            for (fixedTime += delta; fixedTime >= Step; fixedTime -= Step) {
                Send("FixedUpdate");
                Physics2D.Simulate(Step);
            }

            // No LateUpdate pass follows, unlike Unity's frame.
            Send("Update");

            Time.time += delta;
            Input.buttonDown = false;
        }

        public static void Clear() {
            objects.Clear();
            Physics2D.contacts.Clear();
            Time.time = 0;
            fixedTime = 0;
            Input.buttonDown = false;
            Input.mousePosition = new Vector3();
        }

        internal static List<T> Active<T>() {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<T>()).ToList();
        }

        internal static IEnumerable<GameObject> Tree(GameObject root) {
            yield return root;

            foreach (var child in root.transform.children.ToList()) {
                foreach (var o in Tree(child.gameObject)) {
                    yield return o;
                }
            }
        }

        internal static void Wake(GameObject root) {
            foreach (var component in Tree(root).Where(o => o.activeInHierarchy).SelectMany(o => o.Components).ToList()) {
                if (!component.awoken) {
                    component.awoken = true;
                    Call(component, "Awake");
                }
            }
        }

        static void Send(string message) {
            foreach (var component in Active<Component>()) {
                if (!component.gameObject.activeInHierarchy) {
                    continue;
                }

                if (!component.started) {
                    component.started = true;
                    Call(component, "Start");
                }

                Call(component, message);
            }
        }

        /// <summary>
        /// Calls a message method by name, private ones included; one that a script lacks is
        /// skipped, and an exception it throws is printed and the frame goes on.
        /// </summary>
        internal static void Call(Component component, string message, params object[] args) {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            if (method == null || method.GetParameters().Length != args.Length) {
                return;
            }

            try {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e) {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}

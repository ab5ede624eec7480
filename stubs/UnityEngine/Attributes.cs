// Stand-in for Unity's inspector attributes (UnityEngine) and event delegates (UnityEngine.Events).
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public abstract class PropertyAttribute : Attribute { }

    public class HeaderAttribute : PropertyAttribute {
        /// <summary>
        /// Drops header; Unity's keeps it in a header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

// Stand-in for UnityEngine.Object: names, ids, destroy (== null afterwards), Instantiate as a deep copy.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_nextId;
        [NonSerialized] internal string m_name;
        [NonSerialized] internal bool m_destroyed;
        [NonSerialized] internal int m_id = Interlocked.Increment(ref s_nextId);

        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => m_name;
        internal virtual void SetName(string value) { m_name = value; }
        public HideFlags hideFlags { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => m_id;
        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        /// <summary>Destroyed at the end of the current frame (or after t seconds of game time).</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Scene.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Scene.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored, and the call is the same as DestroyImmediate(obj);
        /// Unity refuses to destroy an asset unless that flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
        /// <summary>No scene is ever unloaded in the stand-in: nothing to do.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static Object Instantiate(Object original) => Scene.Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Scene.Clone(original, null, false, null, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Scene.Clone(original, parent, false, null, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Scene.Clone(original, parent, worldPositionStays, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Scene.Clone(original, null, false, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Scene.Clone(original, parent, false, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Scene.Clone(original, null, false, position, rotation);

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (T t in FindObjectsOfType<T>()) return t;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject g in Scene.AllInScene())
            {
                if (!g.activeInHierarchy) continue;
                if (g is T tg) found.Add(tg);
                foreach (Component c in g.m_components)
                    if (c is T tc && !c.m_destroyed) found.Add(tc);
            }
            return found.ToArray();
        }

        /// <summary>A plain copy for assets (not scene objects): the same field values, a new id.</summary>
        internal Object ShallowCopy()
        {
            var o = (Object)MemberwiseClone();
            o.m_id = Interlocked.Increment(ref s_nextId);
            return o;
        }
    }
}

// Stand-in for Unity's scene: root objects, message calls in Unity's order, end-of-frame destroy, Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static readonly List<GameObject> s_roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_live = new List<MonoBehaviour>();
        static readonly List<(Object obj, float due)> s_destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        /// <summary>Set while a GameObject asset is parsed: new objects stay out of the scene.</summary>
        internal static bool s_buildingTemplate;

        /// <summary>Every object in the scene, parents before children.</summary>
        internal static List<GameObject> AllInScene()
        {
            var list = new List<GameObject>();
            foreach (GameObject r in s_roots.ToArray()) Collect(r, list);
            return list;
        }

        internal static void Collect(GameObject g, List<GameObject> list)
        {
            if (g.m_destroyed) return;
            list.Add(g);
            foreach (Transform c in g.m_transform.m_children.ToArray()) Collect(c.m_gameObject, list);
        }

        internal static void MarkInScene(GameObject g)
        {
            var list = new List<GameObject>();
            Collect(g, list);
            foreach (GameObject o in list) o.m_inScene = true;
        }

        // ---- messages -------------------------------------------------------------------------

        /// <summary>Calls a message (private or public, found on the type or a base) if the type has it; exceptions are logged.</summary>
        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogException(e); return null; }
        }

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (s_methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) { found = m; break; }
            s_methods[(type, name)] = found;
            return found;
        }

        /// <summary>Brings the behaviours of g's subtree (or only `only`) in line with activeInHierarchy and enabled:
        /// Awake once when first active, OnEnable/OnDisable on change; coroutines stop on deactivation.</summary>
        internal static void Refresh(GameObject g, Component only = null)
        {
            if (!g.m_inScene) return;
            if (only != null) { if (only is MonoBehaviour mb) Sync(mb); return; }
            var list = new List<GameObject>();
            Collect(g, list);
            foreach (GameObject o in list)
                foreach (Component c in o.m_components.ToArray())
                    if (c is MonoBehaviour mb2) Sync(mb2);
        }

        static void Sync(MonoBehaviour mb)
        {
            GameObject g = mb.m_gameObject;
            if (mb.m_destroyed || g == null || !g.m_inScene) return;
            if (g.activeInHierarchy && !mb.m_awoken)
            {
                mb.m_awoken = true;
                s_live.Add(mb);
                Call(mb, "Awake");
            }
            bool on = !mb.m_destroyed && g.activeInHierarchy && mb.enabled;
            if (on && !mb.m_onEnabled) { mb.m_onEnabled = true; Call(mb, "OnEnable"); }
            else if (!on && mb.m_onEnabled) { mb.m_onEnabled = false; Call(mb, "OnDisable"); }
            if (!g.activeInHierarchy) Loop.StopCoroutines(mb);
        }

        // ---- destroy ----------------------------------------------------------------------------

        internal static void QueueDestroy(Object obj, float delay)
        {
            s_destroyQueue.Add((obj, Time.time + delay));
        }

        /// <summary>End of frame: destroys what is due.</summary>
        internal static void ProcessDestroyQueue()
        {
            var due = s_destroyQueue.FindAll(e => e.due <= Time.time);
            s_destroyQueue.RemoveAll(e => e.due <= Time.time);
            foreach (var e in due) DestroyNow(e.obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed) return;
            if (obj is GameObject g)
            {
                var list = new List<GameObject>();
                Collect(g, list);
                foreach (GameObject o in list)
                    foreach (Component c in o.m_components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_onEnabled) { mb.m_onEnabled = false; Call(mb, "OnDisable"); }
                foreach (GameObject o in list)
                    foreach (Component c in o.m_components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_awoken) Call(mb, "OnDestroy");
                Transform p = g.m_transform.m_parent;
                if (p != null) p.m_children.Remove(g.m_transform);
                else s_roots.Remove(g);
                foreach (GameObject o in list)
                {
                    foreach (Component c in o.m_components) Forget(c);
                    o.m_destroyed = true;
                }
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.m_onEnabled) { mb.m_onEnabled = false; Call(mb, "OnDisable"); }
                    if (mb.m_awoken) Call(mb, "OnDestroy");
                }
                c.m_gameObject?.m_components.Remove(c);
                Forget(c);
            }
            else obj.m_destroyed = true;
        }

        static void Forget(Component c)
        {
            c.m_destroyed = true;
            if (c is MonoBehaviour mb)
            {
                s_live.Remove(mb);
                Loop.StopCoroutines(mb);
                Loop.CancelInvoke(mb, null);
            }
        }

        /// <summary>Destroys every object and clears the queue (host Reset).</summary>
        internal static void Reset()
        {
            foreach (GameObject r in s_roots.ToArray()) DestroyNow(r);
            s_roots.Clear();
            s_live.Clear();
            s_destroyQueue.Clear();
        }

        /// <summary>Swaps a GameObject's Transform for a RectTransform, keeping parent, children and local values.</summary>
        internal static RectTransform MakeRect(GameObject g)
        {
            Transform old = g.m_transform;
            var r = new RectTransform { m_gameObject = g, m_parent = old.m_parent, m_LocalRotation = old.m_LocalRotation, m_LocalScale = old.m_LocalScale };
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = r;
            foreach (Transform c in old.m_children) { c.m_parent = r; r.m_children.Add(c); }
            r.localPosition = old.m_LocalPosition;
            g.m_components[0] = r;
            g.m_transform = r;
            old.m_destroyed = true;
            return r;
        }

        // ---- Instantiate ------------------------------------------------------------------------

        /// <summary>Deep copy of the original's GameObject tree and its components' serialized field values;
        /// references into the copied tree point at the copies. Then Awake/OnEnable on the active copies.</summary>
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.m_gameObject;
            if (src == null)
            {
                Object copy = original.ShallowCopy();
                copy.m_name = original.m_name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool was = s_buildingTemplate;
            s_buildingTemplate = true;
            GameObject root;
            try { root = CopyTree(src, map); }
            finally { s_buildingTemplate = was; }
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, pair.Value, map, 0);
            root.m_name = src.m_name + "(Clone)";
            MarkInScene(root);
            Transform t = root.m_transform;
            if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
            else s_roots.Add(root);
            if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            else if (worldStays || parent == null) { t.position = src.m_transform.position; t.rotation = src.m_transform.rotation; }
            Refresh(root);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.m_name, src.m_transform is RectTransform) { m_activeSelf = src.m_activeSelf, tag = src.tag, layer = src.layer };
            map[src] = g;
            map[src.m_transform] = g.m_transform;
            foreach (Component c in src.m_components)
            {
                if (c is Transform || c.m_destroyed) continue;
                var d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.m_gameObject = g;
                g.m_components.Add(d);
                map[c] = d;
            }
            foreach (Transform child in src.m_transform.m_children)
            {
                if (child.m_destroyed) continue;
                Transform ct = CopyTree(child.m_gameObject, map).m_transform;
                ct.m_parent = g.m_transform;
                g.m_transform.m_children.Add(ct);
            }
            return g;
        }

        /// <summary>Unity's rule: engine fields, and the game's public or [SerializeField] fields of a serializable type.</summary>
        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || !Serializable(f.FieldType)) continue;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // Any struct passes here; Unity serializes a custom struct only when it is marked
            // Serializable.
            if (t.IsValueType) return true;
            // A jagged array or a list of lists also passes this recursion; Unity serializes no
            // nested collection.
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
                && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            // A struct is returned whole, so object references inside it keep pointing into the
            // original tree, and a list inside it stays shared; Unity's serializer copies a struct
            // field by field. A null plain object also stays null here, where Unity's serializer,
            // without SerializeReference, gives the copy a new empty instance.
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return r;
            }
            if (v is IList list)
            {
                var r = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) r.Add(CopyValue(e, map, depth));
                return r;
            }
            // Nesting stops after seven levels of plain objects here, and deeper ones become null;
            // Unity's serializer allows a depth of ten.
            if (depth >= 7) return null;
            object copy = Activator.CreateInstance(v.GetType(), true);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }
    }
}

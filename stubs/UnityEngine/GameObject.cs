// Stand-in for UnityEngine.GameObject: a named node with components, an active flag and a Transform.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_components = new List<Component>();
        [NonSerialized] internal Transform m_transform;
        [NonSerialized] internal bool m_activeSelf = true;
        [NonSerialized] internal bool m_inScene;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        /// <summary>rect: a RectTransform instead of a Transform. Out of the scene while a template is parsed.</summary>
        internal GameObject(string name, bool rect)
        {
            m_name = name;
            m_transform = rect ? new RectTransform() : new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            m_inScene = !Scene.s_buildingTemplate;
            if (m_inScene) Scene.s_roots.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => m_transform;
        /// <summary>
        /// Any string is taken here, where Unity throws for a tag that is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is kept here, where Unity rejects layers outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => m_activeSelf && (m_transform.m_parent == null || m_transform.m_parent.m_gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            Scene.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_transform;
            if (type == typeof(RectTransform) && m_transform is RectTransform) return m_transform;
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true))
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            if (type == typeof(RectTransform)) return Scene.MakeRect(this);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = this;
            m_components.Add(c);
            if (m_inScene) Scene.Refresh(this, c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>() => GetComponentsIn<T>(false, true).ToArray();
        public Component[] GetComponents(Type type)
        {
            var list = new List<Component>();
            foreach (Component c in m_components)
                if (!c.m_destroyed && type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = GetComponentsIn<T>(true, includeInactive);
            return all.Count > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsIn<T>(true, false).ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => GetComponentsIn<T>(true, includeInactive).ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_transform; t != null; t = t.m_parent)
            {
                if (!t.m_gameObject.activeInHierarchy) continue;
                object c = t.m_gameObject.GetComponent(typeof(T));
                if (c != null) return (T)c;
            }
            return default;
        }

        /// <summary>Self first, then children depth first; inactive objects only when asked.</summary>
        internal List<T> GetComponentsIn<T>(bool children, bool includeInactive, List<T> list = null)
        {
            list ??= new List<T>();
            if (!includeInactive && !activeInHierarchy && children) return list;
            foreach (Component c in m_components)
                if (!c.m_destroyed && c is T t) list.Add(t);
            if (children)
                foreach (Transform child in m_transform.m_children)
                    if (!child.m_destroyed && (includeInactive || child.m_gameObject.m_activeSelf))
                        child.m_gameObject.GetComponentsIn(true, includeInactive, list);
            return list;
        }

        /// <summary>An active object in the scene by name, or by path "a/b/c" (a leading '/' means a root).</summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.IndexOf('/') < 0)
            {
                foreach (GameObject g in Scene.AllInScene())
                    if (g.m_name == name && g.activeInHierarchy) return g;
                return null;
            }
            bool rooted = name[0] == '/';
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = path.Substring(0, slash), rest = path.Substring(slash + 1);
            foreach (GameObject g in Scene.AllInScene())
            {
                if (g.m_name != first || (rooted && g.m_transform.m_parent != null)) continue;
                Transform t = g.m_transform.Find(rest);
                if (t != null && t.m_gameObject.activeInHierarchy) return t.m_gameObject;
            }
            return null;
        }
    }
}

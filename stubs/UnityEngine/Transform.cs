// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy, paths, local/world position, rotation, scale, UI rects.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;

        internal Transform() { }

        internal virtual Vector3 GetLocalPosition() => m_LocalPosition;
        internal virtual void SetLocalPosition(Vector3 v) { m_LocalPosition = v; }

        public Vector3 localPosition { get => GetLocalPosition(); set => SetLocalPosition(value); }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        public Vector3 position
        {
            get => m_parent == null ? localPosition : m_parent.TransformPoint(localPosition);
            set => localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_parent == null ? m_LocalRotation : m_parent.rotation * m_LocalRotation;
            set => m_LocalRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }

        public Vector3 lossyScale => m_parent == null ? m_LocalScale : Vector3.Scale(m_parent.lossyScale, m_LocalScale);
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_parent == null ? v : m_parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (m_parent != null) p = m_parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (p - localPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                Vector3 s = m_LocalScale;
                Matrix4x4 m = Matrix4x4.Scale(new Vector3(Div(1, s.x), Div(1, s.y), Div(1, s.z)))
                    * Matrix4x4.Rotate(Quaternion.Inverse(m_LocalRotation)) * Matrix4x4.Translate(-localPosition);
                return m_parent == null ? m : m * m_parent.worldToLocalMatrix;
            }
        }

        public void Rotate(Vector3 euler) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(euler); }
        public void Rotate(Vector3 axis, float angle) { m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis); }

        // Hierarchy
        public Transform parent { get => m_parent; set => SetParent(value, true); }
        public Transform root => m_parent == null ? this : m_parent.root;
        public int childCount => m_children.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, where Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => m_children[index];

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.m_parent) if (t == p) return true;
            return false;
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_parent)) return;
            for (Transform t = p; t != null; t = t.m_parent) if (ReferenceEquals(t, this)) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (m_parent != null) m_parent.m_children.Remove(this);
            else Scene.s_roots.Remove(m_gameObject);
            m_parent = p;
            if (p != null)
            {
                p.m_children.Add(this);
                if (p.m_gameObject.m_inScene && !m_gameObject.m_inScene) Scene.MarkInScene(m_gameObject);
            }
            else if (m_gameObject.m_inScene) Scene.s_roots.Add(m_gameObject);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (m_gameObject.m_inScene) Scene.Refresh(m_gameObject);
        }

        /// <summary>A descendant by relative path "a/b/c", inactive ones included.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.m_children)
                    if (!c.m_destroyed && c.m_gameObject.m_name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string path) => Find(path);

        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public enum Edge { Left, Right, Top, Bottom }

        internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f), m_SizeDelta = new Vector2(100, 100);
        internal Vector2 m_AnchoredPosition;

        internal RectTransform() { }

        // UI units are screen pixels; localPosition = the anchor reference point + anchoredPosition.
        Vector2 AnchorReference()
        {
            if (!(m_parent is RectTransform p)) return Vector2.zero;
            Rect r = p.rect;
            Vector2 a = m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot);
            return new Vector2(r.x + r.width * a.x, r.y + r.height * a.y);
        }

        internal override Vector3 GetLocalPosition()
        {
            Vector2 p = AnchorReference() + m_AnchoredPosition;
            return new Vector3(p.x, p.y, m_LocalPosition.z);
        }

        internal override void SetLocalPosition(Vector3 v)
        {
            m_AnchoredPosition = (Vector2)v - AnchorReference();
            m_LocalPosition.z = v.z;
        }

        public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }
        public Vector3 anchoredPosition3D
        {
            get => new Vector3(m_AnchoredPosition.x, m_AnchoredPosition.y, m_LocalPosition.z);
            set { m_AnchoredPosition = value; m_LocalPosition.z = value.z; }
        }
        public Vector2 anchorMin { get => m_AnchorMin; set => m_AnchorMin = value; }
        public Vector2 anchorMax { get => m_AnchorMax; set => m_AnchorMax = value; }
        public Vector2 pivot { get => m_Pivot; set => m_Pivot = value; }
        public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }

        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta;
                if (m_parent is RectTransform p)
                    size += Vector2.Scale(p.rect.size, m_AnchorMax - m_AnchorMin);
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        /// <summary>Anchors to that edge of the parent, inset from it, with that size (Unity's formula).</summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            bool vertical = edge == Edge.Top || edge == Edge.Bottom, end = edge == Edge.Top || edge == Edge.Right;
            float anchor = end ? 1 : 0, pivot = vertical ? m_Pivot.y : m_Pivot.x;
            float pos = end ? -inset - size * (1 - pivot) : inset + size * pivot;
            if (vertical) { m_AnchorMin.y = m_AnchorMax.y = anchor; m_SizeDelta.y = size; m_AnchoredPosition.y = pos; }
            else { m_AnchorMin.x = m_AnchorMax.x = anchor; m_SizeDelta.x = size; m_AnchoredPosition.x = pos; }
        }
    }
}

// Stand-in for the Unity engine: Transform, the hierarchy (parent, children, Find by path) and local/world placement.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        internal Transform() { }

        public bool hasChanged { get; set; } = true;

        // ---- local ----
        public Vector3 localPosition { get => m_LocalPosition; set { m_LocalPosition = value; hasChanged = true; } }
        public Quaternion localRotation { get => m_LocalRotation; set { m_LocalRotation = value; hasChanged = true; } }
        public Vector3 localScale { get => m_LocalScale; set { m_LocalScale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        // ---- world ----
        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 right { get => rotation * new Vector3(1, 0, 0); }
        public Vector3 up { get => rotation * new Vector3(0, 1, 0); }
        public Vector3 forward { get => rotation * new Vector3(0, 0, 1); }

        public Vector3 TransformPoint(Vector3 p)
        {
            var inParent = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent == null ? inParent : m_Parent.TransformPoint(inParent);
        }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            return Divide(Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition), m_LocalScale);
        }
        public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;
        public Vector3 TransformVector(Vector3 v) => TransformPoint(v) - TransformPoint(Vector3.zero);
        public Vector3 InverseTransformVector(Vector3 v) => InverseTransformPoint(v) - InverseTransformPoint(Vector3.zero);

        static Vector3 Divide(Vector3 a, Vector3 s) =>
            new Vector3(s.x == 0 ? 0 : a.x / s.x, s.y == 0 ? 0 : a.y / s.y, s.z == 0 ? 0 : a.z / s.z);

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
        public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 eulers) => Rotate(eulers, Space.Self);
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRotation = m_LocalRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
        public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
        public void SetPositionAndRotation(Vector3 position, Quaternion rotation) { this.position = position; this.rotation = rotation; }

        // ---- hierarchy ----
        public Transform parent { get => m_Parent; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount => m_Children.Count;
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException in this stub, where
        /// Unity throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) => m_Children[index];
        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            for (var t = p; t != null; t = t.m_Parent)
                if (t == this) { Debug.LogError("SetParent: a transform can not be its own ancestor."); return; }
            Vector3 pos = default, scale = default; Quaternion rot = default;
            if (worldPositionStays) { pos = position; rot = rotation; scale = lossyScale; }
            bool inScene = gameObject.InScene;
            Unlink();
            if (p == null)
            {
                gameObject.m_InScene = inScene;
                if (inScene) GameObject.AddRoot(gameObject);
            }
            else Link(p);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                localScale = m_Parent == null ? scale : Divide(scale, m_Parent.lossyScale);
            }
            hasChanged = true;
            gameObject.RefreshLive();
        }
        // Raw relinking without active-state callbacks (used while a copy is built).
        internal void Link(Transform p)
        {
            Unlink();
            m_Parent = p;
            p.m_Children.Add(this);
        }
        void Unlink()
        {
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else GameObject.RemoveRoot(gameObject);
            m_Parent = null;
        }

        public void DetachChildren()
        {
            foreach (var child in m_Children.ToArray()) child.SetParent(null, true);
        }
        public bool IsChildOf(Transform p)
        {
            for (var t = this; t != null; t = t.m_Parent) if (t == p) return true;
            return false;
        }

        List<Transform> Siblings => m_Parent != null ? m_Parent.m_Children : null;
        public int GetSiblingIndex()
        {
            if (Siblings != null) return Siblings.IndexOf(this);
            return GameObject.Roots.IndexOf(gameObject) is int i && i >= 0 ? i : 0;
        }
        public void SetSiblingIndex(int index)
        {
            var list = Siblings;
            // A root object keeps its place in this stub, since roots return here unchanged, while
            // Unity reorders root objects in the scene as well.
            if (list == null) return;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        // Finds a child by "a/b/c" (inactive ones too); under a placeholder a missing child is made.
        public Transform Find(string n) => FindPath(n, true);
        [Obsolete] public Transform FindChild(string n) => Find(n);

        internal Transform FindPath(string path, bool makeMissing)
        {
            if (path == null) return null;
            var t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                if (part == "..") { t = t.m_Parent; if (t == null) return null; continue; }
                Transform next = null;
                foreach (var child in t.m_Children)
                    if (child.name == part && !child.m_Destroyed) { next = child; break; }
                if (next == null)
                {
                    // Unity's Transform.Find gives null for any missing child; only this stub
                    // creates one, and only when makeMissing is set and the current object is a
                    // placeholder.
                    if (!makeMissing || !t.gameObject.m_Placeholder) return null;
                    var go = GameObject.NewAsset(part, true);
                    go.transform.Link(t);
                    go.RefreshLive();
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }
    }
}

// Stand-in for the Unity engine's Transform and RectTransform. Not the real engine: a parent chain of
// local position, rotation and scale, with world values composed through the parents.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Position, rotation and scale of a GameObject, relative to its parent.</summary>
    public class Transform : Component
    {
        internal Transform m_Parent;
        internal List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_Pos = Vector3.zero, m_Scale = Vector3.one;
        internal Quaternion m_Rot = Quaternion.identity;

        public Transform parent { get { return m_Parent; } }
        public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }

        public Vector3 localPosition { get { return m_Pos; } set { m_Pos = value; } }
        public Vector3 localScale { get { return m_Scale; } set { m_Scale = value; } }
        public Vector3 localEulerAngles { set { m_Rot = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return m_Parent == null ? m_Pos : m_Parent.TransformPoint(m_Pos); }
            set { m_Pos = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return m_Parent == null ? m_Rot : m_Parent.rotation * m_Rot; }
            set { m_Rot = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }
        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return m_Parent == null ? m_Scale : Mul(m_Parent.lossyScale, m_Scale); } }

        /// <summary>Local point to world, through this transform and its parents.</summary>
        public Vector3 TransformPoint(Vector3 p)
        {
            var q = m_Pos + m_Rot * Mul(m_Scale, p);
            return m_Parent == null ? q : m_Parent.TransformPoint(q);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            var v = Quaternion.Inverse(m_Rot) * (q - m_Pos);
            return new Vector3(Div(v.x, m_Scale.x), Div(v.y, m_Scale.y), Div(v.z, m_Scale.z));
        }

        /// <summary>Moves along the object's own axes (rotation, not scale).</summary>
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        /// <summary>Rotates about the object's own axes, in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { m_Rot = m_Rot * Quaternion.Euler(xAngle, yAngle, zAngle); }

        public void SetAsLastSibling() { if (m_Parent != null) { m_Parent.m_Children.Remove(this); m_Parent.m_Children.Add(this); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            if (m_Parent != null && p == null) m_GameObject.m_DontDestroy = root.m_GameObject.m_DontDestroy;
            m_Parent = p;
            if (p != null) p.m_Children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                m_Scale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.SyncTree(m_GameObject);
        }

        /// <summary>Puts another transform (e.g. a RectTransform) in this one's place on the same object.</summary>
        internal void ReplaceWith(Transform t)
        {
            var go = m_GameObject;
            t.m_GameObject = go; t.m_Parent = m_Parent; t.m_Children = m_Children;
            t.m_Pos = m_Pos; t.m_Rot = m_Rot; t.m_Scale = m_Scale;
            if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(this)] = t;
            foreach (var c in m_Children) c.m_Parent = t;
            go.m_Components[go.m_Components.IndexOf(this)] = t;
            go.m_Transform = t;
            m_Destroyed = true;
        }

        static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
    }

    /// <summary>The UI objects' transform; here the same as Transform.</summary>
    public class RectTransform : Transform { }
}

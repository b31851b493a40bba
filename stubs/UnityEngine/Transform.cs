// Stand-in for the Unity engine's Transform: the position of an object in the scene tree, relative
// to its parent, with the moves and turns that the game's scripts make.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = new Vector3(1, 1, 1);
        internal Transform m_parent;
        internal readonly List<Transform> m_lstChildren = new List<Transform>();

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                // keeps the world pose, as the engine does
                Vector3 pos = position;
                Quaternion rot = rotation;
                if (m_parent == null) Runtime.RemoveRoot(gameObject);
                SetParentInternal(value);
                if (value == null) Runtime.AddRoot(gameObject);
                // Only position and rotation are restored; localScale keeps its old value, so the
                // world scale changes under a scaled parent. Unity's parent setter differs here,
                // because it also adjusts the scale so the world scale stays the same.
                position = pos;
                rotation = rot;
            }
        }

        internal void SetParentInternal(Transform value)
        {
            if (m_parent != null) m_parent.m_lstChildren.Remove(this);
            m_parent = value;
            if (value != null) value.m_lstChildren.Add(this);
        }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        /// <summary>
        /// This property is private in the stub, unlike Unity, where lossyScale is public.
        /// </summary>
        Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Translate(float x, float y, float z, Space relativeTo)
        {
            if (relativeTo == Space.World) position = position + new Vector3(x, y, z);
            else Translate(x, y, z);
        }

        public void Rotate(Vector3 eulerAngles) { m_localRotation = m_localRotation * Quaternion.Euler(eulerAngles); }
        public void Rotate(Vector3 axis, float angle) { m_localRotation = m_localRotation * Quaternion.AngleAxis(angle, axis); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        /// <summary>The children, in order (as the engine's foreach over a transform).</summary>
        public IEnumerator GetEnumerator() { return m_lstChildren.ToArray().GetEnumerator(); }

        /// <summary>A child by name, or by a path of names; inactive children too.</summary>
        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (var part in name.Split('/'))
            {
                Transform next = null;
                foreach (var child in t.m_lstChildren)
                {
                    if (child.gameObject.name == part) { next = child; break; }
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
    }
}

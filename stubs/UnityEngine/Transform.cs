// Stand-in for the Unity engine's Transform: the object tree and its positions.
// Scenes are not written: Find(path) makes the objects that the scene would hold, inactive.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Transform m_Parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }
        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = newParent;
            if (newParent != null) newParent.m_Children.Add(this);
            // Only position and rotation are kept, while Unity also adjusts localScale so that the
            // world scale stays the same.
            if (worldPositionStays) { position = pos; rotation = rot; }
        }

        /// <summary>
        /// The child at the path ("a/b/c"). Where the scene would hold an object that isn't made yet,
        /// it is made on the way, inactive: windows and panels start closed.
        /// </summary>
        public Transform Find(string path)
        {
            // Unity returns null for a missing path, but here the missing objects are made.
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in cur.m_Children)
                    if (child.gameObject.name == part && !child.m_Destroyed) { next = child; break; }
                if (next == null)
                {
                    GameObject go = new GameObject(part, false, gameObject.m_IsAsset);
                    go.layer = gameObject.layer;
                    go.transform.m_Parent = cur;
                    cur.m_Children.Add(go.transform);
                    next = go.transform;
                }
                cur = next;
            }
            return cur;
        }

        public Vector3 lossyScale
        {
            get { Vector3 s = localScale; return m_Parent == null ? s : Vector3.Scale(m_Parent.lossyScale, s); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        /// <summary>
        /// Scale is applied on its own before rotation, so a non-uniform scale under a rotated
        /// parent gives other results than Unity's matrix, which can skew.
        /// </summary>
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}

// Stand-in for Unity's Transform, written for this project's host; not Unity's code.
// Keeps the parent tree and the local position, rotation and scale; world values are computed
// through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Transform m_Parent;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                SetParentRaw(value);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        /// <summary>Moves this node under another without keeping its world pose.</summary>
        internal void SetParentRaw(Transform value)
        {
            if (m_Parent == value)
                return;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            m_Parent = value;
            if (m_Parent != null)
                m_Parent.m_Children.Add(this);
            bool isActive = gameObject.activeInHierarchy;
            if (wasActive != isActive)
                gameObject.PropagateActivation(isActive);
        }

        public Transform root
        {
            get
            {
                Transform node = this;
                while (node.m_Parent != null)
                    node = node.m_Parent;
                return node;
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        /// <summary>A descendant by name, or by a path of names joined with '/'.</summary>
        public Transform Find(string name)
        {
            Transform node = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in node.m_Children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                    return null;
                node = next;
            }
            return node;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
                return m_Parent == null ? local : m_Parent.localToWorldMatrix * local;
            }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.localToWorldMatrix.MultiplyPoint3x4(localPosition); }
            set { localPosition = m_Parent == null ? value : m_Parent.localToWorldMatrix.inverse.MultiplyPoint3x4(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? localRotation : m_Parent.rotation * localRotation; }
            set { localRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return localToWorldMatrix.inverse; }
        }

        /// <summary>The scales of the parents times the local one, axis by axis, as the engine approximates it.</summary>
        public Vector3 lossyScale
        {
            get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
        }

        public Vector3 TransformPoint(Vector3 position)
        {
            return localToWorldMatrix.MultiplyPoint3x4(position);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        /// <summary>Turns about the axis, given in this transform's own frame, by angle degrees.</summary>
        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }

        /// <summary>Points forward at the world position, with up kept toward the world's up.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir != Vector3.zero)
                rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        /// <summary>Whether this is the parent or below it; a transform is a child of itself.</summary>
        public bool IsChildOf(Transform parent)
        {
            for (Transform node = this; node != null; node = node.m_Parent)
            {
                if (node == parent)
                    return true;
            }
            return false;
        }

        /// <summary>The same as Find: a child by name, or by a path of names.</summary>
        public Transform FindChild(string name)
        {
            return Find(name);
        }
    }
}

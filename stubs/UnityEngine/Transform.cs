// Stand-in for UnityEngine.Transform and UnityEngine.Space (Unity engine): the hierarchy (parent, ordered children)
// and its math. The local pose (position, Quaternion rotation, scale) is stored; world values go through the parents.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Self is declared here; Unity also has Space.World with value 0, which Rotate's else
    /// branch handles as world space.
    /// </summary>
    public enum Space
    {
        Self = 1
    }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_localPosition;
        internal Quaternion m_localRotation = Quaternion.identity;
        internal Vector3 m_localScale = Vector3.one;
        internal Transform m_parent;
        internal readonly List<Transform> m_children = new List<Transform>();

        protected internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get => m_localPosition;
            set => m_localPosition = value;
        }

        public Quaternion localRotation
        {
            get => m_localRotation;
            set => m_localRotation = value;
        }

        public Vector3 localScale
        {
            get => m_localScale;
            set => m_localScale = value;
        }

        // Read back from the rotation in Unity's convention (each angle in [0, 360)).
        public Vector3 localEulerAngles
        {
            get => m_localRotation.eulerAngles;
            set => m_localRotation = Quaternion.Euler(value);
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 position
        {
            get => ReferenceEquals(m_parent, null) ? m_localPosition : m_parent.TransformPoint(m_localPosition);
            set => m_localPosition = ReferenceEquals(m_parent, null) ? value : m_parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => ReferenceEquals(m_parent, null) ? m_localRotation : m_parent.rotation * m_localRotation;
            set => m_localRotation = ReferenceEquals(m_parent, null) ? value : Quaternion.Inverse(m_parent.rotation) * value;
        }

        // World scale along the object's own axes (exact without skew, as Unity's approximation).
        public Vector3 lossyScale
        {
            get
            {
                if (ReferenceEquals(m_parent, null))
                {
                    return m_localScale;
                }
                Quaternion inverse = Quaternion.Inverse(rotation);
                return new Vector3(
                    (inverse * TransformVector(Vector3.right)).x,
                    (inverse * TransformVector(Vector3.up)).y,
                    (inverse * TransformVector(Vector3.forward)).z);
            }
        }

        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Transform parent
        {
            get => m_parent;
            set => SetParent(value, true);
        }

        public int childCount => m_children.Count;

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                // (T R S)^-1 = S^-1 R^-1 T^-1, composed rather than inverted numerically.
                Quaternion inverse = Quaternion.Inverse(m_localRotation);
                Matrix4x4 local = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Reciprocal(m_localScale))
                    * Matrix4x4.TRS(-(inverse * m_localPosition), inverse, Vector3.one);
                return ReferenceEquals(m_parent, null) ? local : local * m_parent.worldToLocalMatrix;
            }
        }

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (!ReferenceEquals(parent, null) && parent.m_destroyed)
            {
                parent = null;
            }
            if (ReferenceEquals(parent, m_parent))
            {
                return;
            }
            for (Transform t = parent; !ReferenceEquals(t, null); t = t.m_parent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Cannot make '" + name + "' a child of itself or of its own children.");
                    return;
                }
            }
            GameObject go = m_gameObject;
            if (!ReferenceEquals(parent, null) && go.m_isAsset && !parent.m_gameObject.m_isAsset)
            {
                Debug.LogError("Setting the parent of a transform which resides in a Prefab Asset is disabled to prevent data corruption (GameObject: '" + name + "').");
                return;
            }
            SetParentCore(parent, worldPositionStays);
            if (!ReferenceEquals(parent, null) && parent.m_gameObject.m_isAsset && !go.m_isAsset)
            {
                go.MakeAssetTree();
            }
            go.RefreshActivationTree();
        }

        // Re-links the transform, keeping its world pose if asked; no messages.
        internal void SetParentCore(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_parent))
            {
                return;
            }
            Vector3 worldPosition = default;
            Quaternion worldRotation = default;
            Vector3 axisX = default, axisY = default, axisZ = default;
            if (worldPositionStays)
            {
                worldPosition = position;
                worldRotation = rotation;
                axisX = TransformVector(Vector3.right);
                axisY = TransformVector(Vector3.up);
                axisZ = TransformVector(Vector3.forward);
            }
            m_parent?.m_children.Remove(this);
            m_parent = parent;
            parent?.m_children.Add(this);
            if (worldPositionStays)
            {
                rotation = worldRotation;
                position = worldPosition;
                // The local scale that keeps each world axis' length along the new local axes.
                Quaternion inverse = Quaternion.Inverse(m_localRotation);
                Vector3 x = inverse * (ReferenceEquals(parent, null) ? axisX : parent.InverseTransformVector(axisX));
                Vector3 y = inverse * (ReferenceEquals(parent, null) ? axisY : parent.InverseTransformVector(axisY));
                Vector3 z = inverse * (ReferenceEquals(parent, null) ? axisZ : parent.InverseTransformVector(axisZ));
                m_localScale = new Vector3(x.x, y.y, z.z);
            }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_children.Count)
            {
                throw new IndexOutOfRangeException("Transform child out of bounds");
            }
            return m_children[index];
        }

        // Path of child names separated by '/', searched from this transform (inactive children too).
        public Transform Find(string n)
        {
            if (n == null)
            {
                throw new ArgumentNullException(nameof(n));
            }
            Transform current = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in current.m_children)
                {
                    if (child.m_gameObject.m_name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (ReferenceEquals(next, null))
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, point);
            return ReferenceEquals(m_parent, null) ? p : m_parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = ReferenceEquals(m_parent, null) ? point : m_parent.InverseTransformPoint(point);
            return DivideScale(Quaternion.Inverse(m_localRotation) * (p - m_localPosition), m_localScale);
        }

        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        public Vector3 TransformVector(Vector3 vector)
        {
            Vector3 v = m_localRotation * Vector3.Scale(m_localScale, vector);
            return ReferenceEquals(m_parent, null) ? v : m_parent.TransformVector(v);
        }

        public Vector3 InverseTransformVector(Vector3 vector)
        {
            Vector3 v = ReferenceEquals(m_parent, null) ? vector : m_parent.InverseTransformVector(vector);
            return DivideScale(Quaternion.Inverse(m_localRotation) * v, m_localScale);
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion turn = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                m_localRotation = m_localRotation * turn;
            }
            else
            {
                rotation = turn * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < m_children.Count; i++)
            {
                yield return m_children[i];
            }
        }

        private static Vector3 DivideScale(Vector3 v, Vector3 scale)
        {
            return new Vector3(
                scale.x == 0f ? 0f : v.x / scale.x,
                scale.y == 0f ? 0f : v.y / scale.y,
                scale.z == 0f ? 0f : v.z / scale.z);
        }

        private static Vector3 Reciprocal(Vector3 s) => DivideScale(Vector3.one, s);
    }
}

// Stand-in for UnityEngine.Transform: the parent chain and the local and world pose of a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : UnityEngine.Component, IEnumerable
    {
        [NonSerialized] Transform parentField;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>The list this transform sits in: its parent's children or the scene's roots.</summary>
        internal List<Transform> Siblings => parentField != null ? parentField.children : EngineHost.Roots;

        /// <summary>Setting it keeps the world pose, as SetParent(p) does.</summary>
        public Transform parent
        {
            get { return parentField; }
            set { SetParent(value); }
        }

        public int childCount => children.Count;

        public Vector3 position
        {
            get { return parentField != null ? parentField.TransformPoint(localPosition) : localPosition; }
            set { localPosition = parentField != null ? parentField.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return parentField != null ? parentField.rotation * localRotation : localRotation; }
            set { localRotation = parentField != null ? Quaternion.Inverse(parentField.rotation) * value : value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 lossyScale => parentField != null ? Vector3.Scale(parentField.lossyScale, localScale) : localScale;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p) { SetParent(p, true); }

        /// <summary>Moves this transform to the end of p's children (or of the roots); keeps the world pose when asked.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == parentField)
            {
                return;
            }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            Siblings.Remove(this);
            parentField = parent;
            Siblings.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent != null ? parent.lossyScale : Vector3.one;
                localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
            }
            if (was != gameObject.activeInHierarchy)
            {
                gameObject.Propagate(!was);
            }
        }

        /// <summary>Takes the place, pose and children of the transform it replaces.</summary>
        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition;
            localRotation = old.localRotation;
            localScale = old.localScale;
            parentField = old.parentField;
            children = old.children;
            Siblings[Siblings.IndexOf(old)] = this;
            foreach (Transform child in children)
            {
                child.parentField = this;
            }
        }

        /// <summary>A child by name, or by a path "a/b" down the children; inactive ones too.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        /// <summary>
        /// An out-of-range index throws ArgumentOutOfRangeException in this stub, while Unity
        /// throws a UnityException saying the child is out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++)
            {
                yield return children[i];
            }
        }

        public int GetSiblingIndex() { return Siblings.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            List<Transform> siblings = Siblings;
            siblings.Remove(this);
            siblings.Insert(Mathf.Clamp(index, 0, siblings.Count), this);
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public Vector3 TransformPoint(Vector3 position)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, position);
            return parentField != null ? parentField.TransformPoint(p) : p;
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(localRotation) * ((parentField != null ? parentField.InverseTransformPoint(position) : position) - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.World ? translation : TransformDirection(translation);
        }

        /// <summary>Rotates by Euler angles (z, then x, then y) about the local or the world axes.</summary>
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) { Rotate(Quaternion.Euler(eulers), relativeTo); }

        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) { Rotate(Quaternion.AngleAxis(angle, axis), relativeTo); }

        void Rotate(Quaternion q, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }
    }
}

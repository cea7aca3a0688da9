// Stand-in for Unity's UnityEngine.Transform (engine not available here): parent and children of the
// object tree, local and world position/rotation/scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();
        internal Quaternion localRotation = Quaternion.identity;

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parentTf; } set { SetParent(value, true); } }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Quaternion rotation
        {
            get { return parentTf == null ? localRotation : parentTf.rotation * localRotation; }
            set { localRotation = parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * value; }
        }

        internal Vector3 lossyScale
        {
            get { return parentTf == null ? localScale : Vector3.Scale(parentTf.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTf == null ? localPosition : parentTf.TransformPoint(localPosition); }
            set { localPosition = parentTf == null ? value : parentTf.InverseTransformPoint(value); }
        }

        /// <summary>
        /// Scales by lossyScale and then applies the world rotation in one step. Unity applies each
        /// level's own rotation and scale in turn, so the two differ when a non-uniform scale sits
        /// above a rotated child.
        /// </summary>
        internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
        }

        public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentTf)) return;
            if (p != null && p.gameObject.live != gameObject.live)
            {
                Debug.LogError("Setting the parent of a transform which resides in a Prefab asset is disabled (" + name + ").");
                return;
            }
            Vector3 pos = position, sc = lossyScale;
            Quaternion rot = rotation;
            if (parentTf != null) parentTf.children.Remove(this);
            parentTf = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(ps.x == 0 ? 0 : sc.x / ps.x, ps.y == 0 ? 0 : sc.y / ps.y, ps.z == 0 ? 0 : sc.z / ps.z);
            }
            EngineLoop.Refresh(gameObject);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform found = null;
                foreach (var c in t.children) if (c.name == part) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }

        public Transform FindChild(string path) { return Find(path); }

        /// <summary>
        /// Enumerates a copy of children, so reparenting inside a foreach still visits every child.
        /// Unity's enumerator walks the live child list and can skip children then.
        /// </summary>
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        internal void AttachRaw(Transform p)
        {
            parentTf = p;
            p.children.Add(this);
        }

        internal virtual void CopyValues(Transform other)
        {
            localPosition = other.localPosition;
            localRotation = other.localRotation;
            localScale = other.localScale;
        }

        // Takes the place of other on the same object (when a Transform becomes a RectTransform).
        internal void TakeOver(Transform other)
        {
            CopyValues(other);
            parentTf = other.parentTf;
            if (parentTf != null) parentTf.children[parentTf.children.IndexOf(other)] = this;
            children.AddRange(other.children);
            foreach (var c in children) c.parentTf = this;
        }
    }
}

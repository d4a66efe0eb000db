// Stands in for the Unity engine's Transform hierarchy and the UI's RectTransform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return _parent; } set { SetParent(value); } }
        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        /// <summary>
        /// A root transform always reports 0 here, whereas Unity gives its index among the scene's
        /// root objects.
        /// </summary>
        public int GetSiblingIndex() { return _parent == null ? 0 : _parent.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            // A root transform keeps its place here, while Unity reorders it among the scene's
            // root objects.
            if (_parent == null) return;
            _parent.children.Remove(this);
            _parent.children.Insert(Mathf.Clamp(index, 0, _parent.children.Count), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p) { return Div(Quaternion.Inverse(rotation) * (p - position), lossyScale); }
        static Vector3 Div(Vector3 a, Vector3 s) { return new Vector3(s.x == 0 ? 0 : a.x / s.x, s.y == 0 ? 0 : a.y / s.y, s.z == 0 ? 0 : a.z / s.z); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                localScale = p == null ? ws : Div(ws, p.lossyScale);
            }
            if (was != gameObject.activeInHierarchy) gameObject.RunActivation(!was);
        }
        internal void SetParentRaw(Transform p)
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
        }

        // Finds a child by name or "a/b/c" path; inside a prefab placeholder a missing child is made.
        public Transform Find(string path)
        {
            Transform t = FindRaw(path);
            // Outside a placeholder a missing child gives null, as in Unity, which never creates
            // one.
            if (t != null || !gameObject.placeholder) return t;
            t = this;
            foreach (string seg in path.Split('/'))
            {
                Transform next = t.FindRaw(seg);
                if (next == null)
                {
                    var go = new GameObject(seg, !gameObject.asset) { placeholder = true, asset = gameObject.asset };
                    go.transform.SetParentRaw(t);
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }
        internal Transform FindRaw(string path)
        {
            Transform t = this;
            foreach (string seg in path.Split('/'))
            {
                Transform found = null;
                foreach (var c in t.children) if (c.gameObject.name == seg && !c.destroyed) { found = c; break; }
                if (found == null) return null;
                t = found;
            }
            return t;
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition, sizeDelta = new Vector2(100, 100), anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
    }
}

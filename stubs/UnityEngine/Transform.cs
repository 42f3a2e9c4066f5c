// Stands in for Unity's Transform and RectTransform: a parent/child tree with position and scale (no rotation maths).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get { return _parent; } set { SetParent(value); } }

        public Vector3 lossyScale { get { return _parent == null ? localScale : mul(_parent.lossyScale, localScale); } }

        // World position: the parent's position plus the local position scaled by the parent's scale.
        public Vector3 position
        {
            // Ignores the parents' rotation, unlike Unity, where a rotated parent also turns the
            // child's offset.
            get { return _parent == null ? localPosition : _parent.position + mul(_parent.lossyScale, localPosition); }
            set { localPosition = _parent == null ? value : div(value - _parent.position, _parent.lossyScale); }
        }

        // Keeps the world position and scale, as Unity's SetParent does by default.
        public void SetParent(Transform p)
        {
            Vector3 world = position, scale = lossyScale;
            attach(p);
            position = world;
            localScale = p == null ? scale : div(scale, p.lossyScale);
        }

        public Transform Find(string n)
        {
            foreach (Transform c in children) if (!c.go.destroyed && c.go.name == n) return c;
            // On a grows object, a missing child is created and returned; Unity's Find returns
            // null.
            if (!go.grows) return null;
            GameObject g = new GameObject(n, go.live);
            g.grows = true;
            g.transform.attach(this);
            return g.transform;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        internal void attach(Transform p)
        {
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
        }

        internal virtual void copy_from(Transform t)
        {
            localPosition = t.localPosition;
            localScale = t.localScale;
            localRotation = t.localRotation;
        }

        static Vector3 mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        static float div(float a, float b) { return b == 0f ? 0f : a / b; }
        static Vector3 div(Vector3 a, Vector3 b) { return new Vector3(div(a.x, b.x), div(a.y, b.y), div(a.z, b.z)); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        internal override void copy_from(Transform t)
        {
            base.copy_from(t);
            if (t is RectTransform r) { sizeDelta = r.sizeDelta; pivot = r.pivot; }
        }
    }
}

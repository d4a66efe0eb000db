// Stands in for the Unity engine's physics: sphere and box colliders, Rigidbody, RaycastAll, and trigger
// contacts (OnTriggerEnter on each fixed step in which a trigger overlaps another collider, one side with a body).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Nothing moves a body here: useGravity and isKinematic are only kept, whereas Unity applies
    /// gravity each physics step to a body that is not kinematic and has useGravity set.
    /// </summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    var r = t.gameObject.GetComponentRaw(typeof(Rigidbody)) as Rigidbody;
                    if (r != null) return r;
                }
                return null;
            }
        }
        internal Vector3 _center;
        internal Vector3 WorldCenter { get { return transform.TransformPoint(_center); } }
        // Distance along the ray to where it enters this collider, or -1.
        internal virtual float RayEnter(Vector3 o, Vector3 d) { return -1; }
        internal virtual Vector3 Closest(Vector3 p) { return WorldCenter; }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center { get { return _center; } set { _center = value; } }
        internal float WorldRadius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        internal override float RayEnter(Vector3 o, Vector3 d)
        {
            Vector3 m = o - WorldCenter;
            float r = WorldRadius, b = Vector3.Dot(m, d), c = Vector3.Dot(m, m) - r * r;
            if (c <= 0) return -1;
            float disc = b * b - c;
            if (b > 0 || disc < 0) return -1;
            return -b - (float)Math.Sqrt(disc);
        }
        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 c = WorldCenter, v = p - c;
            return v.magnitude <= WorldRadius ? p : c + v.normalized * WorldRadius;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center { get { return _center; } set { _center = value; } }
        Vector3 Half { get { var s = Vector3.Scale(size, transform.lossyScale) * 0.5f; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); } }
        internal override float RayEnter(Vector3 o, Vector3 d)
        {
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 lo = inv * (o - WorldCenter), ld = inv * d, h = Half;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] po = { lo.x, lo.y, lo.z }, pd = { ld.x, ld.y, ld.z }, ph = { h.x, h.y, h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(pd[i]) < 1e-8f) { if (Math.Abs(po[i]) > ph[i]) return -1; continue; }
                float t1 = (-ph[i] - po[i]) / pd[i], t2 = (ph[i] - po[i]) / pd[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            return tmin > 0 && tmin <= tmax ? tmin : -1;
        }
        internal override Vector3 Closest(Vector3 p)
        {
            Quaternion r = transform.rotation;
            Vector3 l = Quaternion.Inverse(r) * (p - WorldCenter), h = Half;
            l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return WorldCenter + r * l;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        static List<Collider> Live()
        {
            var l = new List<Collider>();
            foreach (var g in EngineHost.All)
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components) if (c is Collider && ((Collider)c).enabled && !c.destroyed) l.Add((Collider)c);
            return l;
        }

        /// <summary>
        /// No layer mask is applied here, so colliders on the Ignore Raycast layer are hit too,
        /// unlike Unity, whose default mask for this overload leaves that layer out.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction)
        {
            var hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            foreach (var c in Live())
            {
                float t = c.RayEnter(origin, d);
                if (t >= 0) hits.Add(new RaycastHit { collider = c, distance = t, point = origin + d * t });
            }
            return hits.ToArray();
        }

        static bool Overlap(Collider a, Collider b)
        {
            var sa = a as SphereCollider; var sb = b as SphereCollider;
            if (sa != null && sb != null) return Vector3.Distance(sa.WorldCenter, sb.WorldCenter) <= sa.WorldRadius + sb.WorldRadius;
            if (sa != null || sb != null)
            {
                var s = sa ?? sb; var o = sa != null ? b : a;
                return Vector3.Distance(o.Closest(s.WorldCenter), s.WorldCenter) <= s.WorldRadius;
            }
            // two boxes: each one's point nearest the other's centre inside the other
            return Vector3.Distance(b.Closest(a.Closest(b.WorldCenter)), a.Closest(b.WorldCenter)) < 1e-4f;
        }

        // One fixed step's trigger contacts, reported to the scripts on both objects.
        internal static void Step()
        {
            var l = Live();
            for (int i = 0; i < l.Count; i++)
                for (int j = i + 1; j < l.Count; j++)
                {
                    Collider a = l[i], b = l[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra == rb || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    Notify(a, b); Notify(b, a);
                }
        }
        static void Notify(Collider self, Collider other)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy) return;
            foreach (var c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !c.destroyed) c.SendArg("OnTriggerEnter", other);
        }
    }
}

// Part of the stand-in for the Unity engine: 2D and 3D colliders, raycasts against them, and 2D trigger messages checked once a frame (no dynamics).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps every 2D and 3D collider in a static list from the moment it is constructed, and drops
    /// destroyed ones from the list whenever the live ones are asked for. Raycasts test each live
    /// collider in the layer mask and keep the nearest hit. Circles and spheres work in world
    /// space, scaled by the largest axis of the transform's scale, and boxes are tested in their
    /// local space. CheckOverlaps compares the 2D pairs that overlap now with those of its last
    /// call, and sends enter and exit trigger messages to the scripts on both sides. Nothing moves,
    /// and no contacts are resolved.
    /// </summary>
    public abstract class Collider2D : Behaviour
    {
        static readonly List<Collider2D> all = new List<Collider2D>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        [SerializeField] bool m_IsTrigger;
        [SerializeField] Vector2 m_Offset;

        protected Collider2D() { lock (all) all.Add(this); }

        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        public Vector2 offset { get { return m_Offset; } set { m_Offset = value; } }
        public abstract Bounds bounds { get; }
        internal abstract bool OverlapPoint(Vector2 point);

        protected Vector2 Center { get { return transform.TransformPoint(m_Offset); } }
        internal abstract float Cast(Vector2 origin, Vector2 direction);
        internal abstract Vector2 Closest(Vector2 point);
        internal bool Live { get { return !destroyed && enabledField && gameObject != null && !gameObject.isAsset && gameObject.activeInHierarchy; } }

        internal static Collider2D[] Active()
        {
            lock (all)
            {
                all.RemoveAll(c => c.destroyed);
                return all.Where(c => c.Live).ToArray();
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D ca) return ca.Touches(b);
            if (b is CircleCollider2D cb) return cb.Touches(a);
            return ((BoxCollider2D)a).Touches((BoxCollider2D)b);
        }

        /// Once a frame: OnTriggerEnter2D on both objects' scripts for each pair that started to overlap, OnTriggerExit2D
        /// for each pair that stopped (while both are still there).
        internal static void CheckOverlaps()
        {
            Collider2D[] live = Active();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                    if (live[i].gameObject != live[j].gameObject && Overlap(live[i], live[j])) now.Add((live[i], live[j]));
            HashSet<(Collider2D, Collider2D)> before = touching;
            touching = now;
            foreach (var p in now) if (!before.Contains(p)) Send(p, "OnTriggerEnter2D");
            foreach (var p in before) if (!now.Contains(p) && p.Item1.Live && p.Item2.Live) Send(p, "OnTriggerExit2D");
        }
        static void Send((Collider2D, Collider2D) p, string message)
        {
            Notify(p.Item1, p.Item2, message);
            Notify(p.Item2, p.Item1, message);
        }
        static void Notify(Collider2D self, Collider2D other, string message)
        {
            if (!self.Live || other.destroyed) return;
            foreach (Component c in self.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && self.gameObject.activeInHierarchy) Runtime.Call(mb, message, other, true);
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        [SerializeField] float m_Radius = 0.5f;
        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        float WorldRadius { get { Vector3 s = transform.lossyScale; return m_Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
        public override Bounds bounds
        {
            get { Vector2 c = Center; float r = WorldRadius; return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(2 * r, 2 * r, 0f)); }
        }
        internal override bool OverlapPoint(Vector2 point) { return (point - Center).sqrMagnitude <= WorldRadius * WorldRadius; }
        internal override Vector2 Closest(Vector2 point)
        {
            Vector2 d = point - Center;
            float r = WorldRadius;
            return d.sqrMagnitude <= r * r ? point : Center + d * (r / Mathf.Sqrt(d.sqrMagnitude));
        }
        internal bool Touches(Collider2D other) { return (other.Closest(Center) - Center).sqrMagnitude <= WorldRadius * WorldRadius; }
        internal override float Cast(Vector2 origin, Vector2 direction)
        {
            Vector2 m = origin - Center;
            float r = WorldRadius, c = m.sqrMagnitude - r * r;
            if (c <= 0f) return 0f;
            float b = Vector2.Dot(m, direction), disc = b * b - c;
            if (b > 0f || disc < 0f) return -1f;
            return -b - Mathf.Sqrt(disc);
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = new Vector2(1f, 1f);
        public Vector2 size { get { return m_Size; } set { m_Size = value; } }

        Vector2 Local(Vector2 p) { return transform.InverseTransformPoint(new Vector3(p.x, p.y, transform.position.z)); }
        Vector2 World(Vector2 p) { return transform.TransformPoint(p); }
        Vector2[] Corners()
        {
            Vector2 h = m_Size * 0.5f;
            return new[] { World(offset + new Vector2(-h.x, -h.y)), World(offset + new Vector2(h.x, -h.y)), World(offset + new Vector2(h.x, h.y)), World(offset + new Vector2(-h.x, h.y)) };
        }
        public override Bounds bounds
        {
            get
            {
                Vector2[] c = Corners();
                float x0 = c.Min(p => p.x), x1 = c.Max(p => p.x), y0 = c.Min(p => p.y), y1 = c.Max(p => p.y);
                return new Bounds(new Vector3((x0 + x1) / 2, (y0 + y1) / 2, transform.position.z), new Vector3(x1 - x0, y1 - y0, 0f));
            }
        }
        internal override bool OverlapPoint(Vector2 point)
        {
            Vector2 l = Local(point) - offset;
            return Mathf.Abs(l.x) <= m_Size.x * 0.5f && Mathf.Abs(l.y) <= m_Size.y * 0.5f;
        }
        internal override Vector2 Closest(Vector2 point)
        {
            Vector2 l = Local(point) - offset, h = m_Size * 0.5f;
            return World(offset + new Vector2(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y)));
        }
        internal bool Touches(BoxCollider2D other)
        {
            Vector2[] a = Corners(), b = other.Corners();
            foreach (Vector2[] poly in new[] { a, b })
                for (int i = 0; i < 4; i++)
                {
                    Vector2 e = poly[(i + 1) % 4] - poly[i], axis = new Vector2(-e.y, e.x);
                    float amin = a.Min(p => Vector2.Dot(p, axis)), amax = a.Max(p => Vector2.Dot(p, axis));
                    float bmin = b.Min(p => Vector2.Dot(p, axis)), bmax = b.Max(p => Vector2.Dot(p, axis));
                    if (amax < bmin || bmax < amin) return false;
                }
            return true;
        }
        internal override float Cast(Vector2 origin, Vector2 direction)
        {
            if (OverlapPoint(origin)) return 0f;
            Vector2 o = Local(origin) - offset, d = Local(origin + direction) - offset - o, h = m_Size * 0.5f;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] os = { o.x, o.y }, ds = { d.x, d.y }, hs = { h.x, h.y };
            for (int i = 0; i < 2; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-9f) { if (Mathf.Abs(os[i]) > hs[i]) return -1f; continue; }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
                tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
            }
            return tmin <= tmax && tmin >= 0f ? tmin : -1f;
        }
    }

    /// <summary>
    /// Carries no normal or fraction, unlike Unity's RaycastHit2D.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return Raycast(origin, direction, distance, DefaultRaycastLayers); }
        /// The nearest active, enabled 2D collider in the mask along the ray; a collider holding the origin is hit at
        /// distance 0. A zero direction or distance is a test of the point at origin.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            bool pointTest = direction.sqrMagnitude == 0f || distance == 0f;
            Vector2 dir = pointTest ? Vector2.zero : direction / Mathf.Sqrt(direction.sqrMagnitude);
            var best = new RaycastHit2D();
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Collider2D.Active())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = pointTest ? (c.OverlapPoint(origin) ? 0f : -1f) : c.Cast(origin, dir);
                if (t < 0f || t > distance || t >= bestT) continue;
                bestT = t;
                best = new RaycastHit2D { collider = c, point = origin + dir * t, distance = t };
            }
            return best;
        }
    }

    public abstract class Collider : Component
    {
        static readonly List<Collider> all = new List<Collider>();
        [SerializeField] bool m_Enabled = true;
        [SerializeField] bool m_IsTrigger;

        protected Collider() { lock (all) all.Add(this); }

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
        public abstract Bounds bounds { get; }
        /// Distance along the ray to where it enters the collider; -1 when it misses or starts inside.
        internal abstract float Cast(Ray ray);

        internal static Collider[] Active()
        {
            lock (all)
            {
                all.RemoveAll(c => c.destroyed);
                return all.Where(c => c.m_Enabled && c.gameObject != null && !c.gameObject.isAsset && c.gameObject.activeInHierarchy).ToArray();
            }
        }
    }

    public sealed class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public float radius { get { return m_Radius; } set { m_Radius = value; } }

        float WorldRadius { get { Vector3 s = transform.lossyScale; return m_Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
        public override Bounds bounds { get { float d = 2 * WorldRadius; return new Bounds(transform.TransformPoint(m_Center), new Vector3(d, d, d)); } }
        internal override float Cast(Ray ray)
        {
            Vector3 c = transform.TransformPoint(m_Center), m = ray.origin - c;
            float r = WorldRadius, k = Vector3.Dot(m, m) - r * r, b = Vector3.Dot(m, ray.direction), disc = b * b - k;
            if (k <= 0f || b > 0f || disc < 0f) return -1f;
            return -b - Mathf.Sqrt(disc);
        }
    }

    public sealed class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;
        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }

        public override Bounds bounds
        {
            get
            {
                Vector3 h = m_Size * 0.5f, min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 p = transform.TransformPoint(m_Center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                    min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                    max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
        internal override float Cast(Ray ray)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - m_Center, d = transform.InverseTransformPoint(ray.origin + ray.direction) - m_Center - o, h = m_Size * 0.5f;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(ds[i]) < 1e-9f) { if (Mathf.Abs(os[i]) > hs[i]) return -1f; continue; }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                tmin = Mathf.Max(tmin, Mathf.Min(t1, t2));
                tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
            }
            return tmin <= tmax && tmin > 0f ? tmin : -1f;
        }
    }

    /// <summary>
    /// Carries no normal, unlike Unity's RaycastHit.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        /// The nearest active, enabled 3D collider in the mask that the ray enters (one holding the origin is not hit).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (Collider c in Collider.Active())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = c.Cast(ray);
                if (t < 0f || t > maxDistance || t >= best) continue;
                best = t;
                hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(t), distance = t };
            }
            return hitInfo.collider != null;
        }
    }
}

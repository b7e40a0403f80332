// Stand-in for the Unity engine (namespace UnityEngine): box and sphere colliders, ray and sphere
// queries with layer masks, rigidbodies moved by their velocity, and collision/trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true, isTrigger;
        /// <summary>
        /// Only the collider's own game object is searched. In Unity, a rigidbody on a parent also
        /// counts as attached.
        /// </summary>
        public Rigidbody attachedRigidbody { get { return gameObject.rigidbody; } }

        /// <summary>Where a ray first meets the collider's surface, from outside it.</summary>
        internal abstract bool Intersect(Ray ray, out float distance, out Vector3 normal);
        internal abstract Vector3 ClosestPoint(Vector3 point);
        internal bool Live { get { return Alive(this) && enabled && gameObject.active && !gameObject.isAsset; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;

        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            Vector3 s = transform.lossyScale;
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformDirection(ray.direction);
            d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
            int axis = -1; float sign = 0;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-9f)
                {
                    if (oo[i] < -half[i] || oo[i] > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - oo[i]) / dd[i], t2 = (half[i] - oo[i]) / dd[i];
                float near = Math.Min(t1, t2), far = Math.Max(t1, t2);
                if (near > tMin) { tMin = near; axis = i; sign = dd[i] > 0 ? -1 : 1; }
                tMax = Math.Min(tMax, far);
            }
            if (tMin > tMax || tMin < 0 || axis < 0) return false;
            distance = tMin;
            Vector3 n = axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign);
            normal = transform.TransformDirection(n);
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 point)
        {
            Vector3 p = transform.InverseTransformPoint(point) - center, h = size / 2;
            return transform.TransformPoint(center + new Vector3(Mathf.Clamp(p.x, -h.x, h.x), Mathf.Clamp(p.y, -h.y, h.y), Mathf.Clamp(p.z, -h.z, h.z)));
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        private Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        private float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }

        internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            distance = 0; normal = Vector3.zero;
            Vector3 m = ray.origin - WorldCenter;
            float r = WorldRadius, b = Vector3.Dot(m, ray.direction), c = m.sqrMagnitude - r * r;
            if (c <= 0) return false;
            float disc = b * b - c;
            if (b > 0 || disc < 0) return false;
            distance = -b - (float)Math.Sqrt(disc);
            normal = (ray.GetPoint(distance) - WorldCenter).normalized;
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 point)
        {
            Vector3 d = point - WorldCenter;
            return d.magnitude <= WorldRadius ? point : WorldCenter + d.normalized * WorldRadius;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        private static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Restart() { ignored.Clear(); touching.Clear(); }

        private static IEnumerable<Collider> Colliders(int layerMask)
        {
            return EngineLoop.FindObjects(typeof(Collider)).Cast<Collider>().Where(c => c.Live && (layerMask & (1 << c.gameObject.layer)) != 0);
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance, int layerMask)
        {
            Ray ray = new Ray(origin, direction);
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
                if (c.Intersect(ray, out float d, out Vector3 n) && d <= distance)
                    hits.Add(new RaycastHit { collider = c, distance = d, normal = n, point = ray.GetPoint(d) });
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return RaycastAll(origin, direction, distance, DefaultRaycastLayers); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, distance, layerMask);
            hit = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { return Raycast(origin, direction, out RaycastHit hit, distance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hit, distance, layerMask); }

        public static bool Linecast(Vector3 start, Vector3 end) { return Linecast(start, end, out RaycastHit hit); }
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Raycast(start, end - start, out hit, (end - start).magnitude); }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).Where(c => (c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius).ToArray();
        }
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, DefaultRaycastLayers); }

        public static void IgnoreCollision(Collider collider1, Collider collider2) { ignored.Add((collider1, collider2)); ignored.Add((collider2, collider1)); }

        /// <summary>Moves the rigidbodies by their velocity, then sends OnCollisionEnter/OnTriggerEnter (and OnTriggerExit) where colliders meet (or part).</summary>
        internal static void Step(float dt)
        {
            // Bodies are moved only by velocity and gravity, with no push-back, so they pass
            // through other colliders. Unity's physics resolves the contact.
            foreach (Rigidbody body in EngineLoop.FindObjects(typeof(Rigidbody)).Cast<Rigidbody>().ToArray())
            {
                if (body.useGravity) body.velocity += gravity * dt;
                body.transform.position += body.velocity * dt;
            }
            Collider[] all = Colliders(~0).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in all.Where(c => c.attachedRigidbody != null))
            {
                foreach (Collider b in all)
                {
                    if (a == b || a.gameObject == b.gameObject || ignored.Contains((a, b)) || now.Contains((b, a))) continue;
                    Vector3 pa = a.transform.position, pb = b.ClosestPoint(pa);
                    if ((a.ClosestPoint(pb) - pb).sqrMagnitude > 1e-4f) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    Meet(a, b, pb);
                }
            }
            // Only pairs involving a trigger get an exit message here. Unity's OnCollisionExit,
            // OnCollisionStay and OnTriggerStay are never sent.
            foreach (var pair in touching.Where(p => !now.Contains(p) && !now.Contains((p.Item2, p.Item1))).ToArray())
                if (pair.Item1.isTrigger || pair.Item2.isTrigger)
                {
                    if (pair.Item1.Live) pair.Item1.gameObject.SendMessage("OnTriggerExit", pair.Item2, SendMessageOptions.DontRequireReceiver);
                    if (pair.Item2.Live) pair.Item2.gameObject.SendMessage("OnTriggerExit", pair.Item1, SendMessageOptions.DontRequireReceiver);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        private static void Meet(Collider a, Collider b, Vector3 point)
        {
            if (a.isTrigger || b.isTrigger)
            {
                a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                return;
            }
            Vector3 normal = (a.transform.position - point).normalized;
            a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { point = point, normal = normal } } }, SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { point = point, normal = -normal } } }, SendMessageOptions.DontRequireReceiver);
        }
    }
}

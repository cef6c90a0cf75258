// Stand-in for Unity's physics (no Unity here): colliders with world bounds, Rigidbody (a
// non-kinematic body moves by its velocity each fixed step, with gravity), CharacterController,
// Physics queries (rays against the world bounds of enabled colliders, nearest hit first),
// RaycastHit, Collision, ContactPoint and the 2D picking EasyTouch uses. There is no collision
// detection: the host calls OnCollisionEnter/OnTriggerEnter itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Every Rigidbody joins a static list that Host steps on each fixed step. Each step adds
    /// gravity, scales velocities down by drag and angular drag, and zeroes frozen axes before
    /// moving and turning the transform. Queries take live colliders on active objects whose layer
    /// is in the mask. They keep triggers only when the query asks for them, or by default when
    /// queriesHitTriggers is set, and sort the box hits by distance. CharacterController.Move uses
    /// the same nearest-hit query to find ground. A Host reset empties the body list, clears the
    /// ignore sets and restores gravity and trigger querying.
    /// </summary>
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public partial class Collider : Component
    {
        bool enabledFlag = true;
        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody { get { return go != null ? go.GetComponentInParent<Rigidbody>() : null; } }

        /// <summary>True when the collider takes part in queries: enabled, on an active object.</summary>
        internal bool Live { get { return !destroyed && enabledFlag && go != null && go.activeInHierarchy; } }

        /// <summary>The local box the collider covers, in its transform's space.</summary>
        internal virtual Bounds LocalBox { get { return new Bounds(Vector3.zero, Vector3.one); } }

        /// <summary>World axis-aligned bounds of the local box.</summary>
        public virtual Bounds bounds { get { return WorldBox(transform, LocalBox); } }

        internal static Bounds WorldBox(Transform t, Bounds local)
        {
            Matrix4x4 m = t.localToWorldMatrix;
            Vector3 c = local.center, e = local.extents;
            var b = new Bounds(m.MultiplyPoint3x4(c), Vector3.zero);
            for (int i = 0; i < 8; i++)
                b.Encapsulate(m.MultiplyPoint3x4(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
            return b;
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            if (!Live) return false;
            return Physics.RayBox(this, bounds, ray, maxDistance, out hitInfo);
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;
        internal override Bounds LocalBox { get { return new Bounds(center, size); } }
    }

    public partial class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        internal override Bounds LocalBox { get { return new Bounds(center, Vector3.one * radius * 2f); } }
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
                return new Bounds(transform.TransformPoint(center), Vector3.one * r * 2f);
            }
        }
    }

    /// <summary>Moves its transform; stands on colliders below it (a ray down from its centre).</summary>
    public partial class CharacterController : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public float skinWidth { get; set; } = 0.08f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        internal override Bounds LocalBox { get { float d = radius * 2f; return new Bounds(center, new Vector3(d, Math.Max(height, d), d)); } }

        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 before = transform.position;
            Vector3 target = before + motion;
            CollisionFlags flags = CollisionFlags.None;
            isGrounded = false;
            // Unlike Unity's CharacterController, which sweeps its capsule and stops at walls and
            // ceilings, this Move only looks for ground under its centre when not moving up. It
            // never blocks sideways or upward motion and never reports Sides or Above.
            if (motion.y <= 0f)
            {
                float half = Math.Max(height, radius * 2f) * 0.5f * Math.Abs(transform.lossyScale.y);
                Vector3 centre = new Vector3(target.x, before.y, target.z) + transform.rotation * Vector3.Scale(center, transform.lossyScale);
                var ray = new Ray(centre, Vector3.down);
                float reach = half - motion.y + skinWidth;
                if (Physics.NearestHit(ray, reach, Physics.DefaultRaycastLayers, c => !c.isTrigger && !c.transform.IsChildOf(transform), out RaycastHit hit))
                {
                    float feet = centre.y - half;
                    if (target.y <= hit.point.y + skinWidth || feet <= hit.point.y + skinWidth)
                    {
                        target.y = Math.Max(target.y, hit.point.y + (before.y - feet));
                        isGrounded = true;
                        flags |= CollisionFlags.Below;
                    }
                }
            }
            transform.position = target;
            float dt = Time.deltaTime;
            velocity = dt > 0f ? (target - before) / dt : Vector3.zero;
            collisionFlags = flags;
            return flags;
        }
    }

    public partial class Rigidbody : Component
    {
        static readonly List<Rigidbody> all = new List<Rigidbody>();
        static Rigidbody()
        {
            Host.FixedStep += Step;
            Host.ResetHooks += () => { lock (all) all.Clear(); Host.FixedStep += Step; };
        }
        public Rigidbody() { lock (all) all.Add(this); }

        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public RigidbodyConstraints constraints { get; set; }

        bool sleeping;

        static void Step(float dt)
        {
            Rigidbody[] bodies;
            lock (all) { all.RemoveAll(b => b.destroyed); bodies = all.ToArray(); }
            foreach (Rigidbody b in bodies)
            {
                if (b.go == null || b.isKinematic || b.sleeping || !b.go.activeInHierarchy) continue;
                Vector3 v = b.velocity;
                if (b.useGravity) v += Physics.gravity * dt;
                if (b.drag > 0f) v *= Math.Max(0f, 1f - b.drag * dt);
                RigidbodyConstraints k = b.constraints;
                if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
                if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
                if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
                b.velocity = v;
                b.transform.position += v * dt;
                Vector3 w = b.angularVelocity;
                if (b.angularDrag > 0f) w *= Math.Max(0f, 1f - b.angularDrag * dt);
                if ((k & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
                if ((k & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
                if ((k & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
                b.angularVelocity = w;
                if (w.sqrMagnitude > 0f) b.transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w.normalized) * b.transform.rotation;
            }
        }
    }

    public partial struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
    }

    public partial struct ContactPoint
    {
        public ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider, Collider otherCollider)
        {
            this.point = point; this.normal = normal; this.thisCollider = thisCollider; this.otherCollider = otherCollider; separation = 0f;
        }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Collider thisCollider { get; set; }
        public Collider otherCollider { get; set; }
        public float separation { get; set; }
    }

    /// <summary>What OnCollisionEnter receives. The host builds it (stand-in-only constructor and setters).</summary>
    public partial class Collision
    {
        public Collision() { }
        /// <summary>Stand-in only: a contact with `other` at a point.</summary>
        public Collision(Collider other, Vector3 point, Vector3 normal, Vector3 relativeVelocity)
        {
            collider = other; this.relativeVelocity = relativeVelocity;
            contacts = new[] { new ContactPoint(point, normal, null, other) };
        }
        GameObject goOverride;
        public Collider collider { get; set; }
        public GameObject gameObject { get { return goOverride != null ? goOverride : collider != null ? collider.gameObject : null; } set { goOverride = value; } }
        public Transform transform { get { GameObject g = gameObject; return g != null ? g.transform : null; } }
        public Vector3 relativeVelocity { get; set; }
        public ContactPoint[] contacts { get; set; } = new ContactPoint[0];
    }

    public static partial class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static bool queriesHitTriggers { get; set; } = true;
        static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static Physics()
        {
            Host.ResetHooks += () => { ignoredPairs.Clear(); ignoredLayers.Clear(); gravity = new Vector3(0f, -9.81f, 0f); queriesHitTriggers = true; };
        }

        internal static IEnumerable<Collider> Colliders(int layerMask, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (GameObject g in Host.SceneObjects())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                foreach (Component c in g.components)
                    if (c is Collider col && col.Live && (triggers || !col.isTrigger)) yield return col;
            }
        }

        /// <summary>The ray against a world box; the normal is that of the face entered.</summary>
        internal static bool RayBox(Collider c, Bounds b, Ray ray, float maxDistance, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            if (!b.IntersectRay(ray, out float d) || d > maxDistance || maxDistance < 0f) return false;
            Vector3 p = ray.GetPoint(d);
            Vector3 n = Vector3.zero;
            // A ray that starts inside a box hits it at distance 0 here, with a normal pointing
            // back along the ray; Unity's raycasts do not report colliders that contain the ray's
            // origin.
            if (b.Contains(ray.origin) && d == 0f) n = -ray.direction;
            else
            {
                Vector3 rel = p - b.center, e = b.extents;
                float best = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    if (e[i] <= 0f) continue;
                    float gap = Math.Abs(Math.Abs(rel[i]) - e[i]);
                    if (gap < best) { best = gap; n = Vector3.zero; n[i] = rel[i] >= 0f ? 1f : -1f; }
                }
                if (n == Vector3.zero) n = -ray.direction;
            }
            hit = new RaycastHit { point = p, normal = n, distance = d, collider = c };
            return true;
        }

        internal static List<RaycastHit> AllHits(Ray ray, float maxDistance, int layerMask, float radius, QueryTriggerInteraction q, Func<Collider, bool> filter = null)
        {
            var hits = new List<RaycastHit>();
            if (ray.direction == Vector3.zero) return hits;
            foreach (Collider c in Colliders(layerMask, q).ToArray())
            {
                if (filter != null && !filter(c)) continue;
                Bounds b = c.bounds;
                if (radius > 0f) b.Expand(radius * 2f);
                if (RayBox(c, b, ray, maxDistance, out RaycastHit h)) hits.Add(h);
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        internal static bool NearestHit(Ray ray, float maxDistance, int layerMask, Func<Collider, bool> filter, out RaycastHit hit)
        {
            List<RaycastHit> hits = AllHits(ray, maxDistance, layerMask, 0f, QueryTriggerInteraction.UseGlobal, filter);
            hit = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }

        // ---- Raycast ----
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            List<RaycastHit> hits = AllHits(ray, maxDistance, layerMask, 0f, queryTriggerInteraction);
            hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { return Raycast(ray, out hitInfo, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
        public static bool Raycast(Ray ray, float maxDistance) { return Raycast(ray, out _, maxDistance, DefaultRaycastLayers); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance); }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(new Ray(origin, direction), maxDistance); }

        /// <summary>
        /// Hits come back sorted nearest first here, while Unity's RaycastAll gives them in no set
        /// order.
        /// </summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask, QueryTriggerInteraction q) { return AllHits(ray, maxDistance, layerMask, 0f, q).ToArray(); }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return RaycastAll(ray, maxDistance, layerMask, QueryTriggerInteraction.UseGlobal); }
    }

    // ---------------------------------------------------------------- 2D (picking only)
    public partial class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        internal virtual Vector2 LocalSize { get { return Vector2.one; } }
        /// <summary>World bounds: the local rectangle on the transform's plane (thin in z).</summary>
        public Bounds bounds
        {
            get
            {
                Vector2 s = LocalSize;
                Bounds b = Collider.WorldBox(transform, new Bounds(new Vector3(offset.x, offset.y, 0f), new Vector3(s.x, s.y, 0f)));
                Vector3 size = b.size; size.z = Math.Max(size.z, 1e-4f); b.size = size;
                return b;
            }
        }
    }
    public partial class Rigidbody2D : Component
    {
        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public RigidbodyType2D bodyType { get; set; }
    }

    public partial struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public Vector2 normal { get; set; }
        public float distance { get; set; }
    }

    public static partial class Physics2D
    {
        public const int DefaultRaycastLayers = -5;

        /// <summary>The 2D colliders a 3D ray passes through, nearest first.</summary>
        public static RaycastHit2D[] GetRayIntersectionAll(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit2D>();
            foreach (GameObject g in Host.SceneObjects())
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
                foreach (Component c in g.components)
                    if (c is Collider2D col && col.isActiveAndEnabled && col.bounds.IntersectRay(ray, out float d) && d <= distance)
                        hits.Add(new RaycastHit2D { collider = col, point = ray.GetPoint(d), normal = -(Vector2)ray.direction, distance = d });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
        public static int GetRayIntersectionNonAlloc(Ray ray, RaycastHit2D[] results, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit2D[] all = GetRayIntersectionAll(ray, distance, layerMask);
            int n = Math.Min(all.Length, results.Length);
            Array.Copy(all, results, n);
            return n;
        }
    }
}

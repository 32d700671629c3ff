// Stand-in for the Unity engine (UnityEngine), written for this game: axis-aligned colliders, Raycast, trigger enters and falling rigidbodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal bool Live => enabled && !IsGone && owner.inScene && owner.activeInHierarchy;

        /// <summary>The world-space box around the collider (the box of its turned, scaled shape).</summary>
        internal virtual void GetBounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
        }

        /// <summary>Distance along the ray (direction of length 1) to where it enters; false if it misses or starts inside.</summary>
        internal virtual bool Cast(Vector3 origin, Vector3 direction, out float distance)
        {
            GetBounds(out Vector3 min, out Vector3 max);
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            distance = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = Axis(origin, axis), d = Axis(direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
                if (MathF.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                enter = MathF.Max(enter, MathF.Min(t1, t2));
                exit = MathF.Min(exit, MathF.Max(t1, t2));
            }
            distance = enter;
            return enter >= 0f && exit > 0f && enter <= exit;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        /// <summary>
        /// The box here is the axis-aligned box around the turned shape, and Raycast and the
        /// trigger test use it as it is. A turned box collider is therefore hit over a larger
        /// volume than in Unity, which tests the turned box itself.
        /// </summary>
        internal override void GetBounds(out Vector3 min, out Vector3 max)
        {
            Vector3 half = Vector3.Scale(Vector3.Abs(transform.lossyScale), size) * 0.5f;
            Quaternion turn = transform.rotation;
            Vector3 extent = Vector3.Abs(turn * new Vector3(half.x, 0f, 0f)) + Vector3.Abs(turn * new Vector3(0f, half.y, 0f))
                + Vector3.Abs(turn * new Vector3(0f, 0f, half.z));
            Vector3 middle = transform.TransformPoint(center);
            min = middle - extent;
            max = middle + extent;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;

        float WorldRadius
        {
            get
            {
                Vector3 s = Vector3.Abs(transform.lossyScale);
                return radius * MathF.Max(s.x, MathF.Max(s.y, s.z));
            }
        }

        internal override void GetBounds(out Vector3 min, out Vector3 max)
        {
            float r = WorldRadius;
            Vector3 middle = transform.TransformPoint(center);
            min = middle - new Vector3(r, r, r);
            max = middle + new Vector3(r, r, r);
        }

        internal override bool Cast(Vector3 origin, Vector3 direction, out float distance)
        {
            float r = WorldRadius;
            Vector3 fromCenter = origin - transform.TransformPoint(center);
            float b = Vector3.Dot(fromCenter, direction), c = Vector3.Dot(fromCenter, fromCenter) - r * r;
            distance = 0f;
            if (c < 0f || b * b - c < 0f) return false;
            distance = -b - MathF.Sqrt(b * b - c);
            return distance >= 0f;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        internal float fallSpeed;

        /// <summary>Pushes are not simulated (nothing in the game reaches this call).</summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode) { }
    }

    public struct Ray
    {
        public Vector3 origin { get; }
        public Vector3 direction { get; }

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.Normalized();
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        /// <summary>
        /// This is always the collider's transform, whereas Unity gives the transform of the
        /// attached Rigidbody when the collider has one.
        /// </summary>
        public Transform transform => collider?.transform;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);
        const float Gravity = 9.81f, Edge = 0.01f, RestReach = 0.05f;
        static HashSet<long> touching = new();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);

        /// <summary>The nearest collider the ray enters within maxDistance (triggers too; ones around the origin are skipped).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Collider nearest = null;
            float best = 0f;
            foreach (Collider c in Host.colliders)
            {
                if (!c.Live || ((1 << c.owner.layer) & layerMask) == 0) continue;
                if (c.Cast(ray.origin, ray.direction, out float distance) && distance <= maxDistance && (nearest is null || distance < best))
                {
                    best = distance;
                    nearest = c;
                }
            }
            if (nearest is null) return false;
            hitInfo = new RaycastHit { collider = nearest, point = ray.origin + ray.direction * best, distance = best };
            return true;
        }

        internal static void Reset() => touching = new HashSet<long>();

        internal static void Simulate(float deltaTime)
        {
            var live = new List<(Collider collider, Vector3 min, Vector3 max)>();
            foreach (Collider c in Host.colliders)
            {
                if (!c.Live) continue;
                c.GetBounds(out Vector3 min, out Vector3 max);
                live.Add((c, min, max));
            }
            foreach (Rigidbody body in Host.bodies)
            {
                if (body.useGravity && !body.isKinematic && !body.IsGone && body.owner.activeInHierarchy) Fall(body, deltaTime, live);
            }
            TriggerEnters(live);
        }

        /// <summary>Falls unless a solid collider of another object lies under the body: then it rests on its top.</summary>
        static void Fall(Rigidbody body, float deltaTime, List<(Collider collider, Vector3 min, Vector3 max)> live)
        {
            Transform self = body.transform;
            Vector3 min = self.position, max = min;
            bool first = true;
            foreach (Collider c in body.owner.GetComponents<Collider>())
            {
                if (!c.enabled) continue;
                c.GetBounds(out Vector3 lo, out Vector3 hi);
                min = first ? lo : Min(min, lo);
                max = first ? hi : Max(max, hi);
                first = false;
            }
            // Unlike Unity's solver, a body here only ever moves straight down, and its speed
            // grows by 9.81 per second. It stops on the highest solid top that overlaps it by more
            // than 0.01 across x and z and lies between 0.05 above its bottom and one step's drop
            // below it. For example, a bottom at 1.0 dropping 0.2 comes to rest on a top at 0.9
            // and is lifted onto one at 1.03. Sideways overlaps are never pushed apart.
            body.fallSpeed += Gravity * deltaTime;
            float drop = body.fallSpeed * deltaTime, bottom = min.y, support = float.NegativeInfinity;
            foreach (var (c, lo, hi) in live)
            {
                if (c.isTrigger || IsWithin(c.transform, self)) continue;
                if (lo.x >= max.x - Edge || hi.x <= min.x + Edge || lo.z >= max.z - Edge || hi.z <= min.z + Edge) continue;
                if (hi.y <= bottom + RestReach && hi.y >= bottom - drop - 1e-4f) support = MathF.Max(support, hi.y);
            }
            float rise = support > float.NegativeInfinity ? support - bottom : -drop;
            if (support > float.NegativeInfinity) body.fallSpeed = 0f;
            self.position += new Vector3(0f, rise, 0f);
            for (int i = 0; i < live.Count; i++)
            {
                if (!IsWithin(live[i].collider.transform, self)) continue;
                live[i] = (live[i].collider, live[i].min + new Vector3(0f, rise, 0f), live[i].max + new Vector3(0f, rise, 0f));
            }
        }

        static bool IsWithin(Transform t, Transform root)
        {
            for (; t is not null; t = t.parentTransform)
            {
                if (ReferenceEquals(t, root)) return true;
            }
            return false;
        }

        static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(MathF.Min(a.x, b.x), MathF.Min(a.y, b.y), MathF.Min(a.z, b.z));
        static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(MathF.Max(a.x, b.x), MathF.Max(a.y, b.y), MathF.Max(a.z, b.z));

        static bool Listens(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour mb && Host.CallbacksOf(mb.GetType()).triggerEnter is not null) return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the overlapping pairs with a trigger on one side and a listening script on one side; a pair that
        /// did not overlap last frame gets OnTriggerEnter on both sides.
        /// </summary>
        static void TriggerEnters(List<(Collider collider, Vector3 min, Vector3 max)> live)
        {
            // Trigger enters are raised with no Rigidbody on either side, whereas Unity needs one
            // on at least one collider of the pair. Overlap is judged on the axis-aligned boxes,
            // and only OnTriggerEnter is ever sent.
            var now = new HashSet<long>();
            var entered = new List<(Collider, Collider)>();
            foreach (var a in live)
            {
                if (!Listens(a.collider.owner)) continue;
                foreach (var b in live)
                {
                    if (ReferenceEquals(a.collider.owner, b.collider.owner) || !(a.collider.isTrigger || b.collider.isTrigger)) continue;
                    if (a.min.x >= b.max.x || a.max.x <= b.min.x || a.min.y >= b.max.y || a.max.y <= b.min.y
                        || a.min.z >= b.max.z || a.max.z <= b.min.z) continue;
                    int low = Math.Min(a.collider.instanceId, b.collider.instanceId), high = Math.Max(a.collider.instanceId, b.collider.instanceId);
                    long key = ((long)low << 32) | (uint)high;
                    if (now.Add(key) && !touching.Contains(key)) entered.Add((a.collider, b.collider));
                }
            }
            touching = now;
            foreach ((Collider a, Collider b) in entered)
            {
                Host.SendTriggerEnter(a, b);
                Host.SendTriggerEnter(b, a);
            }
        }
    }
}

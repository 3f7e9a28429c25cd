// Stand-in for the Unity engine (UnityEngine): a plain physics. Boxes are tested by their world-space
// bounds; non-kinematic rigidbodies move by their velocity; each fixed step sends trigger enter/exit and
// collision enter messages; raycasts hit boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        /// <summary>
        /// A plain Collider has no extent in this stub: its bounds are the single point at its
        /// position, unlike Unity colliders, which have a shape.
        /// </summary>
        internal virtual (Vector3 min, Vector3 max) Bounds() => (transform.position, transform.position);
        internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy && gameObject.InScene;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// Overlap is tested on the world axis-aligned box around the eight rotated corners, so a
        /// rotated box touches more than in Unity, which tests the oriented box itself.
        /// </summary>
        internal override (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 8; i++)
            {
                var corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                var p = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
            return (min, max);
        }
    }

    public sealed class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public Vector3 centerOfMass;
    }

    public class CharacterJoint : Component { public Rigidbody connectedBody; }

    public struct ContactPoint { public Vector3 point; }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() =>
            Engine.objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList();

        internal static void Step()
        {
            foreach (var body in Engine.objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                if (!body.isKinematic && body.velocity != Vector3.zero) body.transform.position += body.velocity * Time.deltaTime;

            var all = Colliders();
            var bounds = all.ToDictionary(c => c, c => c.Bounds());
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra != null && ra == rb) continue;
                    var (amin, amax) = bounds[a]; var (bmin, bmax) = bounds[b];
                    if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    // Only enter messages are sent for a new pair, even when the only rigidbody is
                    // kinematic; Unity also sends Stay messages and OnCollisionExit, and sends no
                    // collision messages for a kinematic body against a static collider.
                    if (a.isTrigger || b.isTrigger) { Trigger(a, b, "OnTriggerEnter"); Trigger(b, a, "OnTriggerEnter"); }
                    else
                    {
                        var point = (Vector3.Max(amin, bmin) + Vector3.Min(amax, bmax)) * 0.5f;
                        Vector3 va = ra ? ra.velocity : Vector3.zero, vb = rb ? rb.velocity : Vector3.zero;
                        Hit(a, b, va - vb, point); Hit(b, a, vb - va, point);
                    }
                }
            foreach (var (a, b) in contacts.ToList())
                if (!now.Contains((a, b)) && a.Live && b.Live && (a.isTrigger || b.isTrigger)) { Trigger(a, b, "OnTriggerExit"); Trigger(b, a, "OnTriggerExit"); }
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Trigger(Collider self, Collider other, string message)
        {
            Engine.Message(self.gameObject, message, other, true);
            var body = self.attachedRigidbody;
            if (body && body.gameObject != self.gameObject) Engine.Message(body.gameObject, message, other, true);
        }

        static void Hit(Collider self, Collider other, Vector3 relative, Vector3 point)
        {
            var collision = new Collision { collider = other, relativeVelocity = relative, contacts = new[] { new ContactPoint { point = point } } };
            Engine.Message(self.gameObject, "OnCollisionEnter", collision, true);
            var body = self.attachedRigidbody;
            if (body && body.gameObject != self.gameObject) Engine.Message(body.gameObject, "OnCollisionEnter", collision, true);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hitInfo = hits.OrderBy(h => h.distance).FirstOrDefault();
            return hits.Length > 0;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            foreach (var c in Colliders())
            {
                if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
                var (min, max) = c.Bounds();
                float near = 0, far = maxDistance;
                if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far)
                    || !Slab(origin.z, d.z, min.z, max.z, ref near, ref far)) continue;
                if (near == 0 && origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y && origin.z >= min.z && origin.z <= max.z) continue;
                hits.Add(new RaycastHit { point = origin + d * near, distance = near, collider = c });
            }
            return hits.ToArray();
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) (t1, t2) = (t2, t1);
            near = Math.Max(near, t1); far = Math.Min(far, t2);
            return near <= far;
        }
    }
}

// Stand-in for the Unity engine's physics (UnityEngine): sphere colliders only, with the ray and
// overlap queries and trigger messages that src/ uses. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class PhysicMaterial
    {
        public float staticFriction = 0.6f;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public PhysicMaterial material = new PhysicMaterial();
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        /// <summary>
        /// The world centre here ignores the transform's scale, and so does the radius everywhere
        /// in this stub; Unity scales both a sphere collider's centre and its radius by the
        /// transform's scale.
        /// </summary>
        internal Vector3 worldCenter => transform.position + transform.rotation * center;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;

        /// <summary>
        /// Adds the force straight to velocity and ignores the position and the mass, unlike Unity,
        /// which scales the force by mass and time step and also applies torque from the position.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => velocity += force;
        /// <summary>
        /// The upwardsModifier argument is ignored here, unlike Unity, where it lifts the push.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            var d = transform.position - explosionPosition;
            if (d.magnitude > explosionRadius) return;
            velocity += d.normalized * (explosionForce * (1 - d.magnitude / explosionRadius));
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        /// <summary>The hit Rigidbody's transform, else the collider's, as in Unity.</summary>
        public Transform transform { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

        static List<SphereCollider> Colliders() => Engine.objects.Where(g => g.InScene && g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<SphereCollider>()).ToList();

        /// <summary>The nearest collider along the ray; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var d = direction.normalized;
            float best = maxDistance;
            foreach (var c in Colliders())
            {
                var oc = origin - c.worldCenter;
                float b = Vector3.Dot(oc, d), q = oc.sqrMagnitude - c.radius * c.radius;
                if (q <= 0 || b > 0 || b * b - q < 0) continue;
                var t = -b - (float)Math.Sqrt(b * b - q);
                if (t > best) continue;
                best = t;
                var rb = c.GetComponentInParent<Rigidbody>();
                var p = origin + d * t;
                hitInfo = new RaycastHit { collider = c, transform = rb ? rb.transform : c.transform, point = p, normal = (p - c.worldCenter).normalized };
            }
            return hitInfo.collider;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
            => Colliders().Where(c => Vector3.Distance(c.worldCenter, position) <= c.radius + radius).ToArray<Collider>();

        /// <summary>Sends OnTriggerEnter to both objects when a collider starts to overlap a trigger.</summary>
        internal static void Step()
        {
            // Trigger pairs need no Rigidbody in this stub, unlike Unity, which needs one on
            // either object; only enter messages are sent, never stay or exit.
            var all = Colliders();
            var now = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    SphereCollider a = all[i], b = all[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
                        && Vector3.Distance(a.worldCenter, b.worldCenter) <= a.radius + b.radius) now.Add((a, b));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                Send(a, b);
                Send(b, a);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(Collider to, Collider other)
        {
            if (!to || !other) return;
            foreach (var s in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Engine.Call(s, "OnTriggerEnter", other);
        }
    }
}

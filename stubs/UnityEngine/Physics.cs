// Stand-in for Unity, written for this game: colliders are spheres around their object's
// position, rigidbodies move without gravity, and overlapping colliders get trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Collider : Component {
        public bool enabled = true;
        public float radius = 0.5f;
    }

    /// <summary>
    /// A box collider is a sphere of radius 0.5 here, not a box as in Unity.
    /// </summary>
    public class BoxCollider : Collider {
    }

    /// <summary>
    /// No gravity acts here, while Unity's Rigidbody falls under gravity unless useGravity is
    /// turned off.
    /// </summary>
    public class Rigidbody : Component {

        public Vector3 velocity;
        public float mass = 1;
        public float drag;

        public void AddForce(Vector3 force) {
            velocity = velocity + force * (Time.fixedDeltaTime / mass);
        }
    }

    public struct RaycastHit {
        public Collider collider;
    }

    public static class Physics {

        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() {
            return Engine.Components<Collider>().Where(c => c.enabled).ToList();
        }

        // The colliders that touch the sphere
        public static Collider[] OverlapSphere(Vector3 position, float radius) {
            return Colliders().Where(c => Vector3.Distance(position, c.transform.position) <= radius + c.radius).ToArray();
        }

        // The nearest collider on the ray, leaving out any that holds its start
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider c in Colliders()) {
                Vector3 to = c.transform.position - origin;
                float along = Vector3.Dot(to, direction.normalized);
                float aside = Vector3.Dot(to, to) - along * along;
                float enter = along - (float)Math.Sqrt(c.radius * c.radius - aside);
                if (to.magnitude > c.radius && along > 0 && aside <= c.radius * c.radius && enter <= nearest) {
                    nearest = enter;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        // Moves the rigidbodies, then sends OnTriggerEnter, Stay and Exit to both sides of each pair
        internal static void Step() {
            foreach (Rigidbody body in Engine.Components<Rigidbody>()) {
                body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
                body.velocity = body.velocity * Math.Max(0, 1 - body.drag * Time.fixedDeltaTime);
            }
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            // Every overlapping pair gets trigger messages here, with no need for isTrigger or a
            // Rigidbody, both of which Unity's trigger messages require.
            for (int i = 0; i < all.Count; i++) {
                for (int j = i + 1; j < all.Count; j++) {
                    if (Vector3.Distance(all[i].transform.position, all[j].transform.position) <= all[i].radius + all[j].radius) {
                        now.Add((all[i], all[j]));
                    }
                }
            }
            foreach (var pair in now) {
                Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach (var pair in touching.Where(p => !now.Contains(p))) {
                Send(pair, "OnTriggerExit");
            }
            touching = now;
        }

        static void Send((Collider a, Collider b) pair, string message) {
            if (pair.b != null || message == "OnTriggerExit") {
                Engine.Send(pair.a.gameObject, message, pair.b);
            }
            if (pair.a != null || message == "OnTriggerExit") {
                Engine.Send(pair.b.gameObject, message, pair.a);
            }
        }
    }
}

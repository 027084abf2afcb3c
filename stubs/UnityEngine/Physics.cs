// Stand-in for the Unity engine's physics (not rebuilt here): bodies move by their velocity, every
// collider is an axis-aligned box, and overlaps send the trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [System.Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// useGravity is never read by Step, so bodies do not fall, unlike Unity.
        /// </summary>
        public bool isKinematic, useGravity = true;
        /// <summary>Set in the scene, as an inspector value; the stand-in honours FreezePositionY.</summary>
        public RigidbodyConstraints constraints;
        public float mass = 1f;
        public Vector3 centerOfMass;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector3 force) { velocity = velocity + force * (Engine.FrameTime / mass); }
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r) return r;
                return null;
            }
        }

        internal virtual Vector3 Center { get { return Vector3.zero; } }
        internal virtual Vector3 Size { get { return new Vector3(1, 1, 1); } }

        /// <summary>
        /// The box ignores rotation and any parent scale, which Unity's bounds take into account.
        /// </summary>
        internal (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 s = transform.localScale, size = Size, c = transform.position + Scale(Center, s);
            Vector3 half = Scale(size, s) * 0.5f;
            half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
            return (c - half, c + half);
        }

        static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);
        internal override Vector3 Center { get { return center; } }
        internal override Vector3 Size { get { return size; } }
    }

    /// <summary>
    /// Treated as the default unit box scaled by the transform, not the mesh shape Unity tests.
    /// </summary>
    public class MeshCollider : Collider { }

    public class WheelCollider : Collider
    {
        /// <summary>
        /// Plain fields: nothing simulates the wheel, so rpm only changes when set, whereas Unity
        /// computes it.
        /// </summary>
        public float radius = 0.5f, rpm, motorTorque, steerAngle;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders()
        {
            return Engine.Live().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
        {
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
        }

        internal static void Step()
        {
            foreach (GameObject go in Engine.Live())
                if (go.activeInHierarchy && go.GetComponent<Rigidbody>() is Rigidbody r && !r.isKinematic)
                {
                    Vector3 move = r.velocity * Engine.FrameTime;
                    if ((r.constraints & RigidbodyConstraints.FreezePositionY) != 0) move.y = 0;
                    go.transform.position = go.transform.position + move;
                }

            List<Collider> all = Colliders();
            var bounds = all.Select(c => c.Bounds()).ToList();
            var bodies = all.Select(c => c.attachedRigidbody).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var events = new List<(Collider a, Collider b, bool enter)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    if (bodies[i] == null && bodies[j] == null || bodies[i] == bodies[j]) continue;
                    // Overlapping solid colliders are only reported, never pushed apart as Unity's
                    // solver does.
                    if (!Overlap(bounds[i], bounds[j])) continue;
                    var pair = (all[i], all[j]);
                    now.Add(pair);
                    events.Add((all[i], all[j], !touching.Contains(pair)));
                }
            touching = now;
            foreach (var (a, b, enter) in events)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    // OnTriggerStay, OnTriggerExit and OnCollisionExit are never sent here, unlike
                    // Unity.
                    if (!enter) continue;
                    Tell(a, "OnTriggerEnter", b);
                    Tell(b, "OnTriggerEnter", a);
                }
                else
                {
                    string message = enter ? "OnCollisionEnter" : "OnCollisionStay";
                    Tell(a, message, Hit(b));
                    Tell(b, message, Hit(a));
                }
            }
        }

        static Collision Hit(Collider other)
        {
            Rigidbody r = other.attachedRigidbody;
            return new Collision { collider = other, gameObject = r != null ? r.gameObject : other.gameObject };
        }

        // The message goes to the collider's object and, if another, to its Rigidbody's object.
        static void Tell(Collider c, string message, object arg)
        {
            if (c.destroyed) return;
            Engine.SendMessage(c.gameObject, message, arg);
            Rigidbody r = c.attachedRigidbody;
            if (r != null && r.gameObject != c.gameObject) Engine.SendMessage(r.gameObject, message, arg);
        }

        /// <summary>The nearest box the ray meets within the distance; a box holding the origin is not met.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                var (min, max) = c.Bounds();
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float o = origin[k], v = d[k], lo = min[k], hi = max[k];
                    if (Mathf.Abs(v) < 1e-9f) { miss = o <= lo || o >= hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (miss || near > far || near < 0 || near > best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}

// Stand-in for Unity's 2D physics (UnityEngine.dll). Physics is not rebuilt: bodies have no gravity
// and no motion of their own, they keep what the code sets and record forces. Each fixed step,
// overlapping collider bounds send the trigger and collision messages, and Raycast hits bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class PhysicsMaterial2D : Object
    {
        public float friction = 0.4f;
        public float bounciness;
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;
        public float drag;
        public float angularDrag = 0.05f;
        public Vector2 centerOfMass;
        /// <summary>Sum of the forces and torques the code has applied (recorded, not simulated).</summary>
        public Vector2 addedForce;
        public float addedTorque;
        public void AddForce(Vector2 force) { addedForce += force; }
        public void AddTorque(float torque) { addedTorque += torque; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public PhysicsMaterial2D sharedMaterial;
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }
        /// <summary>World bounds: min and max corners.</summary>
        internal virtual void Bounds(out Vector2 min, out Vector2 max) { min = max = transform.position; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override void Bounds(out Vector2 min, out Vector2 max)
        {
            var corners = new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) }
                .Select(k => (Vector2)transform.TransformPoint(new Vector3(offset.x + k.x * size.x / 2, offset.y + k.y * size.y / 2, 0))).ToList();
            min = new Vector2(corners.Min(p => p.x), corners.Min(p => p.y));
            max = new Vector2(corners.Max(p => p.x), corners.Max(p => p.y));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector2 c = transform.TransformPoint(offset);
            Vector3 s = transform.lossyScale;
            float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
            min = new Vector2(c.x - r, c.y - r);
            max = new Vector2(c.x + r, c.y + r);
        }
    }

    /// <summary>
    /// Unity's Collision2D also reports contact points and relative velocity. This one carries only
    /// the other collider and, through it, that collider's GameObject.
    /// </summary>
    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public struct JointSuspension2D
    {
        public float dampingRatio;
        public float frequency;
        public float angle;
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor;
        public Vector2 connectedAnchor;
    }

    /// <summary>
    /// The motor, suspension and useMotor values are only stored. Unlike Unity's WheelJoint2D, this
    /// joint neither links connectedBody nor turns anything.
    /// </summary>
    public class WheelJoint2D : AnchoredJoint2D
    {
        public JointSuspension2D suspension;
        public JointMotor2D motor;
        public bool useMotor;
    }

    public class DistanceJoint2D : AnchoredJoint2D
    {
        public float distance = 1;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;
    }

    public static class Physics2D
    {
        static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();

        internal static void Clear() { touching.Clear(); }

        static List<Collider2D> Colliders()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        /// <summary>One fixed step of contacts: a pair needs a rigidbody on at least one side.</summary>
        internal static void Step()
        {
            var all = Colliders();
            var bounds = all.ToDictionary(c => c, c => { Vector2 a, b; c.Bounds(out a, out b); return new[] { a, b }; });
            var bodies = all.ToDictionary(c => c, c => c.attachedRigidbody);
            var now = new HashSet<Tuple<Collider2D, Collider2D>>();
            foreach (Collider2D a in all.Where(c => bodies[c] != null))
            {
                foreach (Collider2D b in all)
                {
                    if (a == b || bodies[a] == bodies[b]) continue;
                    if (bodies[b] != null && now.Contains(Tuple.Create(b, a))) continue;
                    Vector2[] ba = bounds[a], bb = bounds[b];
                    if (ba[0].x <= bb[1].x && bb[0].x <= ba[1].x && ba[0].y <= bb[1].y && bb[0].y <= ba[1].y) now.Add(Tuple.Create(a, b));
                }
            }
            // Solid pairs get only OnCollisionEnter2D, in the first step they overlap. Unity also
            // sends OnCollisionStay2D each step and OnCollisionExit2D when the pair separates, and
            // this stub sends neither. Only trigger pairs get Stay and Exit messages.
            foreach (var pair in now)
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                bool was = touching.Contains(pair);
                if (trigger) Tell(pair, was ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                else if (!was) Tell(pair, "OnCollisionEnter2D");
            }
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 != null && p.Item2 != null).ToList())
            {
                if (pair.Item1.isTrigger || pair.Item2.isTrigger) Tell(pair, "OnTriggerExit2D");
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Tell(Tuple<Collider2D, Collider2D> pair, string message)
        {
            Tell(pair.Item1, pair.Item2, message);
            Tell(pair.Item2, pair.Item1, message);
        }
        static void Tell(Collider2D self, Collider2D other, string message)
        {
            object arg = message.StartsWith("OnCollision") ? (object)new Collision2D { collider = other } : other;
            var targets = new List<GameObject> { self.gameObject };
            Rigidbody2D body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (GameObject go in targets)
                foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, message, arg);
        }

        /// <summary>The first collider bounds on the layer mask along the ray.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D { distance = float.MaxValue };
            Vector2 d = direction * (1 / direction.magnitude);
            foreach (Collider2D c in Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0))
            {
                Vector2 min, max;
                c.Bounds(out min, out max);
                float near = 0, far = distance;
                if (!Slab(origin.x, d.x, min.x, max.x, ref near, ref far) || !Slab(origin.y, d.y, min.y, max.y, ref near, ref far)) continue;
                if (near < best.distance) best = new RaycastHit2D { collider = c, distance = near, point = origin + d * near };
            }
            if (best.collider == null) best.distance = 0;
            return best;
        }
        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-9) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}

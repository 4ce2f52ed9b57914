// Stand-in for the Unity engine's movement and physics: rigidbodies moved by their velocity, box
// colliders with trigger and collision contacts, raycasts, the character controller and the
// navigation agent. Each frame, before Update, bodies and agents move, then new contacts are sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;
        public bool useGravity = true;

        /// <summary>
        /// Unity only stores the force and applies it at the next physics step, using the fixed
        /// timestep. Here velocity changes at once, and Force and Acceleration are scaled by
        /// Time.deltaTime.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
            velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * Time.deltaTime : force;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The world box around the turned collider: its centre and half extents.</summary>
        internal void Bounds(out Vector3 middle, out Vector3 half)
        {
            Quaternion r = transform.rotation;
            middle = transform.position + r * center;
            Vector3 a = r * new Vector3(size.x / 2, 0, 0), b = r * new Vector3(0, size.y / 2, 0), c = r * new Vector3(0, 0, size.z / 2);
            half = new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
        }
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// Unity's controller slides against colliders and returns CollisionFlags. This one ignores
        /// every collider and moves by the full motion.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; }
    }

    public class Collision
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Vector3 point;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public Vector3 destination;

        /// <summary>
        /// Always returns true, and Move then steers in a straight line across the water. Unity
        /// follows a baked navigation mesh and returns false when it cannot place the path.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        /// <summary>Steers on the water toward the destination, stopping short by the stopping distance.</summary>
        internal void Move(float dt)
        {
            Vector3 way = destination - transform.position;
            way.y = 0;
            float step = Math.Min(speed * dt, way.magnitude - stoppingDistance);
            if (step > 0) transform.position += way.normalized * step;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<T> Active<T>() where T : Component
        {
            return Engine.Active().SelectMany(g => g.GetComponents<T>()).ToList();
        }

        internal static void Simulate(float dt)
        {
            foreach (Rigidbody body in Active<Rigidbody>())
            {
                if (body.useGravity) body.velocity += gravity * dt;
                body.velocity = body.velocity * Math.Max(0, 1 - body.drag * dt);
                // Non-trigger contacts never push bodies apart here, so bodies pass through each
                // other, whereas Unity resolves the collision.
                body.transform.position += body.velocity * dt;
            }
            foreach (NavMeshAgent agent in Active<NavMeshAgent>().Where(a => a.enabled)) agent.Move(dt);

            List<BoxCollider> boxes = Active<BoxCollider>().Where(b => b.enabled).ToList();
            touching.RemoveWhere(pair => !pair.Item1 || !pair.Item2 || !boxes.Contains(pair.Item1) || !boxes.Contains(pair.Item2) || !Overlap(pair.Item1, pair.Item2));
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.transform.root == b.transform.root || touching.Contains((a, b)) || !Overlap(a, b)) continue;
                    if (a.GetComponentInParent<Rigidbody>() == null && b.GetComponentInParent<Rigidbody>() == null) continue;
                    touching.Add((a, b));
                    Contact(a, b);
                    Contact(b, a);
                }
        }

        /// <summary>
        /// Only the Enter messages are ever sent. Unity also sends OnTriggerStay, OnTriggerExit,
        /// OnCollisionStay and OnCollisionExit, and none of these reach scripts here.
        /// </summary>
        static void Contact(BoxCollider self, BoxCollider other)
        {
            if (!self || !other || !self.gameObject.activeInHierarchy) return;
            bool trigger = self.isTrigger || other.isTrigger;
            foreach (MonoBehaviour script in self.gameObject.GetComponents<MonoBehaviour>())
                if (trigger) Engine.Send(script, "OnTriggerEnter", other);
                else Engine.Send(script, "OnCollisionEnter", new Collision { collider = other });
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 ma, ha, mb, hb;
            a.Bounds(out ma, out ha);
            b.Bounds(out mb, out hb);
            return Math.Abs(ma.x - mb.x) < ha.x + hb.x && Math.Abs(ma.y - mb.y) < ha.y + hb.y && Math.Abs(ma.z - mb.z) < ha.z + hb.z;
        }

        /// <summary>The nearest collider along the ray within the distance, passing over one the ray starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (BoxCollider box in Active<BoxCollider>().Where(b => b.enabled))
            {
                Vector3 middle, half;
                box.Bounds(out middle, out half);
                float near = 0, far = maxDistance;
                if (!Slab(origin.x - middle.x, d.x, half.x, ref near, ref far) || !Slab(origin.y - middle.y, d.y, half.y, ref near, ref far)
                    || !Slab(origin.z - middle.z, d.z, half.z, ref near, ref far)) continue;
                bool inside = Math.Abs(origin.x - middle.x) < half.x && Math.Abs(origin.y - middle.y) < half.y && Math.Abs(origin.z - middle.z) < half.z;
                if (!inside && near < hitInfo.distance) hitInfo = new RaycastHit { collider = box, distance = near, point = origin + d * near };
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float start, float direction, float half, ref float near, ref float far)
        {
            if (Math.Abs(direction) < 1e-8f) return Math.Abs(start) <= half;
            float t1 = (-half - start) / direction, t2 = (half - start) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}

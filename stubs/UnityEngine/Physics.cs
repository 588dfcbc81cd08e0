// Stand-in for the Unity engine, written for these scripts (not the engine's code): bodies and
// axis-aligned box colliders, with no gravity and no rotation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;
        public float mass = 1f;
        public bool isKinematic;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (!isKinematic)
            {
                velocity = velocity + (mode == ForceMode.Impulse ? force / mass : force);
            }
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            // The position is ignored, so no spin results, unlike Unity, where a force away from
            // the centre of mass also adds torque.
            AddForce(force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (!isKinematic)
            {
                // The torque goes straight into angular velocity whatever the mode, while Unity
                // divides an Impulse torque by the body's inertia.
                angularVelocity = angularVelocity + torque;
            }
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            if (!isKinematic && away.magnitude <= explosionRadius)
            {
                velocity = velocity + away.normalized * explosionForce * (1 - away.magnitude / explosionRadius) * 0.02f / mass;
            }
        }
    }

    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
        public bool enabled = true;

        internal Vector3 min { get { return transform.position - size / 2; } }
        internal Vector3 max { get { return transform.position + size / 2; } }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest collider that the ray enters.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Collider col in Colliders())
            {
                Vector3 min = col.min, max = col.max;
                float enter = float.MinValue, exit = float.MaxValue;
                int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i];
                    if (Math.Abs(d) < 1e-9f)
                    {
                        exit = o < min[i] || o > max[i] ? float.MinValue : exit;
                        continue;
                    }
                    float t1 = Math.Min((min[i] - o) / d, (max[i] - o) / d);
                    float t2 = Math.Max((min[i] - o) / d, (max[i] - o) / d);
                    if (t1 > enter)
                    {
                        enter = t1;
                        axis = i;
                    }
                    exit = Math.Min(exit, t2);
                }
                if (enter <= exit && enter >= 0 && enter < nearest)
                {
                    nearest = enter;
                    var normal = new Vector3();
                    normal[axis] = -Math.Sign(ray.direction[axis]);
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, normal = normal, collider = col };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>
        /// Every collider whose box comes within radius of position.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(col =>
            {
                Vector3 min = col.min, max = col.max;
                var near = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
                return (near - position).magnitude <= radius;
            }).ToArray();
        }

        internal static List<Collider> Colliders()
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        }

        internal static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 s = (a.size + b.size) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }
    }
}

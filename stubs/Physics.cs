// Stand-in for the Unity engine's physics (colliders, raycast, rigidbodies): a plain replacement
// written for the game's scripts, not Unity's code. Boxes only; no gravity and no collisions.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;

        public Transform transform => collider?.transform;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Velocity changes at once here, scaled by Time.deltaTime, while Unity applies a force
            // at its next physics step over the fixed time step.
            float scale = mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.deltaTime : 1f;
            velocity += force * scale / (mode == ForceMode.Force || mode == ForceMode.Impulse ? mass : 1f);
        }

        /// <summary>
        /// The position is ignored here, so no torque results, unlike Unity, where a force applied
        /// away from the centre of mass also turns the body.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) => AddForce(force, mode);
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box of an active object that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 dir = direction.normalized;
            bool any = false;
            foreach (BoxCollider box in Engine.components.OfType<BoxCollider>())
            {
                if (!box.enabled || !box.gameObject.activeInHierarchy) continue;
                Quaternion toLocal = Quaternion.Inverse(box.transform.rotation);
                float[] o = Axes(toLocal * (origin - box.transform.position) - box.center), d = Axes(toLocal * dir), half = Axes(box.size * 0.5f);
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                int face = -1;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(d[i]) < 1e-8f)
                    {
                        if (Math.Abs(o[i]) > half[i]) far = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
                    if (Math.Min(t1, t2) > near) { near = Math.Min(t1, t2); face = i; }
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (face < 0 || near > far || near < 0f || near > maxDistance || (any && near >= hitInfo.distance)) continue;
                float[] n = new float[3];
                n[face] = d[face] > 0 ? -1f : 1f;
                hitInfo = new RaycastHit { collider = box, point = origin + dir * near, normal = box.transform.rotation * new Vector3(n[0], n[1], n[2]), distance = near };
                any = true;
            }
            return any;
        }

        static float[] Axes(Vector3 v) => new[] { v.x, v.y, v.z };
    }
}

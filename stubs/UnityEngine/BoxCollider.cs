// Stand-in for Unity (stubs/UnityEngine): a box along the world axes around the transform's position.
using System;

namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        float[] Min()
        {
            // Rotation and localScale are ignored here; a Unity box turns and scales with its
            // transform.
            Vector3 min = transform.position + center - size * 0.5f;
            return new[] { min.x, min.y, min.z };
        }

        float[] Max()
        {
            Vector3 max = transform.position + center + size * 0.5f;
            return new[] { max.x, max.y, max.z };
        }

        internal bool Overlaps(BoxCollider other)
        {
            float[] min = Min(), max = Max(), otherMin = other.Min(), otherMax = other.Max();
            for (int i = 0; i < 3; i++)
                if (min[i] > otherMax[i] || otherMin[i] > max[i]) return false;
            return true;
        }

        /// <summary>
        /// The distance along the ray to where it enters the box (0 when it starts inside).
        /// </summary>
        internal bool Hit(Ray ray, out float distance)
        {
            float[] min = Min(), max = Max();
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-8f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) far = -1;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray starting inside hits at 0; Unity's Raycast misses that collider.
            distance = near;
            return near <= far;
        }
    }
}

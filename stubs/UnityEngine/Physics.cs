// Stand-in for Unity (stubs/UnityEngine): rays against boxes; no bodies are simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        internal static List<BoxCollider> Boxes()
        {
            List<BoxCollider> boxes = new List<BoxCollider>();
            foreach (GameObject go in GameObject.scene)
                if (go.activeSelf)
                    foreach (Component component in go.components)
                        if (component is BoxCollider box && box.enabled) boxes.Add(box);
            return boxes;
        }

        /// <summary>
        /// The nearest enabled box on an active GameObject that the ray meets within maxDistance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            foreach (BoxCollider box in Boxes())
            {
                if (!box.Hit(ray, out float distance) || distance > maxDistance) continue;
                if (hitInfo.collider != null && distance >= hitInfo.distance) continue;
                hitInfo.collider = box;
                hitInfo.distance = distance;
                hitInfo.point = ray.origin + ray.direction * distance;
            }
            return hitInfo.collider != null;
        }
    }
}

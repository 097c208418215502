// Stand-in for Unity (stubs/UnityEngine): a camera that renders nothing; every projection is orthographic.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                // Any enabled camera counts, unlike Unity, which returns the first enabled one
                // tagged MainCamera.
                foreach (GameObject go in GameObject.scene)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled) return camera;
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float k = 2 * orthographicSize / Screen.height;
            Vector3 right = transform.rotation * Vector3.right * ((position.x - Screen.width / 2f) * k);
            Vector3 up = transform.up * ((position.y - Screen.height / 2f) * k);
            return transform.position + right + up + transform.forward * position.z;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
        }
    }
}

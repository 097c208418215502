// Stand-in for Unity (stubs/UnityEngine): a shape that rays and triggers meet.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }
}

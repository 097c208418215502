// Stand-in for Unity (stubs/UnityEngine): draws nothing; it only knows whether it is shown.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
    }
}

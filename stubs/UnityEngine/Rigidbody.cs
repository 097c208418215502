// Stand-in for Unity (stubs/UnityEngine): a body that is not simulated.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
    }
}

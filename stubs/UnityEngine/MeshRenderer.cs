// Stand-in for Unity (stubs/UnityEngine).
namespace UnityEngine
{
    public class MeshRenderer : Renderer
    {
    }
}

// Stand-in for Unity (stubs/UnityEngine).
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

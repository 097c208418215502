// Stand-in for Unity (stubs/UnityEngine): a blank placeholder for the art, which is missing.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}

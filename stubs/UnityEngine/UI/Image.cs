// Stand-in for Unity (stubs/UnityEngine): a GUI image that keeps its sprite.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

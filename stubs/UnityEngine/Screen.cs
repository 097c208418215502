// Stand-in for Unity (stubs/UnityEngine): the screen's size in pixels, set by the host.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }
}

// Stand-in for Unity (stubs/UnityEngine): game time, advanced by Host.RunFrame.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}

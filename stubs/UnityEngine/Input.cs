// Stand-in for Unity (stubs/UnityEngine): the one button "Fire1" and the pointer, fed by Host.Press, Move and Release.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool down, held, up, onGui;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetButtonDown(string buttonName) { return down; }

        public static bool GetButton(string buttonName) { return held; }

        public static bool GetButtonUp(string buttonName) { return up; }
    }
}

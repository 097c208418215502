// Stand-in for Unity (stubs/UnityEngine): tells whether the pointer is pressed on the GUI, as the host says with the press.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable()
        {
            current = this;
        }

        public bool IsPointerOverGameObject()
        {
            return Input.onGui;
        }
    }
}

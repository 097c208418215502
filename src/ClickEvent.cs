/*
 * Reports whether the pointer is over a UI object, and false when no event system exists.
 */
using UnityEngine.EventSystems;

public static class ClickEvent
{
    public static bool IsGUIPress()
    {
        return EventSystem.current != null && EventSystem.current.IsPointerOverGameObject();
    }
}

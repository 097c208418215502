// Stand-in for Unity (stubs/UnityEngine): the base of the engine's objects.
namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        /// <summary>
        /// Copies a GameObject with its whole hierarchy, without a parent; an active copy is awoken at once.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject copy = (original as GameObject).Copy();
            if (copy.activeSelf) copy.Wake(false);
            return copy as T;
        }
    }
}

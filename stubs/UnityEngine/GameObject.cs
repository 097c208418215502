// Stand-in for Unity (stubs/UnityEngine): a scene object holding its components.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// Turning an inactive object on awakes what was never awoken and calls OnEnable again.
        /// </summary>
        public void SetActive(bool value)
        {
            // Turning off calls no OnDisable here, unlike Unity, which calls it on each enabled
            // component.
            bool wake = value && !activeSelf;
            activeSelf = value;
            if (wake) Wake(true);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default(T);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            // Activity is not checked here, unlike Unity, which sends no message to an inactive
            // object.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method == null) continue;
                received = true;
                object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
                method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal List<Behaviour> Behaviours()
        {
            return components.FindAll(c => c is Behaviour).ConvertAll(c => (Behaviour)c);
        }

        internal void Wake(bool again)
        {
            foreach (Behaviour behaviour in Behaviours())
            {
                if (behaviour.awoken && !again) continue;
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
                if (behaviour.enabled) behaviour.Call("OnEnable");
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name);
            copy.layer = layer;
            copy.activeSelf = activeSelf;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component component in components)
            {
                if (component is Transform) continue;
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children)
                child.gameObject.Copy().transform.parent = copy.transform;
            return copy;
        }
    }
}

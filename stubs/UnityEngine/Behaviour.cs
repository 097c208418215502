// Stand-in for Unity (stubs/UnityEngine): a component that can be turned off and gets the engine's calls.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken;
        internal bool started;

        internal override Component Clone()
        {
            Behaviour copy = (Behaviour)base.Clone();
            copy.awoken = copy.started = false;
            return copy;
        }

        internal void Call(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (method != null) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

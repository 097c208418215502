// Stand-in for Unity (stubs/UnityEngine): the base of the game's scripts, with coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines) coroutine.done = true;
            coroutines.Clear();
        }

        internal void StepCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray()) coroutine.Step();
            coroutines.RemoveAll(c => c.done);
        }

        internal override Component Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.coroutines = new List<Coroutine>();
            return copy;
        }
    }
}

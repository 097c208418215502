// Stand-in for Unity (stubs/UnityEngine): a running coroutine; it waits on null, WaitForSeconds or another Coroutine.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        IEnumerator routine;
        object wait;
        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal void Step()
        {
            if (done) return;
            if (wait is WaitForSeconds seconds && Time.time < seconds.until) return;
            if (wait is Coroutine inner && !inner.done) return;
            if (routine.MoveNext()) wait = routine.Current;
            else done = true;
        }
    }
}

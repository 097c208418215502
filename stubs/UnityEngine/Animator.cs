// Stand-in for Unity (stubs/UnityEngine): plays nothing; it keeps the triggers set and the float values so a run can read them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public List<string> triggers = new List<string>();
        public Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }
}

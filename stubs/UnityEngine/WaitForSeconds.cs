// Stand-in for Unity (stubs/UnityEngine): a coroutine's wait in game time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float until;

        public WaitForSeconds(float seconds)
        {
            until = Time.time + seconds;
        }
    }
}

// Stand-in for Unity (stubs/UnityEngine): sounds nothing; it only knows it was played.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void PlayDelayed(float delay)
        {
            isPlaying = true;
        }
    }
}

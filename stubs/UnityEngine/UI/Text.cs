// Stand-in for Unity (stubs/UnityEngine): a GUI label that keeps its text.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

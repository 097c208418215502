// Stand-in for Unity (stubs/UnityEngine): a text file loaded by Resources.Load.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }
}

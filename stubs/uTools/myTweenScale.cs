// Stand-in for the uTools package's scale tween (outside code): the game only turns it off.
using UnityEngine;

namespace uTools
{
    public class myTweenScale : MonoBehaviour
    {
    }
}

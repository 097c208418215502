/*
 * Registers itself as the static instance on Awake and does nothing else.
 */
using UnityEngine;

public class AboControll : MonoBehaviour
{
    public static AboControll _AC;

    void Awake()
    {
        _AC = this;
    }
}

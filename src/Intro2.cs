/*
 * Static instance that hides its own GameObject when cleared.
 */
using UnityEngine;

public class Intro2 : MonoBehaviour
{
    public static Intro2 _I2;

    void Awake()
    {
        _I2 = this;
    }

    public void Clear()
    {
        gameObject.SetActive(false);
    }
}

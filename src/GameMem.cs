/*
 * Static instance holding the sound and fog-of-war flags.
 */
using UnityEngine;

public class GameMem : MonoBehaviour
{
    public static GameMem _GM;
    public bool soundOn = true;
    public bool mapNoFogOfWar;

    void Awake()
    {
        _GM = this;
    }
}

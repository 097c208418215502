/*
 * Static instance holding the character's level data.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager _LM;
    public CharLevel charLevel = new CharLevel();

    void Awake()
    {
        _LM = this;
    }
}

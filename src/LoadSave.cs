/*
 * Saves the world player as XML in PlayerPrefs under "Player" followed by the given name.
 */
using UnityEngine;

public class LoadSave : MonoBehaviour
{
    public static LoadSave _LS;

    void Awake()
    {
        _LS = this;
    }

    public void SavePlayer(string name)
    {
        PlayerPrefsSerializer.Save("Player" + name, WorldManager._WM.worldPlayer);
    }
}

/*
 * Plays an indexed audio source only while the sound setting is on.
 */
using UnityEngine;

public class SoundList : MonoBehaviour
{
    public static SoundList _SL;
    public AudioSource[] sounds;

    void Awake()
    {
        _SL = this;
    }

    public void PlaySound(int i)
    {
        if (GameMem._GM.soundOn)
            sounds[i].Play();
    }
}

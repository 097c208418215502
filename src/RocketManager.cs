using UnityEngine;

/// <summary>
/// Shows one rocket part for each rocket part of the current world in the player's inventory.
/// </summary>
public class RocketManager : MonoBehaviour
{
    public static RocketManager _RM;
    public GameObject[] parts;

    void Awake()
    {
        _RM = this;
    }

    public void FillRocketParts()
    {
        int count = 0;
        foreach (MapObject obj in WorldManager._WM.worldPlayer.mainMapObjects)
        {
            if (obj.type == MapObjectType.ROCKET_PART && obj.mapName == WorldManager._WM.currentWorldName) count++;
        }

        for (int i = 0; i < parts.Length; i++)
            parts[i].SetActive(i < count);
    }

    public void AddNextRocketPart()
    {
        foreach (GameObject part in parts)
        {
            if (!part.activeSelf)
            {
                part.SetActive(true);
                return;
            }
        }
    }
}

/*
 * Reads a stat from PlayerPrefs under its enum name, or zero when it was never set.
 */
using UnityEngine;

public class StatsManager : MonoBehaviour
{
    public static StatsManager _ST;

    void Awake()
    {
        _ST = this;
    }

    public int GetStats(StatsNames stat)
    {
        return PlayerPrefs.GetInt(stat.ToString());
    }
}

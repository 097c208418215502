/*
 * Static instance that counts session stats and fires the rhino's Break animation trigger.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
    public static GameManager _GM;
    public Animator rhino;
    public Dictionary<SessionStats, int> tempStats = new Dictionary<SessionStats, int>();

    void Awake()
    {
        _GM = this;
    }

    public void IncTempStat(SessionStats stat)
    {
        // TryGetValue leaves count at 0 for a missing stat, so the first increment stores 1.
        tempStats.TryGetValue(stat, out int count);
        tempStats[stat] = count + 1;
    }

    public void RhinoBreak()
    {
        rhino.SetTrigger("Break");
    }
}

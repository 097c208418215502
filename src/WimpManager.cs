using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts each wimp on a random non-CLEAR cell of the current world.
/// </summary>
public class WimpManager : MonoBehaviour
{
    public static WimpManager _WM;
    public Transform[] wimps;

    void Awake()
    {
        _WM = this;
    }

    public void ReSetupWimps()
    {
        List<HexCell> cells = new List<HexCell>();
        foreach (HexCell cell in WorldManager._WM.world)
        {
            if (cell.cellType != MapCellType.CLEAR) cells.Add(cell);
        }

        foreach (Transform wimp in wimps)
        {
            HexCell cell = cells[Random.Range(0, cells.Count)];
            wimp.position = HexMapGen._HMG.GetCell(cell.coords).cellTransform.position;
        }
    }
}

/*
 * A grid cell's data: its coordinates, its land type, and hidden and locked flags that both start
 * true.
 */
using System;

[Serializable]
public class HexCell
{
    public CellCoords coords;
    public MapCellType cellType;
    public bool hide = true;
    public bool locked = true;
}
